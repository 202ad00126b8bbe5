/*
 * Edits one Mukellef record. On load the form copies the object's fields into its text boxes, and
 * Kaydet writes the boxes back into that same object and passes it to Service. Duzenle chooses
 * between adding and updating. Callers set Mukellef and Duzenle before showing the form, because
 * Load reads them.
 */
using DevExpress.XtraEditors;
using GalviNix.Common;
using QualeNo.Services;

namespace QualeNo
{
    public partial class MukellefForm : DevExpress.XtraEditors.XtraForm
    {
        public MukellefForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Starts as a new instance so the form can add a record without one being supplied. Saving
        /// mutates this same object, so a caller holding a reference sees the edits.
        /// </summary>
        public Mukellef Mukellef { get; set; } = new Mukellef();
        /// <summary>
        /// False sends the record to MukellefEkle, true to MukellefGuncelle.
        /// </summary>
        public bool Duzenle { get; set; }
        private void MukellefForm_Load(object sender, EventArgs e)
        {
            if (this.Mukellef != null)
            {
                this.txtAd.Text = Mukellef.Adi;
                this.txtSoyad.Text = Mukellef.Soyadi;
                this.txtVKN.Text = Mukellef.VKN;
                this.txtTelefon.Text = Mukellef.Telefon;
                this.txtFirmaAdi.Text = Mukellef.FirmaAdi;
                this.txtWSKullanici.Text = Mukellef.WSKullanici;
                this.txtWSSifre.Text = Mukellef.WSParola;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Fields are copied before the service call, so the object holds the typed values even
            // if saving fails.
            Mukellef.Adi = this.txtAd.Text;
            Mukellef.Soyadi = this.txtSoyad.Text;
            Mukellef.VKN = this.txtVKN.Text;
            Mukellef.Telefon = this.txtTelefon.Text;
            Mukellef.FirmaAdi = this.txtFirmaAdi.Text;
            Mukellef.WSKullanici = this.txtWSKullanici.Text;
            Mukellef.WSParola = this.txtWSSifre.Text;

            if (!Duzenle)
            {
                var result = Service.MukellefEkle(this.Mukellef);
                // The confirmation appears only when the call succeeded and reported true.
                // Otherwise nothing is shown and the form stays open.
                if ( result.Success && result.Data)
                {
                    MessageBox.Show("Kaydedildi");
                }
            }
            else
            {
                var result = Service.MukellefGuncelle(this.Mukellef);
                if ( result.Success && result.Data)
                {
                    MessageBox.Show("Kaydedildi");
                }
            }
        }
    }
}
