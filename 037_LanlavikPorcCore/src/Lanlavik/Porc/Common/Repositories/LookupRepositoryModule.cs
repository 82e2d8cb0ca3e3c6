/*
 * Supplies the lookup list and display text for Repository entities keyed by Guid. KeyToEntity
 * loads one repository, and LoadEntities builds the candidates from Params.UpdatingEntity. Both
 * pass their BusinessResult to CheckBusinessResult before returning its Value. ViewToText shows
 * each entry by its Name.
 */
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company.Navigations;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using System;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Common.Repositories
{
    /// <summary>
    /// Custom lookup: Repository
    /// </summary>
    public class LookupRepositoryModule : UICustomLookupModule<Lanlavik.Porc.Common.Repositories.LookupRepositoryModule, Lanlavik.Porc.Core.Common.Repositories.Repository, Guid, Lanlavik.Porc.Core.Common.Repositories.RepositoryParams>
    {

        #region Methods

        /// <summary>
        /// Get the entity corresping to the key 
        /// </summary>
        /// <param name="key">guid key that identify the entity</param>
        /// <returns>return entity corresponding to the key</returns>
        protected override  Lanlavik.Porc.Core.Common.Repositories.Repository KeyToEntity(Guid key)
        {
            // The provider is resolved through InstanceFor on each call, and the result goes to
            // CheckBusinessResult before its Value is returned.
            BusinessResult<Lanlavik.Porc.Core.Common.Repositories.Repository> resEntity = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepository(key);
            this.CheckBusinessResult(resEntity);

            return resEntity.Value;
        }

        /// <summary>
        /// Get all entities to the key lookup values
        /// </summary>
        /// <returns>e numerator that return entity list</returns>
        protected override IEnumerable<Repository> LoadEntities()
        {
            // This starts as an empty list, but both branches below replace it with the provider's
            // result.
            BusinessResult<List<Repository>> resList = new BusinessResult<List<Repository>>();
            resList.Value = new List<Repository>();
            if(Params.UpdatingEntity.ProductionUnitId.IsNullOrEmpty())
            {
                // With no production unit on the edited entity, every repository of its Kind is
                // loaded.
                resList = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(this.Params.UpdatingEntity.Kind);
            }
            else
            {


                // Otherwise the current navigation context supplies the farm group and farm. Both
                // are read with .Value, so they must be set whenever a production unit is given.
                var navigationContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

                resList = this.InstanceFor<RepositoryProductionUnitDataProvider>(RepositoryProductionUnitDataProvider.Description).LoadRepositories(navigationContext.FarmGroupId.Value, navigationContext.FarmId.Value, this.Params.UpdatingEntity.ProductionUnitId.Value, this.Params.UpdatingEntity.Kind);
            }

            // The list is narrowed only after a successful, non-empty load with a non-empty
            // RepositoryIds. For example, loaded ids {A, B, C} with RepositoryIds {B} leave only
            // B. A null or empty RepositoryIds keeps the whole list.
            if(resList.IsSuccess && resList.Value.IsNotNullOrEmpty() && this.Params.UpdatingEntity.RepositoryIds.IsNotNullOrEmpty())
            {
                resList.Value.RemoveAll(item => !this.Params.UpdatingEntity.RepositoryIds.Contains(item.Id));
            }

            // The check runs after the narrowing, so a failed load still reaches
            // CheckBusinessResult with its violations.
            this.CheckBusinessResult(resList);

            return resList.Value;
        }

        /// <summary>
        /// get string text view
        /// </summary>
        /// <param name="view">entity view</param>
        /// <returns>string</returns>
        protected override string ViewToText(EntityViewBase<Repository> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // The lookup text is the repository Name.
            return view.Entity.Name;
        }

        #endregion

    }
}
