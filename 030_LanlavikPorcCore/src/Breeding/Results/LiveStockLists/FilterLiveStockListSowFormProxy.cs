/*
 * Stands in for the sow live-stock list filter form, which the base class receives only as a
 * module string and a full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    public class FilterLiveStockListSowFormProxy : UIFormProxy<FilterLiveStockListSowFormProxy>
    {
        public FilterLiveStockListSowFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowForm") { }
    }
}
