/*
 * Holds the service base address, read from the ELRENOR_DEFTER_URL environment variable with a
 * fallback. It also holds the registry subkey and value names that Ayarlar's indexer reads and
 * writes.
 */
namespace QualeNo.Services
{
    public class DefaultValues
    {
        public static readonly string ServiceUrl = System.Environment.GetEnvironmentVariable("ELRENOR_DEFTER_URL") ?? "https://books.example/api";
        public const string RegistryKeyPath = @"Software\elrenor";
        public const string OtomatikYuklemeKey = "otomatikYukleme";
        public const string KlasorKey = "Klasor";
        public const string OtoBaslangicKey = "OtomatikBaslat";
        public const string HatirlaKey = "hatirla";
        public const string KullaniciAdiKey = "kullaniciAdi";
        public const string ParolaKey = "parola";
        public const string AnahtarKey = "anahtar";
    }
}
