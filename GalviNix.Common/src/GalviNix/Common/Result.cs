/*
 * Generic envelope holding Data, a Success flag, an Errors list and a Message.
 */
namespace GalviNix.Common
{
    public class Result<T>
    {
        public T Data { get; set; }
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public string Message { get; set; }
    }
}
