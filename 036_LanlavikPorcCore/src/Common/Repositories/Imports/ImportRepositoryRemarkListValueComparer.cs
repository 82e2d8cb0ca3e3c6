/*
 * Compares two remark list values field by field when import differences are computed. It returns
 * a ComparerResult that says whether they match and lists each differing property, with x's value
 * as old and y's as new. ImportRepositoryRemarkManager passes it to
 * DifferenceHelper.GetDifferences for list values.
 */
using System;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    internal class ImportRepositoryRemarkListValueComparer : IResourceComparer<ImportRepositoryRemarkListValue>
    {
        #region IResourceComparer<ImportRepositoryRemarkListValue> Members

        public ComparerResult Compare(ImportRepositoryRemarkListValue x, ImportRepositoryRemarkListValue y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // IsEqual starts true, and every mismatch below sets it to false and adds one
            // Difference. For example, x.Sort 2 against y.Sort 3, with the rest matching, gives
            // IsEqual false and one entry named Sort.
            ComparerResult result = new ComparerResult() { IsEqual = true };

            // Resource ids compare without regard to case, so "ab" and "AB" add no Difference.
            if (!string.Equals(x.ValueResourceId, y.ValueResourceId, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "ValueResourceId", OldValue = x.ValueResourceId, NewValue = y.ValueResourceId });
            }

            if (!GuidHelper.IsEqual(x.RemarkId, y.RemarkId))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "RemarkId", OldValue = x.RemarkId, NewValue = y.RemarkId });
            }

            if (x.Sort != y.Sort)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "Sort", OldValue = x.Sort, NewValue = y.Sort });
            }

            return result;
        }

        #endregion
    }
}
