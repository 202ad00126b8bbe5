namespace QualeNo
{
    partial class AnaForm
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnaForm));
            pbx_elrenorLogo = new System.Windows.Forms.PictureBox();
            btnDefterSaklama = new DevExpress.XtraEditors.SimpleButton();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            txt_dipnot = new DevExpress.XtraEditors.LabelControl();
            version = new DevExpress.XtraEditors.LabelControl();
            btnSozlesmeler = new DevExpress.XtraEditors.SimpleButton();
            btnFirmaEkleCikar = new DevExpress.XtraEditors.SimpleButton();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            btnGibYukleme = new System.Windows.Forms.ToolStripMenuItem();
            notifyIcon1 = new System.Windows.Forms.NotifyIcon(components);
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            btnGoster = new System.Windows.Forms.ToolStripMenuItem();
            btnKapat = new System.Windows.Forms.ToolStripMenuItem();
            btnAyar = new DevExpress.XtraEditors.SimpleButton();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)pbx_elrenorLogo).BeginInit();
            menuStrip1.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pbx_elrenorLogo
            // 
            pbx_elrenorLogo.Image = Properties.Resources.Picture4;
            pbx_elrenorLogo.Location = new System.Drawing.Point(11, 26);
            pbx_elrenorLogo.Margin = new System.Windows.Forms.Padding(2);
            pbx_elrenorLogo.Name = "pbx_elrenorLogo";
            pbx_elrenorLogo.Size = new System.Drawing.Size(551, 132);
            pbx_elrenorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbx_elrenorLogo.TabIndex = 0;
            pbx_elrenorLogo.TabStop = false;
            // 
            // btnDefterSaklama
            // 
            btnDefterSaklama.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnDefterSaklama.ImageOptions.Image");
            btnDefterSaklama.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            btnDefterSaklama.Location = new System.Drawing.Point(11, 162);
            btnDefterSaklama.Margin = new System.Windows.Forms.Padding(2);
            btnDefterSaklama.Name = "btnDefterSaklama";
            btnDefterSaklama.Size = new System.Drawing.Size(134, 121);
            btnDefterSaklama.TabIndex = 2;
            btnDefterSaklama.Text = "Defter Saklama";
            btnDefterSaklama.Click += btnDefterSaklama_Click;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(206, 294);
            labelControl1.Margin = new System.Windows.Forms.Padding(2);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(162, 13);
            labelControl1.TabIndex = 3;
            labelControl1.Text = "WHATSAPP DESEK İÇİN TIKLAYIN";
            labelControl1.Visible = false;
            labelControl1.Click += labelControl1_Click;
            // 
            // txt_dipnot
            // 
            txt_dipnot.Appearance.Options.UseTextOptions = true;
            txt_dipnot.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            txt_dipnot.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            txt_dipnot.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            txt_dipnot.Location = new System.Drawing.Point(11, 287);
            txt_dipnot.Margin = new System.Windows.Forms.Padding(2);
            txt_dipnot.Name = "txt_dipnot";
            txt_dipnot.Size = new System.Drawing.Size(551, 52);
            txt_dipnot.TabIndex = 3;
            txt_dipnot.Text = "İletişim: 05550000000 \nMail: iletisim@ornek.example ";
            // 
            // version
            // 
            version.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            version.Appearance.Options.UseFont = true;
            version.Appearance.Options.UseTextOptions = true;
            version.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            version.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            version.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            version.Location = new System.Drawing.Point(11, 393);
            version.Margin = new System.Windows.Forms.Padding(2);
            version.Name = "version";
            version.Size = new System.Drawing.Size(551, 24);
            version.TabIndex = 5;
            version.Text = "v.23.11.09.03";
            // 
            // btnSozlesmeler
            // 
            btnSozlesmeler.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnSozlesmeler.ImageOptions.Image");
            btnSozlesmeler.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            btnSozlesmeler.Location = new System.Drawing.Point(150, 162);
            btnSozlesmeler.Margin = new System.Windows.Forms.Padding(2);
            btnSozlesmeler.Name = "btnSozlesmeler";
            btnSozlesmeler.Size = new System.Drawing.Size(134, 121);
            btnSozlesmeler.TabIndex = 2;
            btnSozlesmeler.Text = "Sözleşmeler";
            btnSozlesmeler.Click += btnSozlesmeler_Click;
            // 
            // btnFirmaEkleCikar
            // 
            btnFirmaEkleCikar.Location = new System.Drawing.Point(289, 162);
            btnFirmaEkleCikar.Margin = new System.Windows.Forms.Padding(2);
            btnFirmaEkleCikar.Name = "btnFirmaEkleCikar";
            btnFirmaEkleCikar.Size = new System.Drawing.Size(134, 121);
            btnFirmaEkleCikar.TabIndex = 2;
            btnFirmaEkleCikar.Text = "Firma Ekle/Çıkar";
            btnFirmaEkleCikar.Click += btnFirmaEkleCikar_Click;
            // 
            // menuStrip1
            // 
            menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnGibYukleme });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(577, 24);
            menuStrip1.TabIndex = 6;
            menuStrip1.Text = "menuStrip1";
            // 
            // btnGibYukleme
            // 
            btnGibYukleme.Name = "btnGibYukleme";
            btnGibYukleme.Size = new System.Drawing.Size(86, 20);
            btnGibYukleme.Text = "Gib Yükleme";
            btnGibYukleme.Click += btnGibYukleme_Click;
            // 
            // notifyIcon1
            // 
            notifyIcon1.BalloonTipTitle = "e-defterim";
            notifyIcon1.ContextMenuStrip = contextMenuStrip1;
            notifyIcon1.Icon = (System.Drawing.Icon)resources.GetObject("notifyIcon1.Icon");
            notifyIcon1.Text = "e-defterim";
            notifyIcon1.Visible = true;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnGoster, btnKapat });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(109, 48);
            // 
            // btnGoster
            // 
            btnGoster.Name = "btnGoster";
            btnGoster.Size = new System.Drawing.Size(108, 22);
            btnGoster.Text = "Göster";
            btnGoster.Click += btnGoster_Click;
            // 
            // btnKapat
            // 
            btnKapat.Name = "btnKapat";
            btnKapat.Size = new System.Drawing.Size(108, 22);
            btnKapat.Text = "Kapat";
            btnKapat.Click += btnKapat_Click;
            // 
            // btnAyar
            // 
            btnAyar.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnAyar.ImageOptions.Image");
            btnAyar.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.BottomCenter;
            btnAyar.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            btnAyar.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            btnAyar.Location = new System.Drawing.Point(428, 162);
            btnAyar.Margin = new System.Windows.Forms.Padding(2);
            btnAyar.Name = "btnAyar";
            btnAyar.Size = new System.Drawing.Size(134, 121);
            btnAyar.TabIndex = 2;
            btnAyar.Text = "Ayarlar";
            btnAyar.Click += btnAyar_Click;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.turkcell1;
            pictureBox1.Location = new System.Drawing.Point(26, 331);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(100, 63);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            // 
            // labelControl2
            // 
            labelControl2.AllowHtmlString = true;
            labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            labelControl2.Appearance.Options.UseFont = true;
            labelControl2.Appearance.Options.UseForeColor = true;
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl2.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            labelControl2.Location = new System.Drawing.Point(132, 341);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(430, 47);
            labelControl2.TabIndex = 8;
            labelControl2.Text = " VERİLERİNİZ <b>LİSANSLI YETKİLİ ENTEGRATÖR</b> ARACILIĞI İLE TURKCELL  DATACENTER LARINDA SAKLANMAKTADIR.";
            // 
            // AnaForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(577, 423);
            Controls.Add(labelControl2);
            Controls.Add(pictureBox1);
            Controls.Add(version);
            Controls.Add(txt_dipnot);
            Controls.Add(labelControl1);
            Controls.Add(btnAyar);
            Controls.Add(btnSozlesmeler);
            Controls.Add(btnFirmaEkleCikar);
            Controls.Add(btnDefterSaklama);
            Controls.Add(menuStrip1);
            Controls.Add(pbx_elrenorLogo);
            IconOptions.Image = (System.Drawing.Image)resources.GetObject("AnaForm.IconOptions.Image");
            MainMenuStrip = menuStrip1;
            Name = "AnaForm";
            Text = "ornek.example Defter Saklama";
            FormClosing += AnaForm_FormClosing;
            Load += AnaForm_Load;
            MouseDown += Form_MouseDown;
            MouseMove += Form_MouseMove;
            ((System.ComponentModel.ISupportInitialize)pbx_elrenorLogo).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pbx_elrenorLogo;
        private DevExpress.XtraEditors.SimpleButton btnDefterSaklama;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl txt_dipnot;
        private DevExpress.XtraEditors.SimpleButton btnSozlesmeler;
        private DevExpress.XtraEditors.SimpleButton btnFirmaEkleCikar;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem btnGibYukleme;
        public DevExpress.XtraEditors.LabelControl version;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem btnGoster;
        private System.Windows.Forms.ToolStripMenuItem btnKapat;
        private DevExpress.XtraEditors.SimpleButton btnAyar;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
