using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Gets the module as view for RepositoryPigletMortality
    /// </summary>
    public class LookupRepositoryPigletMortalityModule : UICustomLookupModule<LookupRepositoryPigletMortalityModule, RepositoryPigletMortality, EntityViewBase<RepositoryPigletMortality>, RepositoryConceptEntityKey, RepositoryPigletMortalitiesParams, RepositoryPigletMortalitiesParamsView>
    {
        #region Protected methods

        /// <summary>
        /// Get entity by key
        /// </summary>
        /// <param name="key">Key of entity</param>
        /// <returns>Entity corresponding to key</returns>
        protected override RepositoryPigletMortality KeyToEntity(RepositoryConceptEntityKey key)
        {
            BusinessResult<RepositoryPigletMortality> result = InstanceFor<RepositoryPigletMortalityDataProvider>(RepositoryPigletMortalityDataProvider.Description).LoadEntity(key);

            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Load list of entities
        /// </summary>
        /// <returns>Loaded list of entities</returns>
        protected override IEnumerable<RepositoryPigletMortality> LoadEntities()
        {
            BusinessResult result = new BusinessResult();
            IEnumerable<RepositoryPigletMortality> listEntities = this.InstanceFor<RepositoryPigletMortalityDataProvider>(RepositoryPigletMortalityDataProvider.Description).GetEntities(this.Params.UpdatingEntity, out result);
            // The Utilization filter is applied only when the load succeeds; on failure the
            // unfiltered list is returned.
            if (CheckBusinessResult(result))
            {
                 //Filtering from programmer side, and not in SQL, because we don't know if piglet mortality cause is used or not for a given repository
                listEntities = listEntities.Where(item => (Params.UpdatingEntity.Utilization == Utilization.All) ||
                    ((Params.UpdatingEntity.Utilization == Utilization.OnlyRepositoryPigletMortality) && IsUsed(item)) ||
                    ((Params.UpdatingEntity.Utilization == Utilization.None) && !IsUsed(item)));

            }
            return listEntities;
        }

        /// <summary>
        /// A reference cause counts as used when a farm mortality cause has the same code or the
        /// same name. For example, a farm cause with another code but an identical name still
        /// matches.
        /// </summary>
        private bool IsUsed(RepositoryPigletMortality repositoryPigletMortality)
        {
            // The farm causes are reloaded for each item tested, so filtering N reference causes
            // makes N provider calls.
            BusinessResult<IEnumerable<PigletMortality>> pigletMortalityResult = this.InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description).LoadPigletMortalities();
            if (!pigletMortalityResult.IsSuccess || pigletMortalityResult.Value == null)
            {
                // If the farm causes cannot be loaded, every item is treated as unused, so the
                // None filter keeps them all and OnlyRepositoryPigletMortality keeps none.
                return false;
            }

            return pigletMortalityResult.Value.Any(pigletMortality =>
                POStringHelper.AreEqual(pigletMortality.Code, repositoryPigletMortality.Code) ||
                POStringHelper.AreEqual(pigletMortality.Name, repositoryPigletMortality.Name));
        }

        /// <summary>
        /// Converts a view to a string
        /// </summary>
        /// <param name="view">View to convert</param>
        /// <returns>Summary of the view</returns>
        protected override string ViewToText(EntityViewBase<RepositoryPigletMortality> view)
        {
            if (null == view)
            {
                throw new ArgumentNullException("view");
            }

            // Only the code is shown, consistent with the breed lookup.
            return view.Entity.Code;
        }

        /// <summary>
        /// Callback fired during module initialization of a custom lookup
        /// </summary>
        /// <param name="trigger">Type of action that has occurred</param>
        /// <param name="param">Params object bound to the module</param>
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            var repositoryPigletParams = param as RepositoryPigletMortalitiesParams;

            // Params of any other type are left untouched.
            if (repositoryPigletParams == null)
            {
                return;
            }

            BusinessResult<List<Repository>> repositoryResult = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Piglet);

            CheckBusinessResult(repositoryResult);
            // With no piglet repository, RepositoryId keeps whatever value it already had.
            if (!repositoryResult.IsSuccess || repositoryResult.Value == null || repositoryResult.Value.Count == 0)
            {
                return;
            }

            // The first returned piglet repository becomes the default, so the provider's order
            // decides which one is preselected.
            repositoryPigletParams.RepositoryId = repositoryResult.Value[0].Id;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets repository use right type
        /// </summary>
        public RightType RepositoryUseRightType
        {
            get
            {
                BusinessResult<List<Repository>> repositoryResult = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Piglet);

                this.CheckBusinessResult(repositoryResult);
                // The repository choice is shown only when there are at least two piglet
                // repositories.
                return RightTypeHelper.VisibilityToRightType(repositoryResult.IsSuccess && repositoryResult.Value != null && repositoryResult.Value.Count > 1);
            }
        }

        #endregion
    }
}
