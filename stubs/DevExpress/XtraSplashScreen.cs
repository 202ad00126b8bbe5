// Stand-in for DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm (DevExpress is not served by any registry here),
// built on standard WinForms: the wait form is an ordinary Form shown without blocking over its parent.
using System.ComponentModel;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a wait form of the given type over the parent form, on the UI thread.</summary>
    public class SplashScreenManager : Component
    {
        readonly Form parentForm;
        readonly Type waitFormType;
        Form waitForm;

        /// <summary>useFadeIn and useFadeOut are kept only: the form shows and closes at once.</summary>
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            this.waitFormType = waitFormType;
        }

        /// <summary>Kept only: CloseWaitForm closes at once.</summary>
        public int ClosingDelay { get; set; }

        public void ShowWaitForm()
        {
            if (waitForm != null)
                return;
            waitForm = (Form)Activator.CreateInstance(waitFormType);
            waitForm.StartPosition = FormStartPosition.Manual;
            waitForm.ShowInTaskbar = false;
            bool overParent = parentForm != null && parentForm.Visible && parentForm.IsHandleCreated;
            var area = overParent ? parentForm.Bounds : Screen.PrimaryScreen.WorkingArea;
            waitForm.Location = new Point(area.Left + (area.Width - waitForm.Width) / 2, area.Top + (area.Height - waitForm.Height) / 2);
            if (overParent)
                waitForm.Show(parentForm);
            else
                waitForm.Show();
            waitForm.Refresh();
            Application.DoEvents();
        }

        public void SetWaitFormCaption(string caption)
        {
            (waitForm as WaitForm)?.SetCaption(caption);
            waitForm?.Refresh();
        }

        public void CloseWaitForm()
        {
            if (waitForm == null)
                return;
            var form = waitForm;
            waitForm = null;
            form.Close();
            form.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>The base of a project's wait form: an ordinary Form.</summary>
    public class WaitForm : Form
    {
        public WaitForm()
        {
            ShowInTaskbar = false;
        }

        /// <summary>Sets the window's Text; a derived form shows the caption where it likes.</summary>
        public virtual void SetCaption(string caption) => Text = caption;

        public virtual void SetDescription(string description) { }

        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}
