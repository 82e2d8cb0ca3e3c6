/*
 * Stands in for the output worksheet result form, which is given to the base only as a module
 * string and a full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
    public class ResultWorkSheetBreedingOutputFormProxy : UIFormProxy<ResultWorkSheetBreedingOutputFormProxy>
    {
        public ResultWorkSheetBreedingOutputFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutputForm")
        { }
    }
}
