/*
 * Plain mutable record for one file entry: its name, path, taxpayer title and number, step
 * description, transfer date and type, plus optional Donem, Status and BranchNo.
 */
namespace ElreNor.Common
{

    public class Datum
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
