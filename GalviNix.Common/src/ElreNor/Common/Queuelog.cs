/*
 * Queue log row matching GibQueLog member for member, plus a Durum string; IsSchValidationDone,
 * IsSchValid and IsMerkezInformed are ints, not bools.
 */
namespace ElreNor.Common
{
    public class Queuelog
    {
        public int QueueLogId { get; set; }
        public string FilePath { get; set; }
        public string QueueStep { get; set; }
        public int IsSchValidationDone { get; set; }
        public int IsSchValid { get; set; }
        public int SchTryCount { get; set; }
        public int StatusId { get; set; }
        public int FileStatusId { get; set; }
        public int IsMerkezInformed { get; set; }
        public DateTime InsertionDate { get; set; }
        public DateTime ModificationDate { get; set; }
        public string Durum { get; set; }
    }
}
