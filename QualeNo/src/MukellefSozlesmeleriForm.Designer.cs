namespace QualeNo
{
    partial class MukellefSozlesmeleriForm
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
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colFirmaAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            colVKN = new DevExpress.XtraGrid.Columns.GridColumn();
            colSozlesmeAdi = new DevExpress.XtraGrid.Columns.GridColumn();
            colSozlesmeAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
            colDurum = new DevExpress.XtraGrid.Columns.GridColumn();
            colSozlesmeTarihi = new DevExpress.XtraGrid.Columns.GridColumn();
            colImzalamaTarihi = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // gridControl1
            // 
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControl1.Location = new Point(12, 12);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(876, 437);
            gridControl1.TabIndex = 10;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colFirmaAdi, colVKN, colSozlesmeAdi, colSozlesmeAciklama, colDurum, colSozlesmeTarihi, colImzalamaTarihi });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            // 
            // colFirmaAdi
            // 
            colFirmaAdi.Caption = "Firma Adı";
            colFirmaAdi.FieldName = "FirmaAdi";
            colFirmaAdi.Name = "colFirmaAdi";
            colFirmaAdi.Visible = true;
            colFirmaAdi.VisibleIndex = 0;
            // 
            // colVKN
            // 
            colVKN.Caption = "VKN";
            colVKN.FieldName = "VKN";
            colVKN.Name = "colVKN";
            colVKN.Visible = true;
            colVKN.VisibleIndex = 1;
            // 
            // colSozlesmeAdi
            // 
            colSozlesmeAdi.Caption = "Sözleşme";
            colSozlesmeAdi.FieldName = "SozlesmeAdi";
            colSozlesmeAdi.Name = "colSozlesmeAdi";
            colSozlesmeAdi.Visible = true;
            colSozlesmeAdi.VisibleIndex = 2;
            // 
            // colSozlesmeAciklama
            // 
            colSozlesmeAciklama.Caption = "Açıklama";
            colSozlesmeAciklama.FieldName = "SozlesmeAciklama";
            colSozlesmeAciklama.Name = "colSozlesmeAciklama";
            colSozlesmeAciklama.Visible = true;
            colSozlesmeAciklama.VisibleIndex = 3;
            // 
            // colDurum
            // 
            colDurum.Caption = "Durum";
            colDurum.FieldName = "SozlesmeDurumAdi";
            colDurum.Name = "colDurum";
            colDurum.Visible = true;
            colDurum.VisibleIndex = 4;
            // 
            // colSozlesmeTarihi
            // 
            colSozlesmeTarihi.Caption = "Sözleşme Tarihi";
            colSozlesmeTarihi.FieldName = "SozlesmeTarihi";
            colSozlesmeTarihi.Name = "colSozlesmeTarihi";
            colSozlesmeTarihi.Visible = true;
            colSozlesmeTarihi.VisibleIndex = 5;
            // 
            // colImzalamaTarihi
            // 
            colImzalamaTarihi.Caption = "İmzalama Tarihi";
            colImzalamaTarihi.FieldName = "ImzalamaTarihi";
            colImzalamaTarihi.Name = "colImzalamaTarihi";
            colImzalamaTarihi.Visible = true;
            colImzalamaTarihi.VisibleIndex = 6;
            // 
            // MukellefSozlesmeleriForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 461);
            Controls.Add(gridControl1);
            Name = "MukellefSozlesmeleriForm";
            Text = "Sözleşmeler";
            Load += MukellefSozlesmeleriForm_Load;
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colFirmaAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colVKN;
        private DevExpress.XtraGrid.Columns.GridColumn colSozlesmeAdi;
        private DevExpress.XtraGrid.Columns.GridColumn colSozlesmeAciklama;
        private DevExpress.XtraGrid.Columns.GridColumn colDurum;
        private DevExpress.XtraGrid.Columns.GridColumn colSozlesmeTarihi;
        private DevExpress.XtraGrid.Columns.GridColumn colImzalamaTarihi;
    }
}
