/*
 * Request carrying a single integer, MukellefId.
 */
namespace ElreNor.Common
{
    public class DefterHiyerarsiRequest
    {
        public int MukellefId { get; set; }
    }
}
