namespace GalviNix.Common
{
    /// <summary>
    /// Renk and Dosyalar are extra display data on top of MukellefView.
    /// </summary>
    public class MukellefSaklamaView: MukellefView
    {
        public string Renk { get; set; }
        public List<string> Dosyalar { get; set; }

    }
}
