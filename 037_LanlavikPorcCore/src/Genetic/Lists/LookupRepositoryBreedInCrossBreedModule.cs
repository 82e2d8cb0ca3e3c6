using System;
using System.Collections.Generic;

using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;

using Lanlavik.Porc.Core.Breeding.Lists;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Un module utilisé pour rechercher des races à partir des races de croisement des référentiels.
    /// </summary>
    public class LookupRepositoryBreedInCrossBreedModule : POCustomLookupModule<LookupRepositoryBreedInCrossBreedModule, RepositoryBreed, EntityViewBase<RepositoryBreed>, RepositoryConceptEntityKey, RepositoryBreedsParams, Breeding.Lists.InputBreed.RepositoryBreedsParamsView>
    {
        #region Méthodes

        /// <summary>
        /// Loads the repository breed in cross breed with the specified key.
        /// </summary>
        /// <param name="key">The key for which a repository breed instance is required.</param>
        /// <returns>The repository breed loaded for the specified key.</returns>
        protected override RepositoryBreed KeyToEntity(RepositoryConceptEntityKey key)
        {
            Data.BusinessResult<RepositoryBreed> result = InstanceFor<RepositoryBreedInCrossBreedDataProvider>().LoadEntity(key);
            // The value is returned even when the check fails, so callers may receive null or a
            // default entity.
            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Chargement des races de croisement des référentiels.
        /// </summary>
        /// <returns>Les races de croisement des référentiels</returns>
        protected override IEnumerable<RepositoryBreed> LoadEntities()
        {
            Data.BusinessResult result = new Data.BusinessResult();
            // The output result overwrites the new instance and is never passed to
            // CheckBusinessResult here, so a load failure is not reported by this method.
            return InstanceFor<RepositoryBreedInCrossBreedDataProvider>().GetEntities(Params.UpdatingEntity, out result);
        }

        /// <summary>
        /// Converts the specified view to its text representation.
        /// </summary>
        /// <param name="view">The view to convert.</param>
        /// <returns>The text representation of the specified view.</returns>
        protected override string ViewToText(EntityViewBase<RepositoryBreed> view)
        {
            // Text is the breed code; the view must be non-null and hold an entity.
            if (view == null) { throw new ArgumentNullException("view"); }
            return view.Entity.Code;
        }

        /// <summary>
        /// Points the breed lookup at the first animal repository before it loads entities.
        /// </summary>
        protected override void OnInitialize(InitializeTrigger trigger, ref Object param)
        {
            // Any other param type, or null, leaves the parameters untouched.
            RepositoryBreedsParams repositoryBreedsParams = param as RepositoryBreedsParams;
            if (repositoryBreedsParams == null)
            {
                return;
            }

            Data.BusinessResult<System.Collections.Generic.List<Repository>> repositories = InstanceFor<RepositoryDataProvider>().LoadRepositories(Core.Common.Repositories.RepositoryKind.Animal);
            CheckBusinessResult(repositories);
            // On failure or an empty list RepositoryId keeps whatever value it already had, so the
            // lookup is not narrowed to any repository.
            if (!repositories.IsSuccess || repositories.Value == null || repositories.Value.Count == 0)
            {
                return;
            }

            // Only the first animal repository is used; with several, e.g. ids 4 and 9, the lookup
            // uses 4 and ignores 9.
            repositoryBreedsParams.RepositoryId = repositories.Value[0].Id;
        }

        #endregion
        
    }
}
