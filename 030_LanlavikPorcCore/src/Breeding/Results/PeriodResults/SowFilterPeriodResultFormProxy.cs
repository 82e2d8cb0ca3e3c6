/*
 * Stands in for the sow filter of the period results, which is named to the base only by its
 * module string and type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    public class SowFilterPeriodResultFormProxy : UIFormProxy<SowFilterPeriodResultFormProxy>
    {
        public SowFilterPeriodResultFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.PeriodResults.SowFilterPeriodResultForm") { }
    }
}
