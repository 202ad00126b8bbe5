/*
 * Lists each taxpayer's ledger storage state for a chosen year and month, and uploads ledger files
 * from the folder set in Ayarlar. On load the form picks the previous month and lists it. Listele
 * keeps the service rows in liste, in the same order as the grid's flattened rows, so the
 * row-style handler can colour a grid row by its index. The Yükle button and the hourly background
 * timer both call the static DefterleriYukle. The button limits it to the shown period, while the
 * background run passes no year and so takes every period. The background run works on a pool
 * thread and reports through the main form's notify icon.
 */
using DevExpress.XtraEditors;
using GalviNix.Common;
using QualeNo.Services;

namespace QualeNo
{
    public partial class SaklamaForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rows of the last successful listing, indexed like the grid's rows; a failed listing
        /// leaves the previous rows in place.
        /// </summary>
        private List<MukellefSaklamaView> liste = new List<MukellefSaklamaView>();
        /// <summary>
        /// Created on the first background start and reused afterwards; while it is null, stopping
        /// does nothing.
        /// </summary>
        private System.Windows.Forms.Timer zamanlayici;

        public SaklamaForm()
        {
            InitializeComponent();
        }

        private void SaklamaForm_Load(object sender, EventArgs e)
        {
            // In January this gives December of the year before, so both spinners change together.
            var gecenAy = DateTime.Today.AddMonths(-1);
            numYil.Value = gecenAy.Year;
            numAy.Value = gecenAy.Month;
            Listele();
        }

        private void Listele()
        {
            var sonuc = Service.MukelleflerDonem((int)numYil.Value, (int)numAy.Value);
            if (!sonuc.Success)
            {
                MessageBox.Show(sonuc.Message);
                return;
            }
            liste = sonuc.Data;
            // Dosyalar is flattened to one comma-separated string for display, and a null list
            // shows as empty text; the row order stays that of liste.
            gridControl1.DataSource = liste.Select(m => new
            {
                m.VKN,
                m.FirmaAdi,
                m.SaklamaDurum,
                m.SaklamaDurumMesaj,
                m.SaklamaTarihi,
                Dosyalar = string.Join(", ", m.Dosyalar ?? new List<string>())
            }).ToList();
        }

        private void btnListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void btnYukle_Click(object sender, EventArgs e)
        {
            var klasor = Ayarlar.Ayar[DefaultValues.KlasorKey];
            if (string.IsNullOrEmpty(klasor) || !Directory.Exists(klasor))
            {
                MessageBox.Show("Defter klasörü seçilmemiş. Ayarlar'dan klasör seçiniz.");
                return;
            }
            // The upload runs on the UI thread here, so the window waits behind the wait form
            // until it returns.
            splashScreenManager1.ShowWaitForm();
            splashScreenManager1.SetWaitFormCaption("Defterler Yükleniyor");
            DefterleriYukle(klasor, (int)numYil.Value, (int)numAy.Value);
            splashScreenManager1.CloseWaitForm();
            // Re-lists so the states recorded by the upload appear.
            Listele();
        }

        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Handles outside liste are ignored; Renk is a colour name, and Color.FromName gives a
            // zero ARGB value for a name it does not know.
            if (e.RowHandle < 0 || e.RowHandle >= liste.Count) return;
            var renk = liste[e.RowHandle].Renk;
            if (!string.IsNullOrEmpty(renk))
                e.Appearance.BackColor = Color.FromName(renk);
        }

        /// <summary>
        /// Stores the ledger files under the folder and its sub-folders whose names
        /// (VKN-YYYYMM-TYPE-SEQUENCE.ext) carry a taxpayer's VKN and, when a year is given, that
        /// period. Files that the store already holds are skipped, and each taxpayer's attempt for a
        /// period is recorded as a Saklama. Returns how many files were stored.
        /// </summary>
        public static int DefterleriYukle(string klasor, int yil = 0, int ay = 0)
        {
            // Without the taxpayer list nothing is sent and 0 is returned.
            var mukellefler = Service.Mukellefler();
            if (!mukellefler.Success) return 0;
            // Example: "1234567890-202401-Y-000001.xml" splits into four parts with a
            // six-character period, which matches yil 2024, ay 1 as "202401"; when yil is 0, ay is
            // not looked at.
            var dosyalar = Directory.GetFiles(klasor, "*", SearchOption.AllDirectories)
                .Select(yol => new { Yol = yol, Parca = Path.GetFileNameWithoutExtension(yol).Split('-') })
                .Where(d => d.Parca.Length == 4 && d.Parca[1].Length == 6 && (yil == 0 || d.Parca[1] == $"{yil:0000}{ay:00}"));
            int sayac = 0;
            // One group per VKN and period, so each pair gives at most one Saklama.
            foreach (var grup in dosyalar.GroupBy(d => new { VKN = d.Parca[0], Donem = d.Parca[1] }))
            {
                var mukellef = mukellefler.Data.FirstOrDefault(m => m.VKN == grup.Key.VKN);
                if (mukellef == null) continue;
                string dYil = grup.Key.Donem.Substring(0, 4), dAy = grup.Key.Donem.Substring(4, 2);
                // If this query fails, the group is skipped and no Saklama is recorded.
                var saklanan = DefterService.DefterListele(mukellef.VKN, dYil, dAy);
                if (!saklanan.Success) continue;
                // Names are compared without their extension.
                var yeniler = grup.Where(d => !saklanan.Data.Any(s => s.DosyaAdi == Path.GetFileNameWithoutExtension(d.Yol))).ToList();
                if (yeniler.Count == 0) continue;

                // Starts as Basarili, and DosyaAdi lists every new file, including those whose
                // send fails below.
                var saklama = new Saklama
                {
                    MusavirId = mukellef.MusavirId,
                    MukellefId = mukellef.Id,
                    Yil = int.Parse(dYil),
                    Ay = int.Parse(dAy),
                    DurumId = SaklamaDurum.Basarili,
                    DosyaAdi = string.Join(", ", yeniler.Select(d => Path.GetFileName(d.Yol)))
                };
                var mesajlar = new List<string>();
                foreach (var dosya in yeniler)
                {
                    var sonuc = DefterService.DefterGonder(mukellef, new DefterDosya
                    {
                        MukellefId = mukellef.Id,
                        VKN = mukellef.VKN,
                        Yil = dYil,
                        Ay = dAy,
                        DosyaAdi = Path.GetFileNameWithoutExtension(dosya.Yol),
                        DosyaFormat = Path.GetExtension(dosya.Yol).TrimStart('.'),
                        Dosya = Convert.ToBase64String(File.ReadAllBytes(dosya.Yol))
                    });
                    // One failed file marks the whole record HataOlustu, while sayac counts only
                    // the files that were sent.
                    if (sonuc.Success) sayac++;
                    else saklama.DurumId = SaklamaDurum.HataOlustu;
                    if (!string.IsNullOrEmpty(sonuc.Message)) mesajlar.Add(sonuc.Message);
                }
                saklama.EntegratorSonuc = string.Join(" ", mesajlar);
                Service.SaklamaKaydet(saklama);
            }
            return sayac;
        }

        /// <summary>
        /// Uploads every period found in the ledger folder at once and then every hour, without
        /// showing the form.
        /// </summary>
        public void ArkaplandaCalis()
        {
            // Repeated calls reuse the timer, restart it and upload once more at once; the
            // interval is 3,600,000 ms, one hour.
            if (zamanlayici == null)
            {
                zamanlayici = new System.Windows.Forms.Timer();
                zamanlayici.Interval = 60 * 60 * 1000;
                zamanlayici.Tick += (s, e) => ArkaplandaYukle();
            }
            zamanlayici.Start();
            ArkaplandaYukle();
        }

        public void ArkaplandaCalismayiKapat()
        {
            // Only stops further ticks; an upload already running goes on.
            zamanlayici?.Stop();
        }

        private void ArkaplandaYukle()
        {
            var klasor = Ayarlar.Ayar[DefaultValues.KlasorKey];
            if (string.IsNullOrEmpty(klasor) || !Directory.Exists(klasor)) return;
            // Runs on a pool thread so the Forms timer's tick, which arrives on the UI thread,
            // does not freeze the window.
            Task.Run(() =>
            {
                var sayi = DefterleriYukle(klasor);
                // BeginInvoke moves the tip to the UI thread; no tip appears when nothing was sent
                // or there is no main form.
                if (sayi > 0)
                    AnaForm.Current?.BeginInvoke(new Action(() => AnaForm.Current.notifyIcon1.ShowBalloonTip(5000, "Defter Saklama", sayi + " defter yüklendi", ToolTipIcon.Info)));
            });
        }
    }
}
