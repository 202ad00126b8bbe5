/*
 * Models a query result made of an array of Edefter records, one Process record, a success flag
 * and a message. Process keeps its dates as DateTime and its state as an integer code.
 * ProcessStateString turns that code into display text through a fixed switch. Edefter holds
 * similar period and counter data, but its dates are plain strings, so the two types cannot be
 * compared field by field without parsing.
 */
using System;

namespace GalviNix.HizliService
{
    /// <summary>
    /// This is the top-level shape of the result: eDefters can hold many records, while process
    /// holds a single one.
    /// </summary>
    public class DefterSorguResponse
    {
        public Edefter[] eDefters { get; set; }
        public Process process { get; set; }
        public bool IsSucceeded { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Describes one processing run, with its fiscal year and covered-period bounds, its entry and
    /// line counter ranges, and its debit and credit totals.
    /// </summary>
    public class Process
    {

        public string processId { get; set; }
        public string vkn_tckn { get; set; }
        public string title { get; set; }
        public int batch_id { get; set; }
        public string batch_description { get; set; }
        public DateTime received_date { get; set; }
        public string content_path { get; set; }
        public string content_type { get; set; }
        /// <summary>
        /// This integer state code is what ProcessStateString reads; only the values listed in its
        /// switch produce any text.
        /// </summary>
        public int process_state { get; set; }
        public int process_result { get; set; }
        public string process_result_explanation { get; set; }
        public DateTime fiscal_year_start { get; set; }
        public DateTime fiscal_year_end { get; set; }
        public DateTime period_covered_start { get; set; }
        public DateTime period_covered_end { get; set; }
        public int entry_number_counter_start { get; set; }
        public int entry_number_counter_end { get; set; }
        public int line_number_start { get; set; }
        public int line_number_end { get; set; }
        public decimal total_debit { get; set; }
        public decimal total_credit { get; set; }
        public string certificate_key_id { get; set; }
        public string certificate { get; set; }
        public bool transfer { get; set; }
        public string copy2FileProcess { get; set; }
        /// <summary>
        /// This read-only text is computed from process_state on every read and is never stored. A
        /// code that the switch does not list, including 0 on a new object, gives an empty string;
        /// for example, process_state 7050 returns an empty string.
        /// </summary>
        public string ProcessStateString
        {

            get
            {
                string aciklama = string.Empty;
                switch (process_state)
                {
                    // Codes 7010 and 7030 return identical text, and so do codes 7140 and 7170.
                    case 7010:
                        aciklama = "Lüften e-Defterleri imzalayınız. Sertifika getir";
                        break;
                    case 7020:
                        aciklama = "İşleniyor";
                        break;
                    case 7030:
                        aciklama = "Lüften e-Defterleri imzalayınız. Sertifika getir";
                        break;
                    case 7040:
                        aciklama = "e-Defterler imzalandı. Bekleyiniz";
                        break;
                    case 7070:
                        aciklama = "Beratlar İmza Bekliyor.Lütfen imzala butonuna tıklayınız";
                        break;
                    case 7080:
                        aciklama = "Tüm beratlara (YB, KB) imzalar ekleniyor..";
                        break;
                    case 7090:
                        aciklama = "Tüm defterler, tüm beratlar ve defter raporunu (Y, K, YB, KB, DR) şema kontrolünden geçiriliyor...";
                        break;
                    case 7100:
                        aciklama = "Tüm defterler, tüm beratlar ve defter raporunu (Y, K, YB, KB, DR) şematron kontrolünden geçiriliyor...";
                        break;
                    case 7110:
                        aciklama = "e-Defter Beratları (YB, KB) GİB’e gönderiliyor...";
                        break;
                    case 7111:
                        aciklama = "e-Defter Manuel Gib Berat Yükleme Sayfası açma";
                        break;
                    case 7120:
                        aciklama = "e-Defter Beratları (YB, KB) GİB’den sorgulanıyor...";
                        break;
                    case 7122:
                        aciklama = "e-Defter Manuel Gib Berat Yükleme Tamamlanıyor...";
                        break;
                    case 7130:
                        aciklama = "e-Defter Raporu (DR) GİB’e gönderiliyor...";
                        break;
                    case 7140:
                        aciklama = "e-Defter Raporunu (DR) GİB’den sorgulanıyor...";
                        break;
                    case 7150:
                        aciklama = "e-Defter Raporunu (DR) GİB’den sorgulanıyor…(dr manuel yüklendiyse burdan ateşlenebilir)";
                        break;
                    case 7170:
                        aciklama = "e-Defter Raporunu (DR) GİB’den sorgulanıyor...";
                        break;
                    // This text joins its two words with a non-breaking space, so comparing it for
                    // equality with the same words separated by an ordinary space fails.
                    case 7180:
                        aciklama = "Başarıyla\u00A0Tamamlandı";
                        break;
                }

                return aciklama;
            }
        }

    }
    /// <summary>
    /// Holds one record in the query result; unlike Process, its date fields are strings, so any
    /// parsing or format checking is left to the caller.
    /// </summary>
    public class Edefter
    {
        public int id { get; set; }
        public string processId { get; set; }
        public string vknTckn { get; set; }
        public string title { get; set; }
        public int batchId { get; set; }
        public string batchDescription { get; set; }
        public string entriesType { get; set; }
        public int sequenceId { get; set; }
        public int packageId { get; set; }
        public string uniqueIdLegacy { get; set; }
        public string uniqueId { get; set; }
        public string creationDate { get; set; }
        public string fiscalYearStart { get; set; }
        public string fiscalYearEnd { get; set; }
        public string periodCoveredStart { get; set; }
        public string periodCoveredEnd { get; set; }
        public string contentPath { get; set; }
        public string fileName { get; set; }
        public int entryNumberCounterStart { get; set; }
        public int entryNumberCounterEnd { get; set; }
        public int lineNumberStart { get; set; }
        public int lineNumberEnd { get; set; }
        /// <summary>
        /// These booleans record signing, validation and sending separately; nothing in this type
        /// keeps them consistent with Process.process_state.
        /// </summary>
        public bool deferredSigned { get; set; }
        public string deferredSignedInfo { get; set; }
        public string deferredSignature { get; set; }
        public bool signedAndValidated { get; set; }
        public bool beratSignatureWritten { get; set; }
        public bool schemaValidated { get; set; }
        public bool schematronValidated { get; set; }
        public bool sentToGib { get; set; }
        public decimal creditConsumeAmount { get; set; }
        /// <summary>
        /// This is a plain int rather than one of the unit enums, so nothing here restricts it to
        /// birimTuru values.
        /// </summary>
        public int creditConsumeUnit { get; set; }
        public string creditConsumeId { get; set; }
    }
}
