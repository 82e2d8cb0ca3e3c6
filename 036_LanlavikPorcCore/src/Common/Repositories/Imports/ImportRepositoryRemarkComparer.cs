/*
 * Compares two import repository remarks property by property and reports which ones differ,
 * treating x as the old state and y as the new. Every check runs in turn with no early exit, so a
 * single result lists every mismatching property in the fixed order checked. Code, NameResourceId
 * and FormatText are compared ordinally ignoring case. RemarksCategoryId goes through GuidHelper,
 * and the remaining properties use the != operator.
 */
using System;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    /// <summary>
    ///     Implement <see cref="IResourceComparer{ImportRepositoryRemark}" />.
    /// </summary>
    internal class ImportRepositoryRemarkComparer : IResourceComparer<ImportRepositoryRemark>
    {
        /// <inheritdoc />
        public ComparerResult Compare(ImportRepositoryRemark x, ImportRepositoryRemark y)
        {
            // Only the two arguments must be non-null; null string properties are still compared,
            // since static string.Equals treats two nulls as equal and a null against "" as
            // different.
            if (x == null) throw new ArgumentNullException("x");
            if (y == null) throw new ArgumentNullException("y");

            // The result starts as equal and each check can only set it to false, so one mismatch
            // anywhere makes the whole comparison unequal.
            var result = new ComparerResult {IsEqual = true};

            // Casing is ignored, so "ab" against "AB" records no difference.
            if (!string.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference {PropertyName = "Code", OldValue = x.Code, NewValue = y.Code});
            }

            if (!string.Equals(x.NameResourceId, y.NameResourceId, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference
                {
                    PropertyName = "NameResourceId",
                    OldValue = x.NameResourceId,
                    NewValue = y.NameResourceId
                });
            }

            // The category id comparison is left to GuidHelper rather than done with the !=
            // operator used elsewhere.
            if (!GuidHelper.IsEqual(x.RemarksCategoryId, y.RemarksCategoryId))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference
                {
                    PropertyName = "RemarksCategoryId",
                    OldValue = x.RemarksCategoryId,
                    NewValue = y.RemarksCategoryId
                });
            }

            if (x.Kind != y.Kind)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference {PropertyName = "Kind", OldValue = x.Kind, NewValue = y.Kind});
            }

            if (x.ConceptKind != y.ConceptKind)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference
                {
                    PropertyName = "ConceptKind",
                    OldValue = x.ConceptKind,
                    NewValue = y.ConceptKind
                });
            }

            if (x.SubConceptKind != y.SubConceptKind)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference
                {
                    PropertyName = "SubConceptKind",
                    OldValue = x.SubConceptKind,
                    NewValue = y.SubConceptKind
                });
            }

            // As with Code, a change only in letter casing of FormatText is not reported.
            if (!string.Equals(x.FormatText, y.FormatText, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference
                {
                    PropertyName = "FormatText",
                    OldValue = x.FormatText,
                    NewValue = y.FormatText
                });
            }

            // For example, MinValue 0 against 5 adds a difference with OldValue 0 and NewValue 5.
            if (x.MinValue != y.MinValue)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference
                {
                    PropertyName = "MinValue",
                    OldValue = x.MinValue,
                    NewValue = y.MinValue
                });
            }

            if (x.MaxValue != y.MaxValue)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference
                {
                    PropertyName = "MaxValue",
                    OldValue = x.MaxValue,
                    NewValue = y.MaxValue
                });
            }

            // The same result collects every difference found, so callers can tell both whether
            // and where the remarks differ.
            return result;
        }
    }
}
