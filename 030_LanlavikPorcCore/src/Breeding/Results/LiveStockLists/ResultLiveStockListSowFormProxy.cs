/*
 * Proxy for the sow live-stock list result form, which is identified to the base only by
 * "PO.Core.UI" and its full type name.
 */
using Lanlavik.Windows;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    public class ResultLiveStockListSowFormProxy : UIFormProxy<ResultLiveStockListSowFormProxy>
    {
        public ResultLiveStockListSowFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListSowForm") { }
    }
}
