namespace QualeNo
{
    partial class SaklamaForm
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
            lblYil = new Label();
            numYil = new NumericUpDown();
            lblAy = new Label();
            numAy = new NumericUpDown();
            btnListele = new DevExpress.XtraEditors.SimpleButton();
            btnYukle = new DevExpress.XtraEditors.SimpleButton();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colVKN = new DevExpress.XtraGrid.Columns.GridColumn();
            colFirmaAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            colDurum = new DevExpress.XtraGrid.Columns.GridColumn();
            colMesaj = new DevExpress.XtraGrid.Columns.GridColumn();
            colTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            colDosyalar = new DevExpress.XtraGrid.Columns.GridColumn();
            splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(DefterYuklemeWaitForm), true, true);
            ((System.ComponentModel.ISupportInitialize)numYil).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numAy).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // lblYil
            // 
            lblYil.AutoSize = true;
            lblYil.Location = new Point(12, 17);
            lblYil.Name = "lblYil";
            lblYil.Text = "Yıl :";
            // 
            // numYil
            // 
            numYil.Location = new Point(45, 14);
            numYil.Maximum = 2100;
            numYil.Minimum = 2000;
            numYil.Name = "numYil";
            numYil.Size = new Size(70, 21);
            numYil.TabIndex = 0;
            numYil.Value = 2000;
            // 
            // lblAy
            // 
            lblAy.AutoSize = true;
            lblAy.Location = new Point(130, 17);
            lblAy.Name = "lblAy";
            lblAy.Text = "Ay :";
            // 
            // numAy
            // 
            numAy.Location = new Point(163, 14);
            numAy.Maximum = 12;
            numAy.Minimum = 1;
            numAy.Name = "numAy";
            numAy.Size = new Size(50, 21);
            numAy.TabIndex = 1;
            numAy.Value = 1;
            // 
            // btnListele
            // 
            btnListele.Location = new Point(230, 10);
            btnListele.Name = "btnListele";
            btnListele.Size = new Size(100, 28);
            btnListele.TabIndex = 2;
            btnListele.Text = "Listele";
            btnListele.Click += btnListele_Click;
            // 
            // btnYukle
            // 
            btnYukle.Location = new Point(340, 10);
            btnYukle.Name = "btnYukle";
            btnYukle.Size = new Size(100, 28);
            btnYukle.TabIndex = 3;
            btnYukle.Text = "Yükle";
            btnYukle.Click += btnYukle_Click;
            // 
            // gridControl1
            // 
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControl1.Location = new Point(12, 48);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(860, 400);
            gridControl1.TabIndex = 4;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colVKN, colFirmaAdi, colDurum, colMesaj, colTarih, colDosyalar });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.RowStyle += gridView1_RowStyle;
            // 
            // colVKN
            // 
            colVKN.Caption = "VKN";
            colVKN.FieldName = "VKN";
            colVKN.Name = "colVKN";
            colVKN.Visible = true;
            colVKN.VisibleIndex = 0;
            // 
            // colFirmaAdi
            // 
            colFirmaAdi.Caption = "Firma Adı";
            colFirmaAdi.FieldName = "FirmaAdi";
            colFirmaAdi.Name = "colFirmaAdi";
            colFirmaAdi.Visible = true;
            colFirmaAdi.VisibleIndex = 1;
            // 
            // colDurum
            // 
            colDurum.Caption = "Saklama Durumu";
            colDurum.FieldName = "SaklamaDurum";
            colDurum.Name = "colDurum";
            colDurum.Visible = true;
            colDurum.VisibleIndex = 2;
            // 
            // colMesaj
            // 
            colMesaj.Caption = "Mesaj";
            colMesaj.FieldName = "SaklamaDurumMesaj";
            colMesaj.Name = "colMesaj";
            colMesaj.Visible = true;
            colMesaj.VisibleIndex = 3;
            // 
            // colTarih
            // 
            colTarih.Caption = "Tarih";
            colTarih.FieldName = "SaklamaTarihi";
            colTarih.Name = "colTarih";
            colTarih.Visible = true;
            colTarih.VisibleIndex = 4;
            // 
            // colDosyalar
            // 
            colDosyalar.Caption = "Dosyalar";
            colDosyalar.FieldName = "Dosyalar";
            colDosyalar.Name = "colDosyalar";
            colDosyalar.Visible = true;
            colDosyalar.VisibleIndex = 5;
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // SaklamaForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(884, 461);
            Controls.Add(lblYil);
            Controls.Add(numYil);
            Controls.Add(lblAy);
            Controls.Add(numAy);
            Controls.Add(btnListele);
            Controls.Add(btnYukle);
            Controls.Add(gridControl1);
            Name = "SaklamaForm";
            Text = "Defter Saklama";
            Load += SaklamaForm_Load;
            ((System.ComponentModel.ISupportInitialize)numYil).EndInit();
            ((System.ComponentModel.ISupportInitialize)numAy).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblYil;
        private NumericUpDown numYil;
        private Label lblAy;
        private NumericUpDown numAy;
        private DevExpress.XtraEditors.SimpleButton btnListele;
        private DevExpress.XtraEditors.SimpleButton btnYukle;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colVKN;
        private DevExpress.XtraGrid.Columns.GridColumn colFirmaAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colDurum;
        private DevExpress.XtraGrid.Columns.GridColumn colMesaj;
        private DevExpress.XtraGrid.Columns.GridColumn colTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colDosyalar;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}
