/*
 * Stands in for the sow input-delay result form, which is given to the base as a module string and
 * a full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    public class ResultSowInputDelayFormProxy : UIFormProxy<ResultSowInputDelayFormProxy>
    {
        public ResultSowInputDelayFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelayForm") { }
    }
}
