/*
 * Declares two tariff kinds, FATURALI as 0 and KONTORLU as 1.
 */
namespace GalviNix.HizliService
{
    public enum tarifeTuru
    {
        FATURALI,
        KONTORLU
    }
}
