/*
 * Compares two import repository health reasons field by field and reports whether they match and
 * which fields differ. Code, NameResourceId and CommentResourceId are compared as text, ignoring
 * case, and the family identifier goes through GuidHelper. Each mismatch clears IsEqual and adds a
 * Difference with x's value as old and y's as new, so every differing field is listed.
 */
using System;
using Lanlavik.Porc.Common;
using System.Diagnostics.Contracts;
using Lanlavik.Porc.Core.Health.Repositories.Imports;
namespace Lanlavik.Porc.Core.Health.Repositories
{
    #region Donn鳠HealthReason
    /// <summary>
    ///  Classe de comparaison pour les raisons
    /// </summary>
    public class ImportRepositoryHealthReasonComparer : IResourceComparer<ImportRepositoryHealthReason>
    {
        #region Methodes Public
        /// <summary>
        /// Comparaison des raisons 
        /// </summary>
        public ComparerResult Compare(ImportRepositoryHealthReason x, ImportRepositoryHealthReason y)
        {
            // 1 Controles 
            if (x == null)
                throw new ArgumentNullException("x");

            // A null on either side throws before any field is read.
            if (y == null)
                throw new ArgumentNullException("y");

            //x => Mod羪e 
            //y => Rapatri
            ComparerResult oComparerResult = new ComparerResult() { IsEqual = true };

            // Code
            if (!string.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
            {
                // IsEqual starts true and is only ever set to false, so any single mismatch makes
                // the whole result unequal.
                oComparerResult.IsEqual = false;

                oComparerResult.Differences.Add(
                    new Difference()
                    {
                        PropertyName = "Code",
                        OldValue = x.Code,
                        NewValue = y.Code,
                    });
            }

            // NameResourceId
            if (!string.Equals(x.NameResourceId, y.NameResourceId, StringComparison.OrdinalIgnoreCase))
            {
                // The ordinal ignore-case comparison treats "ab12" and "AB12" as equal, and treats
                // two null strings as equal.
                oComparerResult.IsEqual = false;
                oComparerResult.Differences.Add(
                    new Difference()
                    {
                        PropertyName = "NameResourceId",
                        OldValue = x.NameResourceId,
                        NewValue = y.NameResourceId,
                    });
            }
            // CommentResourceId
            if (!string.Equals(x.CommentResourceId, y.CommentResourceId, StringComparison.OrdinalIgnoreCase))
            {
                oComparerResult.IsEqual = false;
                oComparerResult.Differences.Add(
                    new Difference()
                    {
                        PropertyName = "CommentResourceId",
                        OldValue = x.CommentResourceId,
                        NewValue = y.CommentResourceId,
                    });
            }
            // HealthReasonFamilyId
            if (!GuidHelper.IsEqual(x.HealthReasonFamilyId, y.HealthReasonFamilyId))
            {
                // GuidHelper.IsEqual decides whether the family identifiers match.
                oComparerResult.IsEqual = false;
                oComparerResult.Differences.Add(
                    new Difference()
                    {
                        PropertyName = "HealthReasonFamilyCode",
                        OldValue = x.HealthReasonFamilyId,
                        NewValue = y.HealthReasonFamilyId,
                    });
            }

            // For example, if only Code differs ("A" against "B"), the result is unequal and holds
            // one Difference with OldValue "A" and NewValue "B".
            return oComparerResult;
        }
        #endregion
    }     
    #endregion
}
