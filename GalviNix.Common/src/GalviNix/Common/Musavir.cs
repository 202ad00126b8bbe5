/*
 * Mutable record for one Musavir: code and names, an authorised person, Veritabani and Klasor
 * strings, tax and address details, mail, optional DurumId and BayiId, two login field pairs and
 * DefterBasiUcret.
 */
namespace GalviNix.Common
{
    public class Musavir
    {
        public int Id { get; set; }

        public string Kodu { get; set; }
        public string Adi { get; set; }
        public string Soyadi { get; set; }
        public string YetkiliAdi { get; set; }
        public string YetkiliSoyadi { get; set; }
        public string YetkiliTC { get; set; }
        public string Veritabani { get; set; }

        public string Telefon { get; set; }
        public string VergiNo { get; set; }
        public string VergiDairesiSehir { get; set; }
        public string VergiDairesi { get; set; }
        public string Il { get; set; }
        public string Ilce { get; set; }
        public string Adres { get; set; }

        public string Mail { get; set; }
        public int? DurumId { get; set; }

        public string Klasor { get; set; }
        /// <summary>
        /// Nullable, so code reading it must handle a Musavir with no BayiId.
        /// </summary>
        public int? BayiId { get; set; }

        public string KullaniciAdi { get; set; }
        public string Parola { get; set; }
        public string PortalKullaniciAdi { get; set; }
        public string PortalParola { get; set; }
        /// <summary>
        /// Starts at 0, so DefterBasiUcret reads zero until assigned; the setter stores any value,
        /// negatives included.
        /// </summary>
        private decimal _defterBasiUcret = 0;
        public decimal DefterBasiUcret { get => _defterBasiUcret; set => _defterBasiUcret = value; }



    }
}
