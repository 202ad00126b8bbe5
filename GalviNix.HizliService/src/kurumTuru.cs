/*
 * Declares four institution kinds, numbered 0 to 3 in declaration order.
 */
namespace GalviNix.HizliService
{
    public enum kurumTuru
    {
        KAMU,
        OZEL,
        VUK507KAMU,
        VUK507OZEL

    }
}
