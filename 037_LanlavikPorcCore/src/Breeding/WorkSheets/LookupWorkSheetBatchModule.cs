/*
 * Offers the worksheet batches held by the parameter entity as lookup choices, keyed by batch id
 * and shown by batch name, without loading anything.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    public class LookupWorkSheetBatchModule : UICustomLookupModule<LookupWorkSheetBatchModule,
        WorkSheetBatch, System.Guid, WorkSheetBatchParams>
    {
        protected override WorkSheetBatch KeyToEntity(System.Guid key)
        {
            // A null or empty batch list gives null for any key. Otherwise the result is the first
            // batch with a matching id, or null.
            if (Params.Entity.WorkSheetBatches.IsNullOrEmpty())
                return null;

            return Params.Entity.WorkSheetBatches.FirstOrDefault(item => item.BatchId.IsEqual(key));
        }

        protected override IEnumerable<WorkSheetBatch> LoadEntities()
        {
            if (!Params.Entity.WorkSheetBatches.IsNullOrEmpty())
                return Params.Entity.WorkSheetBatches;
            return new List<WorkSheetBatch>();
        }

        protected override string ViewToText(EntityViewBase<WorkSheetBatch> view)
        {
            // A null view shows as an empty string instead of throwing.
            if (view != null)
                return view.Entity.BatchName;
            return string.Empty;
        }
    }
}
