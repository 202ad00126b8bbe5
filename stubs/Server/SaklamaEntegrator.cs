// Stand-in for the remote services (portal, ledger store, update server, integrator) that can't be had here.
// This file is the ledger store's storing side: it keeps ledger files in the stand-in's memory.
using GalviNix.Common;

namespace Server;

/// <summary>
/// Keeps a taxpayer's ledger file in the in-memory store. The caller has already made sure the
/// taxpayer belongs to the signed-in accountant.
/// </summary>
public sealed class SaklamaEntegrator : ISaklamaEntegrator
{
    readonly Store store;

    public SaklamaEntegrator(Store store) => this.store = store;

    public Result<int> DefterSakla(Mukellef mukellef, DefterDosya defterDosya)
    {
        if (mukellef == null) return Sonuc.Hata<int>("Mükellef bilgisi yok.");
        if (defterDosya == null) return Sonuc.Hata<int>("Defter dosyası yok.");
        if (string.IsNullOrWhiteSpace(defterDosya.Dosya)) return Sonuc.Hata<int>("Dosya içeriği boş.");
        try
        {
            Convert.FromBase64String(defterDosya.Dosya);
        }
        catch (FormatException)
        {
            return Sonuc.Hata<int>("Dosya içeriği base64 değil.");
        }
        if (!int.TryParse(defterDosya.Yil?.Trim(), out var yil) || yil < 1900 || yil > 9999)
            return Sonuc.Hata<int>("Yıl geçersiz: " + defterDosya.Yil);
        if (!int.TryParse(defterDosya.Ay?.Trim(), out var ay) || ay < 1 || ay > 12)
            return Sonuc.Hata<int>("Ay geçersiz: " + defterDosya.Ay);
        if (!string.IsNullOrEmpty(defterDosya.VKN) && defterDosya.VKN != mukellef.VKN)
            return Sonuc.Hata<int>($"Dosyanın VKN'si ({defterDosya.VKN}) mükellefinkiyle ({mukellef.VKN}) uyuşmuyor.");

        // Name without extension in DosyaAdi, extension without its dot in DosyaFormat.
        var adi = defterDosya.DosyaAdi?.Trim();
        var format = defterDosya.DosyaFormat?.Trim().TrimStart('.');
        if (string.IsNullOrEmpty(adi)) return Sonuc.Hata<int>("Dosya adı boş.");
        if (string.IsNullOrEmpty(format) && Path.HasExtension(adi))
        {
            format = Path.GetExtension(adi).TrimStart('.');
            adi = Path.GetFileNameWithoutExtension(adi);
        }
        else if (!string.IsNullOrEmpty(format) && adi.EndsWith("." + format, StringComparison.OrdinalIgnoreCase))
        {
            adi = adi[..^(format.Length + 1)];
        }

        var kayit = new DefterDosya
        {
            MukellefId = mukellef.Id,
            VKN = mukellef.VKN,
            Yil = defterDosya.Yil.Trim(),
            Ay = defterDosya.Ay.Trim(),
            Dosya = defterDosya.Dosya,
            DosyaAdi = adi,
            DosyaFormat = format,
            GibTarih = defterDosya.GibTarih,
            GibDurum = defterDosya.GibDurum,
            GibAciklama = defterDosya.GibAciklama,
            KayitTarihi = DateTime.Now,
            SaklamaSekli = defterDosya.SaklamaSekli,
        };
        lock (store.Sync)
        {
            var id = store.DosyaEkle(kayit);
            return Sonuc.Tamam(id, "Saklandı: " + Store.TamAd(kayit));
        }
    }
}
