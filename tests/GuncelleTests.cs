/*
 * Exercises the updater program through its window and its static update service. The server files
 * sit in a folder under UPDATES_ROOT, and each test instance gets its own empty program folder.
 * The update-mode test seeds server and local files, shows Form1 while answering its dialogs, then
 * checks which files were written in place, which went to Temp, and which rows the form's list
 * recorded. The change-mode test runs Form1 on its own STA thread so that Temp files are moved
 * into place and queued renames are applied. A theory checks which paths the service accepts as
 * lying inside the program folder. Dispose clears the service's log and removes the folder.
 */
using System.Reflection;
using System.Threading;
using Elrenor.Guncelle;
using Xunit;

namespace Tests
{
    /// <summary>Güncelleyicinin (Elrenor.Guncelle) update ve change kipleri, Form1 üzerinden, ve yol kuralı.</summary>
    [Collection("Guncelle")]
    public class GuncelleTests : IDisposable
    {
        /// <summary>
        /// xUnit builds the class once per test, so each test gets a fresh folder whose path
        /// Application.StartupPath reports, with Elrenor.Guncelle.exe as the program name.
        /// </summary>
        readonly Ortak.ProgramKlasoru programKlasoru = new Ortak.ProgramKlasoru("Elrenor.Guncelle.exe");
        string klasor => programKlasoru.Yol;

        public void Dispose()
        {
            // Log is static, so it is reset here to keep it from carrying over into the next test
            // of the collection.
            GuncellemeUpdateService.Log = null;
            programKlasoru.Dispose();
        }

        /// <summary>
        /// Reads the form's non-public listView1 and turns each row into its sub-item texts. Column
        /// 0 is the path, column 1 the action ("Kontrol", "İndir", "Copy") and column 2 its
        /// outcome.
        /// </summary>
        static List<string[]> Satirlar(Form1 form) =>
            ((ListView)typeof(Form1).GetField("listView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Items
                .Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();

        [Fact]
        public void GuncellemeKipiYeniVeDegisenDosyalariIndirirAyniyiIndirmez()
        {
            // Sunucuda tek seferlik klasör: yeni, alt klasörde yeni, değişmiş ve aynı dosya; alt klasörde değişmiş kendi dll'i.
            var ek = Guid.NewGuid().ToString("N");
            // Every path starts with a per-test GUID folder, so this run's files and rows can be
            // told apart from anything else in the shared server folder.
            string yeni = ek + "/y.txt", altDosya = ek + "/alt/i.txt", degisen = ek + "/d.txt", ayni = ek + "/a.txt", dll = ek + "/alt/Elrenor.Guncelle.Ek.dll";
            var sunucu = Path.Combine(Environment.GetEnvironmentVariable("UPDATES_ROOT"), "elrenor");
            Directory.CreateDirectory(Path.Combine(sunucu, ek, "alt"));
            Directory.CreateDirectory(Path.Combine(klasor, ek, "alt"));
            // Resulting layout: y.txt and alt/i.txt exist only on the server, d.txt differs (v2
            // against v1), a.txt is identical on both sides, and the dll under alt differs (v2
            // against v1).
            foreach (var (yer, ad, icerik) in new[] { (sunucu, yeni, "yeni"), (sunucu, altDosya, "alt"), (sunucu, degisen, "v2"), (sunucu, ayni, "ayni"), (sunucu, dll, "v2"), (klasor, degisen, "v1"), (klasor, ayni, "ayni"), (klasor, dll, "v1") })
                File.WriteAllText(Path.Combine(yer, ad), icerik);
            try
            {
                Program.Mode = "update";
                using var form = new Form1();
                // Form yalnız kendi iş parçacığında değişmeli: iş parçacıkları arası denetim açık.
                Control.CheckForIllegalCrossThreadCalls = true;
                // The wait ends once the form's ControlBox is true, which the test takes as the
                // end of the update run. Meanwhile the dialog timer answers each modal box.
                var metinler = Ortak.Diyaloglarla(() => { form.Show(); Ortak.Bekle(() => form.ControlBox); });

                Assert.Equal(new[] { "Güncelleme Tamamlandı" }, metinler);
                // New files and the changed text file end up in place with the server's content.
                // The dll keeps v1 in place, and its v2 lands under Temp at the same relative
                // path.
                Assert.Equal(new[] { "yeni", "alt", "v2", "v1", "v2" }, new[] { yeni, altDosya, degisen, dll, "Temp/" + dll }.Select(d => File.ReadAllText(Path.Combine(klasor, d))));
                var satirlar = Satirlar(form).Where(s => s[0].Contains(ek)).ToList();
                // Each of the five server files gets a "Kontrol" row with its relative path, the
                // identical a.txt included.
                Assert.Equal(new[] { yeni, altDosya, degisen, ayni, dll }.OrderBy(d => d), satirlar.Where(s => s[1] == "Kontrol").Select(s => s[0]).OrderBy(d => d));
                // "İndir" rows carry full local paths. New files go straight into the folder,
                // while d.txt and the dll are fetched into Temp; d.txt is then in place (checked
                // above) but the dll is not. The identical a.txt has no download row.
                Assert.Equal(new[] { yeni, altDosya, "Temp/" + degisen, "Temp/" + dll }.Select(d => Path.Combine(klasor, d)).OrderBy(d => d), satirlar.Where(s => s[1] == "İndir").Select(s => s[0]).OrderBy(d => d));
            }
            finally
            {
                // The cross-thread check is process-wide, so it is turned off again. Only this
                // run's GUID folder is removed from the server.
                Control.CheckForIllegalCrossThreadCalls = false;
                Directory.Delete(Path.Combine(sunucu, ek), true);
            }
        }

        [Fact]
        public void IndirilemeyenDegisikDosyaEskisiKalir()
        {
            var ad = Guid.NewGuid().ToString("N") + ".txt";
            var sunucu = Path.Combine(Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("UPDATES_ROOT"), "elrenor")).FullName, ad);
            File.WriteAllText(sunucu, "v2");
            File.WriteAllText(Path.Combine(klasor, ad), "v1");
            // Client is static, so the original is kept here and put back in finally; otherwise
            // later tests would run with downloads failing.
            var istemci = GuncellemeUpdateService.Client;
            // This client fails every request whose path ends in /GetDosya, so the changed file is
            // listed but cannot be fetched. The local v1 must survive the failure.
            GuncellemeUpdateService.Client = Ortak.IndirmesizIstemci(Environment.GetEnvironmentVariable("ELRENOR_GUNCELLE_URL"));
            try
            {
                GuncellemeUpdateService.Guncelle();
                Assert.Equal("v1", File.ReadAllText(Path.Combine(klasor, ad)));
            }
            finally
            {
                GuncellemeUpdateService.Client = istemci;
                File.Delete(sunucu);
            }
        }

        [Fact]
        public void DegisimKipiTempDosyalariniYerineKoyar()
        {
            // a.txt and alt/b.txt hold "eski" in place, with newer copies under Temp at the same
            // relative paths.
            Directory.CreateDirectory(Path.Combine(klasor, "Temp", "alt"));
            Directory.CreateDirectory(Path.Combine(klasor, "alt"));
            foreach (var (ad, icerik) in new[] { ("a.txt", "eski"), ("alt/b.txt", "eski"), ("Temp/a.txt", "yeni"), ("Temp/alt/b.txt", "alt") })
                File.WriteAllText(Path.Combine(klasor, ad), icerik);
            Program.Mode = "change";
            Program.StartProgram = false;

            // Program.Main gibi kendi iş parçacığında: Application.Exit'in WM_QUIT'i başka diyaloğu kapatmasın.
            var form = new Form1();
            // Kendi exe'sinin bekleyen iki yeniden adlandırması, sonraki açılışta ikisi de yapılır.
            var yeniAdlar = new[] { "r1.exe", "r2.exe" }.Select(ad => Path.Combine(klasor, ad)).ToList();
            // For r1.exe, the "2" goes in before the four-character ".exe", giving r12.exe. That
            // file is written and a rename from r12.exe to r1.exe is queued on the form before it
            // runs.
            foreach (var yeniAd in yeniAdlar)
            {
                File.WriteAllText(yeniAd.Insert(yeniAd.Length - 4, "2"), "yeni");
                form.Rename(yeniAd.Insert(yeniAd.Length - 4, "2"), yeniAd);
            }
            // Application.Run on a separate STA thread. Once the thread ends, the form has closed
            // and its message loop has exited.
            var ip = new Thread(() => Application.Run(form));
            ip.SetApartmentState(ApartmentState.STA);
            var metinler = Ortak.Diyaloglarla(() => { ip.Start(); Ortak.Bekle(() => !ip.IsAlive); });

            // The only dialog expected is the one about elrenornet.exe not being found.
            Assert.Equal(new[] { "elrenornet.exe Bulunamadı" }, metinler);
            // Both Temp files replaced their originals, and both queued renames produced r1.exe
            // and r2.exe with the new content.
            Assert.Equal(new[] { "yeni", "alt", "yeni", "yeni" }, new[] { "a.txt", "alt/b.txt" }.Concat(yeniAdlar).Select(d => File.ReadAllText(Path.Combine(klasor, d))));
            Assert.False(Directory.Exists(Path.Combine(klasor, "Temp")));
            var satirlar = Satirlar(form);
            // "Copy" rows name the bare file name, so the file under alt appears as b.txt.
            foreach (var d in new[] { "a.txt", "b.txt" })
                Assert.Contains(satirlar, s => s[0] == d && s[1] == "Copy" && s[2] == "Başarılı");
        }

        [Theory]
        [InlineData("alt/x.dll", true)]
        [InlineData("../x.dll", false)]
        [InlineData("../{0}-eski/x.dll", false)]
        public void YalnizProgramKlasorundekiYolKabulEdilir(string yol, bool kabul)
        {
            // UygulamaKlasorundeMi is non-public and static, so it is reached by reflection and
            // called with no instance.
            var yontem = typeof(GuncellemeUpdateService).GetMethod("UygulamaKlasorundeMi", BindingFlags.NonPublic | BindingFlags.Static);
            // {0} becomes the program folder's own name, so for a folder program-abc the third
            // case is the sibling Temp/program-abc-eski/x.dll. That path must be rejected even
            // though its text starts with the folder's path.
            Assert.Equal(kabul, yontem.Invoke(null, new object[] { Path.Combine(klasor, string.Format(yol, Path.GetFileName(klasor))) }));
        }
    }

    /// <summary>
    /// Tests in this collection run alone because they share Program.Mode, the service's Client and
    /// Log, and the StartupPath change.
    /// </summary>
    [CollectionDefinition("Guncelle", DisableParallelization = true)]
    public class GuncelleKoleksiyonu { }
}
