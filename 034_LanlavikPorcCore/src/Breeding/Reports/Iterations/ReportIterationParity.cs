/*
 * Holds one parity row of a report: intervals, litter counts, balances split by weaning kind,
 * rates, event dates, display text, remarks and up to four boars. All members are plain
 * auto-properties, so totals, parts and combined texts are set independently and nothing here
 * keeps them in agreement.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationParity
    {
        /// <summary>
        /// No is nullable, so a row can exist without a parity number.
        /// </summary>
        public int? No { get; set; }
        public decimal? IntervalWeaningFirstCovering { get; set; }
        public decimal? IntervalWeaningFertilizingCovering { get; set; }
        public decimal? FertilityRate { get; set; }
        public decimal? CoveringNumber { get; set; }
        public decimal? IntervalBetweenFarrowings { get; set; }
        public decimal? PregnancyDuration { get; set; }
        public decimal? LactationDuration { get; set; }
        public decimal? TotalBornNumber { get; set; }
        public decimal? LivebornNumber { get; set; }
        public decimal? MaleLiveBornNumber { get; set; }
        public decimal? FemaleLiveBornNumber { get; set; }
        public decimal? StillBornNumber { get; set; }
        public decimal? MummifiedNumber { get; set; }
        public decimal? KeptNumber { get; set; }
        /// <summary>
        /// The balance, dead and weaned figures each come as a total plus a Weaning part and an
        /// AdoptiveWeaning part. The total is its own field and is not summed from the parts.
        /// </summary>
        public decimal? AdoptedRemovedTotalBalance { get; set; }
        public decimal? WeaningAdoptedRemovedBalance { get; set; }
        public decimal? AdoptiveWeaningAdoptedRemovedBalance { get; set; }
        public decimal? DeadTotalNumber { get; set; }
        public decimal? WeaningDeadNumber { get; set; }
        public decimal? AdoptiveWeaningDeadNumber { get; set; }
        public decimal? WeanedByTotalNumber { get; set; }
        public decimal? WeaningWeanedByNumber { get; set; }
        public decimal? AdoptiveWeaningWeanedByNumber { get; set; }

        /// <summary>
        /// The rates are stored values; nothing here recomputes them from the counts above.
        /// </summary>
        public decimal? PercentageOfStillBornOnTotalBorn { get; set; }
        public decimal? EarlyLossRateOnLiveBorn { get; set; }
        public decimal? LossRateOnLiveBorn { get; set; }
        public decimal? LossRateOnTotalBorn { get; set; }

        public decimal? LiveBornWeightAverageValue { get; set; }
        public decimal? WeanedByAgeAverageValue { get; set; }
        public decimal? WeanedByWeightAverageValue { get; set; }

        public decimal? FarrowingParityAge { get; set; }
        public decimal? UnproductiveDaysNumber { get; set; }

        public decimal? LiveBornByYear { get; set; }
        public decimal? TotalBornByYear { get; set; }
        public decimal? WeanedByByYear { get; set; }

        /// <summary>
        /// Event dates are nullable, so any of them can be missing for a parity.
        /// </summary>
        public DateTime? CoveringDate { get; set; }
        public string CoveringDay { get; set; }
        public string CoveringCode { get; set; }
        public DateTime? AbortionLateDate { get; set; }
        public DateTime? FarrowingDate { get; set; }
        public DateTime? WeaningDate { get; set; }
        /// <summary>
        /// HasAbortionLate is int?, not bool, and is set independently of AbortionLateDate.
        /// </summary>
        public int? HasAbortionLate { get; set; }

        /// <summary>
        /// Display text for the dead and weaned counts, kept apart from the decimal figures.
        /// </summary>
        public string DeadNumberDisplay { get; set; }
        public string WeanedByNumberDisplay { get; set; }

        public string CoveringRemarks { get; set; }
        public string FarrowingRemarks { get; set; }
        public string WeaningRemarks { get; set; }
        public string PigletsRemarks { get; set; }
        /// <summary>
        /// The combined remark texts are separate properties. Changing a single remarks field does
        /// not update them.
        /// </summary>
        public string WeaningAndPigletsRemarks { get; set; }
        public string FarrowingWeaningAndPigletsRemarks { get; set; }
        public string PigletsMortalities { get; set; }
        public string FarrowingRemarksAndPigletsMortalities { get; set; }

        /// <summary>
        /// There are four fixed boar slots; no field exists for a fifth boar.
        /// </summary>
        public string Boar1 { get; set; }
        public string Boar2 { get; set; }
        public string Boar3 { get; set; }
        public string Boar4 { get; set; }

        /// <summary>
        /// These pair by position with Boar1 to Boar4.
        /// </summary>
        public string Boar1SpecificNo { get; set; }
        public string Boar2SpecificNo { get; set; }
        public string Boar3SpecificNo { get; set; }
        public string Boar4SpecificNo { get; set; }
    }
}
