using System.Globalization;

namespace QualeNo.Services
{
    public static class Extensions
    {
        /// <summary>
        /// Reads a date such as the integrator's "yyyy-MM-dd"; null when the text holds no date.
        /// </summary>
        public static DateTime? ToDateTime(this string text)
        {
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var tarih) ? tarih : (DateTime?)null;
        }
    }
}
