/*
 * Two request shapes with lowercase username and password; TokenRequest also carries a version
 * string.
 */
namespace GalviNix.Common
{
    public class TokenRequesteski
    {
        public string username { get; set; }

        public string password { get; set; }
    }

    public class TokenRequest
    {
        public string username { get; set; }

        public string password { get; set; }
        public string version { get; set; }
    }
}
