/*
 * Stands in for the gilt worksheet result form, which is named only by its module and type
 * strings.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    public class ResultWorkSheetGiltFormProxy : UIFormProxy<ResultWorkSheetGiltFormProxy>
    {
        public ResultWorkSheetGiltFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm") { }
    }
}
