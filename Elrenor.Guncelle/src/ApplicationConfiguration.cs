using System.Windows.Forms;

namespace Elrenor.Guncelle
{
    /// <summary>
    /// The application's start-up settings, as .NET's generated ApplicationConfiguration sets them.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
