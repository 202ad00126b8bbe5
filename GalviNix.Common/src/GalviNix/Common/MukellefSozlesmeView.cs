/*
 * Flattens a Mukellef and one contract into a single object by inheriting Mukellef and repeating
 * the MukellefSozlesme members, adding the contract's name and description and three flags for who
 * the contract targets. SozlesmeDurumAdi maps the status to a display label.
 */
namespace GalviNix.Common
{
    public class MukellefSozlesmeView : Mukellef
    {
        /// <summary>
        /// Separate from the inherited Id; nothing in this class keeps the two equal.
        /// </summary>
        public int MukellefID { get; set; }
        public int SozlesmeID { get; set; }
        public string SozlesmeAdi { get; set; }
        public string SozlesmeAciklama { get; set; }
        public bool SozlesmeMukellefMi { get; set; }
        public bool SozlesmeMusavirMi { get; set; }
        public bool SozlesmeBayiMi { get; set; }
        public SozlesmeDurum SozlesmeDurum { get; set; }
        public string Dosya { get; set; }
        public string SMSTelefon { get; set; }
        public string SMSKodu { get; set; }
        public DateTime SozlesmeTarihi { get; set; } = DateTime.Now;
        public DateTime ImzalamaTarihi { get; set; }
        public string Aciklama { get; set; }
        public string ImzalamaBilgisi { get; set; }
        public string ImzalayanIP { get; set; }



        public string SozlesmeDurumAdi
        {
            get
            {
                // Starts empty, so a SozlesmeDurum outside the two cases, such as a value cast
                // from 5, yields an empty label.
                string durum = "";
                switch (SozlesmeDurum)
                {
                    case SozlesmeDurum.Gonderildi:
                        durum = "Gönderildi";
                        break;
                    case SozlesmeDurum.Imzalandi:
                        durum = "İmzalandı";
                        break;
                }
                return durum;            }
        }
    }
}
