/*
 * Shows the book hierarchy returned by DefterService.DefterHiyerarsi for a given mukellefId in a
 * grid. Clicking a row twice within 200 ms drills into that node's Alt children, and the back
 * button steps up again. Drilling pushes the list being left onto the Geri stack, which
 * btnGeri_Click pops. The save button walks the focused node's tree recursively: each node of Tip
 * "Dosya" is fetched and written as a file, and every other node becomes a subfolder. AltYol keeps
 * each written path inside the folder the user chose.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ElreNor.Common;
using GalviNix.Common;
using QualeNo.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace QualeNo
{
    public class SaklananListeForm : DevExpress.XtraEditors.XtraForm
    {
        public SaklananListeForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// History of earlier grid lists, one entry per drill-down, popped one level at a time by
        /// btnGeri_Click; with an empty stack the back button does nothing.
        /// </summary>
        Stack<List<DefterHiyerarsi>> Geri = new Stack<List<DefterHiyerarsi>>();
        public List<DefterHiyerarsi> Hiyerarsi { get; set; }
        /// <summary>
        /// Binds the fetched tree to the grid; on a failed result both Hiyerarsi and the grid keep
        /// their previous values.
        /// </summary>
        public void Listele(int mukellefId)
        {
            var listData = DefterService.DefterHiyerarsi(new DefterHiyerarsiRequest() { MukellefId = mukellefId});
            if (listData.Success)
            {
                Hiyerarsi = listData.Data.Hiyerarsi;
                gridControl1.DataSource = Hiyerarsi;
            }
        }

        private void SaklananListeForm_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Holds the time of the previous row click and starts at DateTime.MinValue, so the very
        /// first click can never be the second half of a pair.
        /// </summary>
        DateTime rowClicked;
        private void gridView1_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // A click within 200 ms of the previous one counts as a double click: clicks at 10.000
            // s and 10.150 s drill down, while 10.000 s and 10.300 s do not. The current list is
            // pushed before the grid is rebound, so going back can restore it.
            if (rowClicked.AddMilliseconds(200) > DateTime.Now)
            {
                Geri.Push((List<DefterHiyerarsi>)gridView1.DataSource);
                DefterHiyerarsi item = gridView1.GetFocusedRow() as DefterHiyerarsi;
                gridControl1.DataSource = item.Alt;
                

            }
            // Updated on every click, including the one that drilled, so a third quick click is
            // measured against the second.
            rowClicked = DateTime.Now;
            
        }

        private void btnGeri_Click(object sender, EventArgs e)
        {
            if(Geri.Count > 0)
            {
                // Rebinds the list shown before the last drill-down, and RefreshDataSource makes
                // the grid redraw it.
                gridControl1.DataSource = Geri.Pop();
                gridControl1.RefreshDataSource();

            }
        }

        private void btnIndir_Click(object sender, EventArgs e)
        {
            
            DefterHiyerarsi item = gridView1.GetFocusedRow() as DefterHiyerarsi;
            if(item == null)
            {
                MessageBox.Show("Kayıt Seçmelisiniz");
                return;
            }
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
           
            if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("İndiriliyor");
                // The finally block closes the wait form even when DefterIndir throws; the
                // exception still propagates.
                try
                {
                    DefterIndir(folderBrowserDialog.SelectedPath, item);
                }
                finally
                {
                    splashScreenManager1.CloseWaitForm();
                }
            }
            
        }


        /// <summary>
        /// Recursive: a "Dosya" node is fetched by Id and written as DosyaAdi.DosyaFormat in path,
        /// and any other node becomes a folder named Adi that receives its Alt children. A failed
        /// or empty fetch, or a name that AltYol rejects, skips that node silently, and for a
        /// folder it skips the whole subtree.
        /// </summary>
        private void DefterIndir(string path, DefterHiyerarsi item)
        {
            if(item.Tip == "Dosya")
            {
                var deftercevap = DefterService.DefterGetir(item.Id);
                if (deftercevap != null && deftercevap.Success && deftercevap.Data != null && deftercevap.Data.Dosya != null)
                {
                    string dosyaYolu = AltYol(path, $"{deftercevap.Data.DosyaAdi}.{deftercevap.Data.DosyaFormat}");
                    if (dosyaYolu == null)
                        return;

                    // The content arrives as Base64, and File.Create replaces any existing file
                    // with the same name.
                    byte[] bytes = Convert.FromBase64String(deftercevap.Data.Dosya);

                    FileStream stream = File.Create(dosyaYolu);
                    stream.Write(bytes, 0, bytes.Length);
                    Thread.Sleep(500);
                    stream.Close();
                }
            }
            else
            {
                string klasorYolu = AltYol(path, item.Adi);
                if (klasorYolu == null)
                    return;
                Directory.CreateDirectory(klasorYolu);
                foreach(var i in item.Alt)
                {
                    DefterIndir(klasorYolu, i);
                }
            }
            
        }

        /// <summary>
        /// Returns the full path of ad under path, or null if it would land outside path: with path
        /// C:\out, ad "rapor" gives C:\out\rapor, while ad "..\x" resolves to C:\x, which fails the
        /// prefix test.
        /// </summary>
        private static string AltYol(string path, string ad)
        {
            // The root gets exactly one trailing separator, so a sibling such as C:\outer cannot
            // pass the prefix test for C:\out.
            string kok = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string tamYol = Path.GetFullPath(path + "\\" + ad);
            if (!tamYol.StartsWith(kok, StringComparison.OrdinalIgnoreCase))
                return null;
            return tamYol;
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GridView view = (GridView)sender;
            if (view != null)
            {
                DefterHiyerarsi item = view.GetFocusedRow() as DefterHiyerarsi;

            }
           
        }

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnIndir;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton btnGeri;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the grid is read-only and shows only the Adi column, and the handlers
        /// wired here are RowClick, the Geri and Indir button clicks, and form Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaklananListeForm));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnGeri = new System.Windows.Forms.ToolStripButton();
            this.btnIndir = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(DefterYuklemeWaitForm), true, true);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1014, 666);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Adı";
            this.gridColumn1.FieldName = "Adi";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnGeri,
            this.btnIndir,
            this.toolStripSeparator,
            this.copyToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1014, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnGeri
            // 
            this.btnGeri.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGeri.Image = ((System.Drawing.Image)(resources.GetObject("btnGeri.Image")));
            this.btnGeri.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGeri.Name = "btnGeri";
            this.btnGeri.Size = new System.Drawing.Size(23, 22);
            this.btnGeri.Text = "toolStripButton1";
            this.btnGeri.Click += new System.EventHandler(this.btnGeri_Click);
            // 
            // btnIndir
            // 
            this.btnIndir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnIndir.Image = ((System.Drawing.Image)(resources.GetObject("btnIndir.Image")));
            this.btnIndir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnIndir.Name = "btnIndir";
            this.btnIndir.Size = new System.Drawing.Size(23, 22);
            this.btnIndir.Text = "Seçili Yılı Kaydet";
            this.btnIndir.Click += new System.EventHandler(this.btnIndir_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // SaklananListeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 666);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.gridControl1);
            this.Name = "SaklananListeForm";
            this.Text = "Saklanan Dosyalar";
            this.Load += new System.EventHandler(this.SaklananListeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
