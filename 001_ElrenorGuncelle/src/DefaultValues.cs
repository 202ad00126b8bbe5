using System.Text.Json;
using System.Windows.Forms;

namespace Elrenor.Guncelle
{
    public class DefaultValues
    {
        public const string ServiceUrl = "https://updates.example/api";
    }
}
