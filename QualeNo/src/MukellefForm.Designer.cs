namespace QualeNo
{
    partial class MukellefForm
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
            lblAd = new Label();
            txtAd = new TextBox();
            lblSoyad = new Label();
            txtSoyad = new TextBox();
            lblEposta = new Label();
            txtVKN = new TextBox();
            lblTelefon = new Label();
            txtTelefon = new TextBox();
            btnKaydet = new Button();
            label1 = new Label();
            txtFirmaAdi = new TextBox();
            label2 = new Label();
            txtWSKullanici = new TextBox();
            label3 = new Label();
            txtWSSifre = new TextBox();
            SuspendLayout();
            // 
            // lblAd
            // 
            lblAd.AutoSize = true;
            lblAd.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblAd.Location = new Point(10, 73);
            lblAd.Name = "lblAd";
            lblAd.Size = new Size(35, 19);
            lblAd.TabIndex = 0;
            lblAd.Text = "Ad:";
            // 
            // txtAd
            // 
            txtAd.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtAd.Location = new Point(111, 70);
            txtAd.Name = "txtAd";
            txtAd.Size = new Size(268, 27);
            txtAd.TabIndex = 2;
            // 
            // lblSoyad
            // 
            lblSoyad.AutoSize = true;
            lblSoyad.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblSoyad.Location = new Point(10, 103);
            lblSoyad.Name = "lblSoyad";
            lblSoyad.Size = new Size(58, 19);
            lblSoyad.TabIndex = 2;
            lblSoyad.Text = "Soyad:";
            // 
            // txtSoyad
            // 
            txtSoyad.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtSoyad.Location = new Point(111, 100);
            txtSoyad.Name = "txtSoyad";
            txtSoyad.Size = new Size(268, 27);
            txtSoyad.TabIndex = 3;
            // 
            // lblEposta
            // 
            lblEposta.AutoSize = true;
            lblEposta.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblEposta.Location = new Point(10, 13);
            lblEposta.Name = "lblEposta";
            lblEposta.Size = new Size(50, 19);
            lblEposta.TabIndex = 4;
            lblEposta.Text = "VKN :";
            // 
            // txtVKN
            // 
            txtVKN.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtVKN.Location = new Point(111, 10);
            txtVKN.Name = "txtVKN";
            txtVKN.Size = new Size(268, 27);
            txtVKN.TabIndex = 0;
            // 
            // lblTelefon
            // 
            lblTelefon.AutoSize = true;
            lblTelefon.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblTelefon.Location = new Point(10, 133);
            lblTelefon.Name = "lblTelefon";
            lblTelefon.Size = new Size(68, 19);
            lblTelefon.TabIndex = 6;
            lblTelefon.Text = "Telefon:";
            // 
            // txtTelefon
            // 
            txtTelefon.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtTelefon.Location = new Point(111, 130);
            txtTelefon.Name = "txtTelefon";
            txtTelefon.Size = new Size(268, 27);
            txtTelefon.TabIndex = 4;
            // 
            // btnKaydet
            // 
            btnKaydet.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            btnKaydet.Location = new Point(291, 225);
            btnKaydet.Name = "btnKaydet";
            btnKaydet.Size = new Size(88, 36);
            btnKaydet.TabIndex = 7;
            btnKaydet.Text = "Kaydet";
            btnKaydet.UseVisualStyleBackColor = true;
            btnKaydet.Click += btnKaydet_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label1.Location = new Point(10, 43);
            label1.Name = "label1";
            label1.Size = new Size(89, 19);
            label1.TabIndex = 0;
            label1.Text = "Firma Adı :";
            // 
            // txtFirmaAdi
            // 
            txtFirmaAdi.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtFirmaAdi.Location = new Point(111, 40);
            txtFirmaAdi.Name = "txtFirmaAdi";
            txtFirmaAdi.Size = new Size(268, 27);
            txtFirmaAdi.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label2.Location = new Point(10, 163);
            label2.Name = "label2";
            label2.Size = new Size(95, 19);
            label2.TabIndex = 6;
            label2.Text = "WS Kullanıcı";
            // 
            // txtWSKullanici
            // 
            txtWSKullanici.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtWSKullanici.Location = new Point(111, 160);
            txtWSKullanici.Name = "txtWSKullanici";
            txtWSKullanici.Size = new Size(268, 27);
            txtWSKullanici.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label3.Location = new Point(10, 193);
            label3.Name = "label3";
            label3.Size = new Size(80, 19);
            label3.TabIndex = 6;
            label3.Text = "WS Şifresi";
            // 
            // txtWSSifre
            // 
            txtWSSifre.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtWSSifre.Location = new Point(111, 190);
            txtWSSifre.Name = "txtWSSifre";
            txtWSSifre.Size = new Size(268, 27);
            txtWSSifre.TabIndex = 6;
            // 
            // MukellefForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(395, 273);
            Controls.Add(btnKaydet);
            Controls.Add(txtWSSifre);
            Controls.Add(label3);
            Controls.Add(txtWSKullanici);
            Controls.Add(label2);
            Controls.Add(txtTelefon);
            Controls.Add(lblTelefon);
            Controls.Add(txtVKN);
            Controls.Add(lblEposta);
            Controls.Add(txtSoyad);
            Controls.Add(lblSoyad);
            Controls.Add(txtFirmaAdi);
            Controls.Add(label1);
            Controls.Add(txtAd);
            Controls.Add(lblAd);
            Name = "MukellefForm";
            Text = "Firma Bilgileri";
            Load += MukellefForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblAd;
        private TextBox txtAd;
        private Label lblSoyad;
        private TextBox txtSoyad;
        private Label lblEposta;
        private TextBox txtVKN;
        private Label lblTelefon;
        private TextBox txtTelefon;
        private Button btnKaydet;
        private Label label1;
        private TextBox txtFirmaAdi;
        private Label label2;
        private TextBox txtWSKullanici;
        private Label label3;
        private TextBox txtWSSifre;
    }
}
