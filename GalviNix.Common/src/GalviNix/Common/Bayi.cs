namespace GalviNix.Common
{
    /// <summary>
    /// One dealer of the accountant's dealer chain; the last one decides the main window's look.
    /// </summary>
    public class Bayi
    {
        public bool? ArayuzDegistir { get; set; }
        public string Baslik { get; set; }
        public string AltNot { get; set; }
        public string Resim { get; set; }
    }
}
