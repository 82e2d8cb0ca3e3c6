/*
 * Holds one sow row of a report: identity numbers, entry and output, breed and location,
 * last-event details, projected dates with short-day text, batch names, groups, status flags,
 * remarks and age. Members are plain auto-properties with no logic.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationSow
    {
        /// <summary>
        /// Id, EntryDate and EntryNature are not nullable, so every row carries them. The output
        /// date and nature are nullable and can stay empty.
        /// </summary>
        public Guid Id { get; set; }
        public DateTime EntryDate { get; set; }
        public BreedingEventNature EntryNature { get; set; }
        public int? EntryParity { get; set; }
        public DateTime? OutputDate { get; set; }
        public BreedingEventNature? OutputNature { get; set; }
        public string RegisterNo { get; set; }
        /// <summary>
        /// FormatedRegisterNo is a separate text field beside RegisterNo and is not derived from
        /// it.
        /// </summary>
        public string FormatedRegisterNo { get; set; }
        public string AdditionalNo { get; set; }
        public string SpecificNo { get; set; }
        public string EarTagNo { get; set; }
        public string QrCode { get; set; }
        public Guid? BreedId { get; set; }
        public Guid? LocalizationId { get; set; }
        /// <summary>
        /// BirthDate is not nullable, so an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime BirthDate { get; set; }
        /// <summary>
        /// ToCull is an int, like IsGilt, ToCover, Pregnant, Nursing, Culled and IsTeatsNumber,
        /// rather than a bool. Each defaults to 0.
        /// </summary>
        public int ToCull { get; set; }
        public short? TeatsNumber { get; set; }
        /// <summary>
        /// These are the raw last-event fields. LastEvent and LastEventLabel further down are text
        /// properties that are set separately.
        /// </summary>
        public BreedingEventKind? LastEventKind { get; set; }
        public BreedingEventNature? LastEventNature { get; set; }
        public int? LastEventParity { get; set; }
        public Guid? LastEventBatchId { get; set; }
        public DateTime? LastEventDate { get; set; }
        public DateTime? MaxCoveringDate { get; set; }
        public DateTime? MaxFarrowingDate { get; set; }

        public string AdditionalNoFather { get; set; }
        public string AdditionalNoMother { get; set; }
        public string BreedCode { get; set; }
        public string LastEvent { get; set; }
        public string LastEventLabel { get; set; }
        public DateTime? NextFarrowingDate { get; set; }
        public string NextFarrowingDateDayShort { get; set; }
        /// <summary>
        /// Each projected date has a DayShort text twin that must be set along with it.
        /// </summary>
        public DateTime? CoveringOnCovering21Date { get; set; }
        public string CoveringOnCovering21DateDayShort { get; set; }
        public DateTime? CoveringOnCovering42Date { get; set; }
        public string CoveringOnCovering42DateDayShort { get; set; }
        public DateTime? NextWeaningDate { get; set; }
        public string NextWeaningDateDayShort { get; set; }
        public int Parity { get; set; }
        public int IsGilt { get; set; }

        public string LastBatchName { get; set; }
        public string NextBatchName { get; set; }

        public string GroupList { get; set; }

        public int ToCover { get; set; }
        public int Pregnant { get; set; }
        public int Nursing { get; set; }
        public string BreederRemarks { get; set; }

        /// <summary>
        /// Age is decimal? and stays null when not filled, unlike Parity, which defaults to 0.
        /// </summary>
        public decimal? Age { get; set; }
        public int Culled { get; set; }
        public string LocalizationCode { get; set; }

        public int IsTeatsNumber { get; set; }
    }
}
