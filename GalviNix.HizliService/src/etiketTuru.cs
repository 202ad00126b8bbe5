/*
 * Declares two label kinds, GB as 0 and PK as 1.
 */
namespace GalviNix.HizliService
{
    public enum etiketTuru
    {
        GB,
        PK
    }
}
