/*
 * Drives a farm's covering-type list screen, where each covering type can be tied to entries in
 * "DestinationType" repositories through repository concept links. The repository-use command
 * opens a lookup of repository covering types. For each chosen key it either builds a new covering
 * type, with its links filled in by walking the entries' inner links, or rejects it when the code
 * or name is already taken. In multi-add mode the new items are saved as a batch and appended to
 * the list; in single-add mode the last one is copied onto the current item. Each constructed
 * instance hooks handlers to static property and lookup events; these check code and name
 * uniqueness, ask before locking a link, and copy the locked entry's code, name and boar origin
 * onto the current item. The base list module calls the Load, Add, Update and Delete overrides,
 * which go to the covering-type service and then reload the farm's covering-type cache.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Lists.InputCoveringType;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Rights;
    using Lanlavik.Porc.Common.Repositories;
    using Microsoft.Windows.Controls;

    /// <summary>
    /// Covering types input module.
    /// </summary>
    public class InputCoveringTypeModule : POInputListModule<CoveringType, CoveringTypeView>
    {
        /// <summary>
        /// Description of the module
        /// </summary>
        public static readonly ModuleDescription<InputCoveringTypeModule> InputCoveringTypeModuleDescription =
            new ModuleDescription<InputCoveringTypeModule>(ObjectScope.Manager, POModuleOptions.SingleAddMode);

        /// <summary>
        /// Use repository commande
        /// </summary>
        public static readonly ViewCommandProperty<InputCoveringTypeModule> RepositoryUseCommandProperty = new ViewCommandProperty<InputCoveringTypeModule>("RepositoryUseCommand", RepositoryUseCommandProperty_Execute);

        /// <summary>
        /// Gets or sets the adds the property caller.
        /// </summary>
        /// <value>
        /// The add property caller.
        /// </value>
        public Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor AddPropertyCaller { get; set; }

        /// <summary>
        /// Gets or sets the add source caller.
        /// </summary>
        /// <value>
        /// The add source caller.
        /// </value>
        public object AddSourceCaller { get; set; }

        /// <summary>
        /// Gets the repository use command.
        /// </summary>
        /// <value>
        /// The repository use command.
        /// </value>
        public ViewCommand RepositoryUseCommand
        {
            // Resolves the command registered in RepositoryUseCommandProperty, whose execution
            // runs RepositoryUseCommandProperty_Execute with this module as the entity view.
            get { return GetValue(RepositoryUseCommandProperty); }
        }

        /// <summary>
        /// Repositories the use command property_ execute.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private static void RepositoryUseCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<InputCoveringTypeModule> e)
        {
            // In multi-add mode, pending edits are saved first and the import is abandoned if that
            // save reports failure; single-add mode skips the save and works on the item being
            // added.
            if (!e.EntityView.IsSingleAddMode && !e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                return;
            }

            // The lookup helper is built for this module, and KindId picks the repository
            // covering-type lookup it shows.
            LookupHelper lookupHelper = LookupHelper.CreateHelper(e.EntityView);
            lookupHelper.KindId = "RepositoryCoveringTypeLookup";

            // Hooks static lookup events: one keyed by this helper presets the repository filter
            // to the last used repository, the other keyed by the RepositoryId parameter limits
            // the repository picker to DestinationType repositories.
            UILookupModuleBase<LookupRepositoryCoveringTypeModule, RepositoryCoveringType, RepositoryCoveringTypeView, RepositoryConceptEntityKey, RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView>.LookupEvents[lookupHelper].Initialize += LookupRepositoryCoveringType_Initialize;
            UILookupModuleBase<LookupRepositoryModule, Repository, EntityViewBase<Repository>, Guid, RepositoryParams, EntityViewBase<RepositoryParams>>.LookupEvents[RepositoryCoveringTypeParamsView.RepositoryIdProperty].Initialize += LookupRepositoryCoveringTypeKind_Initialize;

            // Starts with nothing preselected; multi-selection is allowed only outside single-add
            // mode, so single-add returns at most one key.
            lookupHelper.SelectedKeys = new List<RepositoryConceptEntityKey>();
            lookupHelper.IsMultiSelection = !e.EntityView.IsSingleAddMode;

            // Nothing happens when the dialog is cancelled or closed with an empty selection.
            if (lookupHelper.ShowDialog() == DialogResult.OK && lookupHelper.SelectedKeys.Count > 0)
            {
                BusinessResult brAdd = new BusinessResult();
                List<CoveringType> addedItems = new List<CoveringType>();
                IEnumerable<CoveringTypeView> coveringTypeViews = new List<CoveringTypeView>();
                List<RepositoryCoveringType> rejectedRepositoryCoveringTypes = new List<RepositoryCoveringType>();
                // Declared outside the loop so that after it ends it holds the last covering type
                // created, which the single-add branch copies onto the current item.
                CoveringType coveringType = null;
                foreach (RepositoryConceptEntityKey key in lookupHelper.SelectedKeys)
                {
                    // Select the reference type
                    bool found = false;

                    // Check the input property value
                    BusinessResult<RepositoryCoveringType> brRepositoryCoveringType = e.EntityView.InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(key);
                    // Load errors are reported through the view, and a failed key is skipped
                    // without being added or rejected.
                    e.EntityView.CheckBusinessResult(brRepositoryCoveringType);
                    if (brRepositoryCoveringType.IsSuccess && brRepositoryCoveringType != null)
                    {
                        // An existing item clashes when its code or its name matches the
                        // repository entry, so an entry coded "C1" clashes with an item coded "C1"
                        // even when the names differ.
                        coveringTypeViews = e.EntityView.CurrentItems.Where(item => POStringHelper.AreEqual(item.Code, brRepositoryCoveringType.Value.Code) || POStringHelper.AreEqual(item.Name, brRepositoryCoveringType.Value.Name));
                        // A clash is tolerated only if a clashing item already holds this exact
                        // key on a locked link; that key is skipped without a message, and every
                        // other clash is recorded as rejected.
                        if (coveringTypeViews != null && coveringTypeViews.Count() > 0)
                        {
                            foreach (CoveringTypeView coveringTypeView in coveringTypeViews)
                            {
                                if (coveringTypeView.RepositoryConceptLinks.Links.FirstOrDefault(entity => entity.Key.HasValue && entity.Key.Equals(key) && entity.IsLocked.GetValueOrDefault()) != null)
                                {
                                    found = true;
                                    break;
                                }
                            }

                            // add to the rejected list
                            if (!found)
                            {
                                rejectedRepositoryCoveringTypes.Add(brRepositoryCoveringType.Value);
                            }
                        }
                        else
                        {
                            // Create the entity to save
                            coveringType = new CoveringType();
                            // A fresh Id is generated here; the single-add branch later swaps it
                            // for the current item's Id.
                            coveringType.Id = Guid.NewGuid();
                            coveringType.Code = brRepositoryCoveringType.Value.Code;
                            coveringType.Name = brRepositoryCoveringType.Value.Name;
                            coveringType.BoarOrigin = brRepositoryCoveringType.Value.BoarOrigin;
                            coveringType.Visible = true;

                            // Links are built with one empty link per DestinationType repository.
                            // The null arguments are passed unchanged to the data provider.
                            BusinessResult<List<Repository>> brRepositories = e.EntityView.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.DestinationType, null, null, null);
                            e.EntityView.CheckBusinessResult(brRepositories);
                            if (brRepositories.IsSuccess)
                            {
                                coveringType.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(brRepositories.Value);
                            }

                            if (brAdd.IsSuccess)
                            {
                                // The link for the key's own repository is locked to the key, and
                                // the inner links of the entry then fill the other repositories'
                                // links without locking them. The linked list is seeded with the
                                // key so the walk does not revisit it.
                                RepositoryConceptLink repositoryLink = coveringType.RepositoryConceptLinks.Links.FirstOrDefault(link => GuidHelper.IsEqual(link.RepositoryId, key.RepositoryId));
                                if (repositoryLink != null)
                                {
                                    repositoryLink.IsLocked = true;
                                    repositoryLink.Key = key;
                                    List<RepositoryConceptEntityKey> linked = new List<RepositoryConceptEntityKey>();
                                    linked.Add(key);
                                    e.EntityView.UpdateLinkedRepositories(coveringType, brRepositoryCoveringType.Value.InnerLinks, linked, key.RepositoryId);
                                }

                                // Modify the list of the added items.
                                addedItems.Add(coveringType);
                            }
                        }
                    }
                }

                // Multi-add mode saves the new items in one service call for the current farm,
                // which must have a value, then reports rejections and shows the new items in the
                // list.
                if (!e.EntityView.IsSingleAddMode)
                {
                    if (addedItems.Count > 0)
                    {
                        // Save the added items in the service
                        if (e.EntityView.CheckBusinessResult(ServiceProviderHelper<ICoveringTypeService>.Instance.AddCoveringTypes(e.EntityView.CurrentNavigationContext.FarmId.Value, addedItems)))
                        {
                            //// Update the cache to have all CoveringType items available
                            CoveringTypeDataProvider coveringTypeDataProvider = e.EntityView.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description);
                            // A successful batch save reloads the farm's covering-type cache
                            // asynchronously so other screens see the new entries.
                            coveringTypeDataProvider.PreloadAsync(e.EntityView.CurrentNavigationContext.FarmId.Value);
                        }
                    }

                    // If there's some reference types rejected, display message
                    string buildedString = string.Empty;
                    // The rejection message depends on the count. One rejection names its code and
                    // name. Two to five get a header, one tab-indented "- code name" line each and
                    // a footer, so three rejections give five parts. Six or more give only the
                    // count.
                    if (rejectedRepositoryCoveringTypes.Count != 0)
                    {
                        if (rejectedRepositoryCoveringTypes.Count == 1)
                        {
                            buildedString = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryOne", rejectedRepositoryCoveringTypes[0].Code, rejectedRepositoryCoveringTypes[0].Name);
                        }
                        else if (rejectedRepositoryCoveringTypes.Count <= 5)
                        {
                            buildedString = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository1") + "\r\n";
                            foreach (RepositoryCoveringType coveringTypeRejected in rejectedRepositoryCoveringTypes)
                            {
                                buildedString += "\t- " + coveringTypeRejected.Code + " " + coveringTypeRejected.Name + "\r\n";
                            }

                            buildedString += ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository2");
                        }
                        else
                        {
                            buildedString = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryMore", rejectedRepositoryCoveringTypes.Count);
                        }

                        // The message is attached as a warning of kind RepositoryConceptRejected
                        // and shown through the module's business-result handling.
                        brAdd.AddWarning(BusinessErrorKindsCore.RepositoryConceptRejected, buildedString);
                        e.EntityView.CheckBusinessResult(brAdd);
                    }

                    // Add new items in the module
                    foreach (CoveringType item in addedItems)
                    {
                        // New entities are appended to the module's entity collection, and the
                        // refresh makes the items view show them.
                        e.EntityView.CurrentEntities.Add(item);
                    }

                    e.EntityView.CurrentItems.Refresh();
                }
                else
                {
                    // In single-add mode nothing is saved here. The last imported covering type
                    // replaces the values of the current item when both exist, so a key that was
                    // skipped or rejected leaves the item untouched.
                    if (coveringType != null && e.EntityView.CurrentItems.CurrentItem != null)
                    {
                        // The current item keeps its own Id, so SetValues overwrites its fields
                        // without changing its identity.
                        coveringType.Id = e.EntityView.CurrentItems.CurrentItem.Id;
                        // Links with no key get an empty key before the values are copied.
                        foreach (RepositoryConceptLink link in e.EntityView.CurrentItems.CurrentItem.Entity.RepositoryConceptLinks.Links)
                        {
                            if (!link.Key.HasValue)
                            {
                                link.Key = new RepositoryConceptEntityKey();
                            }
                        }

                        e.EntityView.CurrentItems.CurrentItem.SetValues(coveringType, true);
                        // Raises the IsLocked change notification on the first link so the lock
                        // state shown for the copied links is refreshed.
                        e.EntityView.CurrentItems.CurrentItem.RepositoryConceptLinks.Links[0].RaisePropertyChangedIsLocked();
                    }
                }
            }
        }

        /// <summary>
        /// Lookups the repository covering type_ initialize.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private static void LookupRepositoryCoveringType_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryCoveringTypeParams> e)
        {
            // A temporary module instance gives access to InstanceFor from this static handler.
            // Its constructor subscribes instance handlers to static events, so they are removed
            // at once to keep the throwaway instance out of later property changes.
            InputCoveringTypeModule module = new InputCoveringTypeModule();
            module.DetachStaticHandlers();
            // Loads the DestinationType repositories visible from the global navigation context;
            // the farm group, farm and production unit ids must all have values or .Value throws.
            BusinessResult<List<Repository>> br = module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.DestinationType, NavigationDataProvider.GlobalNavigationContext.FarmGroupId.Value, NavigationDataProvider.GlobalNavigationContext.FarmId.Value, NavigationDataProvider.GlobalNavigationContext.ProductionUnitId.Value);
            if (br.IsSuccess && br.Value.IsNotNullOrEmpty())
            {
                BusinessResult<Guid?> brLastRepository = ServiceProviderHelper<IRepositoryService>.Instance.LoadLastRepository(NavigationDataProvider.GlobalNavigationContext.FarmId.Value, RepositoryKind.DestinationType);
                // The last repository used on the farm is preselected only when it has a value and
                // is among the repositories just loaded; otherwise the lookup keeps its default
                // parameters.
                if (brLastRepository.IsSuccess && !brLastRepository.Value.IsNullOrEmpty() && br.Value.Any(item => GuidHelper.IsEqual(item.Id, brLastRepository.Value)))
                {
                    e.Params.RepositoryId = brLastRepository.Value.Value;
                }
            }
        }

        /// <summary>
        /// Lookups the repository covering type kind_ initialize.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private static void LookupRepositoryCoveringTypeKind_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryParams> e)
        {
            // Restricts the repository picker inside the covering-type lookup to DestinationType
            // repositories.
            e.Params.Kind = RepositoryKind.DestinationType;
        }

        /// <summary>
        /// Gets the right type of the repository use command.
        /// </summary>
        public RightType RepositoryUseRightType
        {
            get
            {
                // Each read of this property reloads the DestinationType repositories.
                BusinessResult<List<Repository>> br = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.DestinationType);
                CheckBusinessResult(br);
                // The command is visible only when at least one DestinationType repository loads
                // successfully; an empty list or a failed load hides it.
                return RightTypeHelper.VisibilityToRightType(br.IsSuccess && br.Value != null && br.Value.Count > 0);
            }
        }

        /// <summary>
        /// Gets the SelectionMode
        /// </summary>
        /// <value>Value of SelectionMode</value>
        public DataGridSelectionMode SelectionMode
        {
            get
            {
                // Single-add mode allows one selected row, while the normal list allows extended
                // multi-row selection.
                return IsSingleAddMode ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputCoveringTypeModule"/> class.
        /// </summary>
        public InputCoveringTypeModule()
            : this(Lanlavik.Windows.Data.UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputCoveringTypeModule"/> class.
        /// </summary>
        /// <param name="moduleOptions">The module options.</param>
        public InputCoveringTypeModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
            // The handlers are instance methods attached to static, type-wide events, so every
            // constructed module adds its own set; DetachStaticHandlers removes exactly this set
            // and must stay in step with it.
            CoveringTypeView.CodeProperty.Changing += CodeProperty_Changing;
            CoveringTypeView.NameProperty.Changing += NameProperty_Changing;

            RepositoryConceptLinkView.IsLockedProperty.Changing += IsLockedProperty_Changing;
            RepositoryConceptLinkView.IsLockedProperty.Changed += IsLockedProperty_Changed;
            RepositoryConceptLinkView.KeyProperty.Changing += KeyProperty_Changing;
            RepositoryConceptLinkView.KeyProperty.Changed += KeyProperty_Changed;
            // Presets the lookup opened from a link's Key cell to that link's repository and
            // current context.
            UILookupModuleBase<LookupRepositoryCoveringTypeModule, RepositoryCoveringType, RepositoryCoveringTypeView, RepositoryConceptEntityKey, RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView>.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += LookupRepositoryCoveringTypeModule_Initialize;
        }

        /// <summary>
        /// Removes the handlers this instance added to the static events.
        /// </summary>
        private void DetachStaticHandlers()
        {
            // Mirrors the constructor's subscriptions one for one; any handler added there must
            // also be removed here.
            CoveringTypeView.CodeProperty.Changing -= CodeProperty_Changing;
            CoveringTypeView.NameProperty.Changing -= NameProperty_Changing;

            RepositoryConceptLinkView.IsLockedProperty.Changing -= IsLockedProperty_Changing;
            RepositoryConceptLinkView.IsLockedProperty.Changed -= IsLockedProperty_Changed;
            RepositoryConceptLinkView.KeyProperty.Changing -= KeyProperty_Changing;
            RepositoryConceptLinkView.KeyProperty.Changed -= KeyProperty_Changed;
            UILookupModuleBase<LookupRepositoryCoveringTypeModule, RepositoryCoveringType, RepositoryCoveringTypeView, RepositoryConceptEntityKey, RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView>.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize -= LookupRepositoryCoveringTypeModule_Initialize;
        }

        /// <summary>
        /// Es the code_ changing.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CoveringType, CoveringTypeView, string> e)
        {
            // An empty or null code is not checked for duplicates.
            if (string.IsNullOrEmpty(e.ProposedValue))
            {
                return;
            }

            foreach (var item in CurrentItems)
            {
                // The edited item is excluded by Id. Codes are compared with ==, which is exact
                // and case-sensitive, unlike the name check. The first duplicate raises a business
                // error on Code and the scan stops.
                if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id) && item.Code == e.ProposedValue)
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.UpdatingEntity.Code, BusinessErrorKindsCore.CoveringTypeNameAllreadyUsed, "Core.Breeding.Errors.CodeAllreadyExists", e.ProposedValue);
                    break;
                }
            }
        }

        /// <summary>
        /// Es the name_ changing.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CoveringType, CoveringTypeView, string> e)
        {
            // An empty or null name is not checked for duplicates.
            if (string.IsNullOrEmpty(e.ProposedValue))
            {
                return;
            }

            foreach (var item in CurrentItems)
            {
                // Names are compared with POStringHelper.AreEqual, the helper the repository
                // import uses, and the scan stops at the first other item with a matching name.
                if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id) && POStringHelper.AreEqual(item.Name, e.ProposedValue))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.UpdatingEntity.Name, BusinessErrorKindsCore.CoveringTypeCodeAllreadyUsed, "Core.Breeding.Errors.NameAllreadyExists", e.ProposedValue);
                    break;
                }
            }
        }

        /// <summary>
        /// Lookups the repository covering type module_ initialize.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void LookupRepositoryCoveringTypeModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryCoveringTypeParams> e)
        {
            // Only lookups opened from a repository concept link view are preset; any other sender
            // leaves the parameters untouched.
            RepositoryConceptLinkView view = sender as RepositoryConceptLinkView;
            if (view != null)
            {
                // The filter starts from the link's repository with empty code and name, no boar
                // origin and Utilization.None, so earlier searches do not carry over.
                e.Params.RepositoryId = view.RepositoryId;
                e.Params.Code = string.Empty;
                e.Params.Name = string.Empty;
                e.Params.BoarOrigins.Clear();
                e.Params.Utilization = Utilization.None;

                // With a current item that has links, the results are limited to entries with the
                // item's boar origin.
                if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.RepositoryConceptLinks != null)
                {
                    e.Params.BoarOrigins.Clear();
                    e.Params.BoarOrigins.Add(CurrentItems.CurrentItem.BoarOrigin);
                    e.Params.ElementsToHide.Clear();
                    e.Params.ElementsToShow.Clear();
                    // When the edited link is locked, keys already locked in this repository by
                    // any other covering type are hidden, so one repository entry cannot be locked
                    // by two covering types.
                    if (view.IsLocked.Value)
                    {
                        // Every covering type is loaded through the data provider for this check,
                        // and the current item is excluded by Id.
                        BusinessResult<IEnumerable<CoveringType>> br = InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringTypes();
                        CheckBusinessResult(br);
                        if (br.IsSuccess)
                        {
                            foreach (CoveringType item in br.Value)
                            {
                                // Do not check the current entity
                                if (!GuidHelper.IsEqual(item.Id, CurrentItems.CurrentItem.Id))
                                {
                                    RepositoryConceptLink lockedLinked = item.RepositoryConceptLinks.Links.FirstOrDefault(entity => GuidHelper.IsEqual(entity.RepositoryId, view.RepositoryId) && entity.IsLocked);
                                    if (lockedLinked != null)
                                    {
                                        e.Params.ElementsToHide.Add(lockedLinked.Key.Value);
                                    }
                                }
                            }
                        }
                    }
                    else if (CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                    {
                        // When another link of the item is locked, the lookup shows only the inner
                        // links of the locked entry that belong to this link's repository, which
                        // keeps unlocked links consistent with the locked one.
                        RepositoryConceptLinkView element = CurrentItems.CurrentItem.RepositoryConceptLinks.Links.FirstOrDefault(element1 => element1.IsLocked.Value);
                        if (element != null)
                        {
                            BusinessResult<RepositoryCoveringType> br = InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(element.Key.Value);
                            CheckBusinessResult(br);
                            e.Params.ElementsToShow = br.Value.InnerLinks.Where(element1 => GuidHelper.IsEqual(element1.RepositoryId, view.RepositoryId)).ToList();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Es the is locked property_ changing.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void IsLockedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<bool>> e)
        {
            // Only locking is checked; unlocking passes with no prompt. Locking needs a key on the
            // link, because its repository entry is loaded from it.
            if (e.ProposedValue.Value)
            {
                // Check the input property value
                BusinessResult<RepositoryCoveringType> brRepositoryCoveringType = InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
                CheckBusinessResult(brRepositoryCoveringType);
                if (brRepositoryCoveringType.IsSuccess && brRepositoryCoveringType.Value != null)
                {
                    // Locking is refused with a warning when another item already uses the entry's
                    // code, or failing that its name, because locking copies both onto the current
                    // item.
                    if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Code, brRepositoryCoveringType.Value.Code)))
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCoveringTypeForm.CoveringTypeCodeAllreadyUsed", brRepositoryCoveringType.Value.Code));
                        e.CancelValue = true;
                    }
                    else if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryCoveringType.Value.Name)))
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCoveringTypeForm.CoveringTypeNameAllreadyUsed", brRepositoryCoveringType.Value.Name));
                        e.CancelValue = true;
                    }
                    else
                    {
                        // With no clash the user confirms the lock, which names the current code
                        // and the entry's code; any answer other than OK cancels the change.
                        string message = ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCoveringTypeForm.RepositoryLocked", CurrentItems.CurrentItem.Code, brRepositoryCoveringType.Value.Code);
                        e.CancelValue = DialogBox.Confirm(message) != System.Windows.MessageBoxResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Es the is locked property_ changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void IsLockedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<bool>> e)
        {
            // After a lock succeeds, the repository entry's code, name and boar origin replace the
            // current item's values.
            if (e.CurrentValue.Value)
            {
                // Check the input property value
                BusinessResult<RepositoryCoveringType> brRepositoryCoveringType = InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
                e.EntityView.CheckBusinessResult(brRepositoryCoveringType);
                if (brRepositoryCoveringType.IsSuccess)
                {
                    UpdateMaximalAttributes(brRepositoryCoveringType.Value);
                }
            }
        }

        /// <summary>
        /// Es the key property_ changing.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void KeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<RepositoryConceptEntityKey>> e)
        {
            // A new key is checked only on a locked link, since only a locked link copies the
            // entry's attributes onto the item; clearing the key is never checked.
            if (e.EntityView.IsLocked.Value)
            {
                if (e.ProposedValue.HasValue)
                {
                    // Check the input property value
                    BusinessResult<RepositoryCoveringType> brRepositoryCoveringType = InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(e.ProposedValue.Value);
                    e.EntityView.CheckBusinessResult(brRepositoryCoveringType);
                    if (brRepositoryCoveringType.IsSuccess && brRepositoryCoveringType.Value != null)
                    {
                        // Same rules as locking: a code clash, then a name clash, cancels with a
                        // warning, and otherwise the user must confirm.
                        if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Code, brRepositoryCoveringType.Value.Code)))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCoveringTypeForm.CoveringTypeCodeAllreadyUsed", brRepositoryCoveringType.Value.Code));
                            e.CancelValue = true;
                        }
                        else if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryCoveringType.Value.Name)))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCoveringTypeForm.CoveringTypeNameAllreadyUsed", brRepositoryCoveringType.Value.Name));
                            e.CancelValue = true;
                        }
                        else
                        {
                            string message = ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputCoveringTypeForm.RepositoryLocked", CurrentItems.CurrentItem.Code, brRepositoryCoveringType.Value.Code);
                            e.CancelValue = DialogBox.Confirm(message) != System.Windows.MessageBoxResult.OK;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Es the key property_ changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<RepositoryConceptEntityKey>> e)
        {
            // A locked link whose key changed copies the new entry's code, name and boar origin
            // onto the current item.
            if (e.EntityView.IsLocked.Value)
            {
                // Check the input property value
                BusinessResult<RepositoryCoveringType> brRepositoryCoveringType = InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(e.CurrentValue.Value);
                e.EntityView.CheckBusinessResult(brRepositoryCoveringType);
                if (brRepositoryCoveringType.IsSuccess)
                {
                    UpdateMaximalAttributes(brRepositoryCoveringType.Value);
                }
            }

            if (e.CurrentValue.HasValue)
            {
                // A new key fills the other links from its inner links when its own link is locked
                // or when the item has no locked link, so a locked link decides the other keys.
                if (e.EntityView.IsLocked.Value || !CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                {
                    // Check the input property value
                    BusinessResult<RepositoryCoveringType> brRepositoryCoveringType = InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(e.CurrentValue.Value);
                    e.EntityView.CheckBusinessResult(brRepositoryCoveringType);
                    if (brRepositoryCoveringType.IsSuccess && brRepositoryCoveringType.Value != null)
                    {
                        CurrentItems.CurrentItem.RepositoryConceptLinks.UpdateLinkedRepositories(e.CurrentValue.Value, brRepositoryCoveringType.Value.InnerLinks);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the linked repositories.
        /// </summary>
        /// <param name="coveringType">The covering type.</param>
        /// <param name="innerLinks">The inner links.</param>
        /// <param name="linked">The linked.</param>
        /// <param name="repositoryId">The repository id.</param>
        private void UpdateLinkedRepositories(CoveringType coveringType, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
        {
            // Keeps only inner links whose repository appears once in the list. With A and B both
            // in repository R1 and C in R2, A and B cancel each other and only C is followed.
            IEnumerable<RepositoryConceptEntityKey> missing = innerLinks.Where(innerLink => !innerLinks.Exists(link => !GuidHelper.IsEqual(link.Id, innerLink.Id) && GuidHelper.IsEqual(link.RepositoryId, innerLink.RepositoryId)));
            if (missing.IsEmpty())
            {
                return;
            }

            // The shared linked list grows with each key visited, so each key is followed at most
            // once and the walk through inner links ends even when entries refer to each other.
            foreach (RepositoryConceptEntityKey linkedKey in missing)
            {
                if (!linked.Contains(linkedKey))
                {
                    linked.Add(linkedKey);
                    RepositoryConceptLink missingLink = coveringType.RepositoryConceptLinks.Links.FirstOrDefault(link => GuidHelper.IsEqual(link.RepositoryId, linkedKey.RepositoryId));
                    // The starting repository's link, already locked to the chosen key, is never
                    // overwritten; other repositories' links get the key unlocked.
                    if (missingLink != null && !GuidHelper.IsEqual(missingLink.RepositoryId, repositoryId))
                    {
                        missingLink.IsLocked = false;
                        missingLink.Key = linkedKey;
                        BusinessResult<RepositoryCoveringType> brRepositoryCoveringType = this.InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(linkedKey);
                        CheckBusinessResult(brRepositoryCoveringType);
                        if (brRepositoryCoveringType.IsSuccess && brRepositoryCoveringType.Value != null)
                        {
                            // Follows the newly keyed entry's own inner links to fill further
                            // repositories, sharing the same visited list and starting repository.
                            this.UpdateLinkedRepositories(coveringType, brRepositoryCoveringType.Value.InnerLinks, linked, repositoryId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des données.
        /// </summary>
        /// <returns>Résultat du chargement des données.</returns>
        protected override BusinessResult<IList<CoveringType>> Load()
        {
            BusinessResult<IList<CoveringType>> brLoad = new BusinessResult<IList<CoveringType>>();
            // Loads every part of the current farm's covering types through the service; the farm
            // id must have a value.
            BusinessResult<List<CoveringType>> brCoveringTypes = ServiceProviderHelper<ICoveringTypeService>.Instance.LoadCoveringTypes(CurrentNavigationContext.FarmId.Value, CoveringTypePart.All);
            brLoad.Merge(brCoveringTypes);

            if (brLoad.IsSuccess)
            {
                // The repository load is skipped if the covering types failed, and its errors are
                // merged into the same result.
                BusinessResult<List<Repository>> brRepositories = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.DestinationType);
                brLoad.Merge(brRepositories);
                if (brLoad.IsSuccess)
                {
                    foreach (CoveringType item in brCoveringTypes.Value)
                    {
                        // Each item's links are completed against the current DestinationType
                        // repositories, so every repository has a link to show even when none was
                        // stored.
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(brRepositories.Value, item.RepositoryConceptLinks);
                    }
                }
            }

            // The result carries the covering types whatever the merged status, leaving failures
            // to the base module.
            brLoad.Value = brCoveringTypes.Value;
            return brLoad;
        }

        /// <summary>
        /// Ajoute une nouvelle entité.
        /// </summary>
        /// <param name="entity">Entité à ajouter.</param>
        /// <returns>Identifiant créé pour l'entité.</returns>
        protected override BusinessResult Add(CoveringType entity)
        {
            BusinessResult br = ServiceProviderHelper<ICoveringTypeService>.Instance.AddCoveringType(CurrentNavigationContext.FarmId.Value, entity);
            // In single-add mode a saved entity goes straight into the cache and an
            // added-notification is raised that carries AddPropertyCaller and AddSourceCaller.
            if (br.IsSuccess && IsSingleAddMode)
            {
                this.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).AddToCache(new List<CoveringType>() { entity });
                this.InstanceFor<UINotifier<UINotifierAddedEventArgs<CoveringType>>>(UINotifierDescriptions.CoveringTypeAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<CoveringType>() { Value = entity, PropertyCaller = AddPropertyCaller, SourceCaller = AddSourceCaller });
            }

            if (br.IsSuccess)
            {
                // Every successful add also starts an asynchronous reload of the farm's
                // covering-type cache.
                this.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return br;
        }

        /// <summary>
        /// Modifie une entité.
        /// </summary>
        /// <param name="entity">Entité à modifier.</param>
        /// <returns>Résultat de la sauvegarde.</returns>
        protected override BusinessResult Update(CoveringType entity)
        {
            // Saves the entity for the current farm, then reloads the cache asynchronously on
            // success.
            BusinessResult br = ServiceProviderHelper<ICoveringTypeService>.Instance.UpdateCoveringType(CurrentNavigationContext.FarmId.Value, entity);
            if (br.IsSuccess)
            {
                this.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            return br;
        }

        /// <summary>
        /// Supprime une ou plusieurs entités.
        /// </summary>
        /// <param name="entities">Entités à supprimer.</param>
        /// <returns>Résultat de la suppression.</returns>
        protected override BusinessResult<IList<CoveringType>> Delete(IList<CoveringType> entities)
        {
            BusinessResult<IList<CoveringType>> brResult = new BusinessResult<IList<CoveringType>>();

            // Convert to GUIDs
            IEnumerable<Guid> ids = entities.Select(entity => entity.Id);

            // The service receives only the Ids and returns the Ids it deleted; the cache reload
            // runs only when the merged result succeeds.
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<ICoveringTypeService>.Instance.DeleteCoveringTypes(ids.ToList());
            brResult.Merge(brDelete);
            if (brResult.IsSuccess)
            {
                this.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }

            if (brResult.IsSuccess && brDelete.Value != null)
            {
                // Only entities whose Ids came back are reported as deleted. Asking for three and
                // receiving two Ids returns those two entities.
                brResult.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }

            return brResult;
        }

        /// <summary>
        /// Converti une entité en texte.
        /// </summary>
        /// <param name="entity">Entité à utiliser pour la convertion.</param>
        /// <returns>Chaîne de caractères.</returns>
        protected override string EntityToText(CoveringType entity)
        {
            // A null entity throws instead of producing text.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // Joins code and name with one space, so code "C1" and name "Natural" give "C1
            // Natural".
            return entity.Code + " " + entity.Name;
        }
        /// <summary>
        /// Copies the repository entry's code, name and boar origin onto the current item after a
        /// link is locked, or a locked link's key changes; a null entry leaves the item unchanged,
        /// and a current item must exist.
        /// </summary>
        private void UpdateMaximalAttributes(RepositoryCoveringType repositoryCoveringType)
        {
            if (repositoryCoveringType != null)
            {
                CurrentItems.CurrentItem.Code = repositoryCoveringType.Code;
                CurrentItems.CurrentItem.Name = repositoryCoveringType.Name;
                CurrentItems.CurrentItem.BoarOrigin = repositoryCoveringType.BoarOrigin;
            }
        }
    }
}
