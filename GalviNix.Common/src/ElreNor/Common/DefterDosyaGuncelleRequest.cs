/*
 * Request shape that names a file by VKN, string Yil and Ay, and DosyaAdi, and carries GibDurum,
 * GibTarih and an optional GibAciklama.
 */
namespace ElreNor.Common
{
    public class DefterDosyaGuncelleRequest
    {
        public string VKN { get; set; }
        public string Yil { get; set; }
        public string Ay { get; set; }
        public int GibDurum { get; set; }
        public string? GibAciklama { get; set; }
        public DateTime GibTarih { get; set; }
        public string DosyaAdi { get; set; }
    }


}
