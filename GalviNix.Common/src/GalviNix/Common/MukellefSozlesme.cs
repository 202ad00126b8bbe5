/*
 * Links a MukellefID and a SozlesmeID with file, SMS and signing details and a SozlesmeDurum.
 */
namespace GalviNix.Common
{
    public class MukellefSozlesme
    {
        public int MukellefID { get; set; }
        public int SozlesmeID { get; set; }

        public string Dosya { get; set; }
        public string SMSTelefon { get; set; }
        public string SMSKodu { get; set; }
        public SozlesmeDurum SozlesmeDurum { get; set; }
        /// <summary>
        /// Defaults to construction time, while ImzalamaTarihi has no initializer and stays
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime SozlesmeTarihi { get; set; } = DateTime.Now;
        public DateTime ImzalamaTarihi { get; set; } 
        public string Aciklama { get; set; }
        public string ImzalamaBilgisi { get; set; }
        public string ImzalayanIP { get; set; }

    }
	public enum SozlesmeDurum
	{ 
		/// <summary>
		/// Gonderildi is 0, so a new record starts in that state.
		/// </summary>
		Gonderildi,Imzalandi
	}
}
