/*
 * Holds one ultrasound check as an optional date and plain text for the result, operator name and
 * remarks.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationUltrasonography
    {
        public DateTime? Date { get; set; }

        public String Result { get; set; }

        public String OperatorName { get; set; }

        public String Remarks { get; set; }
    }
}
