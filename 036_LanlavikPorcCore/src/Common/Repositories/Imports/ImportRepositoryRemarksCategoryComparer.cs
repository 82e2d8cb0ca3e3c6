/*
 * Compares two remark categories when import differences are computed. It checks eight properties
 * in turn: Code, NameResourceId and FormatText as strings that ignore case, and Kind, ConceptKind,
 * SubConceptKind, Operator and ControlField with !=. The result holds IsEqual plus one Difference
 * per mismatch, with x's value as old and y's as new. ImportRepositoryRemarkManager passes it to
 * DifferenceHelper.GetDifferences for categories.
 */
using System;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    internal class ImportRepositoryRemarksCategoryComparer : IResourceComparer<ImportRepositoryRemarksCategory>
    {
        public ComparerResult Compare(ImportRepositoryRemarksCategory x, ImportRepositoryRemarksCategory y)
        {
            // Both arguments are required: a null on either side throws and is not reported as a
            // difference.
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // IsEqual is only ever set to false together with adding a Difference, so the list is
            // empty exactly when IsEqual stays true.
            ComparerResult result = new ComparerResult() { IsEqual = true };

            // Codes that differ only in case, such as "a1" against "A1", add no Difference.
            if (!string.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "Code", OldValue = x.Code, NewValue = y.Code });
            }

            if (!string.Equals(x.NameResourceId, y.NameResourceId, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "NameResourceId", OldValue = x.NameResourceId, NewValue = y.NameResourceId });
            }

            // These five properties use != rather than the case-insensitive string comparison
            // above.
            if (x.Kind != y.Kind)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "Kind", OldValue = x.Kind, NewValue = y.Kind });
            }

            if (x.ConceptKind != y.ConceptKind)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "ConceptKind", OldValue = x.ConceptKind, NewValue = y.ConceptKind });
            }

            if (x.SubConceptKind != y.SubConceptKind)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "SubConceptKind", OldValue = x.SubConceptKind, NewValue = y.SubConceptKind });
            }

            if (!string.Equals(x.FormatText, y.FormatText, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "FormatText", OldValue = x.FormatText, NewValue = y.FormatText });
            }

            if (x.Operator != y.Operator)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "Operator", OldValue = x.Operator, NewValue = y.Operator });
            }

            if (x.ControlField != y.ControlField)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "ControlField", OldValue = x.ControlField, NewValue = y.ControlField });
            }

            return result;
        }
    }
}
