/*
 * Result envelope pairing a list of Datum rows with TotalCount, an integer error code and optional
 * descriptions.
 */
namespace ElreNor.Common
{
    public class GibDatumResult
    {
        public List<Datum> Data { get; set; }
        public int TotalCount { get; set; }
        public int ErrorCode { get; set; }
        public string? ErrorDescription { get; set; }
        public string? ErrorDescriptionUI { get; set; }
    }
}
