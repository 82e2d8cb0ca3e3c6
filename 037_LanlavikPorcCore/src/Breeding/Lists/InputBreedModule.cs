/*
 * Manages a farm's breed list: it loads the breeds with their repository links, checks that codes
 * and names are unique, filters rows by end-of-use date, and saves changes through the breed
 * service, refreshing the breed data provider cache after each successful change. Users can also
 * import breeds from external breed repositories through a lookup dialog. In list mode this adds
 * several rows in one service call; in single-add mode it fills the row being added. Locking a
 * repository link copies the repository breed's code, name and end of use into the current row and
 * follows its inner links into the other repositories. The constructor hooks handlers onto static
 * property and lookup events, and DetachStaticHandlers removes most of them again for the
 * short-lived instance used by the static lookup initializer.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Windows.Controls;

    using Lanlavik.Data;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.ComponentModel;
    using Lanlavik.Rights;
    using Lanlavik.Reporting.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Porc.Core.Company.Navigations;

    /// <summary>
    /// Represents module allowing to manage breeds as a list of <see cref="BreedView"/> entities.
    /// </summary>    
    public class InputBreedModule : POInputListModule<Breed, InputBreed.BreedView>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the descriptor of property allowing to manage adding.
        /// </summary>
        public IInputPropertyDescriptor AddPropertyCaller
        {
            // Set by the caller and read only in Add, where in single-add mode it is passed with
            // the breed-added notification alongside the new breed.
            get;
            set;
        }

        #region RepositoryUseCommand

        /// <summary>
        /// Gets the command to use repository breeds.
        /// </summary>
        public ViewCommand RepositoryUseCommand { get { return GetValue(RepositoryUseCommandProperty); } }

        /// <summary>
        /// Represents the command to use repository breeds.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<Breed>>.ViewCommandProperty<InputBreedModule> RepositoryUseCommandProperty =
            new Lanlavik.Windows.Data.Internal.ViewBase<ListOfEntities<Breed>>.ViewCommandProperty<InputBreedModule>("RepositoryUseCommand", RepositoryUseCommandProperty_Execute);

        /// <summary>
        /// Imports the breeds picked in a repository lookup. Each selected key is loaded and then
        /// skipped, reported as not added, or turned into a new Breed. In list mode the new breeds
        /// are saved together and added to the grid. In single-add mode the last one built is
        /// copied into the row being added.
        /// </summary>
        private static void RepositoryUseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedModule> e)
        {
            // In list mode pending edits must be saved before rows are imported; if that save
            // fails the command stops and nothing is opened.
            if (!e.EntityView.IsSingleAddMode && !e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                return;
            }

            // The Initialize handler is registered for this helper only, so the static initializer
            // can preselect the last used repository. SelectedKeys starts empty so only the keys
            // picked in this dialog are processed, and multi-selection is allowed only in list
            // mode.
            LookupHelper helper = LookupHelper.CreateHelper(e.EntityView);
            helper.KindId = "RepositoryBreedLookup";
            LookupRepositoryBreedModule.LookupEvents[helper].Initialize += LookupRepositoryBreedModule_Initialize;
            helper.SelectedKeys = new List<RepositoryConceptEntityKey>();
            helper.IsMultiSelection = !e.EntityView.IsSingleAddMode;
            // A cancelled dialog or an empty selection leaves the list unchanged.
            if (helper.ShowDialog() != DialogResult.OK || helper.SelectedKeys.Count <= 0)
            {
                return;
            }

            List<Breed> entitiesToAdd = new List<Breed>();
            IEnumerable<InputBreed.BreedView> breeds = new List<InputBreed.BreedView>();
            List<RepositoryBreed> breedsNotAdded = new List<RepositoryBreed>();
            Breed newEntity = null;
            bool existsBreed;

            foreach (RepositoryConceptEntityKey key in helper.SelectedKeys)
            {
                existsBreed = false;
                // A failed load is reported through CheckBusinessResult and that key is skipped
                // without stopping the others.
                BusinessResult<RepositoryBreed> brRepositoryBreed = e.EntityView.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(key);

                e.EntityView.CheckBusinessResult(brRepositoryBreed);
                if (brRepositoryBreed.IsSuccess)
                {
                    // A repository breed matches a local row when either the code or the name is
                    // equal, so a clash on only one of the two still counts as a match.
                    breeds = e.EntityView.CurrentItems.Where(item => POStringHelper.AreEqual(item.Code, brRepositoryBreed.Value.Code) || POStringHelper.AreEqual(item.Name, brRepositoryBreed.Value.Name));

                    if (breeds != null && breeds.Count() > 0)
                    {
                        foreach (InputBreed.BreedView breed in breeds)
                        {
                            // A matching row counts as already imported only if one of its links
                            // holds this exact key and is locked. For example, a local breed with
                            // the same code whose link to that repository is unlocked is not
                            // treated as imported, so the repository breed goes to breedsNotAdded.
                            // A breed found as already imported is skipped silently.
                            if (breed.RepositoryConceptLinks.Links.FirstOrDefault(entity => entity.Key.HasValue && entity.Key.Equals(key) && entity.IsLocked.GetValueOrDefault()) != null)
                            {
                                existsBreed = true;
                                break;
                            }
                        }

                        if (!existsBreed)
                        {
                            breedsNotAdded.Add(brRepositoryBreed.Value);
                        }
                    }
                    else
                    {
                        // No local row matches, so a new breed is built with a fresh Guid and the
                        // repository breed's code, name and end-of-use date, and is marked
                        // visible.
                        newEntity = new Breed();

                        newEntity.Id = Guid.NewGuid();
                        newEntity.Code = brRepositoryBreed.Value.Code;
                        newEntity.Name = brRepositoryBreed.Value.Name;
                        newEntity.EndOfUse = brRepositoryBreed.Value.EndOfUse;
                        newEntity.Visible = true;

                        RepositoryDataProvider repositoryDataProvider = e.EntityView.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description);

                        // All breed repositories are loaded with the three filter arguments passed
                        // as null, so the new breed gets a link set that covers them.
                        BusinessResult<List<Repository>> br =
                            repositoryDataProvider.LoadRepositories(RepositoryKind.Breed, null, null, null);

                        newEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(br.Value);
                        if (br.IsSuccess)
                        {
                            // The link for the repository the key came from is locked to that key.
                            // The key is put into the visited list first so that the walk through
                            // inner links does not come back to it.
                            RepositoryConceptLink link = newEntity.RepositoryConceptLinks.Links.Where(link1 => GuidHelper.IsEqual(link1.RepositoryId, key.RepositoryId)).FirstOrDefault();
                            if(link != null)
                            {
                                link.IsLocked = true;
                                link.Key = key;
                                List<RepositoryConceptEntityKey> innerLinks = new List<RepositoryConceptEntityKey>();
                                innerLinks.Add(key);
                                // Fills the breed's links to the other repositories from the
                                // repository breed's inner links, following them from one
                                // repository to the next.
                                e.EntityView.UpdateLinkedRepositories(newEntity, brRepositoryBreed.Value.InnerLinks, innerLinks, key.RepositoryId);
                            }
                        }

                        entitiesToAdd.Add(newEntity);
                    }
                }
            }

            // In list mode all new breeds are sent to the service in one call, and the rows are
            // added to the grid only when that call succeeds. In single-add mode
            // newEntity holds the last breed built in the loop; the dialog allows only one
            // selection there.
            if (!e.EntityView.IsSingleAddMode)
            {
                // Breeds are added only when at least one was built. If the batch call fails the
                // list is cleared, so no row reaches the grid unless the service accepted the
                // whole batch.
                if (entitiesToAdd.Count > 0)
                {
                    BusinessResult brAdd = ServiceProviderHelper<IBreedService>.Instance.AddBreeds(e.EntityView.CurrentNavigationContext.FarmId.Value, entitiesToAdd);
                    if (e.EntityView.CheckBusinessResult(brAdd))
                    {
                        e.EntityView.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).PreloadAsync(e.EntityView.CurrentNavigationContext.FarmId.Value);
                    }
                    else
                    {
                        entitiesToAdd.Clear();
                    }
                }

                // The warning text depends on how many breeds were rejected. One rejected breed
                // uses a message with its code and name. Two to five use a header, one "\t- code
                // name" line each and a footer; for example, three rejected breeds give five lines
                // in all. More than five use a message with only the count.
                string message = string.Empty;

                if (breedsNotAdded.Count > 0)
                {
                    if (breedsNotAdded.Count == 1)
                    {
                        message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryOne", breedsNotAdded[0].Code, breedsNotAdded[0].Name);
                    }
                    else if (breedsNotAdded.Count <= 5)
                    {
                        message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository1") + "\r\n";
                        foreach (RepositoryBreed breed in breedsNotAdded)
                        {
                            message += "\t- " + breed.Code + " " + breed.Name + "\r\n";
                        }
                        message += ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository2");
                    }
                    else
                    {
                        message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryMore", breedsNotAdded.Count);
                    }

                    // The message is sent as a warning through CheckBusinessResult, so it is shown
                    // even when other breeds were added.
                    BusinessResult br = new BusinessResult();
                    br.AddWarning(BusinessErrorKindsCore.RepositoryConceptRejected, message);
                    e.EntityView.CheckBusinessResult(br);
                }

                // The saved rows are added to the grid, and the refresh runs the Availability
                // filter on them as well.
                foreach (Breed entity in entitiesToAdd)
                {
                    e.EntityView.CurrentEntities.Add(entity);
                }

                e.EntityView.CurrentItems.Refresh();
            }
            else
            {
                // newEntity stays null when the selected breed matched an existing row or could
                // not be loaded. In that case, or when no row is current, the row being added is
                // left untouched.
                if (newEntity != null && e.EntityView.CurrentItems.CurrentItem != null)
                {
                    // Keeps the Id of the row being added, so SetValues overwrites that row rather
                    // than giving it the fresh Guid built in the loop.
                    newEntity.Id = e.EntityView.CurrentItems.CurrentItem.Id;

                    // Gives every link of the current row that has no key an empty key before the
                    // new breed's values are copied in.
                    foreach (RepositoryConceptLink repositoryConceptLink in e.EntityView.CurrentItems.CurrentItem.Entity.RepositoryConceptLinks.Links)
                    {
                        if (!repositoryConceptLink.Key.HasValue)
                        {
                            repositoryConceptLink.Key = new RepositoryConceptEntityKey();
                        }
                    }
                    // Copies the new breed into the current row and raises the IsLocked change
                    // notification for the row's first link.
                    e.EntityView.CurrentItems.CurrentItem.SetValues(newEntity, true);
                    e.EntityView.CurrentItems.CurrentItem.RepositoryConceptLinks.Links[0].RaisePropertyChangedIsLocked();
                }
            }
        }

        /// <summary>
        /// Sets the filters for the import lookup: current availability, no breeding organization,
        /// and the farm's last used breed repository when it is among the loaded ones.
        /// </summary>
        private static void LookupRepositoryBreedModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryBreedsParams> e)
        {
            e.Params.Availability = Porc.Core.Breeding.Availability.Current;
            e.Params.PigBreedingOrganization = null;
            // This is a static handler, so a throwaway module instance is created just to reach
            // the data provider, and the subscriptions its constructor adds are removed at once.
            // This needs FarmGroupId, FarmId and ProductionUnitId in the global navigation context
            // to have values.
            InputBreedModule module = new InputBreedModule();
            module.DetachStaticHandlers();
            BusinessResult<List<Repository>> br =
                module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Breed, NavigationDataProvider.GlobalNavigationContext.FarmGroupId.Value, NavigationDataProvider.GlobalNavigationContext.FarmId.Value, NavigationDataProvider.GlobalNavigationContext.ProductionUnitId.Value);
            // The last used repository is applied only when the call succeeds, the id is not
            // empty, and the id is one of the repositories just loaded. Otherwise RepositoryId
            // keeps whatever value the lookup set.
            if (br.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(br.Value))
            {
                BusinessResult<Guid?> resultComputedRepositoryId = ServiceProviderHelper<IRepositoryService>.Instance.LoadLastRepository(NavigationDataProvider.GlobalNavigationContext.FarmId.Value, RepositoryKind.Breed);

                if (resultComputedRepositoryId.IsSuccess && !GuidHelper.IsNullOrEmpty(resultComputedRepositoryId.Value) && br.Value.Any(item => GuidHelper.IsEqual(item.Id, resultComputedRepositoryId.Value)))
                {
                    e.Params.RepositoryId = resultComputedRepositoryId.Value.Value;
                }
            }
        }
        #endregion RepositoryUseCommand
        /// <summary>
        /// Recursively sets the breed's links to other repositories from a repository breed's inner
        /// links. linked works as a visited set to stop cycles, and repositoryId is the starting
        /// repository, whose locked link is never overwritten.
        /// </summary>
        private void UpdateLinkedRepositories(Breed breed, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
        {
            // Keeps only inner links whose repository appears once among them. For example, with
            // inner links A1 and A2 in repository R1 and B1 in R2, only B1 is kept, because R1 has
            // two candidates and so no single answer.
            IEnumerable<RepositoryConceptEntityKey> linkedKeys = innerLinks.Where(innerLink => !innerLinks.Exists(link => !GuidHelper.IsEqual(link.Id, innerLink.Id) && GuidHelper.IsEqual(link.RepositoryId, innerLink.RepositoryId)));
            if (EnumerableHelper.IsEmpty(linkedKeys))
            {
                return;
            }

            foreach (RepositoryConceptEntityKey linkedKey in linkedKeys)
            {
                // A key already visited is skipped, so two repository breeds that link to each
                // other do not recurse forever.
                if (!linked.Contains(linkedKey))
                {
                    linked.Add(linkedKey);

                    RepositoryConceptLink link = breed.RepositoryConceptLinks.Links.FirstOrDefault(link1 => GuidHelper.IsEqual(link1.RepositoryId, linkedKey.RepositoryId));
                    // The chosen link is set unlocked, with the inner-link key. Then that
                    // repository breed is loaded and its own inner links are followed, so links
                    // reached through several steps are filled as well. A failed load is reported
                    // and stops that branch.
                    if (link != null && !GuidHelper.IsEqual(link.RepositoryId, repositoryId))
                    {
                        link.IsLocked = false;
                        link.Key = linkedKey;

                        BusinessResult<RepositoryBreed> brLink = InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(linkedKey);
                        CheckBusinessResult(brLink);
                        if (brLink.IsSuccess && brLink != null)
                        {
                            UpdateLinkedRepositories(breed, brLink.Value.InnerLinks, linked, repositoryId);
                        }
                    }
                }
            }
        }
        #region RepositoryUseRightType

        /// <summary>
        /// Gets the flag for editing a repository breed.
        /// </summary>
        public RightType RepositoryUseRightType
        {
            // The repository command is visible only when at least one breed repository exists.
            // Each read of this property makes a provider call and reports any error.
            get
            {
                BusinessResult<List<Repository>> br =
                InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Breed, null, null, null);
                CheckBusinessResult(br);

                return RightTypeHelper.VisibilityToRightType(br.IsSuccess && br.Value != null && br.Value.Count > 0);
            }
        }
        #endregion RepositoryUseRightType
        #region Availability

        /// <summary>
        /// Gets or sets the value indicating whether the module displays only available breeds.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <see cref="BreedAvailability.InUse"/>.
        /// </remarks>
        public BreedAvailability Availability { get { return GetValue<BreedAvailability>(AvailabilityProperty); } set { SetValue(AvailabilityProperty, value); } }

        /// <summary>
        /// Represents the <see cref="Availability"/> property descriptor.
        /// </summary>
        public static readonly ViewValueProperty<ListOfEntities<Breed>, InputBreedModule, BreedAvailability> AvailabilityProperty =
                new ViewValueProperty<ListOfEntities<Breed>, InputBreedModule, BreedAvailability>("Availability", BreedAvailability.InUse);

        /// <summary>
        /// Gets the right type when reading or updating <see cref="Availability"/>.
        /// </summary>
        [DependOn("IsEditing")]
        [DependOn("IsAdding")]
        public RightType AvailabilityRightType { get { return RightTypeHelper.ReadOnlyToRightType(IsEditing || IsAdding); } }
        #endregion Availability
        #endregion Properties

        /// <summary>
        /// In single-add mode only one row can be selected; otherwise several rows can be selected
        /// at once.
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get
            {
                return IsSingleAddMode ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
            }
        }
        #region Constructors

        /// <summary>
        /// Represents the description of the <see cref="InputBreedModule"/> module.
        /// </summary>
        public static readonly ModuleDescription<InputBreedModule> InputBreedModuleDescription = new ModuleDescription<InputBreedModule>(ObjectScope.Instance, POModuleOptions.SingleAddMode);

        /// <summary>
        /// Initializes a new instance of the <see cref="InputBreedModule"/> class.
        /// </summary>
        public InputBreedModule()
            : this(UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputBreedModule"/> class.
        /// </summary>
        /// <param name="moduleOptions">Module options.</param>
        public InputBreedModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
            // These handlers are added to events of static property descriptors, so changes in any
            // view of those types reach this instance's handlers. DetachStaticHandlers removes the
            // same seven subscriptions made here.
            InputBreed.BreedView.CodeProperty.Changing += CodeProperty_Changing;
            InputBreed.BreedView.NameProperty.Changing += NameProperty_Changing;
            // The lookup events are keyed by the link's Key property, so any lookup opened from a
            // link key is set up by LookupRepositoryBreed_Initialize. The import command uses its
            // own helper as the key instead.
            LookupRepositoryBreedModule.LookupEvents[Porc.Core.Common.Repositories.RepositoryConceptLinkView.KeyProperty].Initialize += this.LookupRepositoryBreed_Initialize;
            Porc.Core.Common.Repositories.RepositoryConceptLinkView.KeyProperty.Changing += this.KeyProperty_Changing;
            Porc.Core.Common.Repositories.RepositoryConceptLinkView.KeyProperty.Changed += this.KeyProperty_Changed;
            Porc.Core.Common.Repositories.RepositoryConceptLinkView.IsLockedProperty.Changing += this.IsLockedProperty_Changing;
            Porc.Core.Common.Repositories.RepositoryConceptLinkView.IsLockedProperty.Changed += this.IsLockedProperty_Changed;
            // A change of Availability refreshes the rows, and the preview filter uses Contains to
            // decide which rows are shown.
            AvailabilityProperty.Changed += this.AvailabilityProperty_Changed;
            CurrentItemsProperty.PreviewFilter += this.CurrentItemsProperty_PreviewFilter;
        }

        /// <summary>
        /// Removes the handlers this instance added to the static events.
        /// </summary>
        private void DetachStaticHandlers()
        {
            InputBreed.BreedView.CodeProperty.Changing -= CodeProperty_Changing;
            InputBreed.BreedView.NameProperty.Changing -= NameProperty_Changing;
            LookupRepositoryBreedModule.LookupEvents[Porc.Core.Common.Repositories.RepositoryConceptLinkView.KeyProperty].Initialize -= this.LookupRepositoryBreed_Initialize;
            Porc.Core.Common.Repositories.RepositoryConceptLinkView.KeyProperty.Changing -= this.KeyProperty_Changing;
            Porc.Core.Common.Repositories.RepositoryConceptLinkView.KeyProperty.Changed -= this.KeyProperty_Changed;
            Porc.Core.Common.Repositories.RepositoryConceptLinkView.IsLockedProperty.Changing -= this.IsLockedProperty_Changing;
            Porc.Core.Common.Repositories.RepositoryConceptLinkView.IsLockedProperty.Changed -= this.IsLockedProperty_Changed;
        }
        #endregion Constructors

        /// <summary>
        /// Validate code unity.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event.</param> 
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Breed, InputBreed.BreedView, string> e)
        {
            // Compares the proposed code with every other row, matched by Id, using exact string
            // equality, whereas names are compared with POStringHelper. On the first clash a
            // business error is attached to Code; the change itself is not cancelled.
            foreach (InputBreed.BreedView breed in CurrentItems)
            {
                if (!GuidHelper.IsEqual(breed.Id, e.EntityView.Id) &&
                   e.ProposedValue == breed.Code)
                {
                    Breed entity = e.EntityView.Entity;
                    e.EntityView.CheckBusinessError(() => entity.Code, BusinessErrorKindsCore.BreedCodeAllreadyUsed, "Core.Breeding.Errors.CodeAllreadyExists", e.ProposedValue);
                    break;
                }
            }
        }

        /// <summary>
        /// Validate name unity.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event.</param> 
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Breed, InputBreed.BreedView, string> e)
        {
            // Same check as for codes, but using POStringHelper.AreEqual. The first clashing row
            // attaches a business error to Name and ends the scan.
            foreach (InputBreed.BreedView breed in CurrentItems)
            {
                if (!GuidHelper.IsEqual(breed.Id, e.EntityView.Id) &&
                   POStringHelper.AreEqual(e.ProposedValue, breed.Name))
                {
                    Breed entity = e.EntityView.Entity;
                    e.EntityView.CheckBusinessError(() => entity.Name, BusinessErrorKindsCore.BreedNameAllreadyUsed, "Core.Breeding.Errors.NameAllreadyExists", e.ProposedValue);
                    break;
                }
            }
        }

        #region Availability

        /// <summary>
        /// Derived classes override this to be notified when the value of the <see cref="Availability"/> property changes.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event data.</param>
        private void AvailabilityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<Breed>, InputBreedModule, BreedAvailability> e)
        {
            // Runs the preview filter again with the new Availability value.
            CurrentItems.Refresh();
        }
        #endregion Availability

        #region CurrentItemsProperty

        /// <summary>
        /// Occurs when a new entity view has been created.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event data.</param>
        private void CurrentItemsProperty_PreviewFilter(object sender, PreviewFilterEventArgs<InputBreed.BreedView> e)
        {
            e.Accept = this.Contains(e.EntityView);
        }

        /// <summary>
        /// Return true if the breed is retained according to Availability.
        /// </summary>
        /// <param name="breed">Entity breed</param>
        /// <returns>True or false</returns>
        private bool Contains(InputBreed.BreedView breed)
        {
            // A missing end-of-use date counts as DateTime.MaxValue, so such a breed is always in
            // use. A breed ending today is still in use, because the test is >= today, and one
            // that ended yesterday is not in use. Any other Availability value shows every row.
            if (this.Availability == BreedAvailability.InUse)
            {
                return (breed.EndOfUse ?? DateTime.MaxValue) >= DateTime.Today;
            }
            else if (this.Availability == BreedAvailability.NotInUse)
            {
                return (breed.EndOfUse ?? DateTime.MaxValue) < DateTime.Today;
            }

            return true;
        }
        #endregion CurrentItemsProperty

        #region Repository breed links
        /// <summary>
        /// Occurs when the IsLocked has changed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event.</param>
        private void IsLockedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Porc.Core.Common.Repositories.RepositoryConceptLink, Porc.Core.Common.Repositories.RepositoryConceptLinkView, bool?> e)
        {
            // Only locking matters here. The linked repository breed is loaded and its code, name
            // and end of use are written into the grid's current row.
            if (e.CurrentValue.Value)
            {
                BusinessResult<RepositoryBreed> brRepositoryBreed = this.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
                if (brRepositoryBreed != null)
                {
                    this.UpdateMaximalAttributes(brRepositoryBreed.Value);
                }
            }
        }

        /// <summary>
        /// Occurs when the proposed IsLocked is changing.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event.</param>
        private void IsLockedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Porc.Core.Common.Repositories.RepositoryConceptLink, Porc.Core.Common.Repositories.RepositoryConceptLinkView, bool?> e)
        {
            // Before a link is locked, the linked repository breed is loaded. Locking is refused
            // with a warning if another row already uses its code, checked first, or its name.
            // Otherwise the user must confirm with OK, or the change is cancelled.
            if (e.ProposedValue.Value)
            {
                BusinessResult<RepositoryBreed> brRepositoryBreed = this.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(e.EntityView.Key.Value);

                if (brRepositoryBreed != null)
                {
                    if (this.CurrentItems.Any(item => item != this.CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Code, brRepositoryBreed.Value.Code)))
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputBreedForm.RepositoryCodeAlreadyUsed", brRepositoryBreed.Value.Code));
                        e.CancelValue = true;
                        return;
                    }

                    if (this.CurrentItems.Any(item => item != this.CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryBreed.Value.Name)))
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputBreedForm.RepositoryNameAlreadyUsed", brRepositoryBreed.Value.Name));
                        e.CancelValue = true;
                        return;
                    }

                    string messageRepositoryLocked = ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputBreedForm.RepositoryLocked", this.CurrentItems.CurrentItem.Code, brRepositoryBreed.Value.Code);
                    e.CancelValue = (DialogBox.Confirm(messageRepositoryLocked) != System.Windows.MessageBoxResult.OK);
                }
            }
        }

        /// <summary>
        /// Update attributes with maximal length.
        /// </summary>
        /// <param name="repositoryBreed">Repository breed selected.</param>
        private void UpdateMaximalAttributes(RepositoryBreed repositoryBreed)
        {
            // A null repository breed leaves the row unchanged. The values always go to the grid's
            // current row.
            if (repositoryBreed != null)
            {
                this.CurrentItems.CurrentItem.Code = repositoryBreed.Code;
                this.CurrentItems.CurrentItem.Name = repositoryBreed.Name;
                this.CurrentItems.CurrentItem.EndOfUse = repositoryBreed.EndOfUse;
            }
        }

        /// <summary>
        /// Occurs when the key has changed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event.</param>
        private void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Porc.Core.Common.Repositories.RepositoryConceptLink, Porc.Core.Common.Repositories.RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            // On a locked link the new key's code, name and end of use are copied into the current
            // row.
            if (e.EntityView.IsLocked.Value)
            {
                BusinessResult<RepositoryBreed> brRepositoryBreed = this.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(e.CurrentValue.Value);
                if (brRepositoryBreed.Value != null)
                {
                    this.UpdateMaximalAttributes(brRepositoryBreed.Value);
                }
            }

            // A set key spreads to the row's other links when this link is locked, or when the row
            // has no locked link at all. An unlocked key therefore never overrides the links
            // driven by a locked one.
            if (e.CurrentValue.HasValue && (e.EntityView.IsLocked.Value || !this.CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink))
            {
                BusinessResult<RepositoryBreed> brRepositoryBreed = this.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(e.CurrentValue.Value);
                if (brRepositoryBreed.Value != null)
                {
                    this.CurrentItems.CurrentItem.RepositoryConceptLinks.UpdateLinkedRepositories((RepositoryConceptEntityKey)e.CurrentValue, brRepositoryBreed.Value.InnerLinks);
                }
            }
        }

        /// <summary>
        /// Occurs when the proposed key is changing.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event.</param>
        private void KeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Porc.Core.Common.Repositories.RepositoryConceptLink, Porc.Core.Common.Repositories.RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            // Only a new non-null key on a locked link is checked. The checks and the confirmation
            // are the same as when a link is locked; clearing a key or changing an unlocked link
            // passes through.
            if (e.EntityView.IsLocked.Value)
            {
                if (e.ProposedValue.HasValue)
                {
                    BusinessResult<RepositoryBreed> brRepositoryBreed = this.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(e.ProposedValue.Value);

                    if (brRepositoryBreed.Value != null)
                    {
                        if (this.CurrentItems.Any(item => item != this.CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Code, brRepositoryBreed.Value.Code)))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputBreedForm.RepositoryCodeAlreadyUsed", brRepositoryBreed.Value.Code));
                            e.CancelValue = true;
                            return;
                        }

                        if (this.CurrentItems.Any(item => item != this.CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryBreed.Value.Name)))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputBreedForm.RepositoryNameAlreadyUsed", brRepositoryBreed.Value.Name));
                            e.CancelValue = true;
                            return;
                        }

                        string messageRepositoryLocked = ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputBreedForm.RepositoryLocked", this.CurrentItems.CurrentItem.Code, brRepositoryBreed.Value.Code);
                        e.CancelValue = (DialogBox.Confirm(messageRepositoryLocked) != System.Windows.MessageBoxResult.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Set attributes of lookup module.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event data.</param>
        private void LookupRepositoryBreed_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryBreedsParams> e)
        {
            // Only lookups opened from a link view are set up. Results are limited to that link's
            // repository, and the code, name, utilization, availability and organization filters
            // are reset.
            RepositoryConceptLinkView view = sender as RepositoryConceptLinkView;
            if (view != null)
            {
                e.Params.RepositoryId = view.RepositoryId;
                e.Params.Code = string.Empty;
                e.Params.Name = string.Empty;
                e.Params.Utilization = Utilization.All;
                e.Params.Availability = Porc.Core.Breeding.Availability.All;
                e.Params.PigBreedingOrganization = null;

                if (this.CurrentItems.CurrentItem != null && this.CurrentItems.CurrentItem.RepositoryConceptLinks != null)
                {
                    // Both lists are cleared before they are filled, so entries from an earlier
                    // opening are not kept.
                    e.Params.ElementsToHide.Clear();
                    e.Params.ElementsToShow.Clear();

                    // For a locked link, repository breeds already locked by another breed in the
                    // same repository are hidden, so no repository breed ends up locked by two
                    // breeds. The breeds come from BreedDataProvider, not from the grid rows.
                    if (view.IsLocked.Value)
                    {
                        BusinessResult<IEnumerable<Breed>> breeds = this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreeds();
                        this.CheckBusinessResult(breeds);

                        if (breeds.IsSuccess)
                        {
                            foreach (Breed breed in breeds.Value)
                            {
                                if (!GuidHelper.IsEqual(breed.Id, this.CurrentItems.CurrentItem.Id))
                                {
                                    RepositoryConceptLink link = breed.RepositoryConceptLinks.Links.FirstOrDefault(entity => GuidHelper.IsEqual(entity.RepositoryId, view.RepositoryId) && entity.IsLocked);
                                    if (link != null)
                                    {
                                        e.Params.ElementsToHide.Add(link.Key.Value);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // For an unlocked link on a row that has a locked link, only the locked
                        // repository breed's inner links into this repository are offered. Without
                        // a locked link the choice is not restricted.
                        if (this.CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                        {
                            RepositoryConceptLinkView lockedLink = this.CurrentItems.CurrentItem.RepositoryConceptLinks.Links.FirstOrDefault(element => element.IsLocked.Value);
                            if (lockedLink != null)
                            {
                                RepositoryBreedDataProvider provider = this.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description);
                                BusinessResult<RepositoryBreed> br = provider.LoadEntity(lockedLink.Key.Value);
                                if (br.Value != null)
                                {
                                    e.Params.ElementsToShow = br.Value.InnerLinks.Where(element => GuidHelper.IsEqual(element.RepositoryId, view.RepositoryId)).ToList();
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Repository breed links

        #region Entities management
        /// <summary>
        /// Loads all the entities used by the module.
        /// </summary>
        /// <returns>Business result.</returns>
        protected override BusinessResult<IList<Breed>> Load()
        {
            // Loads the farm's breeds with their basic data and repository links. If that
            // succeeds, the breed repositories are loaded and each breed's link set is completed
            // against them. Errors from both calls are merged into the result.
            BusinessResult<IList<Breed>> result = new BusinessResult<IList<Breed>>();

            IBreedService service = ServiceProviderHelper<IBreedService>.Instance;

            BusinessResult<List<Breed>> br =
                service.LoadBreeds(
                    this.CurrentNavigationContext.FarmId.Value,
                    BreedPart.BasicInformation | BreedPart.BreedRepositories);

            result.Merge(br);

            if (result.IsSuccess)
            {
                RepositoryDataProvider repositoryDataProvider = this.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description);
                BusinessResult<List<Repository>> brRepository =
                    repositoryDataProvider.LoadRepositories(RepositoryKind.Breed, null, null, null);

                result.Merge(brRepository);

                if (result.IsSuccess)
                {
                    foreach (Breed entity in br.Value)
                    {
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(brRepository.Value, entity.RepositoryConceptLinks);
                    }
                }
            }

            // The breed list is returned even when a later step failed, so the caller decides from
            // IsSuccess whether to use it.
            result.Value = br.Value;

            return result;
        }

        /// <summary>
        /// Adds the specified entity through persistence service.
        /// </summary>
        /// <param name="entity">Entity to add.</param>
        /// <returns>Business result.</returns>
        protected override BusinessResult Add(Breed entity)
        {
            // In single-add mode a successful add also puts the breed in the provider cache at
            // once and notifies listeners with AddPropertyCaller. Every successful add also starts
            // an asynchronous preload of the farm's breeds.
            BusinessResult result =
                ServiceProviderHelper<IBreedService>.Instance.AddBreed(this.CurrentNavigationContext.FarmId.Value, entity);

            if (result.IsSuccess && IsSingleAddMode)
            {
                this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).AddToCache(new List<Breed> { entity });
                this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Breed>>>(UINotifierDescriptions.BreedAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<Breed>() { Value = entity, PropertyCaller = this.AddPropertyCaller });
            }

            if (result.IsSuccess)
            {
                this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
            }

            return result;
        }

        /// <summary>
        /// Updates the specified entity through persistence service.
        /// </summary>
        /// <param name="entity">Entity to update.</param>
        /// <returns>Business result.</returns>
        protected override BusinessResult Update(Breed entity)
        {
            // After a successful update the farm's breeds are preloaded again asynchronously.
            BusinessResult result =
                ServiceProviderHelper<IBreedService>.Instance.UpdateBreed(this.CurrentNavigationContext.FarmId.Value, entity);

            if (result.IsSuccess)
            {
                this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
            }

            return result;
        }

        /// <summary>
        /// Deletes the specified collection of entities through persistence service.
        /// </summary>
        /// <param name="entities">Entities to delete.</param>
        /// <returns>Business result.</returns>
        protected override BusinessResult<IList<Breed>> Delete(IList<Breed> entities)
        {
            // Deletes the breeds by Id in one service call, which returns the ids actually
            // deleted.
            BusinessResult<IList<Breed>> result = new BusinessResult<IList<Breed>>();

            IEnumerable<Guid> breedIds = entities.Select(entity => entity.Id);
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<IBreedService>.Instance.DeleteBreeds(breedIds.ToList());

            result.Merge(brDelete);

            if (result.IsSuccess)
            {
                this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
            }

            if (result.IsSuccess && brDelete.Value != null)
            {
                // Value holds only the entities whose ids the service returned. For example, if
                // three breeds are sent and two ids come back, Value holds those two.
                result.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }

            return result;
        }
        #endregion Entities management

        #region IListEditorDescriptorModuleManager members
        /// <summary>
        /// Returns the text of the list entry.
        /// </summary>
        /// <param name="entity">Entity representing list entry.</param>
        /// <returns>Text to display in the list entry.</returns>
        protected override string EntityToText(Breed entity)
        {
            // A null entity throws; otherwise the list entry shows the breed's name.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return entity.Name;
        }
        #endregion IListEditorDescriptorModuleManager members
    }
}
