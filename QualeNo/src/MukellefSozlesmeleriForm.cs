/*
 * Shows the result of Service.MukellefSozlesmeList in a read-only grid, loaded once when the form
 * opens; on failure the message is shown and the grid stays empty.
 */
using DevExpress.XtraEditors;
using QualeNo.Services;

namespace QualeNo
{
    public partial class MukellefSozlesmeleriForm : DevExpress.XtraEditors.XtraForm
    {
        public MukellefSozlesmeleriForm()
        {
            InitializeComponent();
        }

        private void MukellefSozlesmeleriForm_Load(object sender, EventArgs e)
        {
            var sonuc = Service.MukellefSozlesmeList();
            if (!sonuc.Success)
            {
                MessageBox.Show(sonuc.Message);
                return;
            }
            gridControl1.DataSource = sonuc.Data;
        }
    }
}
