namespace QualeNo
{
    partial class MukelleflerForm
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
            btnEkle = new DevExpress.XtraEditors.SimpleButton();
            btnDuzenle = new DevExpress.XtraEditors.SimpleButton();
            btnSil = new DevExpress.XtraEditors.SimpleButton();
            btnSaklananDefterler = new DevExpress.XtraEditors.SimpleButton();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colVKN = new DevExpress.XtraGrid.Columns.GridColumn();
            colFirmaAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            colAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            colSoyadi = new DevExpress.XtraGrid.Columns.GridColumn();
            colTelefon = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // btnEkle
            // 
            btnEkle.Location = new Point(12, 10);
            btnEkle.Name = "btnEkle";
            btnEkle.Size = new Size(100, 28);
            btnEkle.TabIndex = 0;
            btnEkle.Text = "Ekle";
            btnEkle.Click += btnEkle_Click;
            // 
            // btnDuzenle
            // 
            btnDuzenle.Location = new Point(118, 10);
            btnDuzenle.Name = "btnDuzenle";
            btnDuzenle.Size = new Size(100, 28);
            btnDuzenle.TabIndex = 1;
            btnDuzenle.Text = "Düzenle";
            btnDuzenle.Click += btnDuzenle_Click;
            // 
            // btnSil
            // 
            btnSil.Location = new Point(224, 10);
            btnSil.Name = "btnSil";
            btnSil.Size = new Size(100, 28);
            btnSil.TabIndex = 2;
            btnSil.Text = "Sil";
            btnSil.Click += btnSil_Click;
            // 
            // btnSaklananDefterler
            // 
            btnSaklananDefterler.Location = new Point(330, 10);
            btnSaklananDefterler.Name = "btnSaklananDefterler";
            btnSaklananDefterler.Size = new Size(140, 28);
            btnSaklananDefterler.TabIndex = 3;
            btnSaklananDefterler.Text = "Saklanan Defterler";
            btnSaklananDefterler.Click += btnSaklananDefterler_Click;
            // 
            // gridControl1
            // 
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControl1.Location = new Point(12, 48);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(736, 401);
            gridControl1.TabIndex = 10;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colVKN, colFirmaAdi, colAdi, colSoyadi, colTelefon });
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
            // colFirmaAdi
            // 
            colFirmaAdi.Caption = "Firma Adı";
            colFirmaAdi.FieldName = "FirmaAdi";
            colFirmaAdi.Name = "colFirmaAdi";
            colFirmaAdi.Visible = true;
            colFirmaAdi.VisibleIndex = 1;
            // 
            // colAdi
            // 
            colAdi.Caption = "Adı";
            colAdi.FieldName = "Adi";
            colAdi.Name = "colAdi";
            colAdi.Visible = true;
            colAdi.VisibleIndex = 2;
            // 
            // colSoyadi
            // 
            colSoyadi.Caption = "Soyadı";
            colSoyadi.FieldName = "Soyadi";
            colSoyadi.Name = "colSoyadi";
            colSoyadi.Visible = true;
            colSoyadi.VisibleIndex = 3;
            // 
            // colTelefon
            // 
            colTelefon.Caption = "Telefon";
            colTelefon.FieldName = "Telefon";
            colTelefon.Name = "colTelefon";
            colTelefon.Visible = true;
            colTelefon.VisibleIndex = 4;
            // 
            // MukelleflerForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(760, 461);
            Controls.Add(btnEkle);
            Controls.Add(btnDuzenle);
            Controls.Add(btnSil);
            Controls.Add(btnSaklananDefterler);
            Controls.Add(gridControl1);
            Name = "MukelleflerForm";
            Text = "Mükellefler";
            Load += MukelleflerForm_Load;
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnEkle;
        private DevExpress.XtraEditors.SimpleButton btnDuzenle;
        private DevExpress.XtraEditors.SimpleButton btnSil;
        private DevExpress.XtraEditors.SimpleButton btnSaklananDefterler;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colVKN;
        private DevExpress.XtraGrid.Columns.GridColumn colFirmaAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colSoyadi;
        private DevExpress.XtraGrid.Columns.GridColumn colTelefon;
    }
}
