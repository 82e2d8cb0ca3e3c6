/*
 * Holds one covering event for a report row: parity, number, a nullable date with its day,
 * short-day and week texts, the moment, code, batch, up to four boars, the operator and remarks.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationCovering
    {
        public int Parity { get; set; }
        public int Number { get; set; }
        public DateTime? Date { get; set; }
        public string Day { get; set; }
        public string DateDayShort { get; set; }
        public string WeekShort { get; set; }
        public string Moment { get; set; }
        public string Code { get; set; }
        public string BatchName { get; set; }
        /// <summary>
        /// Each of the four boar slots has an additional number, a breed code and a specific
        /// number. BoarsAdditionalNos, BoarsBreedCodes and BoarsSpecificNos are separate strings
        /// that nothing here fills from the slots.
        /// </summary>
        public string Boar1AdditionalNo { get; set; }
        public string Boar2AdditionalNo { get; set; }
        public string Boar3AdditionalNo { get; set; }
        public string Boar4AdditionalNo { get; set; }
        public string BoarsAdditionalNos { get; set; }
        public string Boar1BreedCode { get; set; }
        public string Boar2BreedCode { get; set; }
        public string Boar3BreedCode { get; set; }
        public string Boar4BreedCode { get; set; }
        public string BoarsBreedCodes { get; set; }
        public string Boar1SpecificNo { get; set; }
        public string Boar2SpecificNo { get; set; }
        public string Boar3SpecificNo { get; set; }
        public string Boar4SpecificNo { get; set; }
        public string BoarsSpecificNos { get; set; }
        public string OperatorName { get; set; }
        public string Remarks { get; set; }
    }
}
