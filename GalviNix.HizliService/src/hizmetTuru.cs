namespace GalviNix.HizliService
{
    /// <summary>
    /// The integrator service a contract line is for.
    /// </summary>
    public enum hizmetTuru
    {
        E_DEFTER_YUKLEME
    }
}
