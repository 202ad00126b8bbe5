/*
 * Start-to-End date range attached to a MukellefId, with an EklemeTarihi timestamp.
 */
namespace GalviNix.Common
{
    public class SaklamaDonem
    {
        public int Id { get; set; }
        public int MukellefId { get; set; }
        public DateTime EklemeTarihi { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
