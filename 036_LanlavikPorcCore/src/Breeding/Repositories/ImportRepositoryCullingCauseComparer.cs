/*
 * Compares two culling-cause import records and reports whether they match and, if not, which
 * properties differ. Six fields are checked in turn, and each check runs even after an earlier
 * mismatch, so every differing field is recorded. Values from x are stored as the old values and
 * values from y as the new ones, so the order of the arguments matters.
 */
using System;

using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    /// <summary>
    /// Comparer permettant de détecter les différences entre un objet PO_REPOSITORY_LOST_CULLING_CAUSE
    /// et un objet ImportRepositoryCullingCause servant à l'import
    /// </summary>
    internal class ImportRepositoryCullingCauseComparer : IResourceComparer<ImportRepositoryCullingCause>
    {
        /// <summary>
        /// Comparaison de deux objet PO_REPOSITORY_LOST_CULLING_CAUSE
        /// </summary>
        /// <param name="x">première entité</param>
        /// <param name="y">deuxième entité</param>
        /// <returns>Définit si les objets sont les mêmes, et si non liste des champs en différences</returns>
        public ComparerResult Compare(ImportRepositoryCullingCause x, ImportRepositoryCullingCause y)
        {
            // Both arguments are required; a null on either side throws instead of being reported
            // as a difference.
            if (x == null)
            { throw new ArgumentNullException("x"); }

            if (y == null)
            { throw new ArgumentNullException("y"); }

            // The result starts as equal, and every branch that adds a Difference also clears
            // IsEqual, so IsEqual ends false exactly when this method recorded at least one
            // difference.
            ComparerResult result = new ComparerResult() { IsEqual = true };

            // Ordinal, case-insensitive comparison: "ab" and "AB" count as equal and record
            // nothing, two null codes are equal, and null against "" is a difference.
            if (!string.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference()
                {
                    PropertyName = "Code",
                    OldValue = x.Code,
                    NewValue = y.Code
                });
            }

            // This field uses invariant-culture case-insensitive rules, unlike the ordinal rules
            // used for Code.
            if (!string.Equals(x.NameResourceId, y.NameResourceId, StringComparison.InvariantCultureIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference()
                {
                    PropertyName = "NameResourceId",
                    OldValue = x.NameResourceId,
                    NewValue = y.NameResourceId
                });
            }

            // FamilyId equality is delegated to the helper rather than compared with the equality
            // operator.
            if (!Lanlavik.GuidHelper.IsEqual(x.FamilyId, y.FamilyId))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference()
                {
                    PropertyName = "FamilyId",
                    OldValue = x.FamilyId,
                    NewValue = y.FamilyId
                });
            }

            if (x.IsUsedForBoar != y.IsUsedForBoar)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference()
                {
                    PropertyName = "IsUsedForBoar",
                    OldValue = x.IsUsedForBoar,
                    NewValue = y.IsUsedForBoar
                });
            }

            if (x.IsUsedForSow != y.IsUsedForSow)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference()
                {
                    PropertyName = "IsUsedForSow",
                    OldValue = x.IsUsedForSow,
                    NewValue = y.IsUsedForSow
                });
            }

            // Mode is compared with the inequality operator, so any change in its value is
            // recorded.
            if (x.Mode != y.Mode)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference()
                {
                    PropertyName = "Mode",
                    OldValue = x.Mode,
                    NewValue = y.Mode
                });
            }

            // Differences appear in check order: Code, NameResourceId, FamilyId, IsUsedForBoar,
            // IsUsedForSow, then Mode.
            return result;
        }
    }
}
