/*
 * Edits the remark categories of the current farm for one concept kind and sub-concept kind pair,
 * shown as a list whose rows are saved one at a time. Setting either kind reloads the list through
 * static change handlers. Load fetches the categories from the remark category service only for
 * some concept kinds, then fills in each category's repository concept links from the
 * expanded-dates repositories. New rows take defaults from the current kinds, and edits to a row's
 * code or name are checked for duplicates against the other rows already in the list. Add, Update
 * and Delete send the entity to the service with the navigation context's farm id and, on success,
 * call PreloadAsync on data providers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Remarks.InputRemarksCategoryEvent;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    [SuppressMessage("Microsoft.Design", "CA1001")]
    public class InputRemarksCategoryEventModule : Common.Modules.POInputListModule<RemarksCategory, RemarksCategoryView>, IInputRemarksCategoryModule
    {
        #region Properties
        /// <summary>
        /// Backed by ConceptKindProperty, so assigning it raises that property's Changed event, and
        /// the handler attached in the static constructor reloads the list.
        /// </summary>
        public RemarkConceptKind ConceptKind
        {
            get { return GetValue(ConceptKindProperty); }
            set { SetValue(ConceptKindProperty, value); }
        }

        public RemarkSubConceptKind SubConceptKind
        {
            get { return GetValue(SubConceptKindProperty); }
            set { SetValue(SubConceptKindProperty, value); }
        }

        /// <summary>
        /// Recomputed on every read, with one service call for the repositories plus one per
        /// repository checked. It is true once any expanded-dates repository has a remark whose
        /// concept and sub-concept both equal this module's pair. It stays false when the
        /// repository load fails or returns nothing.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public bool ExistRepository
        {
            get
            {
                bool result = false;

                var repositories = InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.ExpandedDates, null, null, null);

                if (CheckBusinessResult(repositories) && !repositories.Value.IsNullOrEmpty())
                {
                    foreach (var item in repositories.Value)
                    {
                        var listRemarks = InstanceFor<RepositoryRemarkDataProvider>().GetEntities(new RepositoryRemarkParams { RepositoryId = item.Id });

                        if (!CheckBusinessResult(listRemarks))
                        {
                            // A failed remark load ends the search with false, even if a later
                            // repository would have matched.
                            break;
                        }

                        if (!listRemarks.Value.IsNullOrEmpty() && listRemarks.Value.Any(x => x.ConceptKind.Equals(ConceptKind) && x.SubConceptKind.Equals(SubConceptKind)))
                        {
                            result = true;
                            break;
                        }
                    }
                }

                return result;
            }
        }


        /// <summary>
        /// True when at least one row in CurrentItems is numeric. The DependOn attributes name the
        /// row count and every row's Kind, so adding, removing or retyping a row affects it.
        /// </summary>
        [DependOn("CurrentItems.Count")]
        [DependOn("CurrentItems[AnyItems].Kind")]
        public bool ExistRemarksCategoryKindNumeric
        {
            get
            {
                if (CurrentItems != null)
                {
                    return CurrentItems.Any(item => item.Kind == RemarkKind.Numeric);
                }


                return false;
            }
        }

        /// <summary>
        /// True only for the Events concept, the same case in which new rows default to numeric.
        /// </summary>
        [DependOn("ConceptKind")]
        public bool IsShowKind
        {
            get
            {
                return ConceptKind == RemarkConceptKind.Events;
            }
        }

        /// <summary>
        /// True when the rule returns at least one control field for the current concept and
        /// sub-concept pair.
        /// </summary>
        [DependOn("ConceptKind")]
        [DependOn("SubConceptKind")]
        public bool ExistControl
        {
            get
            {
                return RemarksCategoryRule.GetRemarksCategoryControlFields(ConceptKind, SubConceptKind).Count > 0;
            }
        }

        [DependOn("ConceptKind")]


        public bool BreederConcept
        => ConceptKind == RemarkConceptKind.Breeder;
        #endregion

        #region Constructeurs

        public InputRemarksCategoryEventModule() : base(Windows.Data.UIListModuleOptions.ItemSaveMode)
        {
        }
        #endregion

        #region Dependencies properties


        /// <summary>
        /// The default is Currency, a kind that Load does not fetch, so the list stays empty until
        /// a caller sets a fetched kind.
        /// </summary>
        public static readonly ViewValueProperty<InputRemarksCategoryEventModule, RemarkConceptKind> ConceptKindProperty =
        new ViewValueProperty<InputRemarksCategoryEventModule, RemarkConceptKind>("ConceptKind", RemarkConceptKind.Currency);

        public static readonly ViewValueProperty<InputRemarksCategoryEventModule, RemarkSubConceptKind> SubConceptKindProperty =
        new ViewValueProperty<InputRemarksCategoryEventModule, RemarkSubConceptKind>("SubConceptKind", RemarkSubConceptKind.None);

        /// <summary>
        /// The handlers are attached once per type, and each one works on the module instance
        /// named in the event args: the reloads on this module, the row handlers on the module
        /// holding the row.
        /// </summary>
        static InputRemarksCategoryEventModule()
        {
            //Rechargement des catégories de remarques dès changement sur les propriétés publiques
            ConceptKindProperty.Changed += ConceptKindProperty_Changed;
            SubConceptKindProperty.Changed += SubConceptKindProperty_Changed;
            // These events fire for every RemarksCategoryView, so each handler below forwards only
            // to rows whose module is an InputRemarksCategoryEventModule.
            RemarksCategoryView.RemarksCategoryViewInstance.SetDefaultValues += OnRemarksCategoryViewInstance_SetDefaultValues;
            RemarksCategoryView.CodeProperty.Changing += OnCodeProperty_Changing;
            RemarksCategoryView.NameProperty.Changing += OnNameProperty_Changing;
        }

        /// <summary>
        /// Both reload handlers call LoadExecutedDefault on the module instance carried in the
        /// event args, which runs Load and then AfterLoad with the new kinds.
        /// </summary>
        private static void SubConceptKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<RemarksCategory>, InputRemarksCategoryEventModule, RemarkSubConceptKind> e)
        {
            e.EntityView.Manager.LoadExecutedDefault(e.EntityView);
        }

        private static void ConceptKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<RemarksCategory>, InputRemarksCategoryEventModule, RemarkConceptKind> e)
        {
            e.EntityView.Manager.LoadExecutedDefault(e.EntityView);
        }

        #endregion

        #region Implémentations des méthodes abstraites

        /// <summary>
        /// Rows owned by any other module type fail the cast and are ignored.
        /// </summary>
        private static void OnCodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            var module = e.EntityView.Module as InputRemarksCategoryEventModule;
            if (module != null)
            {
                module.CodeProperty_Changing(sender, e);
            }
        }

        private static void OnNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            var module = e.EntityView.Module as InputRemarksCategoryEventModule;
            if (module != null)
            {
                module.NameProperty_Changing(sender, e);
            }
        }

        private static void OnRemarksCategoryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemarksCategory, RemarksCategoryView> e)
        {
            var module = e.EntityView.Module as InputRemarksCategoryEventModule;
            if (module != null)
            {
                module.RemarksCategoryViewInstance_SetDefaultValues(sender, e);
            }
        }

        /// <summary>
        /// Compares the proposed code with every other row in CurrentItems whose concept is
        /// Performances or Events, using POStringHelper.AreEqual. At the first match it records a
        /// business error on Code and stops. Rows of other concepts, such as Piglets, are never
        /// compared, and only the loaded list is searched.
        /// </summary>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            foreach (var item in CurrentItems)
            {
                // The row being edited is skipped by Id, so keeping its own value never counts as
                // a duplicate.
                if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id))
                {
                    if (item.ConceptKind == RemarkConceptKind.Performances ||
                        item.ConceptKind == RemarkConceptKind.Events)
                    {
                        if (POStringHelper.AreEqual(e.ProposedValue, item.Code))
                        {
                            var entity = e.EntityView.Entity;
                            e.EntityView.CheckBusinessError(() => entity.Code, BusinessErrorKindsCore.RemarksCategoryCodeAlreadyUsed, "Core.Common.Errors.RemarksCategoryCodeExists", e.ProposedValue);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the code check, but on Name, and it records the name-already-used error.
        /// </summary>
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            foreach (var item in CurrentItems)
            {
                if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id))
                {
                    if (item.ConceptKind == RemarkConceptKind.Performances ||
                        item.ConceptKind == RemarkConceptKind.Events)
                    {
                        if (POStringHelper.AreEqual(e.ProposedValue, item.Name))
                        {

                            var entity = e.EntityView.Entity;
                            e.EntityView.CheckBusinessError(() => entity.Name, BusinessErrorKindsCore.RemarksCategoryNameAlreadyUsed, "Core.Common.Errors.RemarksCategoryNameExists", e.ProposedValue);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For Events a new row is Numeric with WithSum false and format "#0". For any other
        /// concept it is Text with WithSum null and an empty format. The Id is set here, before
        /// saving, and the duplicate checks tell rows apart by that Id.
        /// </summary>
        private void RemarksCategoryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemarksCategory, RemarksCategoryView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.ConceptKind = ConceptKind;
            e.NewEntity.SubConceptKind = this.SubConceptKind;
            e.NewEntity.Kind = (ConceptKind == RemarkConceptKind.Events) ? RemarkKind.Numeric : RemarkKind.Text; // by default   
            e.NewEntity.WithSum = (ConceptKind == RemarkConceptKind.Events) ? false : (bool?)null;
            e.NewEntity.FormatText = (ConceptKind == RemarkConceptKind.Events) ? "#0" : string.Empty;
            e.NewEntity.Visible = true;
        }

        protected override BusinessResult<IList<RemarksCategory>> Load()
        {
            BusinessResult<IList<RemarksCategory>> businessResult = new BusinessResult<IList<RemarksCategory>>();

            // Categories are fetched only for Events, Piglets (the piglets tab), or for Performances with a
            // sub-concept other than None; in every other case the result stays successful with a null value,
            // so the list shows empty and no service call is made.
            if ((ConceptKind == RemarkConceptKind.Performances && SubConceptKind != RemarkSubConceptKind.None)
                || ConceptKind == RemarkConceptKind.Events || ConceptKind == RemarkConceptKind.Piglets)
            {
                var remarksCategoryService = ServiceProviderHelper<IRemarksCategoryService>.Instance;

                // Uses FarmId.Value from the navigation context, so a farm must be selected before
                // any fetched kind is loaded.
                var result = remarksCategoryService.LoadRemarksCategories(CurrentNavigationContext.FarmId.Value, ConceptKind, SubConceptKind);

                businessResult.Merge(result);

                // The categories are copied only when the merged result succeeds, so a failed call
                // leaves Value null and skips the repository step below.
                if (businessResult.IsSuccess)
                {
                    businessResult.Value = result.Value;
                }
            }

            // The repositories are loaded once for all categories, and only when at least one
            // category came back. Each category's RepositoryConceptLinks is then completed against
            // that same list.
            if (businessResult.IsSuccess && !businessResult.Value.IsNullOrEmpty())
            {
                //Chargement des référentiels
                var repositories = InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.ExpandedDates, null, null, null);

                businessResult.Merge(repositories);

                // If the repository load fails, the merged result reports failure while Value
                // still holds the categories, with their links not completed.
                if (businessResult.IsSuccess)
                {
                    foreach (var item in businessResult.Value)
                    {
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(repositories.Value, item.RepositoryConceptLinks);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Runs the base post-load step only for the kinds that Load fetches. This condition must
        /// stay identical to the one in Load.
        /// </summary>
        protected override void AfterLoad()
        {
            if ((ConceptKind == RemarkConceptKind.Performances && SubConceptKind != RemarkSubConceptKind.None)
                || ConceptKind == RemarkConceptKind.Events || ConceptKind == RemarkConceptKind.Piglets)
            {
                base.AfterLoad();
            }
        }

        /// <summary>
        /// A failed add is returned unchanged and starts no preload. On success, both the category
        /// provider and the remark provider are preloaded for the farm.
        /// </summary>
        protected override BusinessResult Add(RemarksCategory entity)
        {
            BusinessResult businessResult = ServiceProviderHelper<IRemarksCategoryService>.Instance.AddRemarksCategory(CurrentNavigationContext.FarmId.Value, entity);

            if (businessResult.IsSuccess)
            {
                InstanceFor<RemarksCategoryDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
                InstanceFor<RemarkDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return businessResult;
        }

        /// <summary>
        /// Follows the same pattern as Add, with the service's update call.
        /// </summary>
        protected override BusinessResult Update(RemarksCategory entity)
        {
            BusinessResult businessResult = ServiceProviderHelper<IRemarksCategoryService>.Instance.UpdateRemarksCategory(CurrentNavigationContext.FarmId.Value, entity);

            if (businessResult.IsSuccess)
            {
                InstanceFor<RemarksCategoryDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
                InstanceFor<RemarkDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return businessResult;
        }

        /// <summary>
        /// Sends all ids to the service in one call, taking the concept and sub-concept from the
        /// first entity only, so every entity passed in must share that pair. An empty list makes
        /// no call and returns a result with a null Value.
        /// </summary>
        protected override BusinessResult<IList<RemarksCategory>> Delete(IList<RemarksCategory> entities)
        {
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }

            List<Guid> notDeletedIds = null;
            var businessResult = new BusinessResult<IList<RemarksCategory>>();
            BusinessResult cpResult = new BusinessResult();

            IEnumerable<Guid> ids = entities.Select(RemarksCategory => RemarksCategory.Id);
            if (!ids.IsNullOrEmpty())
            {

                cpResult = ServiceProviderHelper<IRemarksCategoryService>.Instance.DeleteRemarksCategories(CurrentNavigationContext.FarmId.Value, entities[0].ConceptKind, entities[0].SubConceptKind, ids.ToList(), out notDeletedIds);
                businessResult.Merge(cpResult);

            }

            if (businessResult.IsSuccess)
            {
                // Unlike Add and Update, only the category provider is preloaded after a delete.
                InstanceFor<RemarksCategoryDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            if (cpResult.IsSuccess && notDeletedIds != null)
            {
                // Value lists the entities the service reported as not deleted. For example,
                // deleting A, B and C with B reported gives Value [B].
                businessResult.Value = entities.Where(entity => notDeletedIds.Contains(entity.Id)).ToList();
            }

            return businessResult;
        }

        /// <summary>
        /// These four overrides return the resource keys of the messages about rows the service did
        /// not delete.
        /// </summary>
        protected override string GetNotDeleteOneMessageResourceId
        {
            get { return "Core.Breeding.Lists.InputRemarksCategoryEventsForm.NotDeletedOne"; }
        }

        protected override string GetNotDeleteLimited1MessageResourceId
        {
            get { return "Core.Breeding.Lists.InputRemarksCategoryEventsForm.NotDeletedLimited1"; }
        }

        protected override string GetNotDeleteLimited2MessageResourceId
        {
            get { return "Core.Breeding.Lists.InputRemarksCategoryEventsForm.NotDeletedLimited2"; }
        }

        protected override string GetNotDeleteMoreMessageResourceId
        {
            get { return "Core.Breeding.Lists.InputRemarksCategoryEventsForm.NotDeletedMore"; }
        }

        /// <summary>
        /// Gives the category's name, or an empty string for a null entity.
        /// </summary>
        protected override string EntityToText(RemarksCategory entity)
        {
            if (entity != null)
            {
                return entity.Name;
            }

            return string.Empty;
        }
        #endregion
    }
}
