using System;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    /// <summary>
    /// Permet de comparer deux objets de type ImportRepositoryCoveringType
    /// </summary>
    internal class ImportRepositoryCoveringTypeComparer : IResourceComparer<ImportRepositoryCoveringType>
    {
        /// <summary>
        /// Permet de comparer deux objets de type ImportRepositoryCoveringType
        /// </summary>
        /// <param name="x">Premier élément à comparer</param>
        /// <param name="y">Second éléement à comparer</param>
        /// <returns>Le résultat de la comparaison</returns>
        public ComparerResult Compare(ImportRepositoryCoveringType x, ImportRepositoryCoveringType y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            ComparerResult comparerResult = new ComparerResult();
            comparerResult.IsEqual = true;

            // Codes differing only in case count as equal.
            if (!string.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
            {
                comparerResult.IsEqual = false;
                // Each changed property is listed with its old value from x and its new value from
                // y, so x must be the stored item and y the imported one.
                comparerResult.Differences.Add(new Difference
                {
                    PropertyName = "Code",
                    OldValue = x.Code,
                    NewValue = y.Code
                });
            }

            // BoarOrigin is compared with the != operator, so it must be exactly equal.
            if (x.BoarOrigin != y.BoarOrigin)
            {
                comparerResult.IsEqual = false;
                comparerResult.Differences.Add(new Difference
                {
                    PropertyName = "BoarOrigin",
                    OldValue = x.BoarOrigin,
                    NewValue = y.BoarOrigin
                });
            }

            return comparerResult;
        }
    }
}
