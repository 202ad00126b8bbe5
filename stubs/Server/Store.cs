// Stand-in for the remote services (portal, ledger store, update server, integrator) that can't be had here.
// This file holds the stand-in's in-memory state, seeded from seed.json beside the server; nothing is written back.
using System.Reflection;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using ElreNor.Common;
using GalviNix.Common;
using GalviNix.HizliService;

namespace Server;

/// <summary>An accountant of the portal with what the portal keeps beside the Musavir record.</summary>
public sealed class MusavirKaydi
{
    public Musavir Musavir { get; set; }
    public string Roles { get; set; } = "";
    public List<Bayi> BayiZinciri { get; set; } = new();
}

/// <summary>A contract template; MukellefSozlesme rows point at it through SozlesmeID.</summary>
public sealed class SozlesmeTanimi
{
    public int Id { get; set; }
    public string Adi { get; set; }
    public string Aciklama { get; set; }
    public bool MukellefMi { get; set; }
    public bool MusavirMi { get; set; }
    public bool BayiMi { get; set; }
}

/// <summary>A web service user of the integrator: Username/Password headers plus the VKN sent as Identifier.</summary>
public sealed class WsHesap
{
    public string Kullanici { get; set; }
    public string Parola { get; set; }
    public string VKN { get; set; }
    public bool Bayi { get; set; }
}

/// <summary>A customer (VKN) registered at the integrator.</summary>
public sealed class EntegratorMusteri
{
    public string VKN { get; set; }
    public string FirmaAdi { get; set; }
    public string Adi { get; set; }
    public string Soyadi { get; set; }
    public MusteriOlusturRequest Kayit { get; set; }
}

public sealed class KontorKaydi
{
    public string VKN { get; set; }
    public birimTuru BirimTuru { get; set; }
    public decimal Miktar { get; set; }
}

/// <summary>A fiscal period of the integrator with the VKN it belongs to.</summary>
public sealed class DonemKaydi
{
    public string VKN { get; set; }
    public ReadFisicalYear Donem { get; set; }
}

/// <summary>A ledger package sent with ProcessCreate.</summary>
public sealed class Islem
{
    public Process Process { get; set; }
    public List<Edefter> Edefterler { get; set; } = new();
    public Dictionary<int, byte[]> Icerikler { get; set; } = new();
    public byte[] Paket { get; set; }
    public bool Okundu { get; set; }
}

public sealed class EntegratorSeed
{
    public List<WsHesap> Hesaplar { get; set; } = new();
    public List<EntegratorMusteri> Musteriler { get; set; } = new();
    public List<KontorKaydi> Kontorler { get; set; } = new();
    public List<DonemKaydi> Donemler { get; set; } = new();
}

public sealed class Seed
{
    public List<MusavirKaydi> Musavirler { get; set; } = new();
    public List<Mukellef> Mukellefler { get; set; } = new();
    public List<SozlesmeTanimi> Sozlesmeler { get; set; } = new();
    public List<MukellefSozlesme> MukellefSozlesmeleri { get; set; } = new();
    public List<Saklama> Saklamalar { get; set; } = new();
    public List<DefterDosya> DefterDosyalari { get; set; } = new();
    public EntegratorSeed Entegrator { get; set; } = new();
}

public sealed class Store
{
    /// <summary>Every read and change of the state goes through this lock.</summary>
    public readonly object Sync = new();

    // Portal
    public List<MusavirKaydi> Musavirler { get; }
    public Dictionary<string, int> Tokenlar { get; } = new();
    public List<Mukellef> Mukellefler { get; }
    public List<SozlesmeTanimi> Sozlesmeler { get; }
    public List<MukellefSozlesme> MukellefSozlesmeleri { get; }
    public List<Saklama> Saklamalar { get; }
    // Ledger store
    public List<DefterDosya> Dosyalar { get; }
    public List<Datum> GibDosyaDurumlari { get; } = new();
    public List<Queuelog> GibKuyrukKayitlari { get; } = new();
    // Integrator
    public List<WsHesap> WsHesaplari { get; } = new();
    public Dictionary<string, EntegratorMusteri> Musteriler { get; } = new();
    public List<KontorKaydi> Kontorler { get; }
    public List<DonemKaydi> Donemler { get; }
    public Dictionary<string, Islem> Islemler { get; } = new();

    int sonMukellefId, sonDosyaId, sonDonemId, sonEdefterId;

    public Store(Seed seed)
    {
        Musavirler = seed.Musavirler ?? new();
        Mukellefler = seed.Mukellefler ?? new();
        Sozlesmeler = seed.Sozlesmeler ?? new();
        MukellefSozlesmeleri = seed.MukellefSozlesmeleri ?? new();
        Saklamalar = seed.Saklamalar ?? new();
        Dosyalar = seed.DefterDosyalari ?? new();
        var e = seed.Entegrator ?? new EntegratorSeed();
        Kontorler = e.Kontorler ?? new();
        Donemler = e.Donemler ?? new();

        // The integrator knows the seeded taxpayers as customers, with their WS users.
        foreach (var m in Mukellefler.Where(m => !string.IsNullOrEmpty(m.VKN)))
        {
            Musteriler[m.VKN] = new EntegratorMusteri { VKN = m.VKN, FirmaAdi = m.FirmaAdi, Adi = m.Adi, Soyadi = m.Soyadi };
            if (!string.IsNullOrEmpty(m.WSKullanici))
                WsHesaplari.Add(new WsHesap { Kullanici = m.WSKullanici, Parola = m.WSParola ?? "", VKN = m.VKN });
        }
        foreach (var m in e.Musteriler ?? new()) Musteriler[m.VKN] = m;
        WsHesaplari.AddRange(e.Hesaplar ?? new());

        sonMukellefId = Mukellefler.Select(m => m.Id).DefaultIfEmpty(0).Max();
        sonDosyaId = Dosyalar.Select(d => d.Id).DefaultIfEmpty(0).Max();
        sonDonemId = Donemler.Select(d => d.Donem.FiscalYearId).DefaultIfEmpty(0).Max();
    }

    public static readonly JsonSerializerOptions SeedOptions = new(JsonSerializerDefaults.Web)
    {
        ReadCommentHandling = JsonCommentHandling.Skip,
        AllowTrailingCommas = true,
        Converters = { new JsonStringEnumConverter() },
    };

    public static Store Yukle(string path)
    {
        var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), SeedOptions) ?? new Seed();
        return new Store(seed);
    }

    // ---------------------------------------------------------------- portal

    public MusavirKaydi Giris(string kullanici, string parola) =>
        Musavirler.FirstOrDefault(k => k.Musavir != null
            && string.Equals(k.Musavir.KullaniciAdi, kullanici, StringComparison.OrdinalIgnoreCase)
            && k.Musavir.Parola == parola);

    public string YeniToken(MusavirKaydi kayit)
    {
        var token = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(24));
        Tokenlar[token] = kayit.Musavir.Id;
        return token;
    }

    public MusavirKaydi TokenSahibi(string token) =>
        token != null && Tokenlar.TryGetValue(token, out var id) ? Musavirler.FirstOrDefault(k => k.Musavir.Id == id) : null;

    public IEnumerable<Mukellef> MukellefleriOf(int musavirId) => Mukellefler.Where(m => m.MusavirId == musavirId);

    public int YeniMukellefId() => ++sonMukellefId;

    /// <summary>The latest record of a taxpayer's period (by SaklamaTarihi, then by arrival).</summary>
    public Saklama SonSaklama(int mukellefId, int yil, int ay) =>
        Saklamalar.Where(s => s.MukellefId == mukellefId && s.Yil == yil && s.Ay == ay)
                  .OrderBy(s => s.SaklamaTarihi).LastOrDefault();

    public MukellefSaklamaView SaklamaGorunumu(Mukellef m, int yil, int ay)
    {
        var v = Kopyala<Mukellef, MukellefSaklamaView>(m);
        var s = SonSaklama(m.Id, yil, ay);
        if (s != null)
        {
            v.SaklamaId = s.SaklamaId;
            v.SaklamaTarihi = s.SaklamaTarihi;
            v.SaklamaDurum = s.DurumId;
            v.SaklamaDurumMesaj = s.EntegratorSonuc;
            v.GibDurumId = s.GibDurumId;
            v.GibSonuc = s.GibSonuc;
            v.GibKod = s.GibKod;
            v.GibTarihi = s.GibTarihi;
        }
        v.Renk = s?.DurumId switch
        {
            SaklamaDurum.Basarili => "Green",
            SaklamaDurum.HataOlustu => "Red",
            _ => "",
        };
        v.Dosyalar = DonemDosyalari(m.VKN, yil.ToString(), ay.ToString()).Select(TamAd).ToList();
        return v;
    }

    /// <summary>Copies every writable property that TKaynak declares onto a new THedef.</summary>
    public static THedef Kopyala<TKaynak, THedef>(TKaynak kaynak) where THedef : TKaynak, new()
    {
        var hedef = new THedef();
        foreach (var p in typeof(TKaynak).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            if (p.CanRead && p.CanWrite) p.SetValue(hedef, p.GetValue(kaynak));
        return hedef;
    }

    // ---------------------------------------------------------------- ledger store

    /// <summary>Years and months are compared as numbers, so "1" and "01" are the same month.</summary>
    public static bool AyniSayi(string a, string b) =>
        int.TryParse(a?.Trim(), out var x) && int.TryParse(b?.Trim(), out var y) ? x == y
            : string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

    public IEnumerable<DefterDosya> DonemDosyalari(string vkn, string yil, string ay) =>
        Dosyalar.Where(d => d.VKN == vkn && AyniSayi(d.Yil, yil) && AyniSayi(d.Ay, ay));

    public static string TamAd(DefterDosya d) =>
        string.IsNullOrEmpty(d.DosyaFormat) ? d.DosyaAdi : d.DosyaAdi + "." + d.DosyaFormat;

    /// <summary>Keeps a file under a new Id; a file of the same name in the same period is replaced.</summary>
    public int DosyaEkle(DefterDosya d)
    {
        Dosyalar.RemoveAll(x => x.VKN == d.VKN && AyniSayi(x.Yil, d.Yil) && AyniSayi(x.Ay, d.Ay)
            && string.Equals(TamAd(x), TamAd(d), StringComparison.OrdinalIgnoreCase));
        d.Id = ++sonDosyaId;
        Dosyalar.Add(d);
        return d.Id;
    }

    // ---------------------------------------------------------------- integrator

    public WsHesap WsHesabi(string kullanici, string parola, string vkn) =>
        WsHesaplari.FirstOrDefault(h => h.Kullanici == kullanici && h.Parola == parola && h.VKN == vkn);

    public decimal Kontor(string vkn, birimTuru birim) =>
        Kontorler.Where(k => k.VKN == vkn && k.BirimTuru == birim).Sum(k => k.Miktar);

    public decimal KontorEkle(string vkn, birimTuru birim, decimal miktar)
    {
        var k = Kontorler.FirstOrDefault(x => x.VKN == vkn && x.BirimTuru == birim);
        if (k == null) Kontorler.Add(k = new KontorKaydi { VKN = vkn, BirimTuru = birim });
        k.Miktar += miktar;
        return Kontor(vkn, birim);
    }

    public int YeniDonemId() => ++sonDonemId;
    public int YeniEdefterId() => ++sonEdefterId;
}
