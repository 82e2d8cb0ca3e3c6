/*
 * Proxy for the farrowing worksheet result form, which is reached only through "PO.Core.UI" and
 * the form's full type name passed to the base.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
    public class ResultWorkSheetBreedingFarrowingFormProxy : UIFormProxy<ResultWorkSheetBreedingFarrowingFormProxy>
    {
        public ResultWorkSheetBreedingFarrowingFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm")
        { }
    }
}
