/*
 * Returns a list of sequence start points with a success flag and a message.
 */
using System;
using System.Collections.Generic;

namespace GalviNix.HizliService
{
    public class DurumSorgulaResponse
    {
        public List<Edeftersequence> eDefterSequences { get; set; }
        public bool IsSucceeded { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Each entry gives a batch, its covered period, and the starting entry, line and sequence
    /// numbers.
    /// </summary>
    public class Edeftersequence
    {
        public int batchId { get; set; }
        public DateTime periodCoveredStart { get; set; }
        public DateTime periodCoveredEnd { get; set; }
        public int entryNumberCounterStart { get; set; }
        public int lineNumberStart { get; set; }
        public int sequenceStart { get; set; }
    }
}
