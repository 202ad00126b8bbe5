/*
 * Saklama plus FirmaAdi and DurumAdi display strings.
 */
namespace GalviNix.Common
{
    public class SaklamaView : Saklama
    {
        public string FirmaAdi { get; set; }
        public string DurumAdi { get; set; }

    }
}
