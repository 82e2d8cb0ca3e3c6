/*
 * Proxy for the period result form, which the base class reaches only through "PO.Core.UI" and the
 * form's full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    public class ResultPeriodResultFormProxy : UIFormProxy<ResultPeriodResultFormProxy>
    {
        public ResultPeriodResultFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResultForm") { }
    }
}
