/*
 * File record tied to a MukellefId and VKN for a string Yil and Ay, with GIB result fields that
 * stay null until set.
 */
namespace GalviNix.Common
{
    public class DefterDosya
    {
        public int Id { get; set; }
        public int MukellefId { get; set; }
        public string VKN { get; set; }
        public string Yil { get; set; }
        public string Ay { get; set; }
        public string Dosya { get; set; }
        public string? DosyaAdi { get; set; }
        public string? DosyaFormat { get; set; }
        public DateTime? GibTarih { get; set; }
        public int? GibDurum { get; set; }
        public string? GibAciklama { get; set; }
        /// <summary>
        /// Set to local DateTime.Now when the object is constructed, so a new instance carries its
        /// creation time unless overwritten.
        /// </summary>
        public DateTime KayitTarihi { get; set; } = DateTime.Now;
        /// <summary>
        /// Defaults to SaklaveGibeGonder (2) because SaklamaSekli defines no zero member.
        /// </summary>
        public SaklamaSekli SaklamaSekli { get; set; } = SaklamaSekli.SaklaveGibeGonder;

    }
}
