namespace QualeNo
{
    /// <summary>
    /// The project's wait form, shown by SplashScreenManager while ledgers are uploaded or
    /// downloaded; it shows the caption that it is given.
    /// </summary>
    public class DefterYuklemeWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        private Label lblCaption;

        public DefterYuklemeWaitForm()
        {
            lblCaption = new Label();
            lblCaption.Dock = DockStyle.Fill;
            lblCaption.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblCaption.Text = "Lütfen Bekleyiniz";
            lblCaption.TextAlign = ContentAlignment.MiddleCenter;
            ClientSize = new Size(300, 80);
            Controls.Add(lblCaption);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Lütfen Bekleyiniz";
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            lblCaption.Text = caption;
            lblCaption.Refresh();
        }
    }
}
