/*
 * Carries one farrowing record of an iteration report as settable properties. Counts and weights
 * are nullable, so a missing figure differs from zero, and nothing here ties TotalBornNumber to
 * its parts. DateDayShort, PigletsMortalities and the remark fields hold text that is already
 * formatted.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationFarrowing
    {
        public DateTime? Date { get; set; }

        public String DateDayShort { get; set; }

        public String BatchName { get; set; }

        public Int32? TotalBornNumber { get; set; }

        public Int32? LivebornNumber { get; set; }

        public Int32? MaleLiveBornNumber { get; set; }

        public Int32? FemaleLiveBornNumber { get; set; }

        public Int32? StillBornNumber { get; set; }

        public Int32? MummifiedNumber { get; set; }

        public Int32? AdoptedNumber { get; set; }

        public Int32? RemovedNumber { get; set; }

        public Int32? KeptNumber { get; set; }

        public Int32? DeadNumber { get; set; }

        public String PigletsMortalities { get; set; }

        public Decimal? LivebornTotalWeight { get; set; }

        public Decimal? LivebornAverageWeight { get; set; }

        public String OperatorName { get; set; }

        public String FarrowingRemarks { get; set; }

        public String PigletsRemarks { get; set; }

        /// <summary>
        /// A separate property beside FarrowingRemarks and PigletsRemarks; this class does not
        /// build it from those two.
        /// </summary>
        public String FarrowingAndPigletsRemarks { get; set; }
    }
}
