/*
 * Proxy for the heat-return worksheet result form, which the base class locates only through
 * "PO.Core.UI" and the form's full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    public class ResultWorkSheetBreedingHeatReturnFormProxy : UIFormProxy<ResultWorkSheetBreedingHeatReturnFormProxy>
    {
        public ResultWorkSheetBreedingHeatReturnFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm")
        { }
    }
}
