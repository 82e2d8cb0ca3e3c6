/*
 * Carries only a sow's RegisterNo as context for iteration reports.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationSowContext
    {
        public String RegisterNo { get; set; }
    }
}
