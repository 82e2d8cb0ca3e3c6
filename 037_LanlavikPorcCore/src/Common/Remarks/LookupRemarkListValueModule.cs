/*
 * Provides a lookup over the list values of one remark, chosen by Params.Entity.RemarkId. Both
 * LoadEntities and KeyToEntity reload that remark through the remark data provider, and they yield
 * values only when the load passes CheckBusinessResult, the remark exists and its Kind is List.
 * Otherwise the list is empty and keys resolve to null. A value's Guid Id is its key, and its
 * Value is its display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Remarks.LookupRemark;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    public class LookupRemarkListValueModule : UICustomLookupModule<LookupRemarkListValueModule,
        RemarkListValue, Guid, RemarkListValueParams>
    {
        protected override IEnumerable<RemarkListValue> LoadEntities()
        {
            if (Params.Entity != null)
            {
                var result = InstanceFor(RemarkDataProvider.Description).LoadRemark(Params.Entity.RemarkId);

                if (CheckBusinessResult(result) && result.Value != null && result.Value.Kind == RemarkKind.List)
                {
                    // Only visible values are offered, ordered by Sort.
                    return result.Value.RemarkListValues.Where(rlv => rlv.Visible).OrderBy(rlv => rlv.Sort);
                }
            }

            return new List<RemarkListValue>();
        }

        protected override RemarkListValue KeyToEntity(Guid key)
        {
            if (Params.Entity != null)
            {
                var result = InstanceFor(RemarkDataProvider.Description).LoadRemark(Params.Entity.RemarkId);

                if (CheckBusinessResult(result) && result.Value != null && result.Value.Kind == RemarkKind.List)
                {
                    // Unlike LoadEntities, this searches all values, hidden ones included, so a
                    // stored key pointing at a hidden value still resolves to its entity.
                    return result.Value.RemarkListValues.FirstOrDefault(rlv => rlv.Id.IsEqual(key));
                }
            }

            return null;
        }

        protected override Guid EntityToKey(RemarkListValue entity)
        {
            // A null entity maps to Guid.Empty.
            return entity == null ? Guid.Empty : entity.Id;
        }

        protected override string ViewToText(EntityViewBase<RemarkListValue> view)
        {
            return view == null || view.Entity == null ? "" : view.Entity.Value;
        }
    }
}
