/*
 * Checks computed properties of the GalviNix.Common data types, and the HizliBilisimProvider
 * client against the integrator service it calls. The state-text and contract-name theories set
 * one field on a plain object and read its text. SaklamaLog's test compares every public Saklama
 * property by reflection. The provider tests use a shared dealer provider, Bayi, to open a fresh
 * customer with its own WS user through YeniMusteri. They then run credit, period and ledger calls
 * in order on that customer.
 */
using System.IO.Compression;
using System.Text;
using GalviNix.Common;
using GalviNix.HizliService;
using Xunit;

namespace Tests
{
    /// <summary>GalviNix.Common kuralları ve HizliBilisimProvider'ın işleri, stand-in entegratöre karşı.</summary>
    public class KutuphaneTests
    {
        /// <summary>
        /// Expected text shared by the 7010 and 7030 cases.
        /// </summary>
        const string Imzala = "Lüften e-Defterleri imzalayınız. Sertifika getir";

        /// <summary>
        /// Codes not listed in the property, and 0, give an empty string rather than an exception.
        /// The 7180 text holds a non-breaking space (U+00A0), not a plain one.
        /// </summary>
        [Theory]
        [InlineData(7010, Imzala)]
        [InlineData(7030, Imzala)]
        [InlineData(7020, "İşleniyor")]
        [InlineData(7180, "Başarıyla\u00A0Tamamlandı")]
        [InlineData(7999, "")]
        [InlineData(0, "")]
        public void IslemDurumuMetni(int kod, string metin) =>
            Assert.Equal(metin, new Process { process_state = kod }.ProcessStateString);

        /// <summary>
        /// A value outside the named members, such as 5, gives an empty name.
        /// </summary>
        [Theory]
        [InlineData(SozlesmeDurum.Gonderildi, "Gönderildi")]
        [InlineData(SozlesmeDurum.Imzalandi, "İmzalandı")]
        [InlineData((SozlesmeDurum)5, "")]
        public void SozlesmeDurumAdi(SozlesmeDurum durum, string ad) =>
            Assert.Equal(ad, new MukellefSozlesmeView { SozlesmeDurum = durum }.SozlesmeDurumAdi);

        [Fact]
        public void SaklamaLoguKaynagiKopyalarKendiTarihiniKorur()
        {
            // Every property is set to a non-default value, so any property the copy misses shows
            // up as a mismatch.
            var s = new Saklama { MusavirId = 1, MukellefId = 2, Yil = 2024, Ay = 3, DurumId = SaklamaDurum.Gonderildi, SaklamaId = "S",
                DosyaAdi = "d", EntegratorSonuc = "es", EntegratorKod = "ek", GibDurumId = SaklamaDurum.Basarili, GibSonuc = "gs",
                GibKod = "gk", GibTarihi = new DateTime(2024, 4, 1), SaklamaTarihi = new DateTime(2024, 3, 5) };
            // Taken before construction. A LogTarihi at or after it shows the log stamps its own
            // time and does not copy SaklamaTarihi.
            var once = DateTime.Now;
            var log = new SaklamaLog(s);
            // SaklamaLog must have a property of each Saklama property's name; otherwise
            // GetProperty returns null and the call throws.
            foreach (var p in typeof(Saklama).GetProperties())
                Assert.Equal(p.GetValue(s), typeof(SaklamaLog).GetProperty(p.Name).GetValue(log));
            Assert.True(log.LogTarihi >= once);
        }

        /// <summary>
        /// Dealer account that opens customers. It is static, so it is shared by every test of the
        /// class.
        /// </summary>
        static readonly HizliBilisimProvider Bayi = new() { UserName = "bayi.ws", Password = "bayi1234", VKN = "9876543210" };

        // Bayinin açtığı yeni VKN'nin WS kullanıcısıyla sağlayıcı.
        static HizliBilisimProvider YeniMusteri()
        {
            // A 10-character VKN starting with 5. The uint cast keeps the remainder non-negative,
            // and D9 pads it, so a remainder of 42 gives "5000000042".
            var vkn = "5" + ((uint)Guid.NewGuid().GetHashCode() % 1000000000).ToString("D9");
            var acilan = Bayi.MusteriOlustur(new MusteriOlusturRequest(new MusteriOlusturShort { VKN = vkn }));
            Assert.False(acilan.hata, string.Join(" ", acilan.hataMesaji));
            Assert.Equal(vkn, acilan.Musteri.vknTckn);
            // Gives the new customer the WS user "<vkn>.ws" and password "s<vkn>". The provider
            // returned below signs in with exactly those.
            Assert.True(Bayi.SifreDegistir(new UpdateUserWSRequest { VergiNoTCKimlikNo = vkn, WS_KullaniciAdi = vkn + ".ws", WS_Sifre = "s" + vkn }).IsSucceeded);
            return new HizliBilisimProvider { UserName = vkn + ".ws", Password = "s" + vkn, VKN = vkn };
        }

        [Fact]
        public void MusteriAcilirKontorVeAlanYuklenir()
        {
            var p = YeniMusteri();
            // Opening the same VKN a second time must report hata, so duplicates are refused.
            Assert.True(Bayi.MusteriOlustur(new MusteriOlusturRequest(new MusteriOlusturShort { VKN = p.VKN })).hata);
            Assert.True(p.KontorYukle(new KontorYukleRequest { vkn_tckn = p.VKN, krediTuru = new Kredituru { birimMiktari = 50 } }).IsSucceeded);
            Assert.True(p.MBYukle(p.VKN, 3).IsSucceeded);
            // Remaining balances come back as strings, one per unit type.
            Assert.Equal("50", p.KalanKontorSorgula(p.VKN, birimTuru.FaturaAdedi).kalanKontor);
            Assert.Equal("3", p.KalanKontorSorgula(p.VKN, birimTuru.AlanBoyutu).kalanKontor);
        }

        [Fact]
        public void DonemAcilirDefterGonderilirOkunurIndirilirSilinir()
        {
            var p = YeniMusteri();
            var ad = $"{p.VKN}-202401-Y-000001.xml";
            var ms = new MemoryStream();
            // leaveOpen keeps ms usable. Disposing the archive first writes its central directory,
            // so ToArray returns a complete zip.
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            using (var w = new StreamWriter(zip.CreateEntry(ad).Open()))
                w.Write("<defter>ocak</defter>");
            var paket = ms.ToArray();
            // Local function that resends the same package. Its start date lies inside the fiscal
            // year opened below.
            SendDefterResponse Gonder() => p.DefterGonder(new SendDefterRequest { FileContent = Convert.ToBase64String(paket), periodCoveredStart = "2024-01-01" });

            var id = p.DefterDonemOlustur(new FisicalYearSaveRequest { FiscalYearStart = "2024-01-01", FiscalYearEnd = "2024-12-31" }).Data.ToString();
            var donem = Assert.Single(p.DefterDonemleriOku().Donemler);
            Assert.Equal(("2024-01-01", "2024-12-31", true), (donem.FiscalYearStart, donem.FiscalYearEnd, donem.IsActive));
            // A closed period must refuse the send, and reopening it must let the same package
            // through.
            Assert.True(p.DefterDonemKapat(id).IsSucceeded);
            Assert.False(Gonder().IsSucceeded);
            Assert.True(p.DefterDonemAc(id).IsSucceeded);
            var gonder = Gonder();
            Assert.True(gonder.IsSucceeded, gonder.Message);

            // The state advances one step per read: the first read gives 7020 and the second 7180.
            // Moving or repeating these reads changes the results.
            Assert.Equal(7020, p.DefterDurumOku(gonder.processId, true).process.process_state);
            var durum = p.DefterDurumOku(gonder.processId, true);
            Assert.Equal(7180, durum.process.process_state);
            var defter = Assert.Single(durum.eDefters);
            Assert.Equal(ad, defter.fileName);
            var dosya = p.DefterDownload(defter.id.ToString(), gonder.processId, "xml");
            Assert.Equal("<defter>ocak</defter>", Encoding.UTF8.GetString(Convert.FromBase64String(dosya.fileContent)));
            // The full download must return the sent zip byte for byte.
            Assert.Equal(paket, Convert.FromBase64String(p.DefterTumuDownload(gonder.processId).fileContent));

            // After the ledger is deleted, its status read fails. Deleting the period leaves the
            // list empty.
            Assert.True(p.DefterSil(gonder.processId).IsSucceeded);
            Assert.False(p.DefterDurumOku(gonder.processId).IsSucceeded);
            Assert.True(p.DefterDonemSil(id).IsSucceeded);
            Assert.Empty(p.DefterDonemleriOku().Donemler);
        }

        [Fact]
        public void YanlisSifreIstisnasizBasarisizDoner()
        {
            // With a wrong password the calls must return unsuccessful results instead of
            // throwing.
            var p = new HizliBilisimProvider { UserName = "ege.ws", Password = "yanlis", VKN = "1234567890" };
            Assert.False(p.KalanKontorSorgula("1234567890", birimTuru.FaturaAdedi).IsSucceeded);
            Assert.False(p.DefterDonemleriOku().IsSucceded);
        }
    }
}
