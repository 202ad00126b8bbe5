// Stand-in for the remote services (portal, ledger store, update server, integrator) that can't be had here.
// One process on loopback answers all four from its in-memory state (seeded from seed.json) and from what
// the requests bring. Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:PORT
// Settings: --updates-root DIR or UPDATES_ROOT (default: updates/ in the server's folder), --seed FILE.
using System.Text;
using System.Text.Json;
using ElreNor.Common;
using GalviNix.Common;
using Newtonsoft.Json.Linq;
using Server;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions
{
    Args = args,
    // The server's own folder, so seed.json and the default updates folder are found however it is started.
    ContentRootPath = AppContext.BaseDirectory,
});
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
// Ledger packages travel as base64 in JSON bodies.
builder.WebHost.ConfigureKestrel(o => o.Limits.MaxRequestBodySize = 512L * 1024 * 1024);

var seedPath = Path.GetFullPath(builder.Configuration["seed"] ?? Path.Combine(builder.Environment.ContentRootPath, "seed.json"));
var updatesRoot = Path.GetFullPath(builder.Configuration["updates-root"]
    ?? Environment.GetEnvironmentVariable("UPDATES_ROOT")
    ?? Path.Combine(builder.Environment.ContentRootPath, "updates"));

var store = Store.Yukle(seedPath);
var entegrator = new SaklamaEntegrator(store);
var app = builder.Build();
app.Logger.LogInformation("Seed: {Seed}; updates root: {Root}", seedPath, updatesRoot);

// ------------------------------------------------------------------ portal: sign in

app.MapPost("/api/values/token3", async (HttpContext ctx) =>
{
    var req = await Istek.Govde<TokenRequest>(ctx.Request);
    lock (store.Sync)
    {
        var kayit = store.Giris(req?.username, req?.password);
        if (kayit == null)
            return Results.Json(Sonuc.Hata<LoginResponse>("Kullanıcı adı veya parola hatalı."));
        var m = kayit.Musavir;
        return Results.Json(Sonuc.Tamam(new LoginResponse
        {
            Token = store.YeniToken(kayit),
            BayiZinciri = kayit.BayiZinciri.ToList(),
            FirmaAdi = string.Join(" ", new[] { m.Adi, m.Soyadi }.Where(s => !string.IsNullOrWhiteSpace(s))),
        }));
    }
});

// DefterService.Login: the token as a JSON string, 401 on a wrong pair.
app.MapPost("/api/values/token", async (HttpContext ctx) =>
{
    var req = await Istek.Govde<TokenRequest>(ctx.Request);
    lock (store.Sync)
    {
        var kayit = store.Giris(req?.username, req?.password);
        return kayit == null
            ? Results.Json("Kullanıcı adı veya parola hatalı.", statusCode: StatusCodes.Status401Unauthorized)
            : Results.Json(store.YeniToken(kayit));
    }
});

// Every other portal and ledger call needs "Authorization: Bearer <token>" of a known token.
EndpointFilterDelegate BearerGerekli(EndpointFilterFactoryContext _, EndpointFilterDelegate next) => async c =>
{
    var h = c.HttpContext.Request.Headers.Authorization.ToString();
    MusavirKaydi kayit = null;
    if (h.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
        lock (store.Sync) kayit = store.TokenSahibi(h[7..].Trim().Trim('"'));
    if (kayit == null) return Results.Unauthorized();
    c.HttpContext.Items[nameof(MusavirKaydi)] = kayit;
    return await next(c);
};
static MusavirKaydi Arayan(HttpContext ctx) => (MusavirKaydi)ctx.Items[nameof(MusavirKaydi)];

var values = app.MapGroup("/api/values").AddEndpointFilterFactory(BearerGerekli);
var defter = app.MapGroup("/api/Defter").AddEndpointFilterFactory(BearerGerekli);

// ------------------------------------------------------------------ portal: accountant and taxpayers

values.MapGet("/GetRoles", (HttpContext ctx) => Results.Json(Sonuc.Tamam(Arayan(ctx).Roles ?? "")));

values.MapPost("/GetMusavir", (HttpContext ctx) =>
{
    // The body ({'a':1}) carries nothing.
    lock (store.Sync)
    {
        var m = Store.Kopyala<Musavir, Musavir>(Arayan(ctx).Musavir);
        m.Parola = null;
        m.PortalParola = null;
        return Results.Json(Sonuc.Tamam(m));
    }
});

values.MapPost("/UpdateMusavir", async (HttpContext ctx) =>
{
    var gelen = await Istek.Govde<Musavir>(ctx.Request);
    if (gelen == null) return Results.Json(Sonuc.Hata<bool>("Müşavir bilgisi okunamadı."));
    lock (store.Sync)
    {
        var kayit = Arayan(ctx);
        var eski = kayit.Musavir;
        var yeni = Store.Kopyala<Musavir, Musavir>(gelen);
        // Identity and sign-in stay the server's; a password is changed only when one is sent.
        yeni.Id = eski.Id;
        yeni.KullaniciAdi = eski.KullaniciAdi;
        if (string.IsNullOrEmpty(yeni.Parola)) yeni.Parola = eski.Parola;
        if (string.IsNullOrEmpty(yeni.PortalParola)) yeni.PortalParola = eski.PortalParola;
        kayit.Musavir = yeni;
        return Results.Json(Sonuc.Tamam(true));
    }
});

values.MapPost("/GetMukellefList", (HttpContext ctx) =>
{
    lock (store.Sync)
        return Results.Json(Sonuc.Tamam(store.MukellefleriOf(Arayan(ctx).Musavir.Id).ToList()));
});

values.MapPost("/AddMukellef", async (HttpContext ctx) =>
{
    var m = await Istek.Govde<Mukellef>(ctx.Request);
    if (m == null) return Results.Json(Sonuc.Hata<bool>("Mükellef bilgisi okunamadı."));
    if (string.IsNullOrWhiteSpace(m.VKN)) return Results.Json(Sonuc.Hata<bool>("VKN boş olamaz."));
    lock (store.Sync)
    {
        m.VKN = m.VKN.Trim();
        if (store.Mukellefler.Any(x => x.VKN == m.VKN))
            return Results.Json(Sonuc.Hata<bool>($"{m.VKN} VKN'li mükellef zaten kayıtlı."));
        m.Id = store.YeniMukellefId();
        m.MusavirId = Arayan(ctx).Musavir.Id;
        store.Mukellefler.Add(m);
        return Results.Json(Sonuc.Tamam(true, $"Mükellef eklendi (Id {m.Id})."));
    }
});

values.MapPost("/UpdateMukellef", async (HttpContext ctx) =>
{
    var m = await Istek.Govde<Mukellef>(ctx.Request);
    if (m == null) return Results.Json(Sonuc.Hata<bool>("Mükellef bilgisi okunamadı."));
    lock (store.Sync)
    {
        var musavirId = Arayan(ctx).Musavir.Id;
        var i = store.Mukellefler.FindIndex(x => x.Id == m.Id && x.MusavirId == musavirId);
        if (i < 0) return Results.Json(Sonuc.Hata<bool>($"Mükellef bulunamadı (Id {m.Id})."));
        m.VKN = m.VKN?.Trim();
        if (string.IsNullOrWhiteSpace(m.VKN)) return Results.Json(Sonuc.Hata<bool>("VKN boş olamaz."));
        if (store.Mukellefler.Any(x => x.Id != m.Id && x.VKN == m.VKN))
            return Results.Json(Sonuc.Hata<bool>($"{m.VKN} VKN'li başka bir mükellef kayıtlı."));
        m.MusavirId = musavirId;
        store.Mukellefler[i] = m;
        return Results.Json(Sonuc.Tamam(true));
    }
});

values.MapPost("/RemoveMukellef", async (HttpContext ctx) =>
{
    var m = await Istek.Govde<Mukellef>(ctx.Request);
    if (m == null) return Results.Json(Sonuc.Hata<bool>("Mükellef bilgisi okunamadı."));
    lock (store.Sync)
    {
        var musavirId = Arayan(ctx).Musavir.Id;
        var n = store.Mukellefler.RemoveAll(x => x.MusavirId == musavirId
            && (m.Id != 0 ? x.Id == m.Id : x.VKN == m.VKN));
        return n == 0
            ? Results.Json(Sonuc.Hata<bool>("Mükellef bulunamadı."))
            : Results.Json(Sonuc.Tamam(true));
    }
});

values.MapPost("/MukellefKontorKontrol", (HttpContext ctx, int? id) =>
{
    lock (store.Sync)
    {
        var m = store.MukellefleriOf(Arayan(ctx).Musavir.Id).FirstOrDefault(x => x.Id == id);
        return m == null
            ? Results.Json(Sonuc.Hata<Mukellef>($"Mükellef bulunamadı (Id {id})."))
            : Results.Json(Sonuc.Tamam(m));
    }
});

values.MapPost("/SaklamaKaydet", async (HttpContext ctx) =>
{
    var s = await Istek.Govde<Saklama>(ctx.Request);
    if (s == null) return Results.Json(Sonuc.Hata<bool>("Saklama bilgisi okunamadı."));
    lock (store.Sync)
    {
        var musavirId = Arayan(ctx).Musavir.Id;
        if (!store.MukellefleriOf(musavirId).Any(x => x.Id == s.MukellefId))
            return Results.Json(Sonuc.Hata<bool>($"Mükellef bulunamadı (Id {s.MukellefId})."));
        s.MusavirId = musavirId;
        store.Saklamalar.Add(s);
        return Results.Json(Sonuc.Tamam(true));
    }
});

IResult DonemListesi(HttpContext ctx, string yil, string ay)
{
    if (!int.TryParse(yil?.Trim(), out var y) || !int.TryParse(ay?.Trim(), out var a) || a < 1 || a > 12)
        return Results.Json(Sonuc.Hata<List<MukellefSaklamaView>>($"Dönem geçersiz (yıl '{yil}', ay '{ay}')."));
    lock (store.Sync)
        return Results.Json(Sonuc.Tamam(store.MukellefleriOf(Arayan(ctx).Musavir.Id)
            .Select(m => store.SaklamaGorunumu(m, y, a)).ToList()));
}

values.MapPost("/GetMukellefListWithDonem", async (HttpContext ctx) =>
{
    string yil = ctx.Request.Query["yil"], ay = ctx.Request.Query["ay"];
    if (yil == null || ay == null)
    {
        var j = Istek.Gevsek(await Istek.Metin(ctx.Request));
        yil ??= j?["yil"]?.ToString();
        ay ??= j?["ay"]?.ToString();
    }
    return DonemListesi(ctx, yil, ay);
});

// The body comes as {'yil':'2024','ay':'1'} (single quotes), so it is read leniently.
values.MapPost("/GetSaklamaDurum", async (HttpContext ctx) =>
{
    var j = Istek.Gevsek(await Istek.Metin(ctx.Request));
    string yil = j?["yil"]?.ToString() ?? ctx.Request.Query["yil"], ay = j?["ay"]?.ToString() ?? ctx.Request.Query["ay"];
    return DonemListesi(ctx, yil, ay);
});

values.MapPost("/GetMukellefSozlesmeList", (HttpContext ctx) =>
{
    lock (store.Sync)
    {
        var liste = new List<MukellefSozlesmeView>();
        foreach (var m in store.MukellefleriOf(Arayan(ctx).Musavir.Id))
            foreach (var s in store.MukellefSozlesmeleri.Where(s => s.MukellefID == m.Id))
            {
                var v = Store.Kopyala<Mukellef, MukellefSozlesmeView>(m);
                var t = store.Sozlesmeler.FirstOrDefault(x => x.Id == s.SozlesmeID);
                v.MukellefID = m.Id;
                v.SozlesmeID = s.SozlesmeID;
                v.SozlesmeAdi = t?.Adi;
                v.SozlesmeAciklama = t?.Aciklama;
                v.SozlesmeMukellefMi = t?.MukellefMi ?? false;
                v.SozlesmeMusavirMi = t?.MusavirMi ?? false;
                v.SozlesmeBayiMi = t?.BayiMi ?? false;
                v.SozlesmeDurum = s.SozlesmeDurum;
                v.Dosya = s.Dosya;
                v.SMSTelefon = s.SMSTelefon;
                v.SMSKodu = s.SMSKodu;
                v.SozlesmeTarihi = s.SozlesmeTarihi;
                v.ImzalamaTarihi = s.ImzalamaTarihi;
                v.Aciklama = s.Aciklama;
                v.ImzalamaBilgisi = s.ImzalamaBilgisi;
                v.ImzalayanIP = s.ImzalayanIP;
                liste.Add(v);
            }
        return Results.Json(Sonuc.Tamam(liste));
    }
});

// ------------------------------------------------------------------ ledger store

Mukellef KendiMukellefi(HttpContext ctx, string vkn) => string.IsNullOrWhiteSpace(vkn) ? null
    : store.MukellefleriOf(Arayan(ctx).Musavir.Id).FirstOrDefault(m => m.VKN == vkn.Trim());

defter.MapPost("/DefterSakla", async (HttpContext ctx) =>
{
    var req = await Istek.Govde<DefterSaklaIstek>(ctx.Request);
    if (req?.Mukellef == null || req.DefterDosya == null)
        return Results.Json(Sonuc.Hata<int>("Gövde { mukellef, defterDosya } olmalı."));
    Mukellef m;
    lock (store.Sync)
    {
        var kendi = store.MukellefleriOf(Arayan(ctx).Musavir.Id);
        m = kendi.FirstOrDefault(x => req.Mukellef.Id != 0 && x.Id == req.Mukellef.Id)
            ?? kendi.FirstOrDefault(x => x.VKN == req.Mukellef.VKN?.Trim());
    }
    if (m == null) return Results.Json(Sonuc.Hata<int>($"Mükellef bulunamadı (VKN {req.Mukellef.VKN})."));
    return Results.Json(entegrator.DefterSakla(m, req.DefterDosya));
});

defter.MapPost("/DefterListele", async (HttpContext ctx) =>
{
    string vkn = await Istek.Alan(ctx.Request, "vkn"), yil = await Istek.Alan(ctx.Request, "yil"), ay = await Istek.Alan(ctx.Request, "ay");
    lock (store.Sync)
    {
        if (KendiMukellefi(ctx, vkn) == null)
            return Results.Json(Sonuc.Hata<List<DefterDosya>>($"Mükellef bulunamadı (VKN {vkn})."));
        return Results.Json(Sonuc.Tamam(store.DonemDosyalari(vkn.Trim(), yil, ay).ToList()));
    }
});

defter.MapPost("/DefterGetir", async (HttpContext ctx) =>
{
    var alan = await Istek.Alan(ctx.Request, "dosyaId");
    lock (store.Sync)
    {
        var d = int.TryParse(alan, out var id) ? store.Dosyalar.FirstOrDefault(x => x.Id == id) : null;
        if (d == null || KendiMukellefi(ctx, d.VKN) == null)
            return Results.Json(Sonuc.Hata<DefterDosya>($"Dosya bulunamadı (Id {alan})."));
        return Results.Json(Sonuc.Tamam(d));
    }
});

defter.MapPost("/DefterSil", async (HttpContext ctx) =>
{
    string vkn = await Istek.Alan(ctx.Request, "vkn"), yil = await Istek.Alan(ctx.Request, "yil"), ay = await Istek.Alan(ctx.Request, "ay");
    lock (store.Sync)
    {
        if (KendiMukellefi(ctx, vkn) == null) return Results.Json(Sonuc.Hata<bool>($"Mükellef bulunamadı (VKN {vkn})."));
        var silinecek = store.DonemDosyalari(vkn.Trim(), yil, ay).ToHashSet();
        store.Dosyalar.RemoveAll(silinecek.Contains);
        return Results.Json(Sonuc.Tamam(silinecek.Count > 0, $"{silinecek.Count} dosya silindi."));
    }
});

defter.MapPost("/SaklamaDurumGuncelle", async (HttpContext ctx) =>
{
    string vkn = await Istek.Alan(ctx.Request, "vkn"), yil = await Istek.Alan(ctx.Request, "yil"), ay = await Istek.Alan(ctx.Request, "ay");
    if (!int.TryParse(yil?.Trim(), out var y) || !int.TryParse(ay?.Trim(), out var a))
        return Results.Json(Sonuc.Hata<bool>($"Dönem geçersiz (yıl '{yil}', ay '{ay}')."));
    lock (store.Sync)
    {
        var m = KendiMukellefi(ctx, vkn);
        if (m == null) return Results.Json(Sonuc.Hata<bool>($"Mükellef bulunamadı (VKN {vkn})."));
        var dosyalar = store.DonemDosyalari(m.VKN, yil, ay).ToList();
        var s = store.SonSaklama(m.Id, y, a);
        if (s == null)
            store.Saklamalar.Add(s = new Saklama { MusavirId = m.MusavirId, MukellefId = m.Id, Yil = y, Ay = a, SaklamaTarihi = DateTime.Now });
        s.DurumId = dosyalar.Count > 0 ? SaklamaDurum.Basarili : SaklamaDurum.Silindi;
        if (dosyalar.Count > 0) s.DosyaAdi = string.Join(",", dosyalar.Select(Store.TamAd));
        return Results.Json(Sonuc.Tamam(true, $"Saklama durumu: {s.DurumId}"));
    }
});

defter.MapPost("/GibFileStatusKaydet", async (HttpContext ctx) =>
{
    var d = await Istek.Govde<Datum>(ctx.Request);
    if (d == null) return Results.Json(Sonuc.Hata<bool>("Kayıt okunamadı."));
    lock (store.Sync) store.GibDosyaDurumlari.Add(d);
    return Results.Json(Sonuc.Tamam(true));
});

defter.MapPost("/GibQueueLogKaydet", async (HttpContext ctx) =>
{
    var q = await Istek.Govde<Queuelog>(ctx.Request);
    if (q == null) return Results.Json(Sonuc.Hata<bool>("Kayıt okunamadı."));
    lock (store.Sync) store.GibKuyrukKayitlari.Add(q);
    return Results.Json(Sonuc.Tamam(true));
});

defter.MapPost("/DefterDosyaGuncelle", async (HttpContext ctx) =>
{
    var r = await Istek.Govde<DefterDosyaGuncelleRequest>(ctx.Request);
    if (r == null || string.IsNullOrWhiteSpace(r.DosyaAdi)) return Results.Json(Sonuc.Hata<bool>("İstek okunamadı."));
    lock (store.Sync)
    {
        if (KendiMukellefi(ctx, r.VKN) == null) return Results.Json(Sonuc.Hata<bool>($"Mükellef bulunamadı (VKN {r.VKN})."));
        var ad = r.DosyaAdi.Trim();
        var bulunan = store.DonemDosyalari(r.VKN.Trim(), r.Yil, r.Ay)
            .Where(d => string.Equals(d.DosyaAdi, ad, StringComparison.OrdinalIgnoreCase)
                     || string.Equals(Store.TamAd(d), ad, StringComparison.OrdinalIgnoreCase)).ToList();
        if (bulunan.Count == 0)
            return Results.Json(Sonuc.Hata<bool>($"Dosya bulunamadı: {r.VKN} {r.Yil}/{r.Ay} {ad}"));
        foreach (var d in bulunan)
        {
            d.GibDurum = r.GibDurum;
            d.GibAciklama = r.GibAciklama;
            d.GibTarih = r.GibTarih;
        }
        return Results.Json(Sonuc.Tamam(true));
    }
});

defter.MapPost("/DefterHiyerarsi", async (HttpContext ctx) =>
{
    var r = await Istek.Govde<DefterHiyerarsiRequest>(ctx.Request);
    lock (store.Sync)
    {
        var m = store.MukellefleriOf(Arayan(ctx).Musavir.Id).FirstOrDefault(x => x.Id == r?.MukellefId);
        if (m == null) return Results.Json(Sonuc.Hata<DefterHiyerarsiResponse>($"Mükellef bulunamadı (Id {r?.MukellefId})."));
        static int Sayi(string s) => int.TryParse(s?.Trim(), out var n) ? n : 0;
        var yillar = store.Dosyalar.Where(d => d.VKN == m.VKN)
            .GroupBy(d => Sayi(d.Yil)).OrderBy(g => g.Key)
            .Select(y => new DefterHiyerarsi
            {
                Id = y.Key,
                Adi = y.Key != 0 ? y.Key.ToString() : y.First().Yil,
                Tip = "Yil",
                Alt = y.GroupBy(d => Sayi(d.Ay)).OrderBy(g => g.Key).Select(a => new DefterHiyerarsi
                {
                    Id = a.Key,
                    Adi = a.Key != 0 ? a.Key.ToString("00") : a.First().Ay,
                    Tip = "Ay",
                    Alt = a.OrderBy(d => Store.TamAd(d)).Select(d => new DefterHiyerarsi
                    {
                        Id = d.Id,
                        Adi = Store.TamAd(d),
                        Tip = "Dosya",
                        Alt = new List<DefterHiyerarsi>(),
                    }).ToList(),
                }).ToList(),
            }).ToList();
        return Results.Json(Sonuc.Tamam(new DefterHiyerarsiResponse { Hiyerarsi = yillar }));
    }
});

// ------------------------------------------------------------------ update server and integrator

app.MapUpdates(updatesRoot);
app.MapIntegrator(store);

app.Run();

/// <summary>Body of Defter/DefterSakla as DefterService sends it: { mukellef, defterDosya }.</summary>
sealed class DefterSaklaIstek
{
    public Mukellef Mukellef { get; set; }
    public DefterDosya DefterDosya { get; set; }
}

static class Sonuc
{
    public static Result<T> Tamam<T>(T data, string mesaj = null) => new() { Success = true, Data = data, Message = mesaj };
    public static Result<T> Hata<T>(string mesaj) => new() { Success = false, Message = mesaj, Errors = new List<string> { mesaj } };
}

/// <summary>Reading what the clients send: JSON bodies (also on GET), form fields, lenient JSON.</summary>
static class Istek
{
    public static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

    public static async Task<string> Metin(HttpRequest r)
    {
        using var sr = new StreamReader(r.Body, Encoding.UTF8);
        return await sr.ReadToEndAsync();
    }

    public static T Oku<T>(string metin) where T : class
    {
        if (string.IsNullOrWhiteSpace(metin)) return null;
        try { return JsonSerializer.Deserialize<T>(metin, Web); } catch (Exception) { }
        try { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(metin); } catch (Exception) { return null; }
    }

    public static async Task<T> Govde<T>(HttpRequest r) where T : class => Oku<T>(await Metin(r));

    /// <summary>Newtonsoft's JObject.Parse accepts single-quoted JSON such as {'yil':'2024','ay':'1'}.</summary>
    public static JObject Gevsek(string metin)
    {
        if (string.IsNullOrWhiteSpace(metin)) return null;
        try
        {
            var t = JToken.Parse(metin);
            // A JSON string holding the object (double-encoded) is unwrapped once.
            return t as JObject ?? (t.Type == JTokenType.String ? JObject.Parse((string)t) : null);
        }
        catch (Exception) { return null; }
    }

    /// <summary>A form field (request.AddParameter on a POST), else the query string.</summary>
    public static async Task<string> Alan(HttpRequest r, string ad)
    {
        if (r.HasFormContentType)
        {
            var f = await r.ReadFormAsync();
            if (f.TryGetValue(ad, out var v)) return v.ToString();
        }
        return r.Query.TryGetValue(ad, out var q) ? q.ToString() : null;
    }
}
