/*
 * Carries a generic service result: a payload object, a success flag, a message and an error list.
 * The download variant adds an id, a file name and the file content, all kept as strings.
 */
using System.Collections.Generic;

namespace GalviNix.HizliService
{
    public class DefterResponse
    {
        public object Data { get; set; }
        public bool IsSucceeded { get; set; }
        public string Message { get; set; }

        public List<string> errors { get; set; }
    }

    public class DefterDownloadResponse : DefterResponse
    {
        public string Id { get; set; }
        public string fileContent { get; set; }
        public string fileName { get; set; }
    }
}
