/*
 * Manages the list of tattooing remark categories for the current farm through the base list
 * module's Load, Add, Update and Delete overrides. Load asks the remarks category service for the
 * farm's categories of concept Tattooing, then hands each category's repository concept links,
 * together with the POrc repositories, to CompleteRepositoryConceptLinks. Add and Update forward
 * to the service and, on success, have the category and remark providers preload the farm; Delete
 * does so for the category provider only. A static constructor hooks shared view descriptors once,
 * and static handlers route each event to the module owning the row, which fills defaults and
 * flags duplicate codes or names. Flag properties expose conditions the form reads,
 * ExistRepository running service queries each time it is read.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.Data.MetaData;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ComponentModel;
using RemarksCategoryView = Lanlavik.Porc.Core.Common.Remarks.InputRemarksCategoryEvent.RemarksCategoryView;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Module de gestion de la liste des catégories de remarques.
    /// </summary>
    public class InputRemarksCategoryTattooingModule : POInputListModule<RemarksCategory, RemarksCategoryView>, IInputRemarksCategoryModule
    {
        [NotifyPropertyChangedOptions(false)]
        public bool ExistRepository
        {
            get
            {
                bool Result = false;
                // Every read of this property queries the repository provider, and then the remark
                // provider once per repository, so the form pays one round of queries per access.
                BusinessResult<List<Repository>> ResultLoadRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.POrc, null, null, null);

                // A failed or empty repository load leaves the result false without any remark
                // query.
                if (CheckBusinessResult(ResultLoadRepositories) && !EnumerableHelper.IsNullOrEmpty(ResultLoadRepositories.Value))
                {
                    foreach (Repository Repositories in ResultLoadRepositories.Value)
                    {
                        // Remarks are fetched separately for each repository by its Id.
                        BusinessResult<IEnumerable<RepositoryRemark>> ResultLoadRepositoryRemark = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(new RepositoryRemarkParams { RepositoryId = Repositories.Id });

                        // A failed remark load ends the search at once, so the result stays false
                        // even if a later repository would have matched.
                        if (!CheckBusinessResult(ResultLoadRepositoryRemark))
                        {
                            break;
                        }
                        else
                        {
                            if (!EnumerableHelper.IsNullOrEmpty(ResultLoadRepositoryRemark.Value))
                            {
                                // The first repository with any Tattooing remark ends the loop
                                // with true; for repositories A and B where only B has a Tattooing
                                // remark, two queries run and the result is true.
                                if (ResultLoadRepositoryRemark.Value.Any(item => item.ConceptKind == RemarkConceptKind.Tattooing))
                                {
                                    Result = true;
                                    break;
                                }

                            }
                        }
                    }
                }

                return Result;
            }
        }

        [NotifyPropertyChangedOptions(false)]
        public static bool ExistControl
        {
            get
            {
                // True when at least one control field is defined for the Tattooing concept with
                // no sub concept.
                return RemarksCategoryRule.GetRemarksCategoryControlFields(RemarkConceptKind.Tattooing, RemarkSubConceptKind.None).Count > 0;
            }
        }        

        /// <summary>
        /// The DependOn entries name the list count and every item's Kind as the inputs this value
        /// is derived from.
        /// </summary>
        [DependOn("CurrentItems.Count")]
        [DependOn("CurrentItems[AnyItems].Kind")]
        public bool ExistRemarksCategoryKindNumeric
        {
            get
            {
                List<RemarksCategoryView> Result = new List<RemarksCategoryView>();
                // A null CurrentItems leaves the empty list in place, so the value is false.
                if (CurrentItems != null)
                {
                    Result = CurrentItems.Where(remarkView => remarkView.Kind == RemarkKind.Numeric).ToList();
                }

                // True as soon as one row has the Numeric kind; for rows of kinds Text, Numeric
                // and Text the filtered list holds one row and the value is true.
                return (Result.Count > 0);
            }
        }

        [NotifyPropertyChangedOptions(false)]
        public static bool BreederConcept
        {
            // Constant true for this module.
            get { return true; }
        }

        public bool IsShowKind
        {
            get
            {
                // Constant false for this module.
                return false;
            }
        }

        public static string IsUsedForSowLabel
        {
            get
            {
                // Label text read from the application resources under the female key of the
                // remarks category control.
                return ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsUsedForFemelle");
            }
        }

        public static string IsUsedForBoarLabel
        {
            get
            {
                // Label text read from the application resources under the male key of the same
                // control.
                return ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsUsedForMale");
            }
        }
        
        /// <summary>
        /// Constructeur
        /// </summary>
        public InputRemarksCategoryTattooingModule()
            : base(UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// Constructeur statique
        /// </summary>
        static InputRemarksCategoryTattooingModule()
        {
            // These handlers hang on shared RemarksCategoryView descriptors, so they are attached
            // once for the type and each event goes to the module holding the row; they supply
            // defaults for new rows and refuse duplicate codes and names.
            RemarksCategoryView.RemarksCategoryViewInstance.SetDefaultValues += OnRemarksCategoryViewInstance_SetDefaultValues;

            RemarksCategoryView.CodeProperty.Changing += OnCodeProperty_Changing;
            RemarksCategoryView.NameProperty.Changing += OnNameProperty_Changing;
        }

        private static void OnCodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            // The `as` cast yields null for rows owned by another module type, and those events
            // are ignored. The Name and default-value handlers below follow the same rule.
            var module = e.EntityView.Module as InputRemarksCategoryTattooingModule;
            if (module != null)
            {
                module.CodeProperty_Changing(sender, e);
            }
        }

        private static void OnNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            var module = e.EntityView.Module as InputRemarksCategoryTattooingModule;
            if (module != null)
            {
                module.NameProperty_Changing(sender, e);
            }
        }

        private static void OnRemarksCategoryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemarksCategory, RemarksCategoryView> e)
        {
            var module = e.EntityView.Module as InputRemarksCategoryTattooingModule;
            if (module != null)
            {
                module.RemarksCategoryViewInstance_SetDefaultValues(sender, e);
            }
        }

        /// <summary>
        /// CodeProperty_Changing
        /// </summary>
        /// <param name="sender">Changing sender</param>
        /// <param name="e">UpdatablePropertyChangingEventArgs</param>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            // Scans every row in the current list; a row is a duplicate only if it has a different
            // Id, the same ConceptKind, and a Code equal to the proposed value under
            // POStringHelper.AreEqual.
            foreach (RemarksCategoryView RemarksCategoryViewInCurrentList in CurrentItems)
            {
                // Excluding the edited row by Id lets a user re-enter the row's own code without
                // error.
                if (!GuidHelper.IsEqual(RemarksCategoryViewInCurrentList.Id, e.EntityView.Id) &&
                    RemarksCategoryViewInCurrentList.ConceptKind == e.EntityView.ConceptKind &&
                    POStringHelper.AreEqual(e.ProposedValue, RemarksCategoryViewInCurrentList.Code))
                {
                    // The error is recorded on the edited row's Code property with its error kind
                    // and resource key, and the proposed value is passed along. For rows coded T1
                    // and T2, changing the second to T1 matches the first and raises the error.
                    RemarksCategory entity = e.EntityView.Entity;
                    e.EntityView.CheckBusinessError(() => entity.Code, BusinessErrorKindsCore.RemarksCategoryCodeAlreadyUsed,
                                                                       "Core.Common.Errors.RemarksCategoryCodeExists", e.ProposedValue);
                    // One match is enough, so the scan stops at the first duplicate.
                    break;
                }
            }
        }

        /// <summary>
        /// NameProperty_Changing
        /// </summary>
        /// <param name="sender">Changing sender</param>
        /// <param name="e">UpdatablePropertyChangingEventArgs</param>
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
        {
            // Same rule as for codes, applied to Name: another row with the same ConceptKind and
            // an equal name raises RemarksCategoryNameAlreadyUsed on the Name property, and the
            // scan stops at the first match.
            foreach (RemarksCategoryView RemarksCategoryViewInCurrentList in CurrentItems)
            {
                if (!GuidHelper.IsEqual(RemarksCategoryViewInCurrentList.Id, e.EntityView.Id) &&
                    RemarksCategoryViewInCurrentList.ConceptKind == e.EntityView.ConceptKind &&
                    POStringHelper.AreEqual(e.ProposedValue, RemarksCategoryViewInCurrentList.Name))
                {
                    RemarksCategory entity = e.EntityView.Entity;
                    e.EntityView.CheckBusinessError(() => entity.Name, BusinessErrorKindsCore.RemarksCategoryNameAlreadyUsed,
                                                                       "Core.Common.Errors.RemarksCategoryNameExists", e.ProposedValue);
                    break;
                }
            }
        }
        
        /// <summary>
        /// RemarksCategoryViewInstance_SetDefaultValues
        /// </summary>
        /// <param name="sender">EntityInstance property changing sender</param>
        /// <param name="e">EntityInstancePropertySetDefaultValuesEventArgs</param>
        private void RemarksCategoryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemarksCategory, RemarksCategoryView> e)
        {
            // A fresh Guid keeps new rows distinct from all others in the Id comparison that the
            // duplicate checks rely on.
            e.NewEntity.Id = Guid.NewGuid();
            // Tattooing is the concept Load filters on, and the duplicate checks compare rows only
            // within one concept.
            e.NewEntity.ConceptKind = RemarkConceptKind.Tattooing;
            e.NewEntity.SubConceptKind = RemarkSubConceptKind.None;
            // A new category starts as a visible text remark used for both sows and boars, with no
            // sub concept and an empty format text.
            e.NewEntity.Kind = RemarkKind.Text;
            e.NewEntity.IsUsedForSow = true;
            e.NewEntity.IsUsedForBoar = true;
            e.NewEntity.FormatText = string.Empty;
            e.NewEntity.Visible = true;
        }

        /// <summary>
        /// Renvoie la liste des entités.
        /// </summary>
        /// <returns>liste des entités</returns>
        protected override BusinessResult<IList<RemarksCategory>> Load()
        {
            var Result = new BusinessResult<IList<RemarksCategory>>();
            // Loads categories of the Tattooing concept for the farm taken from the navigation
            // context.
            BusinessResult<List<RemarksCategory>> result = ServiceProviderHelper<IRemarksCategoryService>.Instance.LoadRemarksCategories(CurrentNavigationContext.FarmId.Value, RemarkConceptKind.Tattooing, null);
            // The service outcome is merged into the typed result, and its value is copied only on
            // success.
            Result.Merge(result);
            if (Result.IsSuccess)
            {
                Result.Value = result.Value;
            }

            // Repositories are loaded only when at least one category came back, so an empty or
            // failed category load skips that query.
            if (Result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(Result.Value))
            {
                var resultLoadRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.POrc, null, null, null);
                // The repository load's outcome is merged too, so a failure there makes the whole
                // result fail, and no links are completed.
                Result.Merge(resultLoadRepositories);
                if (Result.IsSuccess)
                {
                    foreach (var remarksCategory in Result.Value)
                    {
                        // Each category's links are completed against the same repository list, so
                        // all categories share one repository query.
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(resultLoadRepositories.Value, remarksCategory.RepositoryConceptLinks);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Ajoute une entité.
        /// </summary>
        /// <param name="entity">entité a ajouter</param>
        protected override BusinessResult Add(RemarksCategory entity)
        {
            // The farm id comes from the navigation context, as in every service call in this
            // module.
            BusinessResult Result = ServiceProviderHelper<IRemarksCategoryService>.Instance.AddRemarksCategory(CurrentNavigationContext.FarmId.Value, entity);

            if (Result.IsSuccess)
            {
                // Only after a successful add are the category and remark providers asked to
                // preload the farm; on failure the service result is returned as is.
                InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
                InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return Result;
        }

        /// <summary>
        /// Modifie une entité.
        /// </summary>
        /// <param name="entity">entité a modifier</param>
        protected override BusinessResult Update(RemarksCategory entity)
        {
            // Same flow as Add: the service update runs first, and the provider preloads follow
            // only on success.
            BusinessResult Result = ServiceProviderHelper<IRemarksCategoryService>.Instance.UpdateRemarksCategory(CurrentNavigationContext.FarmId.Value, entity);

            if (Result.IsSuccess)
            {
                InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
                InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);                
            }

            return Result;
        }

        /// <summary>
        /// Supprime une entité.
        /// </summary>
        /// <param name="entities">entités à supprimer</param>
        protected override BusinessResult<IList<RemarksCategory>> Delete(IList<RemarksCategory> entities)
        {
            if (entities == null)
            {
                // A null list is rejected, while an empty list reaches the check below and skips
                // the service call.
                throw new ArgumentNullException("entities");
            }

            List<Guid> notDeletedIds = null;
            BusinessResult<IList<RemarksCategory>> Result = new BusinessResult<IList<RemarksCategory>>();
            BusinessResult deleteResult = new BusinessResult();
            var remarksCategoryIds = entities.Select(RemarksCategory => RemarksCategory.Id);

            if (!EnumerableHelper.IsNullOrEmpty(remarksCategoryIds))
            {
                // Concept and sub concept are taken from the first entity, so one batch must hold
                // categories of a single concept pair.
                deleteResult = ServiceProviderHelper<IRemarksCategoryService>.Instance.DeleteRemarksCategories(CurrentNavigationContext.FarmId.Value, entities[0].ConceptKind,
                                                                                                                     entities[0].SubConceptKind, remarksCategoryIds.ToList(), out notDeletedIds);

                Result.Merge(deleteResult);
            }

            if (Result.IsSuccess)
            {
                // Only the category provider is preloaded after a delete, unlike Add and Update,
                // which also preload the remark provider.
                InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            if (deleteResult.IsSuccess && notDeletedIds != null)
            {
                // The returned value holds the entities the service reported as not deleted.
                // Deleting A, B and C where B is reported returns [B]; with no reported list the
                // value is left unset.
                Result.Value = entities.Where(entity => notDeletedIds.Contains(entity.Id)).ToList();
            }
            return Result;
        }

        /// <summary>
        /// Message à afficher lorsque l'on n'a pu supprimer une catégorie.
        /// </summary>
        protected override string GetNotDeleteOneMessageResourceId
        {
            // The delete messages in this module all point to resource keys under the breeder
            // form's path.
            get { return "Core.Breeding.Lists.InputRemarksCategoryBreederForm.NotDeletedOne"; }
        }

        /// <summary>
        /// Message à afficher lorsque l'on n'a pu supprimer une partie des catégories.
        /// </summary>
        protected override string GetNotDeleteLimited1MessageResourceId
        {
            get { return "Core.Breeding.Lists.InputRemarksCategoryBreederForm.NotDeletedLimited1"; }
        }

        /// <summary>
        /// Message à afficher lorsque l'on n'a pu supprimer une partie des catégories.
        /// </summary>
        protected override string GetNotDeleteLimited2MessageResourceId
        {
            get { return "Core.Breeding.Lists.InputRemarksCategoryBreederForm.NotDeletedLimited2"; }
        }

        /// <summary>
        /// Message à afficher lorsque l'on n'a pu supprimer toutes les catégories.
        /// </summary>
        protected override string GetNotDeleteMoreMessageResourceId
        {
            get { return "Core.Breeding.Lists.InputRemarksCategoryBreederForm.NotDeletedMore"; }
        }

        /// <summary>
        /// Retourne un texte représentant l'élément d'une liste
        /// </summary>
        /// <param name="entity">L'entité</param>
        /// <returns>Le nom de l'entité</returns>
        protected override string EntityToText(RemarksCategory entity)
        {
            if (entity != null)
            {
                // A null entity gives an empty string; otherwise the category's name is its text.
                return entity.Name;
            }
            return string.Empty;
        }

    }
}
