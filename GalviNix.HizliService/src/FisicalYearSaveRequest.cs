/*
 * Carries a fiscal-year record to be saved, with its period kind given both as text and as an
 * enum.
 */
namespace GalviNix.HizliService
{
    public class FisicalYearSaveRequest
    {
       
        public int FiscalYearId { get; set; }

        public int FirmaUstId { get; set; }

        public string FiscalYearStart { get; set; }


        public string? FiscalYearEnd { get; set; }


        public string PeriodType { get; set; }
        public PeriodTypes PeriodTypeId { get; set; }

        public bool IsAgent { get; set; }
        public bool IsActive { get; set; }
        public int ReferansId { get; set; }
        /// <summary>
        /// The enum values start at 1, so a new request has PeriodTypeId 0, which matches none of
        /// the named members.
        /// </summary>
        public enum PeriodTypes
        {
            Normal = 1,
            Ozel = 2,
            Tasfiye = 3
        }
    }
}
