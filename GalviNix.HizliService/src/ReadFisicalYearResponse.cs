/*
 * Wraps a list of fiscal-year records with a success flag and a message.
 */
using System.Collections.Generic;

namespace GalviNix.HizliService
{
    public class ReadFisicalYearResponse
    {
        public bool IsSucceded { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// This list starts out empty rather than null, so reading a fresh object yields zero
        /// periods.
        /// </summary>
        public List<ReadFisicalYear> Donemler { get; set; } = new List<ReadFisicalYear>();
    }
    public class ReadFisicalYear
    {
        public int FiscalYearId { get; set; }

        public int FirmaUstId { get; set; }

        public string FiscalYearStart { get; set; }


        public string? FiscalYearEnd { get; set; }


        public string PeriodType { get; set; } 
        /// <summary>
        /// Here the period kind is a plain int, whereas the save request uses the PeriodTypes enum,
        /// so values need casting between the two types.
        /// </summary>
        public int PeriodTypeId { get; set; }

        public bool IsAgent { get; set; }
        public bool IsActive { get; set; }
        public int ReferansId { get; set; }
    }
}
