/*
 * Main window of the program. On Load it applies branding from the last entry of
 * Service.BayiZinciri, shows the product version and reads the auto-upload and autostart flags
 * from Ayarlar.Ayar, first storing "False" for any flag that is missing. With auto-upload on, it
 * shows the tray icon and keeps one SaklamaForm working in the background. The tray menu can bring
 * back a window that FormClosing hid, or exit the application. The buttons open the other forms,
 * and the static helpers add or remove a per-user Run registry value.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GalviNix.Common;
using QualeNo.Services;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QualeNo
{
    public partial class AnaForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Cursor position inside the form at the last mouse press, which Form_MouseMove uses as
        /// the drag anchor.
        /// </summary>
        private Point lastLocation;

      
        /// <summary>
        /// Most recently constructed AnaForm, set in the constructor so other code can reach it
        /// before Load runs.
        /// </summary>
        public static AnaForm Current;
        public AnaForm()
        {
            Current = this;
            InitializeComponent();
        }

        /// <summary>
        /// Background upload form: Load creates it at most once and reuses any instance already
        /// assigned.
        /// </summary>
        public SaklamaForm OtoYukleForm { get; set; }
        private void Form_MouseDown(object sender, MouseEventArgs e)       
        {

            lastLocation = e.Location;
        }

        private void Form_MouseMove(object sender, MouseEventArgs e)
        {
            // Example: form at (100,100), pressed at (10,10), mouse now at (15,12) gives a new
            // location of (105,102), so the grabbed point stays under the cursor.
            if (e.Button == MouseButtons.Left)
            {
                // Taşınan konuma göre yeni formun konumunu belirleme
                Location = new Point(
                    Location.X - lastLocation.X + e.X,
                    Location.Y - lastLocation.Y + e.Y);

                // Repaints at once so the window keeps up with the drag.
                Update();
            }
        }

        private async void AnaForm_Load(object sender, EventArgs e)
        {
           
            // Only the last dealer in the chain is used; with an empty chain the designer's title,
            // footer and logo stay.
            var bayi = Service.BayiZinciri.LastOrDefault();

            if (bayi != null)
            {
                if (bayi.ArayuzDegistir == true)
                {
                    // Turns literal backslash-n sequences from the settings into real line breaks;
                    // a null value gives empty text.
                    this.Text = bayi.Baslik?.Replace(@"\n", "\n") ?? "";
                    txt_dipnot.Text = bayi.AltNot?.Replace(@"\n", "\n") ?? "";
                    // The image path is relative to the startup folder; if the file does not
                    // exist, the default logo stays.
                    var resimPath = Application.StartupPath +"/"+ bayi.Resim;
                    if (System.IO.File.Exists(resimPath))
                    {
                        pbx_elrenorLogo.Image = Image.FromFile(resimPath);
                    }
                }
                
            }
            version.Text = "v." + System.Windows.Forms.Application.ProductVersion;
            Current = this;
            notifyIcon1.Text = this.Text;
            notifyIcon1.Visible = false;
            // Stores "False" for a missing key, so this read and the one in FormClosing get a
            // parsable value.
            if (Ayarlar.Ayar[DefaultValues.OtomatikYuklemeKey] == null)
            {
                Ayarlar.Ayar[DefaultValues.OtomatikYuklemeKey] = false.ToString();
            }
            bool otoyukle = Convert.ToBoolean(Ayarlar.Ayar[DefaultValues.OtomatikYuklemeKey]);

            // The tray icon appears only in auto-upload mode, where the window may be hidden.
            notifyIcon1.Visible = otoyukle;
            if (otoyukle)
            {
                OtoYukleForm = OtoYukleForm ?? new SaklamaForm();
                OtoYukleForm.ArkaplandaCalis();
            }

            //BAŞLANGIÇ BİLGİSİ
            if (Ayarlar.Ayar[DefaultValues.OtoBaslangicKey] == null)
            {
                Ayarlar.Ayar[DefaultValues.OtoBaslangicKey] = false.ToString();
            }

            // Runs after Load returns and sets the menu back on the window's thread; if
            // Service.Roles is null or empty, the menu keeps its designer visibility rather than
            // being hidden.
            Task.Run(() => 
            {
                if (!string.IsNullOrEmpty(Service.Roles))
                {
                    BeginInvoke(new Action(() =>
                    {
                        if (Service.Roles.Contains("gibyukleme"))
                        {
                            menuStrip1.Visible = true;
                            btnGibYukleme.Visible = true;
                        }
                        else
                        {
                            menuStrip1.Visible = false;
                            btnGibYukleme.Visible = false;
                        }
                    }));
                }
            });


        }

        #region BasitleşmişMetodlar

        public static void AddToStartup()
        {
            // The Run value is named after the assembly and points at its file, so Windows starts
            // it at user logon.
            string appPath = Assembly.GetExecutingAssembly().Location;
            string appName = Assembly.GetExecutingAssembly().GetName().Name;

            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                // If the Run key cannot be opened, nothing is written and no error is raised.
                if (registryKey != null)
                {
                    registryKey.SetValue(appName, appPath);
                }
            }
        }
        public static void RemoveFromStartup()
        {
            string appName = Assembly.GetExecutingAssembly().GetName().Name;

            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                if (registryKey != null)
                {
                    // Passing false means a value that does not exist is ignored instead of
                    // throwing.
                    registryKey.DeleteValue(appName, false);
                }
            }
        }

        #endregion


        #region Buton Eventleri
        private void btnDefterSaklama_Click(object sender, EventArgs e)
        {
            // Each click opens a new modeless instance, so several can be open at the same time.
            new SaklamaForm().Show();
        }

        private void btnFirmaEkleCikar_Click(object sender, EventArgs e)
        {
            new MukelleflerForm().Show();
        }

        private void labelControl3_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                new AyarForm().Show();
            }
        }


        private void btnSozlesmeler_Click(object sender, EventArgs e)
        {
            new MukellefSozlesmeleriForm().Show();
        }
        #endregion

        private void btnGibYukleme_Click(object sender, EventArgs e)
        {
            new GibYuklemeForm().Show();
        }

        private void labelControl1_Click(object sender, EventArgs e)
        {

        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            // Closing through Exit gives CloseReason.ApplicationExitCall, so FormClosing does not
            // hide the form.
            Application.Exit();
        }

        private void btnGoster_Click(object sender, EventArgs e)
        {
            // Brings back a window that FormClosing hid.
            Show();
        }

        private void AnaForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var otomatikbaslat = Convert.ToBoolean(QualeNo.Services.Ayarlar.Ayar[DefaultValues.OtoBaslangicKey]);

            if (otomatikbaslat && e.CloseReason == CloseReason.UserClosing)
            {
                // With autostart on, the user's close only hides the form and the process keeps
                // running; the tray menu's Kapat (Application.Exit) and a shutdown really quit.
                e.Cancel = true;
                this.Hide();
            }
        }

        private void btnAyar_Click(object sender, EventArgs e)
        {
            // Opened modally, so the main window waits until the settings form closes.
            new AyarForm().ShowDialog();
        }
    }
}
