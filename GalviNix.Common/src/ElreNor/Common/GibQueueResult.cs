/*
 * Result envelope listing Queuelog entries, not GibQueLog, with TotalCount, an error code and
 * descriptions.
 */
namespace ElreNor.Common
{
    public class GibQueueResult
    {
        public List<Queuelog> QueueLogList { get; set; }
        public int TotalCount { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        public string? ErrorDescriptionUI { get; set; }
    }
}
