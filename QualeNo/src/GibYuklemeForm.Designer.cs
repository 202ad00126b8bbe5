namespace QualeNo
{
    partial class GibYuklemeForm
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

        private void InitializeComponent()
        {
            btnDosyaSec = new DevExpress.XtraEditors.SimpleButton();
            btnGonder = new DevExpress.XtraEditors.SimpleButton();
            btnDurumSorgula = new DevExpress.XtraEditors.SimpleButton();
            lblMukellef = new Label();
            cmbMukellef = new ComboBox();
            lblDonem = new Label();
            numYil = new NumericUpDown();
            numAy = new NumericUpDown();
            txtDosya = new TextBox();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colVKN = new DevExpress.XtraGrid.Columns.GridColumn();
            colDonem = new DevExpress.XtraGrid.Columns.GridColumn();
            colDosyaAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            colProcessId = new DevExpress.XtraGrid.Columns.GridColumn();
            colAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
            colDurum = new DevExpress.XtraGrid.Columns.GridColumn();
            colDefterler = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // btnDosyaSec
            // 
            btnDosyaSec.Location = new Point(520, 46);
            btnDosyaSec.Name = "btnDosyaSec";
            btnDosyaSec.Size = new Size(100, 28);
            btnDosyaSec.TabIndex = 0;
            btnDosyaSec.Text = "Dosya Seç";
            btnDosyaSec.Click += btnDosyaSec_Click;
            // 
            // btnGonder
            // 
            btnGonder.Location = new Point(626, 46);
            btnGonder.Name = "btnGonder";
            btnGonder.Size = new Size(100, 28);
            btnGonder.TabIndex = 1;
            btnGonder.Text = "Gönder";
            btnGonder.Click += btnGonder_Click;
            // 
            // btnDurumSorgula
            // 
            btnDurumSorgula.Location = new Point(732, 46);
            btnDurumSorgula.Name = "btnDurumSorgula";
            btnDurumSorgula.Size = new Size(120, 28);
            btnDurumSorgula.TabIndex = 2;
            btnDurumSorgula.Text = "Durum Sorgula";
            btnDurumSorgula.Click += btnDurumSorgula_Click;
            // 
            // lblMukellef
            // 
            lblMukellef.AutoSize = true;
            lblMukellef.Location = new Point(12, 17);
            lblMukellef.Name = "lblMukellef";
            lblMukellef.Text = "Mükellef :";
            // 
            // cmbMukellef
            // 
            cmbMukellef.DisplayMember = "FirmaAdi";
            cmbMukellef.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMukellef.Location = new Point(80, 14);
            cmbMukellef.Name = "cmbMukellef";
            cmbMukellef.Size = new Size(250, 21);
            cmbMukellef.TabIndex = 5;
            // 
            // lblDonem
            // 
            lblDonem.AutoSize = true;
            lblDonem.Location = new Point(345, 17);
            lblDonem.Name = "lblDonem";
            lblDonem.Text = "Yıl / Ay :";
            // 
            // numYil
            // 
            numYil.Location = new Point(400, 14);
            numYil.Maximum = 2100;
            numYil.Minimum = 2000;
            numYil.Name = "numYil";
            numYil.Size = new Size(60, 21);
            numYil.TabIndex = 6;
            numYil.Value = 2000;
            // 
            // numAy
            // 
            numAy.Location = new Point(466, 14);
            numAy.Maximum = 12;
            numAy.Minimum = 1;
            numAy.Name = "numAy";
            numAy.Size = new Size(45, 21);
            numAy.TabIndex = 7;
            numAy.Value = 1;
            // 
            // txtDosya
            // 
            txtDosya.Location = new Point(12, 50);
            txtDosya.Name = "txtDosya";
            txtDosya.ReadOnly = true;
            txtDosya.Size = new Size(499, 21);
            txtDosya.TabIndex = 8;
            // 
            // gridControl1
            // 
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControl1.Location = new Point(12, 84);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(876, 365);
            gridControl1.TabIndex = 10;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colVKN, colDonem, colDosyaAdi, colProcessId, colAciklama, colDurum, colDefterler });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            // 
            // colVKN
            // 
            colVKN.Caption = "VKN";
            colVKN.FieldName = "VKN";
            colVKN.Name = "colVKN";
            colVKN.Visible = true;
            colVKN.VisibleIndex = 0;
            // 
            // colDonem
            // 
            colDonem.Caption = "Dönem";
            colDonem.FieldName = "Donem";
            colDonem.Name = "colDonem";
            colDonem.Visible = true;
            colDonem.VisibleIndex = 1;
            // 
            // colDosyaAdi
            // 
            colDosyaAdi.Caption = "Dosya";
            colDosyaAdi.FieldName = "DosyaAdi";
            colDosyaAdi.Name = "colDosyaAdi";
            colDosyaAdi.Visible = true;
            colDosyaAdi.VisibleIndex = 2;
            // 
            // colProcessId
            // 
            colProcessId.Caption = "İşlem No";
            colProcessId.FieldName = "ProcessId";
            colProcessId.Name = "colProcessId";
            colProcessId.Visible = true;
            colProcessId.VisibleIndex = 3;
            // 
            // colAciklama
            // 
            colAciklama.Caption = "Açıklama";
            colAciklama.FieldName = "Aciklama";
            colAciklama.Name = "colAciklama";
            colAciklama.Visible = true;
            colAciklama.VisibleIndex = 4;
            // 
            // colDurum
            // 
            colDurum.Caption = "Durum";
            colDurum.FieldName = "Durum";
            colDurum.Name = "colDurum";
            colDurum.Visible = true;
            colDurum.VisibleIndex = 5;
            // 
            // colDefterler
            // 
            colDefterler.Caption = "Defterler";
            colDefterler.FieldName = "Defterler";
            colDefterler.Name = "colDefterler";
            colDefterler.Visible = true;
            colDefterler.VisibleIndex = 6;
            // 
            // GibYuklemeForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 461);
            Controls.Add(btnDosyaSec);
            Controls.Add(btnGonder);
            Controls.Add(btnDurumSorgula);
            Controls.Add(lblMukellef);
            Controls.Add(cmbMukellef);
            Controls.Add(lblDonem);
            Controls.Add(numYil);
            Controls.Add(numAy);
            Controls.Add(txtDosya);
            Controls.Add(gridControl1);
            Name = "GibYuklemeForm";
            Text = "Gib Yükleme";
            Load += GibYuklemeForm_Load;
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnDosyaSec;
        private DevExpress.XtraEditors.SimpleButton btnGonder;
        private DevExpress.XtraEditors.SimpleButton btnDurumSorgula;
        private Label lblMukellef;
        private ComboBox cmbMukellef;
        private Label lblDonem;
        private NumericUpDown numYil;
        private NumericUpDown numAy;
        private TextBox txtDosya;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colVKN;
        private DevExpress.XtraGrid.Columns.GridColumn colDonem;
        private DevExpress.XtraGrid.Columns.GridColumn colDosyaAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colProcessId;
        private DevExpress.XtraGrid.Columns.GridColumn colAciklama;
        private DevExpress.XtraGrid.Columns.GridColumn colDurum;
        private DevExpress.XtraGrid.Columns.GridColumn colDefterler;
    }
}
