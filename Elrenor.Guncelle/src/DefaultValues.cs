/*
 * Holds the update service base address; the ELRENOR_GUNCELLE_URL environment variable overrides
 * the default.
 */
using System.Text.Json;
using System.Windows.Forms;

namespace Elrenor.Guncelle
{
    public class DefaultValues
    {
        public static readonly string ServiceUrl = Environment.GetEnvironmentVariable("ELRENOR_GUNCELLE_URL") ?? "https://updates.example/api";
    }
}
