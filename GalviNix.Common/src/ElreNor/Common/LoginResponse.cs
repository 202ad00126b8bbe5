/*
 * Login reply carrying Token, a BayiZinciri list of Bayi, and FirmaAdi.
 */
using GalviNix.Common;

namespace ElreNor.Common
{
    public class LoginResponse
    {
        public string Token { get; set; }
        public List<Bayi> BayiZinciri { get; set; }
        public string FirmaAdi { get; set; }
    }
}
