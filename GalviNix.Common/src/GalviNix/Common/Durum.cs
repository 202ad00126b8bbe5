/*
 * Durum pairs Id and Adi with a DurumYer, whose four values number 0 to 3.
 */
namespace GalviNix.Common
{
    public class Durum
    {
        public int Id { get; set; }
        public DurumYer Yer { get; set; }
        public string Adi { get; set; }
    }

    public enum DurumYer
    {
        Musavir, Mukellef, Yukleme, Bayi
    }
}
