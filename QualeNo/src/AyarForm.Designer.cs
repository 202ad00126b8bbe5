namespace QualeNo
{
    partial class AyarForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            label8 = new Label();
            label7 = new Label();
            label6 = new Label();
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            txtDurum = new TextBox();
            txtVD = new TextBox();
            txtVKN = new TextBox();
            txtAdres = new TextBox();
            txtTelefon = new TextBox();
            txtAdi = new TextBox();
            txtKodu = new TextBox();
            checkOtoYukle = new DevExpress.XtraEditors.CheckEdit();
            checkOtoBasla = new DevExpress.XtraEditors.CheckEdit();
            txtKlasor = new TextBox();
            btnKlasorSec = new Button();
            groupBox2 = new GroupBox();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkOtoYukle.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkOtoBasla.Properties).BeginInit();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtDurum);
            groupBox1.Controls.Add(txtVD);
            groupBox1.Controls.Add(txtVKN);
            groupBox1.Controls.Add(txtAdres);
            groupBox1.Controls.Add(txtTelefon);
            groupBox1.Controls.Add(txtAdi);
            groupBox1.Controls.Add(txtKodu);
            groupBox1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            groupBox1.Location = new Point(12, 23);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(304, 287);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "Müşavir Bilgileri";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label8.Location = new Point(5, 216);
            label8.Name = "label8";
            label8.Size = new Size(66, 21);
            label8.TabIndex = 0;
            label8.Text = "Durum :";
            label8.Click += label1_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label7.Location = new Point(5, 185);
            label7.Name = "label7";
            label7.Size = new Size(105, 21);
            label7.TabIndex = 0;
            label7.Text = "Vergi Dairesi :";
            label7.Click += label1_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label6.Location = new Point(5, 155);
            label6.Name = "label6";
            label6.Size = new Size(48, 21);
            label6.TabIndex = 0;
            label6.Text = "VKN :";
            label6.Click += label1_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label5.Location = new Point(5, 125);
            label5.Name = "label5";
            label5.Size = new Size(57, 21);
            label5.TabIndex = 0;
            label5.Text = "Adres :";
            label5.Click += label1_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label4.Location = new Point(5, 94);
            label4.Name = "label4";
            label4.Size = new Size(66, 21);
            label4.TabIndex = 0;
            label4.Text = "Telefon :";
            label4.Click += label1_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label3.Location = new Point(5, 64);
            label3.Name = "label3";
            label3.Size = new Size(40, 21);
            label3.TabIndex = 0;
            label3.Text = "Adi :";
            label3.Click += label1_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label2.Location = new Point(5, 34);
            label2.Name = "label2";
            label2.Size = new Size(53, 21);
            label2.TabIndex = 0;
            label2.Text = "Kodu :";
            label2.Click += label1_Click;
            // 
            // txtDurum
            // 
            txtDurum.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtDurum.Location = new Point(114, 213);
            txtDurum.Name = "txtDurum";
            txtDurum.Size = new Size(174, 29);
            txtDurum.TabIndex = 1;
            // 
            // txtVD
            // 
            txtVD.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtVD.Location = new Point(114, 183);
            txtVD.Name = "txtVD";
            txtVD.Size = new Size(174, 29);
            txtVD.TabIndex = 1;
            // 
            // txtVKN
            // 
            txtVKN.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtVKN.Location = new Point(114, 153);
            txtVKN.Name = "txtVKN";
            txtVKN.Size = new Size(174, 29);
            txtVKN.TabIndex = 1;
            // 
            // txtAdres
            // 
            txtAdres.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtAdres.Location = new Point(114, 122);
            txtAdres.Name = "txtAdres";
            txtAdres.Size = new Size(174, 29);
            txtAdres.TabIndex = 1;
            // 
            // txtTelefon
            // 
            txtTelefon.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtTelefon.Location = new Point(114, 92);
            txtTelefon.Name = "txtTelefon";
            txtTelefon.Size = new Size(174, 29);
            txtTelefon.TabIndex = 1;
            // 
            // txtAdi
            // 
            txtAdi.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtAdi.Location = new Point(114, 62);
            txtAdi.Name = "txtAdi";
            txtAdi.Size = new Size(174, 29);
            txtAdi.TabIndex = 1;
            // 
            // txtKodu
            // 
            txtKodu.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtKodu.Location = new Point(114, 31);
            txtKodu.Name = "txtKodu";
            txtKodu.Size = new Size(174, 29);
            txtKodu.TabIndex = 1;
            // 
            // checkOtoYukle
            // 
            checkOtoYukle.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            checkOtoYukle.Location = new Point(334, 35);
            checkOtoYukle.Name = "checkOtoYukle";
            checkOtoYukle.Properties.Appearance.Font = new Font("Tahoma", 12.25F, FontStyle.Regular, GraphicsUnit.Point);
            checkOtoYukle.Properties.Appearance.Options.UseFont = true;
            checkOtoYukle.Properties.Caption = "Arkaplanda Otomatik Yüklesin";
            checkOtoYukle.Size = new Size(239, 23);
            checkOtoYukle.TabIndex = 8;
            checkOtoYukle.ToolTip = "Saatte bir Tarama yapar ve bulduğu defterleri yükler";
            checkOtoYukle.CheckedChanged += checkOtoYukle_CheckedChanged;
            // 
            // checkOtoBasla
            // 
            checkOtoBasla.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            checkOtoBasla.Location = new Point(334, 64);
            checkOtoBasla.Name = "checkOtoBasla";
            checkOtoBasla.Properties.Appearance.Font = new Font("Tahoma", 12.25F, FontStyle.Regular, GraphicsUnit.Point);
            checkOtoBasla.Properties.Appearance.Options.UseFont = true;
            checkOtoBasla.Properties.Caption = "Windows ile otomatik başlasın";
            checkOtoBasla.Size = new Size(250, 23);
            checkOtoBasla.TabIndex = 9;
            checkOtoBasla.ToolTip = "Windows açıldığında otomatik açılır";
            checkOtoBasla.CheckedChanged += checkOtoBasla_CheckedChanged;
            // 
            // txtKlasor
            // 
            txtKlasor.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtKlasor.Location = new Point(6, 21);
            txtKlasor.Name = "txtKlasor";
            txtKlasor.Size = new Size(255, 29);
            txtKlasor.TabIndex = 10;
            // 
            // btnKlasorSec
            // 
            btnKlasorSec.Location = new Point(6, 56);
            btnKlasorSec.Name = "btnKlasorSec";
            btnKlasorSec.Size = new Size(120, 30);
            btnKlasorSec.TabIndex = 11;
            btnKlasorSec.Text = "Klasör Seç";
            btnKlasorSec.Click += btnKlasorSec_Click;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtKlasor);
            groupBox2.Controls.Add(btnKlasorSec);
            groupBox2.Font = new Font("Tahoma", 12.25F, FontStyle.Regular, GraphicsUnit.Point);
            groupBox2.Location = new Point(334, 99);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(267, 95);
            groupBox2.TabIndex = 11;
            groupBox2.TabStop = false;
            groupBox2.Text = "Defter Dosya Yolu";
            // 
            // AyarForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(631, 373);
            Controls.Add(groupBox2);
            Controls.Add(checkOtoYukle);
            Controls.Add(checkOtoBasla);
            Controls.Add(groupBox1);
            Name = "AyarForm";
            Text = "Ayarlar";
            Load += AyarForm_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)checkOtoYukle.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkOtoBasla.Properties).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
        private GroupBox groupBox1;
        private Label label2;
        private TextBox txtKodu;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private TextBox txtDurum;
        private TextBox txtVD;
        private TextBox txtVKN;
        private TextBox txtAdres;
        private TextBox txtTelefon;
        private TextBox txtAdi;
        private DevExpress.XtraEditors.CheckEdit checkOtoYukle;
        private DevExpress.XtraEditors.CheckEdit checkOtoBasla;
        private TextBox txtKlasor;
        private Button btnKlasorSec;
        private GroupBox groupBox2;
    }
}
