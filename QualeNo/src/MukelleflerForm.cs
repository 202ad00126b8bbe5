/*
 * Lists taxpayers in a read-only grid and adds, edits or deletes them through MukellefForm and the
 * service, or opens the stored-ledger list for the focused one. The add, edit and delete actions
 * each end with Listele, which reloads the whole list from the service.
 */
using DevExpress.XtraEditors;
using GalviNix.Common;
using QualeNo.Services;

namespace QualeNo
{
    public partial class MukelleflerForm : DevExpress.XtraEditors.XtraForm
    {
        public MukelleflerForm()
        {
            InitializeComponent();
        }

        private void MukelleflerForm_Load(object sender, EventArgs e)
        {
            Listele();
        }

        private void Listele()
        {
            var sonuc = Service.Mukellefler();
            if (!sonuc.Success)
            {
                MessageBox.Show(sonuc.Message);
                return;
            }
            // On failure this assignment is skipped, so the grid keeps showing the previous list.
            gridControl1.DataSource = sonuc.Data;
        }

        /// <summary>
        /// The taxpayer of the focused row; says "Kayıt Seçmelisiniz" and gives null when none is.
        /// </summary>
        private Mukellef SeciliMukellef()
        {
            var mukellef = gridView1.GetFocusedRow() as Mukellef;
            if (mukellef == null)
                MessageBox.Show("Kayıt Seçmelisiniz");
            return mukellef;
        }

        private void btnEkle_Click(object sender, EventArgs e)
        {
            using (var form = new MukellefForm())
                form.ShowDialog();
            // Reloads whatever the dialog's result, including when it was cancelled.
            Listele();
        }

        private void btnDuzenle_Click(object sender, EventArgs e)
        {
            var mukellef = SeciliMukellef();
            if (mukellef == null) return;
            // The focused row's own object is handed over with Duzenle set; the reload afterwards
            // replaces it with fresh data.
            using (var form = new MukellefForm() { Mukellef = mukellef, Duzenle = true })
                form.ShowDialog();
            Listele();
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            var mukellef = SeciliMukellef();
            if (mukellef == null) return;
            // Any answer but Yes returns before the service is called.
            if (MessageBox.Show(mukellef.FirmaAdi + " silinsin mi?", "Sil", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            var sonuc = Service.MukellefSil(mukellef);
            if (!sonuc.Success)
                MessageBox.Show(sonuc.Message);
            // The list is reloaded after a failed delete as well.
            Listele();
        }

        private void btnSaklananDefterler_Click(object sender, EventArgs e)
        {
            var mukellef = SeciliMukellef();
            if (mukellef == null) return;
            // Shown modeless, so each click opens another list window; Listele is called with the
            // taxpayer's Id before it appears.
            var saklananListeForm = new SaklananListeForm();
            saklananListeForm.Listele(mukellef.Id);
            saklananListeForm.Show();
        }
    }
}
