/*
 * Response wrapping a list of DefterHiyerarsi nodes, each able to nest further nodes through Alt,
 * forming a tree.
 */
namespace ElreNor.Common
{
    public class DefterHiyerarsiResponse
    {
        public List<DefterHiyerarsi> Hiyerarsi { get; set; }

    }

    public class DefterHiyerarsi
    {
        public int Id { get; set; }
        public string Adi { get; set; }
        public string Tip { get; set; }
        /// <summary>
        /// Declared nullable, so code walking the tree must check for null before descending.
        /// </summary>
        public List<DefterHiyerarsi>? Alt { get; set; }
        
    }
}
