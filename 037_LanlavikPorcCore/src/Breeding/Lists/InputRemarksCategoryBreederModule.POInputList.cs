using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Remarks.InputRemarksCategoryEvent;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    public class InputRemarksCategoryBreederModule : POInputListModule<RemarksCategory, RemarksCategoryView>, IInputRemarksCategoryModule
    {
        #region Properties

        #region ExistRepository

        /// <summary>
        /// Get true if the repository is not empty.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public bool ExistRepository
        {
            get
            {
                bool existRepositoryRemarks = false;
                // This property calls the data providers each time it is read, because
                // NotifyPropertyChangedOptions(false) leaves it out of change notification. A
                // false result covers both "no repositories" and "load failed".
                var businessResultRepository = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.FarmStatus, null, null, null);
                if (CheckBusinessResult(businessResultRepository) && !EnumerableHelper.IsNullOrEmpty(businessResultRepository.Value))
                {
                    foreach (Repository repository in businessResultRepository.Value)
                    {
                        BusinessResult<IEnumerable<RepositoryRemark>> businessResultRepositoryRemarks = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(new RepositoryRemarkParams { RepositoryId = repository.Id });
                        if (!CheckBusinessResult(businessResultRepositoryRemarks))
                        {
                            // A failed remark load for any repository stops the scan, and the
                            // property then returns false even if a later repository holds breeder
                            // remarks.
                            break;
                        }

                        if (!EnumerableHelper.IsNullOrEmpty(businessResultRepositoryRemarks.Value))
                        {
                            // Only remarks with the Breeder concept and no sub-concept count, and
                            // the first match ends the scan early.
                            if (businessResultRepositoryRemarks.Value.Any(item => item.ConceptKind == RemarkConceptKind.Breeder && item.SubConceptKind == RemarkSubConceptKind.None))
                            {
                                existRepositoryRemarks = true;
                                break;
                            }
                        }
                    }
                }

                return existRepositoryRemarks;
            }
        }

        #endregion ExistRepository

        #region ExistControl

        /// <summary>
        /// Get true if at least one control uses remarks.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public static bool ExistControl
        {
            get
            {
                // Get the search result.
                return RemarksCategoryRule.GetRemarksCategoryControlFields(RemarkConceptKind.Breeder, RemarkSubConceptKind.None).Count > 0;
            }
        }

        #endregion ExistControl

        #region ExistRemarksCategoryKindNumeric

        /// <summary>
        /// Get true if at least one control uses remarks with numeric value.
        /// </summary>
        [DependOn("CurrentItems.Count")]
        [DependOn("CurrentItems[AnyItems].Kind")]
        public bool ExistRemarksCategoryKindNumeric
        {
            get
            {
                // Get all the repository remarks where the kind is RemarkKind.Numeric.
                var existRepositoryRemarks = new List<RemarksCategoryView>();
                if (CurrentItems != null)
                {
                    // The DependOn attributes make bindings re-read this property when the item
                    // count or any item's Kind changes. A null CurrentItems gives false.
                    existRepositoryRemarks = CurrentItems.Where(remarkView => remarkView.Kind == RemarkKind.Numeric).ToList();
                }

                // If the list contains an item, then returns True. Otherwise, returns False.
                return existRepositoryRemarks.Count > 0;
            }
        }

        #endregion ExistRemarksCategoryKindNumeric

        #region BreederConcept

        /// <summary>
        /// Returns True if Breeder's concept is supported. 
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public static bool BreederConcept
        {
            get
            {
                // The breeder concept is always reported as supported on this screen.
                return true;
            }
        }

        #endregion BreederConcept

        #region IsShowKind

        /// <summary>
        /// Gets a value indicating whether show Kind in the Input XAML.
        /// </summary>
        public bool IsShowKind
        {
            get
            {
                // Kind is always hidden in the input view for breeder categories.
                return false;
            }
        }

        #endregion IsShowKind

        #region IsUsedForSowLabel

        /// <summary>
        /// Gets Used for Sow Resources.
        /// </summary>
        public string IsUsedForSowLabel
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsUsedForSow");
            }
        }

        #endregion IsUsedForSowLabel

        #region IsUsedForBoarLabel

        /// <summary>
        /// Gets Used for Boar Resources.
        /// </summary>
        public string IsUsedForBoarLabel
        {
            get
            {
                return ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsUsedForBoar");
            }
        }

        #endregion IsUsedForBoarLabel

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the InputRemarksCategoryBreederModule class.
        /// </summary>
        public InputRemarksCategoryBreederModule()
            : base(UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// These are static events on RemarksCategoryView, so the handlers are attached once for
        /// the type, and each event goes to the module holding the row.
        /// </summary>
        static InputRemarksCategoryBreederModule()
        {
            RemarksCategoryView.RemarksCategoryViewInstance.SetDefaultValues += OnRemarksCategoryViewInstance_SetDefaultValues;
            RemarksCategoryView.CodeProperty.Changing += OnCodeProperty_Changing;
            RemarksCategoryView.NameProperty.Changing += OnNameProperty_Changing;
        }

        #endregion Constructor

        private static void OnCodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            var module = e.EntityView.Module as InputRemarksCategoryBreederModule;
            if (module != null)
            {
                module.CodeProperty_Changing(sender, e);
            }
        }

        private static void OnNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            var module = e.EntityView.Module as InputRemarksCategoryBreederModule;
            if (module != null)
            {
                module.NameProperty_Changing(sender, e);
            }
        }

        private static void OnRemarksCategoryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemarksCategory, RemarksCategoryView> e)
        {
            var module = e.EntityView.Module as InputRemarksCategoryBreederModule;
            if (module != null)
            {
                module.RemarksCategoryViewInstance_SetDefaultValues(sender, e);
            }
        }

        /// <summary>
        /// Checks the code property changing to raise an error if the current code alredy exists in the CurrentItems list.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A PropertyDescriptorEventArgsClass that contanis the event data.</param>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            foreach (var item in CurrentItems)
            {
                // If the id of the view is not the same and the proposed value is the same as any of the loaded items codes
                // and the concepts are the same then error code already exists

                if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id) && item.ConceptKind == e.EntityView.ConceptKind && POStringHelper.AreEqual(e.ProposedValue, item.Code))
                {
                    RemarksCategory entity = e.EntityView.Entity;
                    e.EntityView.CheckBusinessError(() => entity.Code, BusinessErrorKindsCore.RemarksCategoryCodeAlreadyUsed, "Core.Common.Errors.RemarksCategoryCodeExists", e.ProposedValue);
                    return;
                }
            }
        }

        /// <summary>
        /// Checks the name property changing to raise an error if the current name alredy exists in the CurrentItems list.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A PropertyDescriptorEventArgsClass that contanis the event data.</param>
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            foreach (var item in CurrentItems)
            {
                // If the id of the view is not the same and the proposed value is the same as any of the loaded items names
                // and the concepts are the same then error name already exists
                if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id) && item.ConceptKind == e.EntityView.ConceptKind && POStringHelper.AreEqual(e.ProposedValue, item.Name))
                {
                    RemarksCategory entity = e.EntityView.Entity;
                    e.EntityView.CheckBusinessError(() => entity.Name, BusinessErrorKindsCore.RemarksCategoryNameAlreadyUsed, "Core.Common.Errors.RemarksCategoryNameExists", e.ProposedValue);
                    return;
                }
            }
        }
    
        /// <summary>
        /// Occurs while creating a RemarksCategoryView. Sets its default values.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An EntityInstancePropertySetDefaultValuesEventArgs that contains the event data.</param>
        private void RemarksCategoryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemarksCategory, RemarksCategoryView> e)
        {
            // When a RemarksCategory is created
            e.NewEntity.Id = Guid.NewGuid();
            // New entries are tied to the Breeder concept with no sub-concept. This matches the
            // filter used in Load and ExistRepository, so a new entry shows up in this list.
            e.NewEntity.ConceptKind = RemarkConceptKind.Breeder;
            e.NewEntity.SubConceptKind = RemarkSubConceptKind.None;
            // A new category starts as Logical and is used for both sows and boars. FormatText
            // starts empty rather than null.
            e.NewEntity.Kind = RemarkKind.Logical;
            e.NewEntity.IsUsedForSow = true;
            e.NewEntity.IsUsedForBoar = true;
            e.NewEntity.FormatText = string.Empty;
            e.NewEntity.Visible = true;
        }

        protected override BusinessResult<IList<RemarksCategory>> Load()
        {
            // Create a BusinessResult that contains the RemarksCategories to the list to return
            BusinessResult<IList<RemarksCategory>> businessResult = new BusinessResult<IList<RemarksCategory>>();

            // Add to the list to return the remarks categories related to the Breeder Remark Concept in the Input View show. 
            var businessResultRemarksCategories = ServiceProviderHelper<IRemarksCategoryService>.Instance.LoadRemarksCategories(CurrentNavigationContext.FarmId.Value, RemarkConceptKind.Breeder, null);
            businessResult.Merge(businessResultRemarksCategories);
            // Value is copied only on success, so a failed load returns a result with its errors
            // merged in and no list.
            if (businessResult.IsSuccess)
            {
                businessResult.Value = businessResultRemarksCategories.Value;
            }

            // If the Remark Categorie list is not empty complete its links with every repository
            if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(businessResult.Value))
            {
                // Get all repositories
                var businessResultRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.FarmStatus, null, null, null);
                // Errors from the repository load are merged into the same result, so a failure
                // there makes the whole Load fail.
                businessResult.Merge(businessResultRepositories);
                if (businessResult.IsSuccess)
                {
                    // Add existing links
                    foreach (RemarksCategory remarksCategory in businessResult.Value)
                    {
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(businessResultRepositories.Value, remarksCategory.RepositoryConceptLinks);
                    }
                }

            }

            return businessResult;
        }

        /// <summary>
        /// Adds a RemarksCategory in base.
        /// </summary>
        /// <param name="entity">The RemarksCategory to add.</param>
        protected override BusinessResult Add(RemarksCategory entity)
        {
            // After a successful add, the category and remark caches for the farm are preloaded
            // again so that other screens see the new entry. PreloadAsync is not awaited.
            var businessResultRemarksCategories = ServiceProviderHelper<IRemarksCategoryService>.Instance.AddRemarksCategory(CurrentNavigationContext.FarmId.Value, entity);
            if (businessResultRemarksCategories.IsSuccess)
            {
                // Refresh cache
                InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
                InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            
            return businessResultRemarksCategories;
        }

        /// <summary>
        /// Updates a RemarksCategory in base.
        /// </summary>
        /// <param name="entity">The RemarksCategory to update.</param>
        protected override BusinessResult Update(RemarksCategory entity)
        {
            // The caches are refreshed only after a successful update. A failed result is returned
            // unchanged, with no refresh.
            var businessResultRemarksCategories = ServiceProviderHelper<IRemarksCategoryService>.Instance.UpdateRemarksCategory(CurrentNavigationContext.FarmId.Value, entity);
            if (businessResultRemarksCategories.IsSuccess)
            {
                // Refresh cache
                InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
                InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return businessResultRemarksCategories;
        }

        /// <summary>
        /// Deletes RemarksCategories.
        /// </summary>
        /// <param name="entities">The RemarksCategories to delete.</param>
        protected override BusinessResult<IList<RemarksCategory>> Delete(IList<RemarksCategory> entities)
        {
            // Throw exception if null entities
            if(entities == null) throw new ArgumentNullException("entities");

            // Keep not deleted ids
            List<Guid> notDeletedIds = null;

            BusinessResult<IList<RemarksCategory>> businessResult = new BusinessResult<IList<RemarksCategory>>();

            // Delete Remarks Category
            BusinessResult businessResultRemarksCategory = new BusinessResult();
            // The projection is lazy, so the ids are read from the entities only when
            // IsNullOrEmpty and ToList enumerate it.
            var entitiesIds = entities.Select(RemarksCategory => RemarksCategory.Id);
            if (!EnumerableHelper.IsNullOrEmpty(entitiesIds))
            {
                // The concept and sub-concept of the first entity are sent for the whole batch, so
                // every entity passed in one call must share the same ConceptKind and
                // SubConceptKind. Indexing the first entity is only reached when the list has at
                // least one item.
                businessResultRemarksCategory = ServiceProviderHelper<IRemarksCategoryService>.Instance.DeleteRemarksCategories(CurrentNavigationContext.FarmId.Value, entities[0].ConceptKind, entities[0].SubConceptKind, entitiesIds.ToList(), out notDeletedIds);
                businessResult.Merge(businessResultRemarksCategory);
            }

            // The cache preload starts only when the merged result is successful. An empty input
            // list also counts as successful here, because no service call is made.
            if (businessResult.IsSuccess)
            {
                // Refresh cache
                InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            // Value is filled only when the service call itself succeeded and reported ids it
            // could not delete. It then holds the entities whose ids appear in notDeletedIds, so
            // for 5 entities with 2 refused, Value holds those 2. With an empty list or a null
            // notDeletedIds, Value stays unset.
            if (businessResultRemarksCategory.IsSuccess && notDeletedIds != null)
            {
                businessResult.Value = entities.Where(entity => notDeletedIds.Contains(entity.Id)).ToList();
            }

            return businessResult;
        }

        /// <summary>
        /// Get the Resources format String used to display the message if we could not delete one remarks category.
        /// </summary>
        protected override string GetNotDeleteOneMessageResourceId
        {
            get
            {
                // The base class picks this key when exactly one category could not be deleted.
                return "Core.Breeding.Lists.InputRemarksCategoryBreederForm.NotDeletedOne";
            }
        }

        /// <summary>
        /// Get the Resources format String used to display the message if we could not delete n remarks categories.
        /// n is &lt; 4.
        /// </summary>
        protected override string GetNotDeleteLimited1MessageResourceId
        {
            get
            {
                // Per the summary, this key is used for small counts of categories that could not
                // be deleted.
                return "Core.Breeding.Lists.InputRemarksCategoryBreederForm.NotDeletedLimited1";
            }
        }

        /// <summary>
        /// Get the Resources format String used to display the message if we could not delete n remarks categories.
        /// 4 &lt; n &lt; 11.
        /// </summary>
        protected override string GetNotDeleteLimited2MessageResourceId
        {
            get
            {
                // Per the summary, this key is used for a medium range of counts.
                return "Core.Breeding.Lists.InputRemarksCategoryBreederForm.NotDeletedLimited2";
            }
        }

        /// <summary>
        /// Get the Resources format String used to display the message if we could not delete n remarks categories.
        /// 10 &lt; n .
        /// </summary>
        protected override string GetNotDeleteMoreMessageResourceId
        {
            get
            {
                // Per the summary, this key is used for more than 10 categories that could not be
                // deleted.
                return "Core.Breeding.Lists.InputRemarksCategoryBreederForm.NotDeletedMore";
            }
        }

        /// <summary>
        /// Get the text associated to a remarks category.
        /// </summary>
        /// <param name="entity">The remarks category associated to the returning text.</param>
        /// <returns>A <see cref="System.String"/> that represents the name of a remarks category.</returns>
        protected override string EntityToText(RemarksCategory entity)
        {
            // A null entity gives an empty string, so callers always get a string back.
            if (entity != null)
            {
                return entity.Name;
            }

            return string.Empty;
        }
    }
}
