/*
 * Declares three unit kinds, numbered 0, 1 and 2 in declaration order.
 */
namespace GalviNix.HizliService
{
    public enum birimTuru
    {
        FaturaAdedi,
        AlanBoyutu,
        ArsivKasa
    }
}
