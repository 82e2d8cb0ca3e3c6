/*
 * Proxy for the ultrasonography worksheet result form, which is identified to the base class only
 * by "PO.Core.UI" and its full type name string.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    public class ResultWorkSheetBreedingUltrasonographyFormProxy : UIFormProxy<ResultWorkSheetBreedingUltrasonographyFormProxy>
    {
        public ResultWorkSheetBreedingUltrasonographyFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm")
        { }
    }
}
