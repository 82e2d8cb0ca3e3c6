using System;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
using Lanlavik.Porc.Common;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    /// <summary>
    /// Represent the IResourceComparer for imports
    /// This compare the following properties:
    ///		-	Code
    ///		-	EndOfUse
    ///		-	PigBreedingOrganizationId
    /// </summary>
    class ImportRepositoryBreedComparer : IResourceComparer<ImportRepositoryBreed>
	{
        /// <summary>
        /// Compare the two Breeds
        /// It don't compare the Id or the SubscriberId
        /// </summary>
        /// <param name="x">Old Breed</param>
        /// <param name="y">New Breed</param>
        /// <returns>compare result between two uses</returns>
        public ComparerResult Compare(ImportRepositoryBreed x, ImportRepositoryBreed y)
        {
            if (null == x)
                throw new ArgumentNullException("x");
            if (null == y)
                throw new ArgumentNullException("y");

            var result = new ComparerResult();
            // The result starts as equal and is cleared by any differing property. Every
            // difference found is recorded.
            result.IsEqual = true;

            // compare code
            if (!String.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "Code", OldValue = x.Code, NewValue = y.Code });
            }

            // compare EndOfUse
            if (DateHelper.ComparesDates(x.EndOfUse, y.EndOfUse, DateComparisonType.DateOnly) != 0)
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "EndOfUse", OldValue = x.EndOfUse, NewValue = y.EndOfUse });
            }

            // compare PigBreedingOrganizationId
            if (!GuidHelper.IsEqual(x.PigBreedingOrganizationId, y.PigBreedingOrganizationId))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "PigBreedingOrganizationId", OldValue = x.PigBreedingOrganizationId, NewValue = y.PigBreedingOrganizationId });
            }

            return result;
        }
    }
}
