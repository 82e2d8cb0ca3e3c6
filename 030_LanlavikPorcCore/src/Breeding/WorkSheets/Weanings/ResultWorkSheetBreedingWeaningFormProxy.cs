/*
 * Stands in for the weaning worksheet result form, which the base receives only as "PO.Core.UI"
 * plus the form's full type name.
 */
using Lanlavik.Windows;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    public class ResultWorkSheetBreedingWeaningFormProxy : UIFormProxy<ResultWorkSheetBreedingWeaningFormProxy>
    {
        public ResultWorkSheetBreedingWeaningFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm") { }
    }
}
