/*
 * Declares three payment kinds, numbered 0 to 2 in declaration order.
 */
namespace GalviNix.HizliService
{
    public enum odemeTuru
    {
        Pesin,
        Taksit,
        Ucretsiz
    }
}
