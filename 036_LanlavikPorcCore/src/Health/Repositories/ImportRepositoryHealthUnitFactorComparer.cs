namespace Lanlavik.Porc.Core.Health.Repositories
{
    using System;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Health.Repositories.Imports;
    /// <summary>
    /// Comparateur des lignes d'import des "unités internes"
    /// </summary>
    internal class ImportRepositoryHealthUnitFactorComparer : IResourceComparer<ImportRepositoryHealthUnitFactor>
    {
        /// <summary>
        /// Comparer deux logs d'import des "unités internes"
        /// </summary>
        /// <param name="x">Premier "unités internes" à comparer</param>
        /// <param name="y">Second "unités internes" à comparer</param>
        /// <returns>Résultats de la comparaison</returns>
        public ComparerResult Compare(ImportRepositoryHealthUnitFactor x, ImportRepositoryHealthUnitFactor y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // Starts as equal and turns unequal only when a difference is found. Differences is
            // assumed to be initialised by ComparerResult.
            ComparerResult result = new ComparerResult() { IsEqual = true };
            if (!string.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(
                    new Difference()
                    {
                        PropertyName = "Code",
                        OldValue = x.Code,
                        NewValue = y.Code
                    });
            }

            return result;
        }
    }
}
