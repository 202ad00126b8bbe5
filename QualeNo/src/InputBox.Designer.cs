namespace QualeNo
{
    partial class InputBox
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
            label = new Label();
            textBox = new TextBox();
            btnTamam = new Button();
            btnKapat = new Button();
            SuspendLayout();
            // 
            // label
            // 
            label.Location = new Point(12, 9);
            label.Name = "label";
            label.Size = new Size(553, 69);
            label.TabIndex = 0;
            label.Text = "label1";
            label.TextAlign = ContentAlignment.TopRight;
            // 
            // textBox
            // 
            textBox.Location = new Point(12, 81);
            textBox.Name = "textBox";
            textBox.Size = new Size(553, 23);
            textBox.TabIndex = 1;
            // 
            // btnTamam
            // 
            btnTamam.Location = new Point(490, 110);
            btnTamam.Name = "btnTamam";
            btnTamam.Size = new Size(75, 23);
            btnTamam.TabIndex = 2;
            btnTamam.Text = "Tamam";
            btnTamam.UseVisualStyleBackColor = true;
            btnTamam.Click += btnTamam_Click;
            // 
            // btnKapat
            // 
            btnKapat.Location = new Point(409, 110);
            btnKapat.Name = "btnKapat";
            btnKapat.Size = new Size(75, 23);
            btnKapat.TabIndex = 3;
            btnKapat.Text = "Kapat";
            btnKapat.UseVisualStyleBackColor = true;
            btnKapat.Click += btnKapat_Click;
            // 
            // InputBox
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(577, 139);
            ControlBox = false;
            Controls.Add(btnKapat);
            Controls.Add(btnTamam);
            Controls.Add(textBox);
            Controls.Add(label);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "InputBox";
            Text = "InputBox";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public Label label;
        public TextBox textBox;
        public Button btnTamam;
        public Button btnKapat;
    }
}
