/*
 * Record holding MusavirId, MukellefId, integer Yil and Ay, and status and result fields from the
 * integrator and from GIB.
 */
namespace GalviNix.Common
{
    public class Saklama
    {
        public int MusavirId { get; set; }
        public int MukellefId { get; set; }
        public int Yil { get; set; }
        public int Ay { get; set; }

        public SaklamaDurum? DurumId { get; set; }

        public string? SaklamaId { get; set; }
        public string? DosyaAdi { get; set; }

        public string? EntegratorSonuc { get; set; }
        public string? EntegratorKod { get; set; }
        public SaklamaDurum? GibDurumId { get; set; }
        public string? GibSonuc { get; set; }
        public string? GibKod { get; set; }
        public DateTime? GibTarihi { get; set; }
        /// <summary>
        /// Set to local DateTime.Now at construction and copied unchanged by the
        /// SaklamaLog(Saklama) constructor.
        /// </summary>
        public DateTime SaklamaTarihi { get; set; } = DateTime.Now;
    }
}
