/*
 * Stands in for the covering worksheet result form, which is identified to the base only by its
 * module string and full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    public class ResultWorkSheetBreedingCoveringFormProxy : UIFormProxy<ResultWorkSheetBreedingCoveringFormProxy>
    {
        public ResultWorkSheetBreedingCoveringFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm")
        { }
    }
}
