/*
 * Holds one identifier entry: its own id, an identifier id, and an optional code and value.
 */
namespace GalviNix.HizliService
{
    public class Taniticilist
    {
        public int Id { get; set; }
        public int TaniticiId { get; set; }
        public string? TaniticiKod { get; set; }
        public string? TaniticiDeger { get; set; }
    }
}
