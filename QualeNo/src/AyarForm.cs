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
            using FolderBrowserDialog openFile = new FolderBrowserDialog();
            var result = openFile.ShowDialog();
            if (result == DialogResult.OK)
            {
                Musavir.Klasor = openFile.SelectedPath;
                Service.MusavirGuncelle(Musavir);
                Ayarlar.Ayar["Klasor"] = openFile.SelectedPath;
                txtKlasor.Text = openFile.SelectedPath;
            }
        }

        private void AyarForm_Load(object sender, EventArgs e)
        {
            var r = Service.MusavirGetir();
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

            checkOtoBasla.Checked = Convert.ToBoolean(Ayarlar.Ayar["OtomatikBaslat"]);
            checkOtoYukle.Checked = Convert.ToBoolean(Ayarlar.Ayar["otomatikYukleme"]);
            txtKlasor.Text = Ayarlar.Ayar["Klasor"];
        }

        private void checkOtoYukle_CheckedChanged(object sender, EventArgs e)
        {
            Ayarlar.Ayar["otomatikYukleme"] = checkOtoYukle.Checked.ToString();
            if (checkOtoYukle.Checked)
            {
                AAnaForm3.Current.OtoYukleForm = AAnaForm3.Current.OtoYukleForm ?? new SaklamaForm();
                AAnaForm3.Current.OtoYukleForm.ArkaplandaCalis();
                return;
            }
            else
            {
                AAnaForm3.Current.OtoYukleForm.ArkaplandaCalismayiKapat();
                return;
            }
        }

        private void checkOtoBasla_CheckedChanged(object sender, EventArgs e)
        {
            Ayarlar.Ayar["OtomatikBaslat"] = checkOtoBasla.Checked.ToString();
            if (checkOtoBasla.Checked)
            {
                Ayarlar.Ayar["kullaniciAdi"] = Service.UserName;
                Ayarlar.Ayar["parola"] = Ayarlar.Encrypt(Service.Password);
                Ayarlar.AddToStartup();
            }
            else
            {
                Ayarlar.RemoveFromStartup();
            }
        }
    }
}
