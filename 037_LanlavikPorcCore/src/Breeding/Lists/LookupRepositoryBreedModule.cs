/*
 * Serves a lookup of repository breeds keyed by repository concept keys. On initialization it
 * points the parameters at the first breed repository. Loading fetches the breeds for the entity
 * being updated and filters them by that entity's utilization. The filter relies on a used-check
 * that compares each repository breed with the locally loaded breeds. A rights property hides
 * repository choice unless more than one breed repository exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    ///  represents the module of the breeds lookup
    /// </summary>
    public class LookupRepositoryBreedModule : POCustomLookupModule<LookupRepositoryBreedModule, RepositoryBreed, EntityViewBase<RepositoryBreed>, RepositoryConceptEntityKey, RepositoryBreedsParams, InputBreed.RepositoryBreedsParamsView>
    {
        /// <summary>
        /// Converts key to entity.
        /// </summary>
        /// <param name="key">key to convert.</param>
        /// <returns>Value converted to entity</returns>
        protected override RepositoryBreed KeyToEntity(RepositoryConceptEntityKey key)
        {
            // The value is returned after checking, whether or not the load succeeded.
            BusinessResult<RepositoryBreed> bizResult = InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(key);
            CheckBusinessResult(bizResult);
            return bizResult.Value;
        }

        /// <summary>
        /// Loads entities.
        /// </summary>
        /// <returns>Entities loaded.</returns>
        protected override IEnumerable<RepositoryBreed> LoadEntities()
        {
            BusinessResult bizResult = new BusinessResult();
            IEnumerable<RepositoryBreed> repositoryBreeds = InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).GetEntities(Params.UpdatingEntity, out bizResult);
            // When the check fails, the sequence is returned as the provider gave it, without
            // filtering.
            if (CheckBusinessResult(bizResult))
            {
                // Keeps an item when utilization is GestationAndLactation, or Gestation and the
                // breed is used, or Lactation and the breed is not used. Any other utilization
                // drops every item. The Where is deferred, so this runs on enumeration and IsUsed
                // reloads the breed list for each item tested.
                repositoryBreeds = repositoryBreeds.Where(item => 
                    !(Params.UpdatingEntity.Utilization != Utilization.GestationAndLactation
                        && (Params.UpdatingEntity.Utilization != Utilization.Gestation || !IsUsed(item))
                        && (Params.UpdatingEntity.Utilization != Utilization.Lactation || IsUsed(item))));
            }

            return repositoryBreeds;
        }

        /// <summary>
        /// Check if the breed is used
        /// </summary>
        /// <param name="repositoryBreed">breed to check</param>
        /// <returns>true if the breed is used, otherwise false</returns>
        private bool IsUsed(RepositoryBreed repositoryBreed)
        {
            BusinessResult<IEnumerable<Breed>> result = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreeds();
            // A failed or empty load counts the breed as not used, so under Gestation it is
            // dropped and under Lactation it is kept.
            if (!result.IsSuccess || result.Value == null)
            {
                return false;
            }
            else
            {
                // A match on either code or name is enough.
                return result.Value.Any(breed => POStringHelper.AreEqual(breed.Code, repositoryBreed.Code) || POStringHelper.AreEqual(breed.Name, repositoryBreed.Name));
            }
        }


        /// <summary>
        /// Converts view to value.
        /// </summary>
        /// <param name="view">View to convert.</param>
        /// <returns>View converted in value.</returns>
        protected override string ViewToText(EntityViewBase<RepositoryBreed> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // Only the code is shown, unlike modules that can also show the name.
            return view.Entity.Code;
        }

        /// <summary>
        /// Sets the parameters' repository before the lookup is used; any parameter of another type
        /// is ignored.
        /// </summary>
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            RepositoryBreedsParams parameters = param as RepositoryBreedsParams;
            if (parameters == null)
            {
                return;
            }

            BusinessResult<System.Collections.Generic.List<Repository>> repoBizResult = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories
                                                                                                        (RepositoryKind.Breed, null, null, null);
            CheckBusinessResult(repoBizResult);
            // With no breed repository, RepositoryId keeps whatever value it already had.
            if (!repoBizResult.IsSuccess || repoBizResult.Value == null || repoBizResult.Value.Count == 0)
            {
                return;
            }
            // The first repository in the returned list is chosen, whatever the count.
            parameters.RepositoryId = repoBizResult.Value[0].Id;
        }

        /// <summary>
        /// Reloads the repositories on every read. The visibility is true only for a count above
        /// one, so exactly one repository yields the hidden right type.
        /// </summary>
        public RightType RepositoryUseRightType
        {
            get
            {
                var result = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Breed, null, null, null);
                CheckBusinessResult(result);
                return RightTypeHelper.VisibilityToRightType(result.IsSuccess && result.Value != null && result.Value.Count > 1);
            }
        }
    }
}
