/*
 * Returns a process id along with a success flag and a message.
 */
namespace GalviNix.HizliService
{
    public class SendDefterResponse
    {
        public string processId { get; set; }
        public bool IsSucceeded { get; set; }
        public string Message { get; set; }
    }
}
