/*
 * Proxy for the sow live-stock list form, which is reached only through the two strings passed to
 * the base constructor.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    public class LiveStockListSowFormProxy : UIFormProxy<LiveStockListSowFormProxy>
    {
        public LiveStockListSowFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.LiveStockListSowForm") { }
    }
}
