/*
 * Proxy for the sow-sheet filter that selects sows, which is named to the base only by
 * "PO.Core.UI" and its type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
    public class FilterSowSheetSelectSowsFormProxy : UIFormProxy<FilterSowSheetSelectSowsFormProxy>
    {
        public FilterSowSheetSelectSowsFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowSheets.Filters.FilterSowSheetSelectSowsForm") { }
    }
}
