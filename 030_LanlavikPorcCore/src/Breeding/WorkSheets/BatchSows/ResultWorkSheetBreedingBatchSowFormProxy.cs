/*
 * Proxy for the batch-sow breeding worksheet result form, which the base class receives only as
 * "PO.Core.UI" and a full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
    public class ResultWorkSheetBreedingBatchSowFormProxy : UIFormProxy<ResultWorkSheetBreedingBatchSowFormProxy>
    {
        public ResultWorkSheetBreedingBatchSowFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm")
        { }
    }
}
