/*
 * Manages the editable list of culling causes for the current farm, including creating causes from
 * repository entries and keeping each cause's repository links consistent. Load fills the list
 * from the culling cause service and completes every cause's links against all culling-cause
 * repositories; Add, Update and Delete call the same service and, on success, start a reload of
 * the farm's cached culling causes. The repository-use command opens a lookup of repository
 * culling causes, turns each chosen entry into a new cause with one locked link and unlocked
 * linked entries, then adds them in one batch or, in single add mode, copies one into the current
 * row. Handlers attached in OnInitialized enforce code and name uniqueness and, when a link's key
 * or lock changes, copy code, name, family and boar/sow use from the repository entry into the
 * current row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Lists.InputCullingCause;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Common.Repositories;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// InputCullingCauseModule module.
    /// </summary>
    public class InputCullingCauseModule : POInputListModule<CullingCause, CullingCauseView>
    {
        #region Fields

        /// <summary>
        /// Module description.
        /// </summary>
        public static readonly ModuleDescription<InputCullingCauseModule> InputCullingCauseModuleDescription = new ModuleDescription<InputCullingCauseModule>(ObjectScope.ApplicationSession, POModuleOptions.SingleAddMode);

        /// <summary>
        /// Property RepositoryUseCommandProperty.
        /// </summary>
        public static readonly ViewCommandProperty<InputCullingCauseModule> RepositoryUseCommandProperty = new ViewCommandProperty<InputCullingCauseModule>("RepositoryUseCommand", RepositoryUseCommandProperty_Execute);

        #endregion

        #region Properties

        /// <summary>
        /// AddPropertyCaller
        /// </summary>
        public Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor AddPropertyCaller
        {
            // Only read by Add, which passes it as the PropertyCaller of the added-notification
            // raised after a successful add in single add mode.
            get;
            set;
        }

        /// <summary>
        /// RepositoryUseCommand
        /// </summary>
        public ViewCommand RepositoryUseCommand
        {
            get
            {
                // The command is stored under RepositoryUseCommandProperty, which binds it to the
                // static RepositoryUseCommandProperty_Execute handler.
                return base.GetValue<ViewCommand>(RepositoryUseCommandProperty);
            }
        }

        /// <summary>
        /// RepositoryUseCommand Execution
        /// </summary>
        /// <param name="sender">Parameter not use</param>
        /// <param name="e">Parameter not use</param>
        private static void RepositoryUseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputCullingCauseModule> e)
        {
            // Si l'on est en mode Création on appelle raiseSaveChanges afin de valider les modifications en cours
            if (e.EntityView.IsSingleAddMode || e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // Lookup de présélection
                LookupHelper lookupHelper = LookupHelper.CreateHelper(e.EntityView);
                // Chooses which lookup form the helper opens.
                lookupHelper.KindId = "RepositoryCullingCauseLookupForm";
                // Handler on the lookup events for this helper that presets the boar/sow and
                // utilization filters and preselects the last used repository.
                LookupRepositoryCullingCauseModule.LookupEvents[lookupHelper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RepositoryCullingCauseParams>>(LookupRepositoryCullingCause_Initialize);
                // Handler on the lookup events for the RepositoryId property that restricts the
                // repository choice to culling-cause repositories.
                LookupRepositoryModule.LookupEvents[RepositoryCullingCauseParamsView.RepositoryIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RepositoryParams>>(LookupRepositoryCullingCauseKind_Initialize);
                // Starts from an empty selection, so every key processed below was picked in this
                // dialog.
                lookupHelper.SelectedKeys = new List<RepositoryConceptEntityKey>();
                // Single add mode fills one row, so only one entry may be picked; otherwise
                // several entries can be added in one pass.
                lookupHelper.IsMultiSelection = !e.EntityView.IsSingleAddMode;
                // Nothing happens if the dialog is cancelled or closed with no entry chosen.
                if (lookupHelper.ShowDialog() == DialogResult.OK && lookupHelper.SelectedKeys.Count > 0)
                {
                    // Collects entries whose code or name already matches a row but which are not
                    // locked to this key; these are the ones listed in the warning after the loop
                    // and they are never added.
                    List<RepositoryCullingCause> elementsNotRejected = new List<RepositoryCullingCause>();
                    // New causes built from the chosen keys; they are only sent to the service
                    // after the loop, in one call.
                    List<CullingCause> entities = new List<CullingCause>();
                    // Each key is handled on its own: a failed load or family error skips only
                    // that key and the loop goes on with the next.
                    foreach (RepositoryConceptEntityKey key in lookupHelper.SelectedKeys)
                    {
                        // Get the repository treatment
                        BusinessResult<RepositoryCullingCause> brRepositoryCause = e.EntityView.InstanceFor<RepositoryCullingCauseDataProvider>().LoadEntity(key);
                        // Reports any load error to the user before the key is tested; a failed or
                        // empty result then skips the key without adding anything.
                        e.EntityView.CheckBusinessResult(brRepositoryCause);
                        if (brRepositoryCause.IsSuccess && brRepositoryCause.Value != null)
                        {
                            // check if repository already exist
                            IEnumerable<CullingCauseView> existingRepositories = e.EntityView.CurrentItems.Where(item => POStringHelper.AreEqual(item.Code, brRepositoryCause.Value.Code) ||
                                POStringHelper.AreEqual(item.Name, brRepositoryCause.Value.Name));
                            // A row matches when its code or its name equals the entry's, so an
                            // entry coded A1 is a duplicate even if only its name differs from an
                            // existing row A1.
                            if (existingRepositories != null && existingRepositories.Count() > 0)
                            {
                                // CASE TRAITEMENT REPOSITORY ALREADY EXIST
                                // Load all links Locked
                                bool isRepositoryLocked = false;
                                // The entry counts as already taken only if one of the matched
                                // rows holds a locked link whose key equals this key; in that case
                                // it is skipped without being reported.
                                foreach (CullingCauseView existingRepository in existingRepositories)
                                {
                                    // If a repository is link to a repository locked
                                    if (existingRepository.RepositoryConceptLinks.Links.FirstOrDefault(entity => (entity.Key.Equals(key) && entity.IsLocked.GetValueOrDefault())) != null)
                                    {
                                        // One locked match is enough, so the search stops.
                                        isRepositoryLocked = true;
                                        break;
                                    }
                                }
                                // If a repository is used in non locked repo we add the repository to the not rejected list
                                if (!isRepositoryLocked)
                                {
                                    // Matched but not locked to this key: the entry is not added
                                    // and is only named in the warning.
                                    elementsNotRejected.Add(brRepositoryCause.Value);
                                }
                            }
                            else
                            {
                                // CASE TRAITEMENT REPOSITORY NOT ALREADY EXIST
                                // Creates the new culling cause
                                CullingCause entity = new CullingCause
                                {
                                    Id = Guid.NewGuid(),
                                    Code = brRepositoryCause.Value.Code,
                                    Name = brRepositoryCause.Value.Name,
                                    Mode = brRepositoryCause.Value.Mode,
                                    IsUsedForBoar = brRepositoryCause.Value.IsUsedForBoar,
                                    IsUsedForSow = brRepositoryCause.Value.IsUsedForSow,
                                    Visible = true
                                };

                                // Resolves the repository family to a farm family of the same
                                // name, creating the farm family when none exists; without a
                                // family id the cause is created with no family.
                                if (brRepositoryCause.Value.FamilyId.HasValue)
                                {
                                    // Get the repository cause family
                                    var brRepositoryCauseFamily = e.EntityView.InstanceFor<RepositoryCullingCauseFamilyDataProvider>().LoadRepositoryCullingCauseFamily(brRepositoryCause.Value.FamilyId.Value);
                                    // If the repository family can't be loaded, the family id
                                    // stays empty.
                                    if (brRepositoryCauseFamily.IsSuccess && brRepositoryCauseFamily.Value != null)
                                    {
                                        // Try to find a culling cause family with the same name
                                        var brCullingCauseFamily = e.EntityView.InstanceFor<CullingCauseFamilyDataProvider>().LoadCullingCauseFamily(brRepositoryCauseFamily.Value.Name);
                                        if (brRepositoryCauseFamily.IsSuccess)
                                        {
                                            if (brCullingCauseFamily.Value != null)
                                            {
                                                // If the family culling cause exists : associate it
                                                entity.FamilyId = brCullingCauseFamily.Value.Id;
                                            }
                                            else
                                            {
                                                // If the family does not exist : add a new one
                                                CullingCauseFamily cullingCauseFamily = new CullingCauseFamily
                                                {
                                                    Id = Guid.NewGuid(),
                                                    Name = brRepositoryCauseFamily.Value.Name,
                                                    Visible = true
                                                };
                                                // The add result is merged into
                                                // brRepositoryCauseFamily, so the single success
                                                // test below covers both the family load and the
                                                // family creation.
                                                brRepositoryCauseFamily.Merge(ServiceProviderHelper<ICullingCauseFamilyService>.Instance.AddCullingCauseFamily(e.EntityView.CurrentNavigationContext.FarmId.Value, cullingCauseFamily));
                                                if (brRepositoryCauseFamily.IsSuccess)
                                                {
                                                    // Preload the culling cause family
                                                    e.EntityView.InstanceFor<CullingCauseFamilyDataProvider>().PreloadAsync(e.EntityView.CurrentNavigationContext.FarmId.Value);
                                                    // The cause points to the newly created family only
                                                    // when its creation succeeded.
                                                    entity.FamilyId = cullingCauseFamily.Id;
                                                }
                                            }
                                        }
                                    }
                                    // There is an error
                                    if (!brRepositoryCauseFamily.IsSuccess)
                                    {
                                        // A family error is shown and the whole key is dropped, so
                                        // no cause is built without its family after a failure.
                                        e.EntityView.CheckBusinessResult(brRepositoryCauseFamily);
                                        // Skips the rest of this key, including the repository
                                        // links and the entities list.
                                        continue;
                                    }
                                }

                                // Load all repositories of the culling cause nature
                                var brRepositories = e.EntityView.InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.CullingCause);
                                // Gives the cause one empty link per culling-cause repository,
                                // ready for the selected repository's link to be filled in.
                                entity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(brRepositories.Value);

                                // If the repositories could not be loaded, the error is shown and
                                // the cause is not added.
                                if (!brRepositories.IsSuccess)
                                {
                                    e.EntityView.CheckBusinessResult(brRepositories);
                                }
                                else
                                {
                                    // Registers the new repository cause
                                    RepositoryConceptLink repoLink = entity.RepositoryConceptLinks.Links.FirstOrDefault(link => GuidHelper.IsEqual(link.RepositoryId, key.RepositoryId));
                                    // With no link for the selected repository, the cause is still
                                    // added, but without a locked link or propagated inner links.
                                    if (repoLink != null)
                                    {
                                        // The selected repository's link is locked to the chosen
                                        // key; this is what later marks the entry as taken by this
                                        // cause.
                                        repoLink.IsLocked = true;
                                        // Stores the chosen key on the locked link so later
                                        // lookups can hide this entry from other causes.
                                        repoLink.Key = key;
                                        List<RepositoryConceptEntityKey> newLinks = new List<RepositoryConceptEntityKey>();
                                        newLinks.Add(key);
                                        // The list is seeded with the chosen key so propagation
                                        // never revisits it; linked entries from other
                                        // repositories are then attached as unlocked links.
                                        e.EntityView.UpdateLinkedRepositories(entity, brRepositoryCause.Value.InnerLinks, newLinks, key.RepositoryId);
                                    }
                                    // Added here, the cause is only saved later by the batch call
                                    // or copied into the current row.
                                    entities.Add(entity);
                                }
                            }
                        }
                    }

                    // List mode: report skipped entries, then save all new causes together.
                    if (!e.EntityView.IsSingleAddMode)
                    {
                        string msgRejected = String.Empty;
                        // No warning when no entry was skipped.
                        if (elementsNotRejected.Count != 0)
                        {
                            // One skipped entry gives a message built from its code and name.
                            if (elementsNotRejected.Count == 1)
                            {
                                msgRejected = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryOne", elementsNotRejected[0].Code, elementsNotRejected[0].Name);
                            }
                            else if (elementsNotRejected.Count <= 5)
                            {
                                // Two to five skipped entries give a header line, one tab-indented
                                // "- code name" line each, then a closing line; three entries
                                // therefore make five lines.
                                msgRejected = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository1") + "\r\n";
                                foreach (RepositoryCullingCause repositoryCause in elementsNotRejected)
                                {
                                    msgRejected += "\t- " + repositoryCause.Code + " " + repositoryCause.Name + "\r\n";
                                }
                                msgRejected += ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository2");
                            }
                            else
                            {
                                // Above five entries, only the count is shown, for example 12.
                                msgRejected = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryMore", elementsNotRejected.Count);
                            }
                            // The message travels as a warning, so it is shown without blocking
                            // the save that follows.
                            BusinessResult businessResult = new BusinessResult();
                            // Tags the warning with the rejected-concept kind so it is reported as
                            // such.
                            businessResult.AddWarning(BusinessErrorKindsCore.RepositoryConceptRejected, msgRejected);
                            // Shows the warning; the batch add below runs whatever the user does
                            // with it.
                            e.EntityView.CheckBusinessResult(businessResult);
                        }

                        // Add
                        if (e.EntityView.CheckBusinessResult(ServiceProviderHelper<ICullingCauseService>.Instance.AddCullingCauses(e.EntityView.CurrentNavigationContext.FarmId.Value, entities)))
                        {
                            // After a successful batch add, the farm's culling-cause cache is
                            // reloaded in the background.
                            e.EntityView.InstanceFor<CullingCauseDataProvider>().PreloadAsync(e.EntityView.CurrentNavigationContext.FarmId.Value);
                        }
                        else
                        {
                            // If the batch add fails, no new row is put in the list.
                            return;
                        }
                        // The rows are added to the view only after the service accepted them, so
                        // the list mirrors what was saved.
                        foreach (CullingCause entity in entities)
                        {
                            e.EntityView.CurrentEntities.Add(entity);
                        }
                        // Refreshes the displayed items so the added rows appear.
                        e.EntityView.CurrentItems.Refresh();
                    }
                    else if (entities.Count == 1 && e.EntityView.CurrentItems.CurrentItem != null)
                    {
                        // Single add mode: the one built cause replaces the values of the current
                        // row instead of being saved here.
                        CullingCause col = entities[0];
                        // Keeps the current row's id so the row still refers to the same cause
                        // after its values are replaced.
                        col.Id = e.EntityView.CurrentItems.CurrentItem.Id;
                        // Every link of the current row gets a non-null key before the new values
                        // are copied in.
                        foreach (RepositoryConceptLink repositoryConceptLink in e.EntityView.CurrentItems.CurrentItem.Entity.RepositoryConceptLinks.Links)
                        {
                            if (repositoryConceptLink.Key == null)
                            {
                                repositoryConceptLink.Key = new RepositoryConceptEntityKey();
                            }
                        }
                        // Copies the built cause's values into the current row; saving is left to
                        // the normal row save.
                        e.EntityView.CurrentItems.CurrentItem.SetValues(col, true);
                        (e.EntityView.CurrentItems.CurrentItem.RepositoryConceptLinks.Links)[0].RaisePropertyChangedIsLocked();
                    }
                }
            }
        }

        /// <summary>
        /// Repositories lookup form intialize event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private static void LookupRepositoryCullingCause_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryCullingCauseParams> e)
        {
            // Defaults the lookup filters to entries used for both boar and sow with culling
            // utilization.
            e.Params.IsUsedForBoar = true;
            e.Params.IsUsedForSow = true;
            // Limits the lookup to culling utilization.
            e.Params.Utilization = Utilization.Culling;

            // Set the default repository seleccted
            var brRepositories = new InputCullingCauseModule().InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.CullingCause, NavigationDataProvider.GlobalNavigationContext.FarmGroupId.Value, NavigationDataProvider.GlobalNavigationContext.FarmId.Value, NavigationDataProvider.GlobalNavigationContext.ProductionUnitId.Value);
            // Preselects a repository only when culling-cause repositories exist for the current
            // context and the last used repository is still among them; otherwise no repository is
            // preset.
            if (brRepositories.IsSuccess && brRepositories.Value.IsNotNullOrEmpty())
            {
                // Load the latest repository
                BusinessResult<Guid?> br = ServiceProviderHelper<IRepositoryService>.Instance.LoadLastRepository(NavigationDataProvider.GlobalNavigationContext.FarmId.Value, RepositoryKind.CullingCause);

                // Check the value
                if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(br.Value) && brRepositories.Value.Any(item => GuidHelper.IsEqual(item.Id, br.Value)))
                {
                    // Save the last repository selected
                    e.Params.RepositoryId = br.Value.Value;
                }
            }
        }

        /// <summary>
        /// Form lookup form intialize event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private static void LookupRepositoryCullingCauseKind_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryParams> e)
        {
            // Filtre sur la nature du référentiel
            e.Params.Kind = RepositoryKind.CullingCause;
        }

        /// <summary>
        /// UpdateLinkedRepositories
        /// </summary>
        /// <param name="cause">culling cause</param>
        /// <param name="innerLinks">inner links</param>
        /// <param name="linked">linked</param>
        /// <param name="repositoryId">repositoryId</param>
        private void UpdateLinkedRepositories(CullingCause cause, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
        {
            // Get the element to add
            IEnumerable<RepositoryConceptEntityKey> linkedKeys = innerLinks.Where(innerLink => !innerLinks.Exists(link => !GuidHelper.IsEqual(link.Id, innerLink.Id) && GuidHelper.IsEqual(link.RepositoryId, innerLink.RepositoryId)));

            // No linked repositories
            if (linkedKeys.IsEmpty())
            {
                // No more link so stop the process
                return;
            }

            // Only inner links whose repository appears once among the inner links are followed;
            // with A in R1 and B and C both in R2, only A is used, since a repository with two
            // candidates has no single link to set.
            foreach (RepositoryConceptEntityKey linkedKey in linkedKeys)
            {
                // Check if the linkedKey doesn't already exist
                if (!linked.Contains(linkedKey))
                {
                    // Recording the key first stops the recursion from looping when entries link
                    // back to each other.
                    linked.Add(linkedKey);
                    // Finds the cause's link for the linked entry's repository.
                    RepositoryConceptLink link = cause.RepositoryConceptLinks.Links.FirstOrDefault(item => GuidHelper.IsEqual(item.RepositoryId, linkedKey.RepositoryId));
                    // The origin repository is skipped so its locked link is never overwritten by
                    // a linked entry.
                    if (link != null && !GuidHelper.IsEqual(link.RepositoryId, repositoryId))
                    {
                        // Links reached through propagation are unlocked: they follow the locked
                        // entry rather than owning the cause.
                        link.IsLocked = false;
                        // Stores the linked entry's key on the link.
                        link.Key = linkedKey;
                        // Get the repository treatment
                        BusinessResult<RepositoryCullingCause> brRepositoryCause = InstanceFor<RepositoryCullingCauseDataProvider>().LoadEntity(linkedKey);
                        // Load errors are shown, but the walk continues with the other keys.
                        CheckBusinessResult(brRepositoryCause);
                        // A linked entry that can't be loaded ends this branch of the walk.
                        if (brRepositoryCause.Value != null)
                        {
                            // Recurses with the linked entry's own inner links, sharing the same
                            // visited list, so links spread along the whole chain of entries.
                            this.UpdateLinkedRepositories(cause, brRepositoryCause.Value.InnerLinks, linked, repositoryId);
                        }
                    }
                }
            }
        }
        #endregion

        #region Override Method

        /// <summary>
        /// RepositoryUseRightType
        /// </summary>
        public RightType RepositoryUseRightType
        {
            // Loads repositories each time it is read, so the right follows the current repository
            // list.
            get
            {
                // Any load error is shown before the right is derived.
                var brRepositories = this.InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.CullingCause);
                this.CheckBusinessResult(brRepositories);
                // Visible only when at least one culling-cause repository loaded successfully;
                // failure or an empty list hides the repository command.
                return RightTypeHelper.VisibilityToRightType(brRepositories.IsSuccess && brRepositories.Value != null && brRepositories.Value.Count > 0);
            }
        }

        /// <summary>
        /// Load the list to display in a new filled list
        /// </summary>
        /// <returns>BusinessResult plus new full list</returns>
        protected override BusinessResult<IList<CullingCause>> Load()
        {
            // Create BusinessResult
            BusinessResult<IList<CullingCause>> br = new BusinessResult<IList<CullingCause>>();

            // Load Culling cause list
            BusinessResult<List<CullingCause>> brCullingCauses = ServiceProviderHelper<ICullingCauseService>.Instance.LoadCullingCauses(CurrentNavigationContext.FarmId.Value, CullingCausePart.Details);
            // Errors of the cause load carry into the returned result.
            br.Merge(brCullingCauses);

            // Repositories are only loaded when the causes loaded.
            if (br.IsSuccess)
            {
                // Load all repositories of the culling cause nature
                var brRepositories = InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.CullingCause);
                // A repository load error also carries into the returned result.
                br.Merge(brRepositories);
                // Links are completed only when both loads succeeded.
                if (br.IsSuccess)
                {
                    foreach (CullingCause cause in brCullingCauses.Value)
                    {
                        // Completes each cause's links against every culling-cause repository so
                        // each repository can be shown per row.
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(brRepositories.Value, cause.RepositoryConceptLinks);
                    }
                }
            }

            // Register BusinessResult Value
            br.Value = brCullingCauses.Value;
            // The value is set even after a failure, so callers get whatever list the cause load
            // returned along with the errors.
            return br;
        }

        /// <summary>
        /// ToString override
        /// </summary>
        /// <param name="entity">entity</param>
        /// <returns>string return</returns>
        protected override string EntityToText(CullingCause entity)
        {
            // A null entity is an error here rather than being shown as empty text.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            // The text shown for a cause is its name.
            return entity.Name;
        }

        /// <summary> 
        /// Add data soit modification
        /// </summary>
        /// <param name="entity">Model CullingCause à ajouter</param>
        /// <returns>Résultat de la méthode sous forme d'une instance de BusinessResult</returns>
        protected override BusinessResult Add(CullingCause entity)
        {
            // The cause is saved for the current farm.
            BusinessResult br = ServiceProviderHelper<ICullingCauseService>.Instance.AddCullingCause(CurrentNavigationContext.FarmId.Value, entity);
            // Only single add mode puts the cause in the cache at once and tells listeners it was
            // added.
            if (br.IsSuccess && IsSingleAddMode)
            {
                // Adds the saved cause to the cache straight away, so it is there before the
                // background reload ends.
                InstanceFor<CullingCauseDataProvider>().AddToCache(entity);
                // Notifies subscribers of the added cause, together with the property that asked
                // for it.
                InstanceFor<UINotifier<UINotifierAddedEventArgs<CullingCause>>>(UINotifierDescriptions.CullingCauseAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<CullingCause> { Value = entity, PropertyCaller = AddPropertyCaller });
            }
            // Every successful add also starts a background reload of the farm's causes.
            if (br.IsSuccess)
            {
                // The reload runs in the background after the add.
                InstanceFor<CullingCauseDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            return br;
        }

        /// <summary> 
        /// Update data soit Create soit modification
        /// </summary>
        /// <param name="entity">Model CullingCause à modifier</param>
        /// <returns>Résultat de la méthode sous forme d'une instance de BusinessResult</returns>
        protected override BusinessResult Update(CullingCause entity)
        {
            // Updates the cause within the current farm's context.
            BusinessResult br = ServiceProviderHelper<ICullingCauseService>.Instance.UpdateCullingCause(CurrentNavigationContext.FarmId.Value, entity);
            // A successful update starts a background reload of the cached causes.
            if (br.IsSuccess)
            {
                InstanceFor<CullingCauseDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            return br;
        }

        /// <summary> 
        /// Delete data selected
        /// </summary>
        /// <param name="entities">Liste des éléments à supprimer</param>
        /// <returns>Résultat de la méthode sous forme d'une instance de BusinessResult</returns>
        protected override BusinessResult<IList<CullingCause>> Delete(IList<CullingCause> entities)
        {
            // The result value stays null when deletion fails or the service returns no ids.
            BusinessResult<IList<CullingCause>> br = new BusinessResult<IList<CullingCause>>();
            // Only ids are sent to the service.
            IEnumerable<Guid> ids = entities.Select<CullingCause, Guid>(entity => entity.Id);
            // The service answers with the ids it actually deleted.
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<ICullingCauseService>.Instance.DeleteCullingCauses(ids.ToList());
            // Deletion errors carry into the returned result.
            br.Merge(brDelete);
            // A successful delete starts a background reload of the cached causes.
            if (br.IsSuccess)
            {
                InstanceFor<CullingCauseDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            // Only the returned ids count as deleted.
            if (br.IsSuccess && brDelete.Value != null)
            {
                // Returns just the entities whose ids the service reported deleted; entities it
                // kept are left out.
                br.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }
            return br;
        }

        /// <summary>
        /// SelectionMode
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get
            {
                // Single add mode allows one selected row; otherwise rows can be selected in
                // extended mode.
                return IsSingleAddMode ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public InputCullingCauseModule()
            : this(UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// Secondary constructor with different options
        /// </summary>
        /// <param name="moduleOptions">Module options</param>
        public InputCullingCauseModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Process when the user interface of the module is initialized.
        /// </summary>
        public override void OnInitialized()
        {
            // Duplicate codes are checked before a code change is applied.
            CullingCauseView.CodeProperty.Changing += this.CodeProperty_Changing;
            // Duplicate names are checked the same way.
            CullingCauseView.NameProperty.Changing += this.NameProperty_Changing;
            // Configures the lookup opened from a link's key cell.
            LookupRepositoryCullingCauseModule.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += this.LookupRepositoryCullingCauseModule_Initialize;
            // Before a link's key changes: uniqueness checks and confirmation.
            RepositoryConceptLinkView.KeyProperty.Changing += this.KeyProperty_Changing;
            // After a link's key changes: attribute copy and link propagation.
            RepositoryConceptLinkView.KeyProperty.Changed += this.KeyProperty_Changed;
            // Before a link is locked: the same checks as a key change.
            RepositoryConceptLinkView.IsLockedProperty.Changing += this.IsLockedProperty_Changing;
            // After a link is locked: attributes are copied from its entry.
            RepositoryConceptLinkView.IsLockedProperty.Changed += this.IsLockedProperty_Changed;
            // The handlers are attached before the base initialization runs.
            base.OnInitialized();
        }

        /// <summary>
        /// CodeProperty_Changing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event parameters</param>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CullingCause, CullingCauseView, string> e)
        {
            // Every row except the edited one is compared with the proposed code.
            foreach (var item in CurrentItems)
            {
                // Rows are told apart by id, so the edited row never clashes with itself.
                if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id) && POStringHelper.AreEqual(item.Code, e.ProposedValue))
                {
                    CullingCause entity = e.EntityView.Entity;
                    // Flags the code as already used; the change itself is not cancelled here.
                    e.EntityView.CheckBusinessError<string>(() => entity.Code, BusinessErrorKindsCore.CullingCauseCodeAllreadyUsed, "Core.Breeding.Errors.CodeAllreadyExists", e.ProposedValue);
                    // One clash is enough; the first one is reported.
                    return;
                }
            }
        }

        /// <summary>
        /// NameProperty_Changing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event parameters</param>
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CullingCause, CullingCauseView, string> e)
        {
            // Same rule as for codes, applied to names.
            foreach (var item in CurrentItems)
            {
                if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id) && POStringHelper.AreEqual(item.Name, e.ProposedValue))
                {
                    CullingCause entity = e.EntityView.Entity;
                    e.EntityView.CheckBusinessError<string>(() => entity.Name, BusinessErrorKindsCore.CullingCauseNameAllreadyUsed, "Core.Breeding.Errors.NameAllreadyExists", e.ProposedValue);
                    return;
                }
            }
        }

        /// <summary>
        /// KeyProperty_Changing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event parameters</param>
        private void KeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            // Only a locked link can take over the row's values, so only such changes are checked.
            if (e.EntityView.IsLocked.Value)
            {
                // Clearing the key needs no check.
                if (e.ProposedValue.HasValue)
                {
                    // Get the repository treatment
                    BusinessResult<RepositoryCullingCause> brRepositoryCause = InstanceFor<RepositoryCullingCauseDataProvider>().LoadEntity(e.ProposedValue.Value);
                    // Load errors are shown; an entry that can't be loaded is accepted without
                    // checks.
                    CheckBusinessResult(brRepositoryCause);
                    // A missing entry skips the checks and the confirmation.
                    if (brRepositoryCause.Value != null)
                    {
                        // check if repository already exist
                        if (CurrentItems.Any(item => !ReferenceEquals(item, CurrentItems.CurrentItem) &&
                            POStringHelper.AreEqual(item.Code, brRepositoryCause.Value.Code)))
                        {
                            // Another row already has the entry's code: warn and keep the old key.
                            DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCullingCauseForm.RepositoryCodeAlreadyUsed", brRepositoryCause.Value.Code));
                            // Cancelling keeps the link's previous key.
                            e.CancelValue = true;
                            return;
                        }

                        // check if repository already exist
                        if (CurrentItems.Any(item => !ReferenceEquals(item, CurrentItems.CurrentItem) &&
                            POStringHelper.AreEqual(item.Name, brRepositoryCause.Value.Name)))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCullingCauseForm.RepositoryNameAlreadyUsed", brRepositoryCause.Value.Name));
                            e.CancelValue = true;
                            return;
                        }

                        // Ask confirmation
                        string confirmMessage = ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCullingCauseForm.RepositoryLocked", CurrentItems.CurrentItem.Code, brRepositoryCause.Value.Code);
                        // Otherwise the user confirms that the current row's code is replaced by
                        // the entry's; anything but OK cancels the change.
                        e.CancelValue = (DialogBox.Confirm(confirmMessage) != MessageBoxResult.OK);
                    }
                }
            }
        }

        /// <summary>
        /// KeyProperty_Changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event parameters</param>
        private void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            // A locked link's entry becomes the source of the row's code, name, family and
            // boar/sow use.
            if (e.EntityView.IsLocked.Value)
            {
                // Without a key there is nothing to copy.
                if (e.CurrentValue.HasValue)
                {
                    // Get the repository treatment
                    BusinessResult<RepositoryCullingCause> brRepositoryCause = InstanceFor<RepositoryCullingCauseDataProvider>().LoadEntity(e.CurrentValue.Value);
                    CheckBusinessResult(brRepositoryCause);
                    // Copies the entry's attributes into the current row.
                    this.UpdateMaximalAttributes(brRepositoryCause.Value);
                }
            }

            // Linked entries are propagated even for unlocked links, as long as the row has no
            // locked link to lead.
            if (e.CurrentValue.HasValue)
            {
                // A locked link always propagates; an unlocked one propagates only when no link of
                // the row is locked.
                if (e.EntityView.IsLocked.Value || !CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                {
                    // Get the repository treatment
                    BusinessResult<RepositoryCullingCause> brRepositoryCause = InstanceFor<RepositoryCullingCauseDataProvider>().LoadEntity(e.CurrentValue.Value);
                    // A missing entry propagates nothing.
                    if (brRepositoryCause.Value != null)
                    {
                        // Fills the row's other links from the entry's inner links.
                        CurrentItems.CurrentItem.RepositoryConceptLinks.UpdateLinkedRepositories(e.CurrentValue.Value, brRepositoryCause.Value.InnerLinks);
                    }
                }
            }
        }

        /// <summary>
        /// IsLockedProperty_Changing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event parameters</param>
        private void IsLockedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
        {
            // Only locking needs checks; unlocking is always accepted.
            if (e.ProposedValue.Value)
            {
                // Get the repository treatment
                BusinessResult<RepositoryCullingCause> brRepositoryCause = InstanceFor<RepositoryCullingCauseDataProvider>().LoadEntity(e.EntityView.Key.Value);
                // Load errors are shown before the checks.
                CheckBusinessResult(brRepositoryCause);
                if (brRepositoryCause.Value != null)
                {
                    // check if repository already exist
                    if (CurrentItems.Any(item => !ReferenceEquals(item, CurrentItems.CurrentItem) &&
                        POStringHelper.AreEqual(item.Code, brRepositoryCause.Value.Code)))
                    {
                        // Another row already has the entry's code: warn and cancel the lock.
                        DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCullingCauseForm.RepositoryCodeAlreadyUsed", brRepositoryCause.Value.Code));
                        // Cancelling leaves the link unlocked.
                        e.CancelValue = true;
                        return;
                    }

                    // check if repository already exist
                    if (CurrentItems.Any(item => !ReferenceEquals(item, CurrentItems.CurrentItem) &&
                        POStringHelper.AreEqual(item.Name, brRepositoryCause.Value.Name)))
                    {
                        // Another row already has the entry's name: warn and cancel the lock.
                        DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCullingCauseForm.RepositoryNameAlreadyUsed", brRepositoryCause.Value.Name));
                        e.CancelValue = true;
                        return;
                    }

                    // Ask confirmation
                    string confirmMessage = ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCullingCauseForm.RepositoryLocked", CurrentItems.CurrentItem.Code, brRepositoryCause.Value.Code);
                    // Locking replaces the current row's values, so it needs confirmation;
                    // anything but OK cancels.
                    e.CancelValue = (DialogBox.Confirm(confirmMessage) != MessageBoxResult.OK);
                }
            }
        }

        /// <summary>
        /// IsLockedProperty_Changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event parameters</param>
        private void IsLockedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
        {
            // Only locking copies attributes; unlocking leaves the row as it is.
            if (e.CurrentValue.Value)
            {
                // Get the repository treatment
                BusinessResult<RepositoryCullingCause> brRepositoryCause = InstanceFor<RepositoryCullingCauseDataProvider>().LoadEntity(e.EntityView.Key.Value);
                CheckBusinessResult(brRepositoryCause);
                // Copies the locked entry's attributes into the current row.
                this.UpdateMaximalAttributes(brRepositoryCause.Value);
            }
        }

        /// <summary>
        /// UpdateMaximalAttributes
        /// </summary>
        /// <param name="repositoryCause">repository cause</param>
        private void UpdateMaximalAttributes(RepositoryCullingCause repositoryCause)
        {
            // Collects every error of the family lookup so one check decides whether the row is
            // updated.
            BusinessResult br = new BusinessResult();
            // A null entry leaves the row untouched.
            if (repositoryCause != null)
            {
                // CASE FAMILY : culling cause stage
                if (repositoryCause.FamilyId.HasValue)
                {
                    // The repository family is resolved to a farm family of the same name, as in
                    // the repository-use command.
                    var brRepositoryCauseFamily = InstanceFor<RepositoryCullingCauseFamilyDataProvider>().LoadRepositoryCullingCauseFamily(repositoryCause.FamilyId.Value);
                    // A failed family load blocks the copy below.
                    br.Merge(brRepositoryCauseFamily);
                    if (brRepositoryCauseFamily.IsSuccess && brRepositoryCauseFamily.Value != null)
                    {
                        // Try to find a culling cause family with the same name
                        var brCullingCauseFamily = this.InstanceFor<CullingCauseFamilyDataProvider>().LoadCullingCauseFamily(brRepositoryCauseFamily.Value.Name);
                        // A failed farm family load blocks the copy too.
                        br.Merge(brCullingCauseFamily);
                        if (brCullingCauseFamily.IsSuccess)
                        {
                            // An existing farm family with that name is reused.
                            if (brCullingCauseFamily.Value != null)
                            {
                                // If the family culling cause exists : associate it
                                CurrentItems.CurrentItem.FamilyId = brCullingCauseFamily.Value.Id;
                            }
                            else
                            {
                                // If the family does not exist : add a new one
                                CullingCauseFamily cullingCauseFamily = new CullingCauseFamily
                                {
                                    Id = Guid.NewGuid(),
                                    Name = brRepositoryCauseFamily.Value.Name,
                                    Visible = true
                                };
                                // A missing farm family is created under the current farm.
                                br.Merge(ServiceProviderHelper<ICullingCauseFamilyService>.Instance.AddCullingCauseFamily(CurrentNavigationContext.FarmId.Value, cullingCauseFamily));
                                // The row points to the new family only if every step so far
                                // succeeded.
                                if (br.IsSuccess)
                                {
                                    // Preload the culling cause family
                                    this.InstanceFor<CullingCauseFamilyDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
                                    // Sets the row's family id to the new family.
                                    CurrentItems.CurrentItem.FamilyId = cullingCauseFamily.Id;
                                }
                            }
                        }
                    }
                }

                // CASE CODE
                CheckBusinessResult(br);
                // Code, name and boar/sow use are copied only when the family handling had no
                // error, so the row doesn't get half of the entry.
                if (br.IsSuccess)
                {
                    // Copies the entry's code into the current row.
                    CurrentItems.CurrentItem.Code = repositoryCause.Code;

                    // CASE NAME
                    CurrentItems.CurrentItem.Name = repositoryCause.Name;

                    // CASE IS USED FOR BOAR
                    CurrentItems.CurrentItem.IsUsedForBoar = repositoryCause.IsUsedForBoar;

                    // CASE IS USED FOR SOW
                    CurrentItems.CurrentItem.IsUsedForSow = repositoryCause.IsUsedForSow;
                }
            }
        }

        /// <summary>
        /// Repositories lookup form intialize event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void LookupRepositoryCullingCauseModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryCullingCauseParams> e)
        {
            // The lookup is opened from a link row; any other sender leaves the parameters as they
            // are.
            RepositoryConceptLinkView view = sender as RepositoryConceptLinkView;
            if (view != null)
            {
                // Searches only the repository of the link being edited.
                e.Params.RepositoryId = view.RepositoryId;

                // Clear codes and names
                e.Params.Code = String.Empty;
                // Clears earlier search text so the lookup starts unfiltered.
                e.Params.Name = String.Empty;
                // No utilization filter for key lookups.
                e.Params.Utilization = Utilization.Unknown;

                // The row-based filters need a current row with links.
                if(CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.RepositoryConceptLinks != null)
                {
                    // Utilization
                    e.Params.IsUsedOnlyForBoar = CurrentItems.CurrentItem.IsUsedForBoar.Value;
                    // Filters entries by the row's boar/sow use.
                    e.Params.IsUsedOnlyForSow = CurrentItems.CurrentItem.IsUsedForSow.Value;

                    // Elements to hide
                    e.Params.ElementsToHide.Clear();
                    // Elements to show
                    e.Params.ElementsToShow.Clear();

                    // A locked link may not take an entry already locked to another cause.
                    if (view.IsLocked.Value)
                    {
                        // Get the culling causes from database
                        BusinessResult<IEnumerable<CullingCause>> brCause = InstanceFor<CullingCauseDataProvider>().LoadCullingCauses();
                        // Load errors are shown; on failure nothing is hidden.
                        CheckBusinessResult(brCause);

                        // Hidden entries come from saved causes only.
                        if (brCause.IsSuccess)
                        {
                            // Unauthorized Element is Each elements of the view (entity saved in bdd) already associated to a LOCKED repository
                            foreach (CullingCause cause in brCause.Value)
                            {
                                // The current row's own entry stays selectable.
                                if (!GuidHelper.IsEqual(cause.Id, CurrentItems.CurrentItem.Id))
                                {
                                    // Get the link used
                                    var link = cause.RepositoryConceptLinks.Links.FirstOrDefault(entity => (GuidHelper.IsEqual(entity.RepositoryId, view.RepositoryId) && entity.IsLocked));
                                    if (link != null)
                                    {
                                        // Hides the entry another cause has locked in this
                                        // repository.
                                        e.Params.ElementsToHide.Add(link.Key.Value);
                                    }
                                }
                            }
                        }
                    }
                    else if (CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                    {
                        // For an unlocked link on a row with a locked link, the choice follows the
                        // locked entry.
                        RepositoryConceptLinkView repositoryLinkView = CurrentItems.CurrentItem.RepositoryConceptLinks.Links.FirstOrDefault(element => element.IsLocked.Value);
                        // Without a locked link view nothing is restricted.
                        if (repositoryLinkView != null)
                        {
                            // Get the repository culling cause
                            BusinessResult<RepositoryCullingCause> brRepositoryCause = InstanceFor<RepositoryCullingCauseDataProvider>().LoadEntity(repositoryLinkView.Key.Value);
                            // Load errors are shown; a missing entry leaves the list unrestricted.
                            CheckBusinessResult(brRepositoryCause);
                            if (brRepositoryCause.Value != null)
                            {
                                // Shows only the locked entry's inner links in this link's
                                // repository.
                                e.Params.ElementsToShow = brRepositoryCause.Value.InnerLinks.Where(element => GuidHelper.IsEqual(element.RepositoryId, view.RepositoryId)).ToList();
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
