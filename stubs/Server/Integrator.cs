// Stand-in for the remote services (portal, ledger store, update server, integrator) that can't be had here.
// This file is the e-ledger integrator (/HizliApi/...) as HizliBilisimProvider calls it.
using System.Globalization;
using System.IO.Compression;
using System.Text.RegularExpressions;
using GalviNix.HizliService;
using Newtonsoft.Json;

namespace Server;

public static partial class Integrator
{
    const int Isleniyor = 7020, Tamamlandi = 7180;

    public static void MapIntegrator(this WebApplication app, Store store)
    {
        // Every call carries Username, Password and Identifier (the VKN); they must be one WS user of the integrator.
        var g = app.MapGroup("/HizliApi").AddEndpointFilter(async (c, next) =>
        {
            var h = c.HttpContext.Request.Headers;
            WsHesap hesap;
            lock (store.Sync) hesap = store.WsHesabi(h["Username"].ToString(), h["Password"].ToString(), h["Identifier"].ToString());
            if (hesap == null) return Results.Unauthorized();
            c.HttpContext.Items[nameof(WsHesap)] = hesap;
            return await next(c);
        });
        static string Vkn(HttpContext ctx) => ((WsHesap)ctx.Items[nameof(WsHesap)]).VKN;

        // ------------------------------------------------------------ credits and customers

        g.MapGet("/RestApi/KalanKontorSorgula", (string vkn_tckn, [Microsoft.AspNetCore.Mvc.FromQuery(Name = "birimTuru")] int? birimNo) =>
        {
            lock (store.Sync)
            {
                if (vkn_tckn == null || !store.Musteriler.TryGetValue(vkn_tckn, out var m))
                    return Results.Json(new KontorSorguResponse { IsSucceeded = false, Message = $"Müşteri bulunamadı: {vkn_tckn}" });
                var birim = (birimTuru)(birimNo ?? 0);
                return Results.Json(new KontorSorguResponse
                {
                    IsSucceeded = true,
                    kalanKontor = store.Kontor(m.VKN, birim).ToString(CultureInfo.InvariantCulture),
                    musteriBilgileri = new Musteribilgileri { VergiNoTCKimlikNo = m.VKN, FirmaAdi = m.FirmaAdi, Adi = m.Adi, Soyadi = m.Soyadi },
                    sonucVerisi = new Sonucverisi
                    {
                        toplamFaturaAdedi = store.Kontor(m.VKN, GalviNix.HizliService.birimTuru.FaturaAdedi),
                        toplamAlanBoyutu = store.Kontor(m.VKN, GalviNix.HizliService.birimTuru.AlanBoyutu),
                        harcananAlanMiktari = store.Islemler.Values.Where(i => i.Process.vkn_tckn == m.VKN).Sum(i => (decimal)i.Paket.Length),
                    },
                });
            }
        });

        g.MapPost("/RestApi/KontorYukle", async (HttpContext ctx) =>
        {
            var req = await Istek.Govde<KontorYukleRequest>(ctx.Request);
            if (req?.krediTuru == null || string.IsNullOrEmpty(req.vkn_tckn))
                return Results.Json(new WSResponse { IsSucceeded = false, Message = "İstek okunamadı (vkn_tckn, krediTuru)." });
            if (req.krediTuru.birimMiktari <= 0)
                return Results.Json(new WSResponse { IsSucceeded = false, Message = "birimMiktari sıfırdan büyük olmalı." });
            lock (store.Sync)
            {
                if (!store.Musteriler.ContainsKey(req.vkn_tckn))
                    return Results.Json(new WSResponse { IsSucceeded = false, Message = $"Müşteri bulunamadı: {req.vkn_tckn}" });
                var kalan = store.KontorEkle(req.vkn_tckn, req.birimTuru, req.krediTuru.birimMiktari);
                return Results.Json(new WSResponse { IsSucceeded = true, Data = kalan, Message = $"{req.krediTuru.birimMiktari} {req.birimTuru} yüklendi." });
            }
        });

        g.MapPost("/RestApi/MusteriOlustur", async (HttpContext ctx) =>
        {
            var req = MusteriOku(await Istek.Metin(ctx.Request));
            if (req == null || string.IsNullOrWhiteSpace(req.vknTckn))
                return Results.Json(new MusteriOlusturResponse { hata = true, hataMesaji = new() { "İstek okunamadı (vknTckn)." } });
            lock (store.Sync)
            {
                var vkn = req.vknTckn.Trim();
                if (store.Musteriler.ContainsKey(vkn))
                    return Results.Json(new MusteriOlusturResponse { hata = true, hataMesaji = new() { $"{vkn} zaten kayıtlı." } });
                store.Musteriler[vkn] = new EntegratorMusteri { VKN = vkn, FirmaAdi = req.unvan, Adi = req.ad, Soyadi = req.soyad, Kayit = req };
                return Results.Json(new MusteriOlusturResponse { hata = false, hataMesaji = new(), Musteri = req });
            }
        });

        g.MapPost("/RestApi/UpdateUserWs", async (HttpContext ctx) =>
        {
            var req = await Istek.Govde<UpdateUserWSRequest>(ctx.Request);
            if (req == null || string.IsNullOrWhiteSpace(req.VergiNoTCKimlikNo) || string.IsNullOrWhiteSpace(req.WS_KullaniciAdi))
                return Results.Json(new UpdateUserWSResponse { IsSucceeded = false, Message = "İstek okunamadı (VergiNoTCKimlikNo, WS_KullaniciAdi)." });
            lock (store.Sync)
            {
                var vkn = req.VergiNoTCKimlikNo.Trim();
                if (!store.Musteriler.ContainsKey(vkn))
                    return Results.Json(new UpdateUserWSResponse { IsSucceeded = false, Message = $"Müşteri bulunamadı: {vkn}" });
                var hesap = store.WsHesaplari.FirstOrDefault(h => h.VKN == vkn && !h.Bayi);
                if (hesap == null) store.WsHesaplari.Add(hesap = new WsHesap { VKN = vkn });
                hesap.Kullanici = req.WS_KullaniciAdi;
                hesap.Parola = req.WS_Sifre ?? "";
                return Results.Json(new UpdateUserWSResponse { IsSucceeded = true, Message = "WS kullanıcısı güncellendi." });
            }
        });

        // ------------------------------------------------------------ fiscal periods

        g.MapGet("/HizliDefter/readFiscalYear", (HttpContext ctx) =>
        {
            lock (store.Sync)
                return Results.Json(store.Donemler.Where(d => d.VKN == Vkn(ctx)).Select(d => d.Donem).ToList());
        });

        g.MapPost("/HizliDefter/fiscalYearSave", async (HttpContext ctx) =>
        {
            var req = await Istek.Govde<FisicalYearSaveRequest>(ctx.Request);
            if (req == null) return Results.Json(Hata("İstek okunamadı."));
            if (!Tarih(req.FiscalYearStart, out var bas) || !Tarih(req.FiscalYearEnd, out var bit))
                return Results.Json(Hata($"Tarihler yyyy-MM-dd olmalı: '{req.FiscalYearStart}' - '{req.FiscalYearEnd}'."));
            if (bit < bas) return Results.Json(Hata("Dönem bitişi başlangıçtan önce."));
            lock (store.Sync)
            {
                var vkn = Vkn(ctx);
                var donem = new ReadFisicalYear
                {
                    FiscalYearId = store.YeniDonemId(),
                    FirmaUstId = req.FirmaUstId,
                    FiscalYearStart = bas.ToString("yyyy-MM-dd"),
                    FiscalYearEnd = bit.ToString("yyyy-MM-dd"),
                    PeriodTypeId = (int)req.PeriodTypeId,
                    PeriodType = Enum.IsDefined(req.PeriodTypeId) ? req.PeriodTypeId.ToString() : req.PeriodType,
                    IsAgent = req.IsAgent,
                    IsActive = true,
                    ReferansId = req.ReferansId,
                };
                store.Donemler.Add(new DonemKaydi { VKN = vkn, Donem = donem });
                return Results.Json(new DefterResponse { IsSucceeded = true, Data = donem.FiscalYearId, Message = "Dönem oluşturuldu." });
            }
        });

        IResult DonemIslemi(HttpContext ctx, string fiscalYearId, Action<List<DonemKaydi>, DonemKaydi> islem, string mesaj)
        {
            lock (store.Sync)
            {
                var d = store.Donemler.FirstOrDefault(x => x.VKN == Vkn(ctx) && x.Donem.FiscalYearId.ToString() == fiscalYearId?.Trim());
                if (d == null) return Results.Json(Hata($"Dönem bulunamadı: {fiscalYearId}"));
                islem(store.Donemler, d);
                return Results.Json(new DefterResponse { IsSucceeded = true, Data = d.Donem.FiscalYearId, Message = mesaj });
            }
        }
        g.MapPost("/HizliDefter/fiscalYearOpen", (HttpContext ctx, string fiscalYearId) =>
            DonemIslemi(ctx, fiscalYearId, (_, d) => d.Donem.IsActive = true, "Dönem açıldı."));
        g.MapPost("/HizliDefter/fiscalYearClose", (HttpContext ctx, string fiscalYearId) =>
            DonemIslemi(ctx, fiscalYearId, (_, d) => d.Donem.IsActive = false, "Dönem kapatıldı."));
        g.MapPost("/HizliDefter/fiscalYearDelete", (HttpContext ctx, string fiscalYearId) =>
            DonemIslemi(ctx, fiscalYearId, (l, d) => l.Remove(d), "Dönem silindi."));

        // ------------------------------------------------------------ ledger packages

        g.MapPost("/HizliDefter/ProcessCreate", async (HttpContext ctx) =>
        {
            var req = await Istek.Govde<SendDefterRequest>(ctx.Request);
            if (req == null || string.IsNullOrWhiteSpace(req.FileContent))
                return Results.Json(new SendDefterResponse { IsSucceeded = false, Message = "FileContent boş." });
            if (!Tarih(req.periodCoveredStart, out var donemBas))
                return Results.Json(new SendDefterResponse { IsSucceeded = false, Message = $"periodCoveredStart geçersiz: '{req.periodCoveredStart}'." });
            byte[] paket;
            var girdiler = new List<(string ad, byte[] icerik)>();
            try
            {
                paket = Convert.FromBase64String(req.FileContent);
                using var zip = new ZipArchive(new MemoryStream(paket), ZipArchiveMode.Read);
                foreach (var e in zip.Entries.Where(e => e.Name.Length > 0))
                {
                    using var s = e.Open();
                    var ms = new MemoryStream();
                    s.CopyTo(ms);
                    girdiler.Add((e.FullName, ms.ToArray()));
                }
            }
            catch (Exception ex) when (ex is FormatException or InvalidDataException)
            {
                return Results.Json(new SendDefterResponse { IsSucceeded = false, Message = "Paket zip olarak açılamadı: " + ex.Message });
            }
            if (girdiler.Count == 0) return Results.Json(new SendDefterResponse { IsSucceeded = false, Message = "Paket boş." });

            lock (store.Sync)
            {
                var vkn = Vkn(ctx);
                var donem = store.Donemler.Where(d => d.VKN == vkn && d.Donem.IsActive).Select(d => d.Donem)
                    .FirstOrDefault(d => Tarih(d.FiscalYearStart, out var b) && Tarih(d.FiscalYearEnd, out var e) && b <= donemBas && donemBas <= e);
                if (donem == null)
                    return Results.Json(new SendDefterResponse { IsSucceeded = false, Message = $"{vkn} için {donemBas:yyyy-MM-dd} tarihini kapsayan açık dönem yok." });
                Tarih(donem.FiscalYearStart, out var fyBas);
                Tarih(donem.FiscalYearEnd, out var fyBit);
                store.Musteriler.TryGetValue(vkn, out var musteri);

                var islem = new Islem { Paket = paket };
                var processId = Guid.NewGuid().ToString();
                var simdi = DateTime.Now;
                var sonTarih = AySonu(donemBas);
                foreach (var (ad, icerik) in girdiler)
                {
                    var dosyaAdi = Path.GetFileName(ad);
                    var m = DefterAdi().Match(dosyaAdi);
                    DateTime bas = donemBas, bit = AySonu(donemBas);
                    if (m.Success && DateTime.TryParseExact(m.Groups["donem"].Value, "yyyyMM", CultureInfo.InvariantCulture, DateTimeStyles.None, out var ay))
                        (bas, bit) = (ay, AySonu(ay));
                    if (bit > sonTarih) sonTarih = bit;
                    var e = new Edefter
                    {
                        id = store.YeniEdefterId(),
                        processId = processId,
                        vknTckn = vkn,
                        title = musteri?.FirmaAdi,
                        batchId = req.batchId,
                        entriesType = m.Success ? m.Groups["tip"].Value.ToUpperInvariant() : "",
                        sequenceId = m.Success && int.TryParse(m.Groups["sira"].Value, out var sira) ? sira : 0,
                        uniqueId = Guid.NewGuid().ToString(),
                        creationDate = simdi.ToString("yyyy-MM-ddTHH:mm:ss"),
                        fiscalYearStart = donem.FiscalYearStart,
                        fiscalYearEnd = donem.FiscalYearEnd,
                        periodCoveredStart = bas.ToString("yyyy-MM-dd"),
                        periodCoveredEnd = bit.ToString("yyyy-MM-dd"),
                        contentPath = processId + "/" + ad,
                        fileName = ad,
                    };
                    islem.Edefterler.Add(e);
                    islem.Icerikler[e.id] = icerik;
                }
                islem.Process = new Process
                {
                    processId = processId,
                    vkn_tckn = vkn,
                    title = musteri?.FirmaAdi,
                    batch_id = req.batchId,
                    received_date = simdi,
                    content_path = processId,
                    content_type = req.FileType,
                    process_state = Isleniyor,
                    process_result_explanation = "İşleniyor",
                    fiscal_year_start = fyBas,
                    fiscal_year_end = fyBit,
                    period_covered_start = donemBas,
                    period_covered_end = sonTarih,
                    transfer = req.transfer,
                };
                store.Islemler[processId] = islem;
                return Results.Json(new SendDefterResponse { IsSucceeded = true, processId = processId, Message = $"{girdiler.Count} dosya alındı." });
            }
        });

        g.MapGet("/HizliDefter/ProcessReadById", (HttpContext ctx, string processId, bool? loadEdefters) =>
        {
            lock (store.Sync)
            {
                var islem = IslemBul(store, ctx, processId);
                if (islem == null) return Results.Json(new DefterSorguResponse { IsSucceeded = false, Message = $"İşlem bulunamadı: {processId}" });
                // The first read after creation still shows "processing"; from the next one on it is done.
                if (islem.Okundu && islem.Process.process_state == Isleniyor) Tamamla(islem);
                // In this stub only reads move the state, and nothing works on the package in the
                // background. A real integrator's process state follows its own processing,
                // whatever the client reads.
                islem.Okundu = true;
                return Results.Json(new DefterSorguResponse
                {
                    IsSucceeded = true,
                    process = islem.Process,
                    eDefters = loadEdefters == true ? islem.Edefterler.ToArray() : null,
                });
            }
        });

        g.MapPost("/HizliDefter/ProcessDelete", (HttpContext ctx, string processId) =>
        {
            lock (store.Sync)
            {
                var islem = IslemBul(store, ctx, processId);
                if (islem == null) return Results.Json(Hata($"İşlem bulunamadı: {processId}"));
                store.Islemler.Remove(islem.Process.processId);
                return Results.Json(new DefterResponse { IsSucceeded = true, Data = processId, Message = "İşlem silindi." });
            }
        });

        g.MapGet("/HizliDefter/Download/{id}", (HttpContext ctx, string id, string processId, string contentType) =>
        {
            lock (store.Sync)
            {
                var islem = IslemBul(store, ctx, processId);
                var e = islem?.Edefterler.FirstOrDefault(x => x.id.ToString() == id);
                if (e == null)
                    return Results.Json(Hata($"Dosya bulunamadı: {id} ({processId})"), statusCode: StatusCodes.Status404NotFound);
                return Results.Json(new DefterDownloadResponse
                {
                    Id = id,
                    IsSucceeded = true,
                    fileName = e.fileName,
                    fileContent = Convert.ToBase64String(islem.Icerikler[e.id]),
                });
            }
        });

        g.MapGet("/HizliDefter/ProcessDownload", (HttpContext ctx, string processId) =>
        {
            lock (store.Sync)
            {
                var islem = IslemBul(store, ctx, processId);
                if (islem == null)
                    return Results.Json(Hata($"İşlem bulunamadı: {processId}"), statusCode: StatusCodes.Status404NotFound);
                return Results.Json(new DefterDownloadResponse
                {
                    Id = processId,
                    IsSucceeded = true,
                    fileName = processId + "." + (string.IsNullOrEmpty(islem.Process.content_type) ? "zip" : islem.Process.content_type),
                    fileContent = Convert.ToBase64String(islem.Paket),
                });
            }
        });
    }

    [GeneratedRegex(@"^(?<vkn>\d{10,11})-(?<donem>\d{6})-(?<tip>[A-Za-z]+)-(?<sira>\d+)(\.|$)")]
    private static partial Regex DefterAdi();

    static Islem IslemBul(Store store, HttpContext ctx, string processId) =>
        processId != null && store.Islemler.TryGetValue(processId.Trim(), out var i)
            && i.Process.vkn_tckn == ((WsHesap)ctx.Items[nameof(WsHesap)]).VKN ? i : null;

    static void Tamamla(Islem islem)
    {
        islem.Process.process_state = Tamamlandi;
        islem.Process.process_result = 1;
        islem.Process.process_result_explanation = "Başarıyla Tamamlandı";
        // These flags are only set here. This stub signs, validates and sends nothing to GİB,
        // whereas a real e-ledger integrator does that work on the ledgers before it reports them
        // as done.
        foreach (var e in islem.Edefterler)
            e.signedAndValidated = e.beratSignatureWritten = e.schemaValidated = e.schematronValidated = e.sentToGib = true;
    }

    static DefterResponse Hata(string mesaj) =>
        new() { IsSucceeded = false, Message = mesaj, errors = new List<string> { mesaj } };

    static DateTime AySonu(DateTime t) => new DateTime(t.Year, t.Month, 1).AddMonths(1).AddDays(-1);

    /// <summary>yyyy-MM-dd, also with a time part (2024-01-01T00:00:00) as some senders add one.</summary>
    static bool Tarih(string s, out DateTime t)
    {
        t = default;
        if (string.IsNullOrWhiteSpace(s)) return false;
        if (DateTime.TryParseExact(s.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) return true;
        if (DateTime.TryParse(s.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) { t = t.Date; return true; }
        return false;
    }

    static MusteriOlusturRequest MusteriOku(string json)
    {
        if (string.IsNullOrWhiteSpace(json)) return null;
        try { return JsonConvert.DeserializeObject<MusteriOlusturRequest>(json); }
        catch (Exception) { return null; }
    }
}
