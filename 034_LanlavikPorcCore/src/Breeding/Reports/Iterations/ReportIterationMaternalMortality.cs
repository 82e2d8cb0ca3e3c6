/*
 * Pairs a header that holds only a nullable Total with rows giving parity, date, count, weight and
 * cause, each row optionally linked by PigletMortalityId.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationMaternalMortality
    {
        public Int32? Total { get; set; }
    }

    public class ReportIterationMaternalMortalityItem
    {
        public Int32 Parity { get; set; }

        public DateTime? Date { get; set; }

        public Int32? Number { get; set; }

        public Decimal? Weight { get; set; }

        public String Cause { get; set; }

        public Guid? PigletMortalityId { get; set; }
    }
}
