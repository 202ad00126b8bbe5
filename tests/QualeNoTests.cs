/*
 * Drives the QualeNo desktop client through its static services and its forms, with one test class
 * per area. Veri supplies random VKNs, temporary folders, reflection access to non-public fields
 * and handlers, and freshly added taxpayers. Most classes sign in through Ortak.GirisYap in their
 * constructor, and later service calls rely on the session that sign-in leaves in Service. Forms
 * are driven by setting their controls and invoking their click handlers directly, while
 * Ortak.Diyaloglarla answers message boxes and collects their texts.
 */
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using ElreNor.Common;
using GalviNix.Common;
using GalviNix.HizliService;
using QualeNo;
using QualeNo.Services;
using Xunit;

// The forms and the services' static state are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Data helpers shared by the test classes below.
    /// </summary>
    static class Veri
    {
        /// <summary>
        /// One shared Random, so repeated calls in quick succession still give different numbers.
        /// </summary>
        static readonly Random rnd = new Random();
        /// <summary>
        /// Next's upper bound is exclusive, so this is "7" plus a nine-digit number up to
        /// 999999998: a ten-character VKN. Repeats are possible but unlikely.
        /// </summary>
        public static string YeniVkn() => "7" + rnd.Next(100000000, 999999999);
        /// <summary>
        /// Creates a GUID-named folder under the system temp path and returns its full path. The
        /// tests leave it in place.
        /// </summary>
        public static string GeciciKlasor() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Looks only at non-public instance fields. A missing name makes GetField return null, and
        /// the call throws.
        /// </summary>
        public static object Alan(object o, string ad) => o.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        /// <summary>
        /// Invokes a non-public instance method, such as a click handler, with the given arguments.
        /// </summary>
        public static object Cagir(object o, string ad, params object[] args) => o.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        /// <summary>
        /// Single throws unless exactly one taxpayer in the list has this VKN.
        /// </summary>
        public static Mukellef Mukellef(string vkn) => Service.Mukellefler().Data.Single(m => m.VKN == vkn);
        public static Mukellef YeniMukellef()
        {
            var vkn = YeniVkn();
            // After adding, the record is read back from the list so fields set by the server,
            // such as Id, are filled.
            Assert.True(Service.MukellefEkle(new Mukellef { VKN = vkn, FirmaAdi = "Deneme " + vkn }).Success);
            return Mukellef(vkn);
        }
    }

    /// <summary>Sign-in and the update check against the stand-in.</summary>
    public class GirisVeGuncellemeTestleri
    {
        /// <summary>
        /// A refused sign-in must still carry a message.
        /// </summary>
        [Fact]
        public void YanlisParolaReddedilirDogrusuTokenBayiVeRolVerir()
        {
            var red = Service.Login("musavir", "yanlis");
            Assert.False(red.Success);
            Assert.False(string.IsNullOrEmpty(red.Message));

            // A successful sign-in fills Token, the dealer chain and Roles, all of which later
            // calls read from Service.
            var giris = Service.Login("musavir", "1234");
            Assert.True(giris.Success, giris.Message);
            Assert.False(string.IsNullOrEmpty(Service.Token));
            Assert.Equal("Marmara Mali Çözümler", Service.BayiZinciri.Last().Baslik);
            Assert.Contains("gibyukleme", Service.Roles);
        }

        [Fact]
        public void GuncelleYeniDosyayiIndirirDegiseniDegistirir()
        {
            // The "elrenor" folder under UPDATES_ROOT serves as the update server's file store; it
            // is created if missing.
            var sunucu = Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("UPDATES_ROOT"), "elrenor")).FullName;
            string yeni = "yeni-" + Guid.NewGuid().ToString("N") + ".txt", degisen = "degisen-" + Guid.NewGuid().ToString("N") + ".txt";
            File.WriteAllText(Path.Combine(sunucu, yeni), "yeni");
            File.WriteAllText(Path.Combine(sunucu, degisen), "B");
            // Alt klasörde değişmiş dll, Temp'e programdaki yoluyla konur.
            var dll = Path.Combine("tr-" + Guid.NewGuid().ToString("N"), "x.resources.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(sunucu, dll)));
            File.WriteAllText(Path.Combine(sunucu, dll), "B");
            // Built after the server files are written. Inside this block, Application.StartupPath
            // points at program.Yol.
            using var program = new Ortak.ProgramKlasoru("elrenornet.exe");
            File.WriteAllText(Path.Combine(program.Yol, degisen), "A");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(program.Yol, dll)));
            File.WriteAllText(Path.Combine(program.Yol, dll), "A");
            try
            {
                // Guncelle runs while an AnaForm instance exists; the form is disposed right
                // after.
                using (new AnaForm())
                    UpdateService.Guncelle();
                // New and changed top-level files are written in place. The subfolder dll keeps
                // "A" in place and gets "B" under Temp at the same relative path, and
                // GuncellemeVar reports a pending update.
                Assert.Equal("yeni", File.ReadAllText(Path.Combine(program.Yol, yeni)));
                Assert.Equal("B", File.ReadAllText(Path.Combine(program.Yol, degisen)));
                Assert.Equal("A", File.ReadAllText(Path.Combine(program.Yol, dll)));
                Assert.Equal("B", File.ReadAllText(Path.Combine(program.Yol, "Temp", dll)));
                Assert.True(UpdateService.GuncellemeVar);
            }
            finally
            {
                File.Delete(Path.Combine(sunucu, yeni));
                File.Delete(Path.Combine(sunucu, degisen));
                // Removes the whole GUID subfolder along with the dll.
                Directory.Delete(Path.GetDirectoryName(Path.Combine(sunucu, dll)), true);
            }
        }

        [Fact]
        public void IndirilemeyenDegisikDosyaEskisiKalir()
        {
            var ad = "degisen-" + Guid.NewGuid().ToString("N") + ".txt";
            var sunucu = Path.Combine(Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("UPDATES_ROOT"), "elrenor")).FullName, ad);
            File.WriteAllText(sunucu, "B");
            using var program = new Ortak.ProgramKlasoru("elrenornet.exe");
            File.WriteAllText(Path.Combine(program.Yol, ad), "A");
            // Client is static, so it is saved here and restored in finally.
            var istemci = UpdateService.Client;
            // Every GetDosya request of this client fails. The changed file is listed but cannot
            // be fetched, so the local copy must keep "A".
            UpdateService.Client = Ortak.IndirmesizIstemci(Environment.GetEnvironmentVariable("ELRENOR_PORTAL_URL"));
            try
            {
                using (new AnaForm())
                    UpdateService.Guncelle();
                Assert.Equal("A", File.ReadAllText(Path.Combine(program.Yol, ad)));
            }
            finally
            {
                UpdateService.Client = istemci;
                File.Delete(sunucu);
            }
        }
    }

    /// <summary>The main window's role menu and its close with "start with the system" on.</summary>
    public class AnaPencereTestleri
    {
        /// <summary>
        /// Constructed for each test, but GirisYap signs in only once per process.
        /// </summary>
        public AnaPencereTestleri() => Ortak.GirisYap();

        [Fact]
        public void RollerPencereninIsParcacigindaUygulanirKapatUygulamadanCikar()
        {
            // Roles and the auto-start setting are global, so their old values are put back in
            // finally.
            var roller = Service.Roles;
            Service.Roles = "saklama";
            Ayarlar.Ayar[DefaultValues.OtoBaslangicKey] = true.ToString();
            // On its own thread as in Program.Main, with the cross-thread check on.
            Control.CheckForIllegalCrossThreadCalls = true;
            AnaForm form = null;
            var ip = new Thread(() => { form = new AnaForm(); Application.Run(form); });
            ip.SetApartmentState(ApartmentState.STA);
            try
            {
                ip.Start();
                // The form pumps its own thread, so this waits without DoEvents. It reads
                // menuStrip1.Visible through Invoke and waits until the "saklama" role has hidden
                // the menu.
                Ortak.Bekle(() => form != null && form.IsHandleCreated && !(bool)form.Invoke(new Func<bool>(() => ((MenuStrip)Veri.Alan(form, "menuStrip1")).Visible)), mesajlar: false);
                // The close handler is posted to the form's thread. The thread ending then shows
                // the application's loop exited even with auto-start on.
                form.BeginInvoke(new Action(() => Veri.Cagir(form, "btnKapat_Click", form, EventArgs.Empty)));
                Ortak.Bekle(() => !ip.IsAlive, mesajlar: false);
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                Service.Roles = roller;
                Ayarlar.Ayar[DefaultValues.OtoBaslangicKey] = false.ToString();
            }
        }
    }

    /// <summary>AyarForm's "start with the system" and the -a start that follows it.</summary>
    public class AyarTestleri
    {
        public AyarTestleri() => Ortak.GirisYap();

        [Fact]
        public void OtomatikBaslatParolayiSifreliSaklarAStartiOnunlaGirer()
        {
            using (var form = new AyarForm())
            {
                form.Show();
                // Ticking the box is expected to store the password setting at once, and the
                // stored value must differ from the plain password.
                var oto = (CheckBox)Veri.Alan(form, "checkOtoBasla");
                oto.Checked = true;
                Assert.NotEqual("1234", Ayarlar.Ayar[DefaultValues.ParolaKey]);
                // Program.GirisYap is non-public and static. Called with true, it must sign in
                // from the stored settings and return true without showing any dialog.
                var giris = typeof(QualeNo.Program).GetMethod("GirisYap", BindingFlags.NonPublic | BindingFlags.Static);
                var soruldu = Ortak.Diyaloglarla(() => Assert.True((bool)giris.Invoke(null, new object[] { true })));
                Assert.Empty(soruldu);
                // Unticked again so the setting does not carry into other tests.
                oto.Checked = false;
            }
        }
    }

    /// <summary>The rules of MukellefDonemKontrol and MukelleflerDonem.</summary>
    public class DonemKurallariTestleri
    {
        [Fact]
        public void DonemIlkVeSonGunuKapsarSonrasiniKapsamaz()
        {
            // WS credentials of a taxpayer known to have a 2024 period on the integrator.
            var m = new Mukellef { VKN = "2345678901", WSKullanici = "karadeniz.ws", WSParola = "ws2345" };
            Assert.NotNull(Service.MukellefDonemKontrol(m, new DateTime(2024, 1, 1)).Data);
            Assert.NotNull(Service.MukellefDonemKontrol(m, new DateTime(2024, 12, 31)).Data);
            // A date outside every period is not an error: Success stays true and Data is null.
            var sonra = Service.MukellefDonemKontrol(m, new DateTime(2025, 1, 1));
            Assert.True(sonra.Success);
            Assert.Null(sonra.Data);
        }

        [Fact]
        public void DonemVerilmezseSunucuyaSorulmaz()
        {
            // Year and month 0 mean no period, so the call fails with a null message.
            var sonuc = Service.MukelleflerDonem(0, 0);
            Assert.False(sonuc.Success);
            Assert.Null(sonuc.Message);
        }
    }

    /// <summary>SaklamaForm's upload of the ledger folder.</summary>
    public class SaklamaFormTestleri
    {
        public SaklamaFormTestleri() => Ortak.GirisYap();

        [Fact]
        public void DonemDosyalariniSaklarSaklananiAtlarBilinmeyenVknyiBirakir()
        {
            var m = Veri.YeniMukellef();
            var klasor = Veri.GeciciKlasor();
            var alt = Directory.CreateDirectory(Path.Combine(klasor, "alt")).FullName;
            // Names follow VKN-YYYYMM-type-sequence. Two March 2032 files (one in a subfolder),
            // one April file and one file of an unknown VKN are written.
            File.WriteAllText(Path.Combine(klasor, m.VKN + "-203203-Y-000001.zip"), "y");
            File.WriteAllText(Path.Combine(alt, m.VKN + "-203203-K-000001.zip"), "k");
            File.WriteAllText(Path.Combine(alt, m.VKN + "-203204-Y-000001.zip"), "n");
            File.WriteAllText(Path.Combine(klasor, Veri.YeniVkn() + "-203203-Y-000001.zip"), "x");

            // The period filter keeps only March files, the subfolder included. The unknown VKN's
            // file is skipped and not counted, which gives 2.
            Assert.Equal(2, SaklamaForm.DefterleriYukle(klasor, 2032, 3));
            var saklanan = DefterService.DefterListele(m.VKN, "2032", "03").Data.Select(d => d.DosyaAdi).OrderBy(a => a);
            // Stored names carry no .zip extension.
            Assert.Equal(new[] { m.VKN + "-203203-K-000001", m.VKN + "-203203-Y-000001" }, saklanan);
            var satir = Service.MukelleflerDonem(2032, 3).Data.Single(v => v.VKN == m.VKN);
            Assert.Equal(SaklamaDurum.Basarili, satir.SaklamaDurum);
            Assert.Equal(2, satir.Dosyalar.Count);
            Assert.Equal("Green", satir.Renk);

            // A second run over the same folder stores nothing, because both March files are
            // already stored.
            Assert.Equal(0, SaklamaForm.DefterleriYukle(klasor, 2032, 3));
            // With no period given, only the April file remains to be stored, which gives 1.
            Assert.Equal(1, SaklamaForm.DefterleriYukle(klasor));
            Assert.Single(DefterService.DefterListele(m.VKN, "2032", "04").Data);
        }
    }

    /// <summary>MukellefForm's save and SaklananListeForm's download.</summary>
    public class MukellefTestleri
    {
        public MukellefTestleri() => Ortak.GirisYap();

        /// <summary>
        /// Fills the VKN and firm name, runs the save handler, and returns the texts of the dialogs
        /// it raised.
        /// </summary>
        static List<string> Kaydet(MukellefForm form, string vkn, string firma)
        {
            ((TextBox)Veri.Alan(form, "txtVKN")).Text = vkn;
            ((TextBox)Veri.Alan(form, "txtFirmaAdi")).Text = firma;
            return Ortak.Diyaloglarla(() => Veri.Cagir(form, "btnKaydet_Click", form, EventArgs.Empty));
        }

        [Fact]
        public void KaydetEklerAyniVknyiEklemezDuzenlemeyiKaydeder()
        {
            // Ekle, programdaki gibi MukelleflerForm'dan: kapanan diyalog atılmış olmalı, bir toplama süreci düşürmemeli.
            var vkn = Veri.YeniVkn();
            MukellefForm diyalog = null;
            using (var liste = new MukelleflerForm())
                Assert.Contains("Kaydedildi", Ortak.Diyaloglarla(() => Veri.Cagir(liste, "btnEkle_Click", liste, EventArgs.Empty), form =>
                {
                    // Dialogs are reported again on every timer tick, so a form already filled is
                    // skipped. Returning true leaves it open while the posted save closes it.
                    if (form is not MukellefForm m || m == diyalog) return false;
                    diyalog = m;
                    ((TextBox)Veri.Alan(form, "txtVKN")).Text = vkn;
                    ((TextBox)Veri.Alan(form, "txtFirmaAdi")).Text = "Ekli";
                    form.BeginInvoke(new Action(() => Veri.Cagir(form, "btnKaydet_Click", form, EventArgs.Empty)));
                    return true;
                }));
            // The dialog must be disposed once closed. Forcing a collection and finalizers here
            // makes any failure in them happen inside this test.
            Assert.True(diyalog.IsDisposed);
            diyalog = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal("Ekli", Veri.Mukellef(vkn).FirmaAdi);

            // Saving a new record with a VKN that already exists must not report "Kaydedildi".
            using (var form = new MukellefForm())
                Assert.DoesNotContain("Kaydedildi", Kaydet(form, vkn, "Ikinci"));

            // In edit mode the form is loaded from the stored record, so its own VKN text is saved
            // back with the new name.
            using (var form = new MukellefForm { Mukellef = Veri.Mukellef(vkn), Duzenle = true })
            {
                form.Show();
                Assert.Contains("Kaydedildi", Kaydet(form, ((TextBox)Veri.Alan(form, "txtVKN")).Text, "Duzenli"));
            }
            Assert.Equal("Duzenli", Veri.Mukellef(vkn).FirmaAdi);
        }

        [Fact]
        public void IndirYilKlasorunuAyVeDosyalariylaYazar()
        {
            var m = Veri.YeniMukellef();
            // The byte 250 lies above 127, so the file must come back byte for byte, not through a
            // text conversion.
            var icerik = new byte[] { 1, 2, 3, 250 };
            Assert.True(DefterService.DefterGonder(m, new DefterDosya
            {
                MukellefId = m.Id, VKN = m.VKN, Yil = "2033", Ay = "05",
                DosyaAdi = m.VKN + "-203305-Y-000001", DosyaFormat = "zip", Dosya = Convert.ToBase64String(icerik)
            }).Success);

            var klasor = Veri.GeciciKlasor();
            using (var form = new SaklananListeForm())
            {
                form.Listele(m.Id);
                // The grid's DataSource holds one node per year, and this taxpayer has only 2033.
                var yil = ((List<DefterHiyerarsi>)((DevExpress.XtraGrid.GridControl)Veri.Alan(form, "gridControl1")).DataSource).Single();
                Assert.Equal("2033", yil.Adi);
                // DefterIndir writes year/month/name under the chosen folder, using DosyaFormat as
                // the extension.
                Veri.Cagir(form, "DefterIndir", klasor, yil);
            }
            Assert.Equal(icerik, File.ReadAllBytes(Path.Combine(klasor, "2033", "05", m.VKN + "-203305-Y-000001.zip")));
        }
    }

    /// <summary>MukellefSozlesmeleriForm's list of contracts.</summary>
    public class SozlesmeTestleri
    {
        public SozlesmeTestleri() => Ortak.GirisYap();

        [Fact]
        public void FormGonderilenVeImzalananSozlesmeleriListeler()
        {
            using (var form = new MukellefSozlesmeleriForm())
            {
                form.Show();
                // The grid's DataSource must be a List<MukellefSozlesmeView>, or this cast throws.
                var satirlar = (List<MukellefSozlesmeView>)((DevExpress.XtraGrid.GridControl)Veri.Alan(form, "gridControl1")).DataSource;
                Assert.Contains(satirlar, s => s.SozlesmeDurumAdi == "Gönderildi");
                Assert.Contains(satirlar, s => s.SozlesmeDurumAdi == "İmzalandı");
            }
        }
    }

    /// <summary>GibYuklemeForm's send and state query through the integrator.</summary>
    public class GibYuklemeTestleri
    {
        public GibYuklemeTestleri() => Ortak.GirisYap();

        /// <summary>
        /// Builds a zip named VKN-YYYY01-Y-000001.zip with a matching xml entry, in a new temporary
        /// folder.
        /// </summary>
        static string Paket(string vkn, int yil)
        {
            var yol = Path.Combine(Veri.GeciciKlasor(), $"{vkn}-{yil}01-Y-000001.zip");
            using (var zip = new ZipArchive(File.Create(yol), ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry($"{vkn}-{yil}01-Y-000001.xml").Open()))
                w.Write("<defter/>");
            return yol;
        }

        [Fact]
        public void GonderDonemAcarSorguTamamlarIkinciGonderimDonemiBulur()
        {
            var m = Veri.Mukellef("1234567890");
            var yol = Paket(m.VKN, 2031);
            var ad = Path.GetFileNameWithoutExtension(yol);
            // The ledger is stored first, so the send's final state can be written to its record
            // below.
            Assert.True(DefterService.DefterGonder(m, new DefterDosya
            {
                MukellefId = m.Id, VKN = m.VKN, Yil = "2031", Ay = "01", DosyaAdi = ad, DosyaFormat = "zip",
                Dosya = Convert.ToBase64String(File.ReadAllBytes(yol))
            }).Success);

            // The send opens a period for 2031 on the integrator, which the period check for a
            // mid-year date then finds.
            var g = GibYuklemeForm.Gonder(m, 2031, 1, yol);
            Assert.False(string.IsNullOrEmpty(g.ProcessId), g.Aciklama);
            Assert.NotNull(Service.MukellefDonemKontrol(m, new DateTime(2031, 6, 1)).Data);
            // Each query advances the process one step, so the two calls must run in this order.
            GibYuklemeForm.DurumSorgula(g);
            Assert.Equal("İşleniyor", g.Durum);
            GibYuklemeForm.DurumSorgula(g);
            Assert.Equal("Başarıyla\u00A0Tamamlandı", g.Durum);
            Assert.Contains(ad + ".xml", g.Defterler);
            // The stored record's GibDurum is updated to Basarili once the process has completed.
            Assert.Equal((int)SaklamaDurum.Basarili, DefterService.DefterListele(m.VKN, "2031", "01").Data.Single(d => d.DosyaAdi == ad).GibDurum);

            // A second send reuses the existing period, so exactly one period starting in 2031
            // exists afterwards.
            Assert.False(string.IsNullOrEmpty(GibYuklemeForm.Gonder(m, 2031, 1, yol).ProcessId));
            var entegrator = new HizliBilisimProvider { VKN = m.VKN, UserName = m.WSKullanici, Password = m.WSParola };
            Assert.Single(entegrator.DefterDonemleriOku().Donemler, d => d.FiscalYearStart.StartsWith("2031"));
        }

        [Fact]
        public void KapaliDonemYenidenAcilipGonderilir()
        {
            var m = Veri.Mukellef("3456789012");
            // A period is created and then closed, so the send has to reopen it.
            Assert.True(Service.DonemOlustur(m, new DateTime(2028, 1, 1), new DateTime(2028, 12, 31)).Success);
            Assert.True(Service.DonemleriKapat(m).Success);

            var g = GibYuklemeForm.Gonder(m, 2028, 3, Paket(m.VKN, 2028));
            Assert.False(string.IsNullOrEmpty(g.ProcessId), g.Aciklama);
            var entegrator = new HizliBilisimProvider { VKN = m.VKN, UserName = m.WSKullanici, Password = m.WSParola };
            Assert.True(Assert.Single(entegrator.DefterDonemleriOku().Donemler, d => d.FiscalYearStart.StartsWith("2028")).IsActive);
        }

        [Fact]
        public void YanlisWsParolasiGonderimiReddeder()
        {
            var m = Veri.Mukellef("3456789012");
            // Only this local copy gets the wrong WS password. The send stops at the period check
            // and returns no ProcessId.
            m.WSParola = "yanlis";
            var g = GibYuklemeForm.Gonder(m, 2030, 1, Paket(m.VKN, 2030));
            Assert.True(string.IsNullOrEmpty(g.ProcessId));
            Assert.Contains("Dönemler Kontrol Edilemedi", g.Aciklama);
        }
    }
}
