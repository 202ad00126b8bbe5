/*
 * Extends Mukellef with nullable storage and GIB result fields, all null until filled; GibDurumId
 * reuses the SaklamaDurum enum.
 */
namespace GalviNix.Common
{
    public class MukellefView:Mukellef
    {
        public string? SaklamaId { get; set; }
        public DateTime? SaklamaTarihi { get; set; }
        public string? SaklamaDurumMesaj { get; set; }
        public SaklamaDurum? SaklamaDurum { get; set; }
        public SaklamaDurum? GibDurumId { get; set; }
        public string? GibSonuc { get; set; }
        public string? GibKod { get; set; }
        public DateTime? GibTarihi { get; set; }

    }
}
