using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
	/// <summary>
    /// Represent the IResourceComparer for imports
    /// This compare the following properties:
    ///		-	Code
    ///		-	Name
    /// </summary>
	class ImportRepositoryPigBreedingOrganizationComparer : IResourceComparer<ImportRepositoryPigBreedingOrganization>
	{
        /// <summary>
        /// Compare the two Pig Breeding Organizations
        /// It don't compare the Id or the SubscriberId
        /// </summary>
        /// <param name="x">Old Pig Breeding Organization</param>
        /// <param name="y">New Pig Breeding Organization</param>
        /// <returns>compare result between two uses</returns>
        public ComparerResult Compare(ImportRepositoryPigBreedingOrganization x, ImportRepositoryPigBreedingOrganization y)
        {
            if (null == x)
                throw new ArgumentNullException("x");
            if (null == y)
                throw new ArgumentNullException("y");

            var result = new ComparerResult();
            // The result starts as equal. Each differing property clears IsEqual and records its
            // old and new values, so all differences are reported, not only the first.
            result.IsEqual = true;

            // compare code
            if (!String.Equals(x.Code, y.Code, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "Code", OldValue = x.Code, NewValue = y.Code });
            }

            // compare name
            if (!String.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase))
            {
                result.IsEqual = false;
                result.Differences.Add(new Difference() { PropertyName = "Name", OldValue = x.Name, NewValue = y.Name });
            }

            return result;
        }
	}
}
