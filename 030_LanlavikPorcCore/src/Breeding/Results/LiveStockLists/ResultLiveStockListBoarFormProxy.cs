/*
 * Stands in for the boar live-stock list result form, which the base class is given only as
 * "PO.Core.UI" plus the form's full type name.
 */
using Lanlavik.Windows;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    public class ResultLiveStockListBoarFormProxy : UIFormProxy<ResultLiveStockListBoarFormProxy>
    {
        public ResultLiveStockListBoarFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoarForm") { }
    }
}
