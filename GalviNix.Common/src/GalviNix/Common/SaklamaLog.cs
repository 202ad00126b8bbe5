/*
 * Log row built from a Saklama: the copying constructor lifts each field across, widening
 * MusavirId, MukellefId, Yil and Ay to nullable ints, while Id has no source and is left for the
 * caller.
 */
namespace GalviNix.Common
{
    public class SaklamaLog
    {


        public long Id { get; set; }
        public string SaklamaId { get; set; }
        public int? MusavirId { get; set; }
        public int? MukellefId { get; set; }
        public int? Yil { get; set; }
        public int? Ay { get; set; }

        public SaklamaDurum? DurumId { get; set; }
        public string DosyaAdi { get; set; }
        public string EntegratorSonuc { get; set; }
        public string GibSonuc { get; set; }
        public string EntegratorKod { get; set; }
        public string GibKod { get; set; }
        public DateTime? GibTarihi { get; set; }
        public SaklamaDurum? GibDurumId { get; set; }

        /// <summary>
        /// The Saklama constructor overwrites this, so the default survives only on the
        /// parameterless path.
        /// </summary>
        public DateTime SaklamaTarihi { get; set; } = DateTime.Now;
        /// <summary>
        /// Never assigned from the source, so it records when this log object was created.
        /// </summary>
        public DateTime LogTarihi { get; set; } = DateTime.Now;
        public string LogAciklama { get; set; }


        /// <summary>
        /// Leaves the nullable fields null and both dates at construction time, for callers that
        /// fill fields themselves.
        /// </summary>
        public SaklamaLog()
        {

        }

        /// <summary>
        /// Copies every Saklama field; LogAciklama is left for the caller to set.
        /// </summary>
        public SaklamaLog(Saklama s)
        {
            // Dereferences s at once, so a null Saklama throws NullReferenceException.
            this.SaklamaId = s.SaklamaId;
            // An int to int? conversion: a MukellefId of 0 is stored as 0, not null.
            this.MukellefId = s.MukellefId;
            this.MusavirId = s.MusavirId;
            this.Yil = s.Yil;
            this.Ay = s.Ay;
            this.DurumId = s.DurumId;
            this.DosyaAdi = s.DosyaAdi;
            this.EntegratorSonuc = s.EntegratorSonuc;
            this.EntegratorKod = s.EntegratorKod;
            this.GibSonuc = s.GibSonuc;
            this.GibKod = s.GibKod;
            this.GibDurumId = s.GibDurumId;
            this.GibTarihi = s.GibTarihi;
            this.SaklamaTarihi = s.SaklamaTarihi;
        }
    }
}
