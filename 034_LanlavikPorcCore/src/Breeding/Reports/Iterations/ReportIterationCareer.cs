/*
 * Holds the career figures for one report row: averages, per-parity and yearly values, rates, day
 * counts, first-parity and output figures, piglet mortality text, alerts, remarks per event kind,
 * a few dates and two int flags. Every member is an auto-property with no logic. Each value is
 * filled by whoever sets it, and nothing keeps related fields consistent. Numeric figures are
 * decimal?, so absent data stays null instead of reading zero, while the two flags default to 0.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationCareer
    {
        /// <summary>
        /// These are career-wide averages of the weaning-to-covering intervals, followed by
        /// fertility and covering counts.
        /// </summary>
        public decimal? AverageIntervalWeaningFirstCovering { get; set; }
        public decimal? AverageIntervalWeaningFertilizingCovering { get; set; }
        public decimal? FertilityRate { get; set; }
        public decimal? CoveringNumber { get; set; }
        /// <summary>
        /// CoveringNumberByParity sits beside CoveringNumber as a separate value; neither is
        /// computed from the other.
        /// </summary>
        public decimal? CoveringNumberByParity { get; set; }
        public decimal? AverageIntervalBetweenFarrowings { get; set; }
        public decimal? AveragePregnancyDuration { get; set; }
        public decimal? AverageLactationDuration { get; set; }
        /// <summary>
        /// The ByParity figures pair with the totals further down (TotalBornNumber, LivebornNumber
        /// and so on). Nothing links them, so both must be set for the report to agree.
        /// </summary>
        public decimal? FarrowingParityNumber { get; set; }
        public decimal? LateAbortionParityNumber { get; set; }
        public decimal? TotalBornByParity { get; set; }
        public decimal? LivebornByParity { get; set; }
        public decimal? MaleLiveBornByParity { get; set; }
        public decimal? FemaleLiveBornByParity { get; set; }
        public decimal? StillBornByParity { get; set; }
        public decimal? MummifiedByParity { get; set; }
        public decimal? KeptByParity { get; set; }
        public decimal? WeanedByByParity { get; set; }
        public decimal? DeadByParity { get; set; }

        /// <summary>
        /// The rates are stored values; nothing here derives them from the counts.
        /// </summary>
        public decimal? PercentageOfStillBornOnTotalBorn { get; set; }
        public decimal? EarlyLossRateOnLiveBorn { get; set; }
        public decimal? LossRateOnLiveBorn { get; set; }
        public decimal? LossRateOnTotalBorn { get; set; }

        public decimal? LiveBornWeightAverageValue { get; set; }
        public decimal? WeanedByAgeAverageValue { get; set; }
        public decimal? WeanedByWeightAverageValue { get; set; }

        /// <summary>
        /// These yearly figures go with ParitysByYear below.
        /// </summary>
        public decimal? LiveBornByYear { get; set; }
        public decimal? TotalBornByYear { get; set; }
        public decimal? WeanedByByYear { get; set; }

        /// <summary>
        /// Career and period day counts are independent properties, so their sums are not checked
        /// here.
        /// </summary>
        public decimal? UnproductiveDaysNumber { get; set; }
        public decimal? ProductiveDaysNumber { get; set; }
        public decimal? PeriodProductionDays { get; set; }
        public decimal? PeriodPregnancyDays { get; set; }
        public decimal? PeriodLactationDays { get; set; }
        public decimal? UnproductiveDaysByParity { get; set; }
        public decimal? ParitysByYear { get; set; }

        /// <summary>
        /// First-parity ages and intervals, then career totals, then the age, parity and
        /// last-weaning interval at output.
        /// </summary>
        public decimal? FirstCoveringFirstParityAge { get; set; }
        public decimal? IntervalEntryFirstCoveringFirstParity { get; set; }
        public decimal? IntervalEntryFertilizingCoveringFirstParity { get; set; }
        public decimal? FarrowingFirstParityAge { get; set; }
        public decimal? TotalBornNumber { get; set; }
        public decimal? LivebornNumber { get; set; }
        public decimal? MaleLiveBornNumber { get; set; }
        public decimal? FemaleLiveBornNumber { get; set; }
        public decimal? StillBornNumber { get; set; }
        public decimal? MummifiedNumber { get; set; }
        public decimal? AdoptedRemovedTotalBalance { get; set; }
        public decimal? KeptNumber { get; set; }
        public decimal? DeadTotalNumber { get; set; }
        public decimal? WeanedByTotalNumber { get; set; }
        public decimal? OutputAge { get; set; }
        public decimal? OutputParity { get; set; }
        public decimal? IntervalLastWeaningOutput { get; set; }

        /// <summary>
        /// Held as text, unlike the numeric figures around it.
        /// </summary>
        public string PhysiologicalHerd { get; set; }

        // sum by day of piglet mortalities
        public string PigletsMortalityD1 { get; set; }
        /// <summary>
        /// Days D1 to D7 each have their own text field, and D8AndAfter covers the rest.
        /// PigletsMortalities is a separate string and is not built from them.
        /// </summary>
        public string PigletsMortalityD2 { get; set; }
        public string PigletsMortalityD3 { get; set; }
        public string PigletsMortalityD4 { get; set; }
        public string PigletsMortalityD5 { get; set; }
        public string PigletsMortalityD6 { get; set; }
        public string PigletsMortalityD7 { get; set; }
        public string PigletsMortalityD8AndAfter { get; set; }
        public string PigletsMortalities { get; set; }

        /// <summary>
        /// Negative and positive alerts each fit in one string, so several alerts of one sign share
        /// a single text value.
        /// </summary>
        public string NegativeAlerts { get; set; }
        public string PositiveAlerts { get; set; }

        /// <summary>
        /// One remarks string for each event kind, from entry to output.
        /// </summary>
        public string EntryRemarks { get; set; }
        public string HeatRemarks { get; set; }
        public string CoveringRemarks { get; set; }
        public string UltrasonographyRemarks { get; set; }
        public string AbortionRemarks { get; set; }
        public string FarrowingRemarks { get; set; }
        public string WeaningRemarks { get; set; }
        public string PigletsRemarks { get; set; }
        public string OutputRemarks { get; set; }

        //Variables permettant d'afficher les entetes des onglets [Remarques notamment] lorsqu'elles contiennent du contenu

        public DateTime? SlaughterDateMin { get; set; }

        /// <summary>
        /// Nullable like SlaughterDateMin, so either date can be absent.
        /// </summary>
        public DateTime? ChineSlaughterDateMin { get; set; }

        /// <summary>
        /// The date and its short-day text are separate properties and must be set together to stay
        /// consistent.
        /// </summary>
        public DateTime? LastWeaningLastParityDate { get; set; }
        public string LastWeaningLastParityDateDayShort { get; set; }

        /// <summary>
        /// Declared as int, not bool. Both default to 0 on a new instance, and no range is enforced
        /// here.
        /// </summary>
        public int IsRemarksTab { get; set; }
        public int IsMaternalMortality { get; set; }
    }
}
