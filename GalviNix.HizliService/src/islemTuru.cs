/*
 * Declares two operation kinds, Satinalma as 0 and Hediye as 1.
 */
namespace GalviNix.HizliService
{
    public enum islemTuru
    {
        Satinalma,
        Hediye

    }
}
