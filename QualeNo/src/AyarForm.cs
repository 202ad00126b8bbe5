/*
 * Settings form for the advisor record and app options. On load it fetches the Musavir through
 * Service, fills the text boxes, and reads the checkbox and folder values from Ayarlar.Ayar. Later
 * edits write straight back. The folder button updates both the Musavir record (via Service) and
 * the Ayarlar entry. The checkboxes store their state as "True"/"False" strings and switch
 * background loading or startup registration.
 */
using DevExpress.XtraEditors;
using GalviNix.Common;
using QualeNo.Services;
using System;
using System.Windows.Forms;

namespace QualeNo
{
    public partial class AyarForm : DevExpress.XtraEditors.XtraForm
    {
        private Musavir _musavir = new Musavir();
        public Musavir Musavir { get => _musavir; set => _musavir = value; }

        public AyarForm()
        {
            InitializeComponent();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void btnKlasorSec_Click(object sender, EventArgs e)
        {
            using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            var result = folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The chosen path is saved in two places, the Musavir record through Service and
                // Ayarlar, so both keep the same folder.
                Musavir.Klasor = folderBrowserDialog.SelectedPath;
                Service.MusavirGuncelle(Musavir);
                Ayarlar.Ayar[DefaultValues.KlasorKey] = folderBrowserDialog.SelectedPath;
                txtKlasor.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void AyarForm_Load(object sender, EventArgs e)
        {
            var r = Service.MusavirGetir();
            // On failure nothing is filled in, and _musavir keeps the empty instance from its
            // initializer.
            if (!r.Success)
            {
                MessageBox.Show("Ayarlar Yüklenemedi");
                return;
            }

            this.Musavir = r.Data;

            txtAdi.Text = Musavir.Adi;
            txtKodu.Text = Musavir.Kodu;
            txtAdres.Text = Musavir.Adres;
            txtTelefon.Text = Musavir.Telefon;
            txtVD.Text = Musavir.VergiDairesi;
            txtVKN.Text = Musavir.VergiNo;

            // Convert.ToBoolean turns a null setting into false but throws on any text other than
            // "True" or "False". Setting Checked here can raise the CheckedChanged handlers below
            // when the value changes.
            checkOtoBasla.Checked = Convert.ToBoolean(Ayarlar.Ayar[DefaultValues.OtoBaslangicKey]);
            checkOtoYukle.Checked = Convert.ToBoolean(Ayarlar.Ayar[DefaultValues.OtomatikYuklemeKey]);
            txtKlasor.Text = Ayarlar.Ayar[DefaultValues.KlasorKey];
        }

        private void checkOtoYukle_CheckedChanged(object sender, EventArgs e)
        {
            Ayarlar.Ayar[DefaultValues.OtomatikYuklemeKey] = checkOtoYukle.Checked.ToString();
            if (checkOtoYukle.Checked)
            {
                // An existing OtoYukleForm is reused; a new SaklamaForm is created only when none
                // exists yet.
                AnaForm.Current.OtoYukleForm = AnaForm.Current.OtoYukleForm ?? new SaklamaForm();
                AnaForm.Current.OtoYukleForm.ArkaplandaCalis();
                return;
            }
            else
            {
                AnaForm.Current.OtoYukleForm.ArkaplandaCalismayiKapat();
                return;
            }
        }

        private void checkOtoBasla_CheckedChanged(object sender, EventArgs e)
        {
            Ayarlar.Ayar[DefaultValues.OtoBaslangicKey] = checkOtoBasla.Checked.ToString();
            if (checkOtoBasla.Checked)
            {
                // Credentials are stored only when enabling startup; unchecking leaves them in
                // Ayarlar.
                Ayarlar.Ayar[DefaultValues.KullaniciAdiKey] = Service.UserName;
                Ayarlar.Ayar[DefaultValues.ParolaKey] = Ayarlar.Encrypt(Service.Password);
                Ayarlar.AddToStartup();
            }
            else
            {
                Ayarlar.RemoveFromStartup();
            }
        }
    }
}
