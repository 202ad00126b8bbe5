using System.Drawing;
using System.Windows.Forms;

namespace Elrenor.Guncelle
{
    partial class Form1
    {      
        /// <summary>
        ///  Required designer variable.
        ///  Gerekli tasarımcı değişkeni.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        ///  Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        ///  <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Form Tasarımcısı ile Oluşturulan Kodlar
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            lblCaption = new Label();
            lblDescription = new Label();
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            SuspendLayout();
            // 
            // lblCaption
            // 
            lblCaption.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point);
            lblCaption.ForeColor = Color.Red;
            lblCaption.Location = new Point(8, 5);
            lblCaption.Margin = new Padding(2, 0, 2, 0);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(668, 41);
            lblCaption.TabIndex = 0;
            lblCaption.Text = "Güncelleme Yapılıyor Kapatmayın";
            lblCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDescription
            // 
            lblDescription.Font = new Font("Segoe UI", 16F, FontStyle.Regular, GraphicsUnit.Point);
            lblDescription.Location = new Point(8, 47);
            lblDescription.Margin = new Padding(2, 0, 2, 0);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(668, 61);
            lblDescription.TabIndex = 1;
            lblDescription.Text = "Güncelleme Yapıldıktan Sonra Uygulama otomatik başlayacak. Bu ekran kapanana kadar uygulamayı çalıştırmayın";
            lblDescription.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // listView1
            // 
            listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4 });
            listView1.Location = new Point(8, 109);
            listView1.Margin = new Padding(2, 2, 2, 2);
            listView1.Name = "listView1";
            listView1.Size = new Size(669, 183);
            listView1.TabIndex = 2;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Dosya";
            columnHeader1.Width = 150;
         
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "İşlem";
            columnHeader2.Width = 100;
            
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Durum";
            columnHeader3.Width = 100;
         
           
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "Açıklama";
            columnHeader4.Width = 600;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(685, 326);
            ControlBox = false;
            Controls.Add(listView1);
            Controls.Add(lblDescription);
            Controls.Add(lblCaption);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(2, 2, 2, 2);
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Güncelleniyor";
            Load += Form1_Load;
            ResumeLayout(false);
        }

        #endregion

        private Label lblCaption;
        private Label lblDescription;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
    }
}
