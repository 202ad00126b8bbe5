/*
 * Shows a modal prompt with a caller-supplied title and message above one text box. It returns the
 * typed text when the user presses Tamam.
 */
namespace QualeNo
{
    public partial class InputBox : Form
    {
        public InputBox()
        {
            InitializeComponent();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it, and ShowDialog below reads
            // this value.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnTamam_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        public static string ShowDialog(string title, string message)
        {
            using var box = new InputBox();
            box.Text = title;
            box.label.Text = message;

            if (box.ShowDialog() == DialogResult.OK)
            {
                return box.textBox.Text;
            }
            // Null rather than an empty string tells the caller the user chose Kapat.
            return null;
        }
    }
}
