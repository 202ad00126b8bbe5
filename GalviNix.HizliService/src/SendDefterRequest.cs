/*
 * Carries file content to be sent, along with batch, period and continuation settings.
 */
namespace GalviNix.HizliService
{
    public class SendDefterRequest
    {
        public string FileContent { get; set; }
        /// <summary>
        /// The defaults describe a single UTF-8 zip file with batch 0, transfer enabled and no
        /// following file.
        /// </summary>
        public string FileType { get; set; } = "zip";
        public string FileEncoding { get; set; } = "UTF-8";

        public int batchId { get; set; } = 0;
        public bool transfer { get; set; } = true;

        public string periodCoveredStart { get; set; } 
        public bool isHasNextFile { get; set; } = false;
    }
}
