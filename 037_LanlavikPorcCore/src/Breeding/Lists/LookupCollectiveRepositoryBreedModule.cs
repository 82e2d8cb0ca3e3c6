/*
 * Lookup module over repository breeds: it resolves a key to one breed, loads the breed list for
 * the repository named in its params, and shows each row by its code. Both loads go through
 * RepositoryBreedDataProvider, and each result passes through CheckBusinessResult before the value
 * is returned. LoadEntities needs Params.Entity to be set, because its RepositoryId selects which
 * repository's breeds are queried. FilterRightType loads the normal repositories again on every
 * read and derives a right type from how many there are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Custom lookup module for RepositoryConceptEntityKey
    /// </summary>
    public class LookupCollectiveRepositoryBreedModule : POCustomLookupModule<LookupCollectiveRepositoryBreedModule, RepositoryBreed, EntityViewBase<RepositoryBreed>, RepositoryConceptEntityKey, CollectiveRepositoryBreedsParams>
    {
        #region Protected methods

        /// <summary>
        /// Get entity by key
        /// </summary>
        /// <param name="key">Key of entity</param>
        /// <returns>Entity corresponding to key</returns>
        protected override RepositoryBreed KeyToEntity(RepositoryConceptEntityKey key)
        {
            BusinessResult<RepositoryBreed> result = this.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(key);

            // The result is checked before its value is handed back to the lookup.
            this.CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Load list of entities
        /// </summary>
        /// <returns>Loaded list of entities</returns>
        protected override IEnumerable<RepositoryBreed> LoadEntities()
        {
            // This instance is only a placeholder, because GetEntities replaces it through its out
            // parameter.
            BusinessResult result = new BusinessResult();

            // Only RepositoryId comes from the module params. Utilization and Availability are
            // fixed to All, and the breeding organization is left null.
            RepositoryBreedsParams param = new RepositoryBreedsParams
                                           {
                                               Utilization = Utilization.All,
                                               Availability = Availability.All,
                                               RepositoryId = this.Params.Entity.RepositoryId,
                                               PigBreedingOrganization = null
                                           };
            IEnumerable<RepositoryBreed> listEntities = this.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).GetEntities(param, out result);
            // The check covers the out result from GetEntities, not the placeholder created
            // earlier.
            this.CheckBusinessResult(result);
            return listEntities;
        }

        /// <summary>
        /// Convert an entity view to string
        /// </summary>
        /// <param name="view">View</param>
        /// <returns>Entity view as string</returns>
        protected override string ViewToText(EntityViewBase<RepositoryBreed> view)
        {
            if (null == view)
            {
                // A null view throws instead of producing empty text.
                throw new ArgumentNullException("view");
            }

            // The lookup text is the breed code, not its name.
            return view.Entity.Code;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets filter right type
        /// </summary>
        public RightType FilterRightType
        {
            get
            {
                BusinessResult<List<Repository>> repositoryResult = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Normal);

                this.CheckBusinessResult(repositoryResult);
                // Visibility is true only when the load succeeded with a non-null list of more
                // than one repository. With one repository, or a failed load, it is false.
                return RightTypeHelper.VisibilityToRightType(repositoryResult.IsSuccess && repositoryResult.Value != null && repositoryResult.Value.Count > 1);
            }
        }

        #endregion
    }
}
