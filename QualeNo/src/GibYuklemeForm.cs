/*
 * Lets the user pick a taxpayer, a year and month and a .zip ledger package, send it through the
 * integrator and later query its state. The click handlers only check input and rebind the grid,
 * while the static Gonder and DurumSorgula take everything through their parameters and a
 * GibGonderim, so they can run without the form. Each send adds one GibGonderim to gonderimler,
 * and a status query updates that same object in place. The stored ledger-file record is written
 * through DosyaGuncelle only after a successful send and when the state reaches 7180.
 */
using DevExpress.XtraEditors;
using ElreNor.Common;
using GalviNix.Common;
using GalviNix.HizliService;
using QualeNo.Services;

namespace QualeNo
{
    public partial class GibYuklemeForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Held only in memory by this form instance, so closing the form drops the send history.
        /// </summary>
        private List<GibGonderim> gonderimler = new List<GibGonderim>();

        public GibYuklemeForm()
        {
            InitializeComponent();
        }

        private void GibYuklemeForm_Load(object sender, EventArgs e)
        {
            // Defaults the period to last month; on any January day AddMonths(-1) gives December
            // of the previous year, and the year stays inside numYil's 2000–2100 range.
            var gecenAy = DateTime.Today.AddMonths(-1);
            numYil.Value = gecenAy.Year;
            numAy.Value = gecenAy.Month;
            // If loading fails, the combo stays empty and Gönder later refuses for lack of a
            // taxpayer.
            var sonuc = Service.Mukellefler();
            if (!sonuc.Success)
            {
                MessageBox.Show(sonuc.Message);
                return;
            }
            cmbMukellef.DataSource = sonuc.Data;
        }

        private void btnDosyaSec_Click(object sender, EventArgs e)
        {
            var openFile = new OpenFileDialog();
            openFile.Filter = "Defter Paketi (*.zip)|*.zip";
            // Cancelling keeps the previously chosen path in txtDosya.
            if (openFile.ShowDialog() == DialogResult.OK)
                txtDosya.Text = openFile.FileName;
        }

        private void btnGonder_Click(object sender, EventArgs e)
        {
            var mukellef = cmbMukellef.SelectedItem as Mukellef;
            // File.Exists is false for an empty path, so sending before choosing a file is caught
            // here too.
            if (mukellef == null || !File.Exists(txtDosya.Text))
            {
                MessageBox.Show("Mükellef ve defter paketi seçmelisiniz");
                return;
            }
            // Gonder runs on the UI thread, so the form waits through the period check and the
            // upload; a row is added even when it fails, with the reason in Aciklama.
            gonderimler.Add(Gonder(mukellef, (int)numYil.Value, (int)numAy.Value, txtDosya.Text));
            // A fresh copy of the list is bound so that the grid takes in the added row.
            gridControl1.DataSource = gonderimler.ToList();
        }

        private void btnDurumSorgula_Click(object sender, EventArgs e)
        {
            var gonderim = gridView1.GetFocusedRow() as GibGonderim;
            // Rows whose send stopped before the upload never got a ProcessId and cannot be
            // queried.
            if (gonderim == null || string.IsNullOrEmpty(gonderim.ProcessId))
            {
                MessageBox.Show("Kayıt Seçmelisiniz");
                return;
            }
            DurumSorgula(gonderim);
            // DurumSorgula changed the object inside gonderimler, so rebinding shows its new Durum
            // and Defterler.
            gridControl1.DataSource = gonderimler.ToList();
        }

        /// <summary>
        /// Sends a ledger package of the taxpayer's period through the integrator, first creating
        /// the fiscal year there when no period covers the month, or opening it again when it is
        /// closed, and records the answer on the stored file of that name.
        /// </summary>
        public static GibGonderim Gonder(Mukellef mukellef, int yil, int ay, string dosyaYolu)
        {
            var tarih = new DateTime(yil, ay, 1);
            // DosyaAdi drops the extension, so "x.zip" gives "x", the name DosyaGuncelle uses to
            // find the stored file; Donem pads the month, so ay 3 gives "-03" after the four-digit
            // year.
            var gonderim = new GibGonderim
            {
                Mukellef = mukellef,
                VKN = mukellef.VKN,
                Donem = tarih.ToString("yyyy-MM"),
                DosyaAdi = Path.GetFileNameWithoutExtension(dosyaYolu)
            };
            var kontrol = Service.MukellefDonemKontrol(mukellef, tarih);
            if (!kontrol.Success)
            {
                gonderim.Aciklama = kontrol.Message;
                return gonderim;
            }
            // No period at all means the whole fiscal year yil-01-01 to yil-12-31 is created; an
            // existing but inactive one is reopened for this month instead.
            if (kontrol.Data == null || !kontrol.Data.IsActive)
            {
                var donem = kontrol.Data == null
                    ? Service.DonemOlustur(mukellef, new DateTime(yil, 1, 1), new DateTime(yil, 12, 31))
                    : Service.DonemAc(mukellef, tarih);
                if (!donem.Success)
                {
                    gonderim.Aciklama = donem.Message;
                    return gonderim;
                }
            }
            // The whole package is read into memory and Base64-encoded, which makes it about a
            // third larger; the period start is always the first of the month.
            var cevap = Entegrator(mukellef).DefterGonder(new SendDefterRequest
            {
                FileContent = Convert.ToBase64String(File.ReadAllBytes(dosyaYolu)),
                periodCoveredStart = tarih.ToString("yyyy-MM-01")
            });
            // ProcessId is copied even when the send failed; on success Aciklama repeats the
            // process id, otherwise it holds the integrator's message.
            gonderim.ProcessId = cevap.processId;
            gonderim.Aciklama = cevap.IsSucceeded ? cevap.processId : cevap.Message;
            if (cevap.IsSucceeded)
                DosyaGuncelle(gonderim, SaklamaDurum.Gonderildi, gonderim.Aciklama);
            return gonderim;
        }

        /// <summary>
        /// Reads the package's state and files; once it is complete (7180) the stored file is
        /// marked Basarili.
        /// </summary>
        public static void DurumSorgula(GibGonderim gonderim)
        {
            var cevap = Entegrator(gonderim.Mukellef).DefterDurumOku(gonderim.ProcessId, true);
            // A missing process means the query itself failed; its message goes into Durum and
            // Defterler keeps its old value.
            if (cevap.process == null)
            {
                gonderim.Durum = cevap.Message;
                return;
            }
            gonderim.Durum = cevap.process.ProcessStateString;
            // A null file list is treated as empty and gives an empty string.
            gonderim.Defterler = string.Join(", ", (cevap.eDefters ?? new Edefter[0]).Select(d => d.fileName));
            if (cevap.process.process_state == 7180)
                DosyaGuncelle(gonderim, SaklamaDurum.Basarili, gonderim.Durum);
        }

        private static HizliBilisimProvider Entegrator(Mukellef mukellef)
        {
            // A new provider with the taxpayer's web-service credentials is built on every call;
            // none is kept between calls.
            return new HizliBilisimProvider() { VKN = mukellef.VKN, UserName = mukellef.WSKullanici, Password = mukellef.WSParola };
        }

        private static void DosyaGuncelle(GibGonderim gonderim, SaklamaDurum durum, string aciklama)
        {
            // Year and month are cut back out of Donem by position, which relies on the "yyyy-MM"
            // form set in Gonder; GibTarih is the local time of the call.
            DefterService.DefterDosyaGuncelle(new DefterDosyaGuncelleRequest
            {
                VKN = gonderim.VKN,
                Yil = gonderim.Donem.Substring(0, 4),
                Ay = gonderim.Donem.Substring(5, 2),
                DosyaAdi = gonderim.DosyaAdi,
                GibDurum = (int)durum,
                GibAciklama = aciklama,
                GibTarih = DateTime.Now
            });
        }
    }

    /// <summary>
    /// One ledger package sent from GibYuklemeForm, with the integrator's answers.
    /// </summary>
    public class GibGonderim
    {
        /// <summary>
        /// Kept so DurumSorgula can rebuild the integrator with this taxpayer's credentials.
        /// </summary>
        public Mukellef Mukellef { get; set; }
        public string VKN { get; set; }
        public string Donem { get; set; }
        public string DosyaAdi { get; set; }
        public string ProcessId { get; set; }
        /// <summary>
        /// Filled by Gonder, while Durum and Defterler are filled by DurumSorgula.
        /// </summary>
        public string Aciklama { get; set; }
        public string Durum { get; set; }
        public string Defterler { get; set; }
    }
}
