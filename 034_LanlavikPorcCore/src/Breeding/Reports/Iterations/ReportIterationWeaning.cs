/*
 * Holds one weaning row for a report: a nullable date with short-day text, batch, weaned count,
 * age, total and average weight, operator and remarks. The average weight is stored, not derived
 * from the total.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationWeaning
    {
        public DateTime? Date { get; set; }
        public string DateDayShort { get; set; }

        public string BatchName { get; set; }
        public int? WeanedByNumber { get; set; }
        public decimal? WeanedByAge { get; set; }
        public decimal? WeanedByTotalWeight { get; set; }
        public decimal? WeanedByAverageWeight { get; set; }
        public string OperatorName { get; set; }
        public string Remarks { get; set; }
    }
}
