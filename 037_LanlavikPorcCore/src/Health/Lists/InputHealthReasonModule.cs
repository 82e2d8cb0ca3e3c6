/*
 * Implements the list screen for entering and maintaining health reasons of the current farm, on
 * top of the generic input-list module, which calls the Load, Add, Update and Delete overrides and
 * relays each change to the health reason service. A repository command lets the user import
 * entries from external repositories: each picked entry becomes a new health reason whose link to
 * that repository is locked. Links in other repositories are filled in from the entry's inner
 * links. Property-change handlers registered in OnInitialized keep each item's name and family
 * aligned with its locked repository entry and refuse names used by other items. The static
 * FarmId, set during initialization, is the only farm context the static lookup initializer can
 * read.
 */
using Microsoft.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health.Lists.InputHealthReason;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Lists
{

    /// <summary>
    /// Module de saisie/visualisation des causes de réforme
    /// </summary>
    public class InputHealthReasonModule : POInputListModule<HealthReason, HealthReasonView>
    {

        /// <summary>
        /// Description du module
        /// </summary>
        public static readonly ModuleDescription<InputHealthReasonModule> InputHealthReasonModuleDescription = new ModuleDescription<InputHealthReasonModule>(ObjectScope.Module, POModuleOptions.SingleAddMode);

        /// <summary>
        /// ViewCommand pour l'action "Utilisation du référentiel"
        /// </summary>
        public static readonly ViewBase<ListOfEntities<HealthReason>>.ViewCommandProperty<InputHealthReasonModule> RepositoryUseCommandProperty =
            new ViewBase<ListOfEntities<HealthReason>>.ViewCommandProperty<InputHealthReasonModule>(
                "RepositoryUseCommand",
                RepositoryUseCommandProperty_Execute);

        /// <summary>
        /// Identifiant de l'élevage courant
        /// </summary>
        public static Guid FarmId { get; set; }

        /// <summary>
        /// Accès au ViewCommand pour l'action "Utilisation du référentiel"
        /// </summary>
        public ViewCommand RepositoryUseCommand
        {
            // Each read returns the command stored against the static property descriptor for this
            // module instance.
            get
            {
                return base.GetValue(RepositoryUseCommandProperty);
            }
        }

        /// <summary>
        /// In batch mode, pending edits must save before the lookup opens; if that save fails,
        /// nothing happens. Each selected repository key is loaded and sorted three ways. If an
        /// item already has that name and one of its links holds this key locked, the key is
        /// skipped without notice. If an item has that name without such a link, the key is refused
        /// and reported. Otherwise a new health reason is built. New reasons are then saved in one
        /// call and appended, or, in single-add mode, the last one built is copied onto the current
        /// item.
        /// </summary>
        private static void RepositoryUseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputHealthReasonModule> e)
        {
            //Vérification que les changements en cours sont sauvegardés avant l'ajout
            if (e.EntityView.IsSingleAddMode || e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // Multi-selection is switched on only outside single-add mode, so a single-add
                // session yields at most one key and one built entity.
                LookupHelper lookupHelper = LookupHelper.CreateHelper(e.EntityView);
                lookupHelper.KindId = "RepositoryHealthReasonLookup";
                // Hooks the static initializer so the lookup opens on the last repository used for
                // the farm, as returned by the health resource service.
                LookupRepositoryHealthReasonModule.LookupEvents[lookupHelper].Initialize += LookupRepositoryHealthReasonModuleHelper_Initialize;
                lookupHelper.SelectedKeys = new List<RepositoryConceptEntityKey>();
                lookupHelper.IsMultiSelection = !e.EntityView.IsSingleAddMode;

                // A cancelled dialog or an empty selection ends the command without changes.
                if (lookupHelper.ShowDialog() == DialogResult.Ok && lookupHelper.SelectedKeys.Count > 0)
                {
                    List<HealthReason> newEntities = new List<HealthReason>();
                    IEnumerable<HealthReasonView> healthReasons = new List<HealthReasonView>();
                    List<RepositoryHealthReason> repositoryHealthReasonsRefused = new List<RepositoryHealthReason>();
                    HealthReason newHealthReason = null;
                    // Reset for every key; it records whether an item with the same name already
                    // holds this exact key through a locked link.
                    bool isLocked;
                    foreach (RepositoryConceptEntityKey entityKey in lookupHelper.SelectedKeys)
                    {
                        isLocked = false;
                        // Load failures are reported through CheckBusinessResult, and the key is
                        // then skipped because IsSuccess is false.
                        BusinessResult<RepositoryHealthReason> brRepositoryHealthReason = e.EntityView.InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(entityKey);
                        e.EntityView.CheckBusinessResult(brRepositoryHealthReason);

                        if (brRepositoryHealthReason.IsSuccess)
                        {
                            // Where is evaluated lazily, so the name comparison runs against
                            // CurrentItems when Any and the loop below enumerate it.
                            healthReasons = e.EntityView.CurrentItems.Where(item => POStringHelper.AreEqual(item.Name, brRepositoryHealthReason.Value.Name));
                            //S'il existe déjà une cause de réforme avec le même nom
                            if (healthReasons != null && healthReasons.Any())
                            {
                                foreach (HealthReasonView epc in healthReasons)
                                {
                                    // Matches only a link whose key equals the selected key and
                                    // whose IsLocked is true; a null IsLocked counts as false.
                                    if (epc.RepositoryConceptLinks.Links.FirstOrDefault(entity => entity.Key.HasValue
                                                                                    && entity.Key.Equals(entityKey)
                                                                                    && entity.IsLocked.GetValueOrDefault()) != null)
                                    {
                                        isLocked = true;
                                        break;
                                    }
                                }

                                if (!isLocked)
                                {
                                    // A name clash with no locked link to this key is refused, and
                                    // the entry goes into the warning built after the loop.
                                    repositoryHealthReasonsRefused.Add(brRepositoryHealthReason.Value);
                                }
                            }
                            else
                            {
                                // Gets a fresh Id and starts out visible; in single-add mode the
                                // Id is later replaced by the current item's Id.
                                newHealthReason = new HealthReason
                                {
                                    Id = Guid.NewGuid(),
                                    Name = brRepositoryHealthReason.Value.Name,
                                    Visible = true,
                                };

                                //Gestion de la famille de cause de reforme
                                if (brRepositoryHealthReason.Value.HealthReasonFamilyId.HasValue)
                                {
                                    // The family is copied only when it loads; a failed or empty
                                    // load leaves HealthReasonFamilyId unset, and the new reason
                                    // is still created.
                                    BusinessResult<HealthReasonFamily> brHealthReasonFamily
                                        = e.EntityView.InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).LoadHealthReasonFamily(brRepositoryHealthReason.Value.HealthReasonFamilyId.Value);

                                    e.EntityView.CheckBusinessResult(brHealthReasonFamily);
                                    if (brHealthReasonFamily.IsSuccess && brHealthReasonFamily.Value != null)
                                    {
                                        newHealthReason.HealthReasonFamilyId = brHealthReasonFamily.Value.Id;
                                    }
                                }

                                //Gestion des liaisons
                                RepositoryKind kind = RepositoryKind.HealthReason;
                                BusinessResult<List<Repository>> brRepositories = e.EntityView.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(kind);
                                e.EntityView.CheckBusinessResult(brRepositories);
                                // Builds one empty link for each repository of the health reason
                                // kind, so that each repository has a link slot that can be filled
                                // below.
                                newHealthReason.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(brRepositories.Value);

                                if (brRepositories.IsSuccess)
                                {
                                    // Finds the slot for the repository the key came from; if no
                                    // slot matches, the new reason gets no locked link and no
                                    // inner links.
                                    RepositoryConceptLink entityLink = newHealthReason.RepositoryConceptLinks.Links.FirstOrDefault(link => GuidHelper.IsEqual(link.RepositoryId, entityKey.RepositoryId));

                                    if (entityLink != null)
                                    {
                                        // The originating link is locked to the picked key. The
                                        // entry's inner links then fill the other repositories'
                                        // slots as unlocked links. The list handed over starts
                                        // with this key, so it is not processed again.
                                        entityLink.IsLocked = true;
                                        entityLink.Key = entityKey;
                                        List<RepositoryConceptEntityKey> repositoryConceptEntityKeys = new List<RepositoryConceptEntityKey>();
                                        repositoryConceptEntityKeys.Add(entityKey);
                                        e.EntityView.UpdateLinkedRepositories(newHealthReason, brRepositoryHealthReason.Value.InnerLinks, repositoryConceptEntityKeys, entityKey.RepositoryId);
                                    }
                                }

                                // Added even when the family or repository loads failed, so the
                                // reason may be saved without those details.
                                newEntities.Add(newHealthReason);
                            }

                        }
                    }

                    //Sauvegarde
                    if (!e.EntityView.IsSingleAddMode)
                    {
                        // All new reasons go to the service in a single AddHealthReasons call for
                        // the current farm.
                        if (newEntities.Count > 0)
                        {
                            if (
                                e.EntityView.CheckBusinessResult(
                                    ServiceProviderHelper<IHealthReasonService>.Instance.AddHealthReasons(
                                        e.EntityView.CurrentNavigationContext.FarmId.Value, newEntities)))
                            {
                                // On success the health reason provider reloads asynchronously, so
                                // its data matches what was just saved.
                                e.EntityView.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).PreloadAsync(
                                    e.EntityView.CurrentNavigationContext.FarmId.Value);
                            }
                            else
                            {
                                // Clearing after a failed save means none of the unsaved reasons
                                // are appended to the list below, while the refusal warning is
                                // still shown.
                                newEntities.Clear();
                            }
                        }
                        string message = string.Empty;

                        // The warning text depends on the number refused: one refused entry uses a
                        // message carrying its name; two to five use a header, one tab-dash line
                        // per name, then a footer; six or more use a message carrying only the
                        // count. For example, three refused entries give the header plus three
                        // lines.
                        if (repositoryHealthReasonsRefused.Count != 0)
                        {
                            if (repositoryHealthReasonsRefused.Count == 1)
                            {
                                message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryOne1", repositoryHealthReasonsRefused[0].Name);
                            }
                            else if (repositoryHealthReasonsRefused.Count <= 5)
                            {
                                message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository1") + "\r\n"; ;
                                foreach (RepositoryHealthReason repositoryHealthReason in repositoryHealthReasonsRefused)
                                {
                                    message = message + "\t- " + repositoryHealthReason.Name + "\r\n";
                                }
                                message += ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository2");

                            }
                            else
                            {
                                message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryMore", repositoryHealthReasonsRefused.Count);
                            }

                            // Wrapped as a warning of the repository-concept-rejected kind, so it
                            // is shown through the usual business result handling.
                            BusinessResult result = new BusinessResult();
                            result.AddWarning(Lanlavik.Porc.Core.BusinessErrorKindsCore.RepositoryConceptRejected, message);
                            e.EntityView.CheckBusinessResult(result);
                        }

                        // Only reasons that were actually saved reach here, because a failed save
                        // cleared the list.
                        foreach (HealthReason healthReason in newEntities)
                        {
                            e.EntityView.CurrentEntities.Add(healthReason);
                        }

                        e.EntityView.CurrentItems.Refresh();
                    }
                    //Cas de l'utilisation du référentiel par un utilisateur
                    else
                    {
                        // newHealthReason holds the last entity built; it stays null when the one
                        // selected key was refused, skipped or failed to load, and nothing then
                        // changes.
                        if (newHealthReason != null && e.EntityView.CurrentItems.CurrentItem != null)
                        {
                            // Keeps the current item's identity, so copying values updates that
                            // row rather than introducing a different entity.
                            newHealthReason.Id = e.EntityView.CurrentItems.CurrentItem.Id;
                            foreach (RepositoryConceptLink repositoryConceptLink in e.EntityView.CurrentItems.CurrentItem.Entity.RepositoryConceptLinks.Links)
                            {
                                // Links without a key get a default key before the values are
                                // copied onto the item.
                                if (!repositoryConceptLink.Key.HasValue)
                                {
                                    repositoryConceptLink.Key = new RepositoryConceptEntityKey();
                                }
                            }

                            e.EntityView.CurrentItems.CurrentItem.SetValues(newHealthReason, true);
                            // Raises the IsLocked change for the first link only after all values
                            // are copied.
                            e.EntityView.CurrentItems.CurrentItem.RepositoryConceptLinks.Links[0].RaisePropertyChangedIsLocked();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialisation de la vue des referentiels avec les critères pré-configurés
        /// </summary>
        private static void LookupRepositoryHealthReasonModuleHelper_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryHealthReasonParams> e)
        {
            // Static lookup hook reading the static FarmId. The last repository used for the farm
            // is preselected only when the call succeeds and returns a non-empty id; otherwise the
            // lookup keeps its default repository.
            BusinessResult<Guid> br = ServiceProviderHelper<IHealthResourceService>.Instance.LoadLastHealthRepository(FarmId, RepositoryKind.HealthReason);
            if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(br.Value))
            {
                e.Params.RepositoryId = br.Value;
            }
        }

        /// <summary>
        /// Recursively fills unlocked links from repository inner links. The linked list serves as
        /// the visited set, so each key is processed once and cycles between entries end. The
        /// originating repository is never overwritten, so its locked link stays as set by the
        /// caller.
        /// </summary>
        private void UpdateLinkedRepositories(HealthReason healthReason, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
        {
            // Keeps only inner links whose repository appears once in this list. For example, with
            // A and B in repository R1 and C in R2, only C is kept, because R1 has two candidates.
            IEnumerable<RepositoryConceptEntityKey> unlocked = innerLinks.Where(innerLink => !innerLinks.Exists(link => (link.Id != innerLink.Id) && (link.RepositoryId == innerLink.RepositoryId)));

            // With no single-candidate links there is nothing to propagate, and the recursion
            // stops.
            if (unlocked.IsEmpty())
            {
                return;
            }

            foreach (RepositoryConceptEntityKey linkedKey in unlocked)
            {
                if (!linked.Contains(linkedKey))
                {
                    linked.Add(linkedKey);
                    // Takes the health reason's slot for the inner link's repository; if there is
                    // no slot, the key is still marked as visited, but nothing is set.
                    RepositoryConceptLink entiyLink = healthReason.RepositoryConceptLinks.Links.FirstOrDefault(link => GuidHelper.IsEqual(link.RepositoryId, linkedKey.RepositoryId));

                    if (entiyLink != null && !GuidHelper.IsEqual(entiyLink.RepositoryId, repositoryId))
                    {
                        entiyLink.IsLocked = false;
                        entiyLink.Key = linkedKey;
                        // The linked entry is loaded so that its own inner links can fill the
                        // remaining repositories, following the chain one level further.
                        BusinessResult<RepositoryHealthReason> br = InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(linkedKey);
                        CheckBusinessResult(br);
                        if (br.IsSuccess && br != null)
                        {
                            UpdateLinkedRepositories(healthReason, br.Value.InnerLinks, linked, repositoryId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Type de droit utilisation requis pour utiliser l'action sur les referentiels
        /// </summary>
        public RightType RepositoryUseRightType
        {
            get
            {
                // Read at each access: the repositories of the health reason kind are loaded, and
                // the right is visible only when the load succeeds with at least one repository.
                BusinessResult<List<Repository>> brRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.HealthReason);
                CheckBusinessResult(brRepositories);
                return RightTypeHelper.VisibilityToRightType(brRepositories.IsSuccess && brRepositories.Value != null && brRepositories.Value.Count > 0);
            }
        }

        /// <summary>
        /// Property qui sera positionnée lors d'un ajout depuis l'extérieur du module afin de retourner la propriété qui à appellée le module
        /// </summary>
        public IInputPropertyDescriptor AddPropertyCaller { get; set; }
        
        /// <summary>
        /// Property qui sera positionnée lors d'un ajout depuis l'extérieur du module afin de retourner l'objet qui à appellée le module
        /// </summary>
        public object AddSourceCaller { get; set; }

        /// <summary>
        /// Charge les éléments de la liste
        /// </summary>
        protected override BusinessResult<IList<HealthReason>> Load()
        {
            // Reasons are loaded for the farm in the navigation context, which must have a value
            // for the cast to succeed.
            BusinessResult<IList<HealthReason>> result = new BusinessResult<IList<HealthReason>>();
            IHealthReasonService healthReasonService = ServiceProviderHelper<IHealthReasonService>.Instance;
            BusinessResult<List<HealthReason>> brHealthReasons = healthReasonService.LoadHealthReasons((Guid) CurrentNavigationContext.FarmId);
            result.Merge(brHealthReasons);

            if (result.IsSuccess)
            {
                RepositoryDataProvider dataProvider = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description);
                RepositoryKind kind = RepositoryKind.HealthReason;
                // The repository list is loaded only when the reasons loaded, and links are
                // completed only when both loads succeeded.
                BusinessResult<List<Repository>> brRepositories = dataProvider.LoadRepositories(kind);
                result.Merge(brRepositories);
                if (result.IsSuccess)
                {
                    foreach (HealthReason entity in brHealthReasons.Value)
                    {
                        // Each reason's links are completed against the known repositories so the
                        // grid can show them; this happens before the list is returned.
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(brRepositories.Value, entity.RepositoryConceptLinks);
                    }
                }
            }

            // The value is assigned even when a merge failed; errors travel in the merged result.
            result.Value = brHealthReasons.Value;
            return result;
        }

        /// <summary>
        /// Ajout en base de l'élément en paramètre
        /// </summary>
        protected override BusinessResult Add(HealthReason entity)
        {
            // Only in single-add mode is the new reason pushed into the provider cache and
            // announced with the calling property and source. This lets the screen that opened
            // this module pick up the new value.
            BusinessResult result = ServiceProviderHelper<IHealthReasonService>.Instance.AddHealthReason((Guid) CurrentNavigationContext.FarmId, entity);
            if (result.IsSuccess && IsSingleAddMode)
            {
                InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).AddToCache(entity);
                InstanceFor<UINotifier<UINotifierAddedEventArgs<HealthReason>>>(UINotifierDescriptions.HealthReasonAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<HealthReason>() { Value = entity, PropertyCaller = AddPropertyCaller, SourceCaller = AddSourceCaller});
            }
            if (result.IsSuccess)
            {
                // Every successful add reloads the provider in the background, in both modes.
                this.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return result;
        }

        /// <summary>
        /// Mise à jour en base de l'élément en paramètre
        /// </summary>
        /// <param name="entity">l'élément à mettre à jour</param>
        /// <returns>Résultat métier</returns>
        protected override BusinessResult Update(HealthReason entity)
        {
            // The provider is reloaded only after a successful update, so a failed update leaves
            // the cached data unchanged.
            BusinessResult result = ServiceProviderHelper<IHealthReasonService>.Instance.UpdateHealthReason((Guid)CurrentNavigationContext.FarmId, entity);
            if (result.IsSuccess)
            {
                this.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return result;
        }

        /// <summary>
        /// Suppression en base des éléments en paramètre
        /// </summary>
        /// <param name="entities">Liste des éléments à supprimer</param>
        /// <returns>Liste des éléments supprimés</returns>
        protected override BusinessResult<IList<HealthReason>> Delete(IList<HealthReason> entities)
        {
            BusinessResult<IList<HealthReason>> result = new BusinessResult<IList<HealthReason>>();
            IEnumerable<Guid> ids = entities.Select(entity => entity.Id);
            // The service returns the ids it actually deleted, which can be fewer than the ids
            // requested.
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<IHealthReasonService>.Instance.DeleteHealthReasons(ids.ToList());
            result.Merge(brDelete);
            if (result.IsSuccess)
            {
                this.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            if (result.IsSuccess && brDelete.Value != null)
            {
                // Returns only the entities whose id was reported deleted. For example, if ids 1,
                // 2 and 3 are sent and only 1 and 3 come back, entity 2 stays out of the returned
                // list.
                result.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }

            return result;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null entity; otherwise returns the name, which may
        /// itself be null.
        /// </summary>
        protected override string EntityToText(HealthReason entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            return entity.Name;
        }

        /// <summary>
        /// Accesseur pour le mode de sélection de la grille
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get
            {
                // Single-add mode restricts the grid to one selected row; otherwise extended
                // selection allows several.
                return IsSingleAddMode ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
            }
        }

        /// <summary>
        /// The parameterless constructor uses item save mode.
        /// </summary>
        public InputHealthReasonModule() : this(UIListModuleOptions.ItemSaveMode)
        {
        }

        public InputHealthReasonModule(params UIModuleOption[] moduleOptions) : base(moduleOptions)
        {
        }

        /// <summary>
        /// Attaches the name, key and lock handlers before base initialization. It also copies the
        /// farm id into the static FarmId, using Guid.Empty when the navigation context has none.
        /// </summary>
        public override void OnInitialized()
        {
            HealthReasonView.NameProperty.Changing += NameProperty_Changing;

            // The lookup opened from a link's key cell is initialized per link by
            // InputHealthReasonModule_Initialize.
            LookupRepositoryHealthReasonModule.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += InputHealthReasonModule_Initialize;
            RepositoryConceptLinkView.KeyProperty.Changing += KeyProperty_Changing;
            RepositoryConceptLinkView.KeyProperty.Changed += KeyProperty_Changed;
            RepositoryConceptLinkView.IsLockedProperty.Changing += IsLockedProperty_Changing;
            RepositoryConceptLinkView.IsLockedProperty.Changed += IsLockedProperty_Changed;
            FarmId = CurrentNavigationContext.FarmId.GetValueOrDefault();
            base.OnInitialized();
        }

        /// <summary>
        /// After a link becomes locked, the entry behind its key is loaded and its family and name
        /// are copied onto the current item. The Changing handler has already vetted the entry by
        /// then.
        /// </summary>
        private void IsLockedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
        {
            if (e.CurrentValue.Value)
            {
                BusinessResult<RepositoryHealthReason> br = InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
                CheckBusinessResult(br);
                UpdateMaximalAttributes(br.Value);
            }
        }

        /// <summary>
        /// Locking a link is refused when another item already carries the entry's name, with a
        /// warning. Otherwise the user must confirm the lock, and any answer but OK cancels it.
        /// Unlocking is never questioned.
        /// </summary>
        private void IsLockedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
        {
            if (e.ProposedValue.Value)
            {
                BusinessResult<RepositoryHealthReason> brRepositoryHealthReason = InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
                CheckBusinessResult(brRepositoryHealthReason);

                if (brRepositoryHealthReason.Value != null)
                {
                    // Compares against every item except the current one, so relocking an item
                    // that already carries the name is not a clash.
                    if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryHealthReason.Value.Name)))
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthReasonForm.RepositoryNameAlreadyUsed", brRepositoryHealthReason.Value.Name));
                        e.CancelValue = true;
                    }
                    else
                    {
                        string message = ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthReasonForm.RepositoryLocked", CurrentItems.CurrentItem.Name, brRepositoryHealthReason.Value.Name);
                        e.CancelValue = DialogBox.Confirm(message) != MessageBoxResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// After a key changes, a locked link copies the entry's family and name onto the item. An
        /// unlocked link only fills the family, and only if the item has none yet, so a chosen
        /// family is kept.
        /// </summary>
        private void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            if (e.CurrentValue.HasValue)
            {
                BusinessResult<RepositoryHealthReason> brRepositoryHealthReason = InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(e.CurrentValue.Value);
                CheckBusinessResult(brRepositoryHealthReason);
                if (e.EntityView.IsLocked.Value)
                {
                    CheckBusinessResult(brRepositoryHealthReason);
                    UpdateMaximalAttributes(brRepositoryHealthReason.Value);
                }
                else
                {
                    if (brRepositoryHealthReason.Value.HealthReasonFamilyId.HasValue && CurrentItems.CurrentItem.HealthReasonFamilyId.IsNullOrEmpty())
                    {
                        BusinessResult<HealthReasonFamily> brHealthReasonFamily = InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).LoadHealthReasonFamily(brRepositoryHealthReason.Value.HealthReasonFamilyId.Value);
                        if (brHealthReasonFamily.IsSuccess && brHealthReasonFamily.Value != null)
                        {
                            CurrentItems.CurrentItem.HealthReasonFamilyId = brHealthReasonFamily.Value.Id;
                        }
                        CheckBusinessResult(brHealthReasonFamily);
                    }
                }
            }

            //Ajout des liens liés au niveau de l'item
            if (e.CurrentValue.HasValue)
            {
                // Inner links are propagated from a locked link, or from any link while the item
                // has no locked link, so an unlocked link cannot replace links derived from the
                // item's locked one.
                if (e.EntityView.IsLocked.Value || !CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                {
                    BusinessResult<RepositoryHealthReason> brRepositoryHealthReason = InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(e.CurrentValue.Value);
                    if (brRepositoryHealthReason.Value != null)
                    {
                        CurrentItems.CurrentItem.RepositoryConceptLinks.UpdateLinkedRepositories(e.CurrentValue.Value, brRepositoryHealthReason.Value.InnerLinks);
                    }
                }
            }
        }

        /// <summary>
        /// The name check and confirmation run only on locked links with a new key; changes on
        /// unlocked links, or clearing a key, pass without a prompt.
        /// </summary>
        private void KeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            if (e.EntityView.IsLocked.Value)
            {
                if (e.ProposedValue.HasValue)
                {
                    BusinessResult<RepositoryHealthReason> brRepositoryHealthReason = InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(e.ProposedValue.Value);
                    CheckBusinessResult(brRepositoryHealthReason);

                    if (brRepositoryHealthReason.Value != null)
                    {
                        if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryHealthReason.Value.Name)))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthReasonForm.RepositoryNameAlreadyUsed", brRepositoryHealthReason.Value.Name));
                            e.CancelValue = true;
                        }
                        else
                        {
                            string message = ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthReasonForm.RepositoryLocked", CurrentItems.CurrentItem.Name, brRepositoryHealthReason.Value.Name);
                            e.CancelValue = DialogBox.Confirm(message) != MessageBoxResult.OK;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the key lookup for one link cell, limited to that link's repository and the
        /// reform utilization, with an empty name filter. The hide and show lists are cleared on
        /// each opening so earlier filters do not carry over.
        /// </summary>
        private void InputHealthReasonModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryHealthReasonParams> e)
        {
            RepositoryConceptLinkView view = sender as RepositoryConceptLinkView;
            if (view != null)
            {
                e.Params.RepositoryId = view.RepositoryId;
                e.Params.Name = string.Empty;
                e.Params.Utilization = Utilization.Reform;

                if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.RepositoryConceptLinks != null)
                {
                    e.Params.ElementsToHide.Clear();
                    e.Params.ElementsToShow.Clear();
                    // For a locked link, entries that another reason has already locked in this
                    // repository are hidden, so one entry is locked to at most one reason.
                    if (view.IsLocked.Value)
                    {
                        //Il faut cacher les cause de reforme qui son déjà liées par un lien immutable sur le référentiel
                        BusinessResult<IEnumerable<HealthReason>> brHealthReasons = InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReasons();
                        CheckBusinessResult(brHealthReasons);
                        if (brHealthReasons.IsSuccess)
                        {
                            foreach (HealthReason entity in brHealthReasons.Value)
                            {
                                if (!GuidHelper.IsEqual(entity.Id, CurrentItems.CurrentItem.Id))
                                {
                                    RepositoryConceptLink entityLink = entity.RepositoryConceptLinks.Links.FirstOrDefault(entityInput => GuidHelper.IsEqual(entityInput.RepositoryId, view.RepositoryId) && entityInput.IsLocked);
                                    if (entityLink != null)
                                    {
                                        e.Params.ElementsToHide.Add(entityLink.Key.Value);
                                    }
                                }
                            }
                        }
                    }
                    else if (CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                    {
                        // For an unlocked link on an item that has a locked link, only the locked
                        // entry's inner links in this repository are offered.
                        RepositoryConceptLinkView linkRepositoryView = CurrentItems.CurrentItem.RepositoryConceptLinks.Links.FirstOrDefault(element => element.IsLocked.Value);

                        if (linkRepositoryView != null)
                        {
                            BusinessResult<RepositoryHealthReason> brRepositoryHealthReason = InstanceFor<RepositoryHealthReasonDataProvider>(RepositoryHealthReasonDataProvider.Description).LoadEntity(linkRepositoryView.Key.Value);
                            CheckBusinessResult(brRepositoryHealthReason);

                            if (brRepositoryHealthReason.Value != null)
                            {                      
                                e.Params.ElementsToShow = brRepositoryHealthReason.Value.InnerLinks.Where(element => GuidHelper.IsEqual(element.RepositoryId, view.RepositoryId)).ToList();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports a name-already-used error on the item when any other row has an equal name. It
        /// stops at the first match and does not cancel the change.
        /// </summary>
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<HealthReason, HealthReasonView, string> e)
        {
            foreach (HealthReasonView item in CurrentItems)
            {
                if ((item.Id != e.EntityView.Id) && POStringHelper.AreEqual(item.Name, e.ProposedValue))
                {
                    HealthReason entity = e.EntityView.Entity;
                    e.EntityView.CheckBusinessError(() => entity.Name, BusinessErrorKindsCore.Health.HealthReasonNameAllreadyUsed, "Core.Health.Lists.InputHealthReasonForm.NameAllreadyExists", e.ProposedValue);
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the repository entry's family and name onto the current item; a null entry
        /// changes nothing. The name is written only when the family load, if there was one,
        /// succeeded; an entry without a family always writes its name.
        /// </summary>
        private void UpdateMaximalAttributes(RepositoryHealthReason repositoryHealthReason)
        {
            BusinessResult result = new BusinessResult();
            if (repositoryHealthReason != null)
            {
                if (repositoryHealthReason.HealthReasonFamilyId.HasValue)
                {
                    BusinessResult<HealthReasonFamily> brHealthReasonFamily = InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).LoadHealthReasonFamily(repositoryHealthReason.HealthReasonFamilyId.Value);
                    result.Merge(brHealthReasonFamily);
                    if (brHealthReasonFamily.IsSuccess && brHealthReasonFamily.Value != null)
                    {
                        CurrentItems.CurrentItem.HealthReasonFamilyId = brHealthReasonFamily.Value.Id;
                    }
                    CheckBusinessResult(result);
                }

                if (result.IsSuccess)
                {
                    CurrentItems.CurrentItem.Name = repositoryHealthReason.Name;
                }
            }
        }

    }

}
