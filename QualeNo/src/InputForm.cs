/*
 * Offers a modal prompt with a multi-line text box, and the caller sets its title, description,
 * button caption and starting text. The static Dialog overloads build the form, show it and return
 * the entered text, or null if it was dismissed. Only the button sets an OK result.
 */
namespace QualeNo
{
    public partial class InputForm : Form
    {
        public InputForm(string title = "Giriş Yapınız", string description = "Giriş Yapınız", string button = "Tamam", string defaultText = "")
        {
            InitializeComponent();
            this.lblDescription.Text = description;
            this.Text = title;
            this.btnOk.Text = button;
            this.txtInput.Text = defaultText;

        }

        private void InputForm_Load(object sender, EventArgs e)
        {
            
        }
        public static string? Dialog(string title = "Giriş Yapınız", string description = "Giriş Yapınız", string button = "Tamam")
        {
            // Forwards with an empty default text, so the box starts blank.
            return Dialog(title, description, button, "");
        }
        public static string? Dialog(string title = "Giriş Yapınız", string description = "Giriş Yapınız", string button = "Tamam", string defaultText = "")
        {
            using var form = new InputForm(title, description, button, defaultText);
            // Closing the window by its control box yields Cancel, not OK, so that path returns
            // null.
            if (form.ShowDialog() == DialogResult.OK)
            {
                return form.txtInput.Text;
            }
            else
            {
                
                return null;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

            // Assigning OK ends the modal loop started in Dialog, which then reads txtInput.
            this.DialogResult = DialogResult.OK;
        }
    }
}
