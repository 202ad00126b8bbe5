namespace QualeNo
{
    partial class InputForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new Button();
            txtInput = new TextBox();
            lblDescription = new Label();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Location = new Point(456, 114);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "Tamam";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // txtInput
            // 
            txtInput.Location = new Point(16, 42);
            txtInput.Multiline = true;
            txtInput.Name = "txtInput";
            txtInput.Size = new Size(515, 66);
            txtInput.TabIndex = 1;
            // 
            // lblDescription
            // 
            lblDescription.Location = new Point(16, 16);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(515, 23);
            lblDescription.TabIndex = 2;
            lblDescription.Text = "label1";
            // 
            // InputForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(542, 143);
            Controls.Add(lblDescription);
            Controls.Add(txtInput);
            Controls.Add(btnOk);
            Name = "InputForm";
            Text = "Giriş Yapınız";
            Load += InputForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button btnOk;
        private TextBox txtInput;
        private Label lblDescription;
    }
}
