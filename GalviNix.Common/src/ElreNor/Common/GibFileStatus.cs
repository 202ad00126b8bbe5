/*
 * Same members as Datum, field for field: one file's name, path, taxpayer title and number, step,
 * transfer date, type, and optional Donem, Status and BranchNo.
 */
namespace ElreNor.Common
{
    public class GibFileStatus
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string TaxPayerTitle { get; set; }
        public string TaxPayerTaxNo { get; set; }
        public string FileStepDescription { get; set; }
        public DateTime FileTransferDate { get; set; }
        public string? Donem { get; set; }
        public string FileType { get; set; }
        public string? Status { get; set; }
        public string? BranchNo { get; set; }
    }
}
