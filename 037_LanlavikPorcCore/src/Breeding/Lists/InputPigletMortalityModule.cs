/*
 * Edits the list of piglet mortality entries for the current farm, where each entry can carry
 * links to repository concepts. Loading reads the entries and the piglet-mortality repositories,
 * then completes each entry's concept links. Add, update and delete go through the piglet
 * mortality service, and each success starts a reload of the data provider. A command opens a
 * repository lookup and turns each picked concept into a new entry, or in single add mode fills
 * the selected row; concepts it cannot add are reported as one warning. Instance handlers attached
 * to static property events in the constructor check code and name uniqueness and keep locked
 * links, the row's code and name, and linked repositories in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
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
using Microsoft.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Each row of this list can link to several repositories. A link marked locked ties the row to
    /// one concept, and while it is locked the concept's code and name are copied onto the row.
    /// </summary>
    public class InputPigletMortalityModule : POInputListModule<PigletMortality, PigletMortalityView>
    {
        //********************************************************************
        private IInputPropertyDescriptor addPropertyCaller;
        //********************************************************************
        public IInputPropertyDescriptor AddPropertyCaller
        {
            // Add hands this descriptor on as PropertyCaller in the added notification, and only
            // after a successful add in single add mode. Nothing else in this class reads it.
            get { return addPropertyCaller; }
            set { addPropertyCaller = value; }
        }


        //********************************************************************
        private object sourceAddCaller;
        //********************************************************************
        public object AddSourceCaller
        {
            // Handed on as SourceCaller in the same added notification that Add raises after a
            // successful single-mode add.
            get { return sourceAddCaller; }
            set { sourceAddCaller = value; }
        }


        //********************************************************************
        public ViewCommand RepositoryUseCommand
        {
            // Returns the command registered below, so running it calls
            // RepositoryUseCommandProperty_Execute.
            get { return GetValue(RepositoryUseCommandProperty); }
        }
        //********************************************************************
        public static readonly ModuleDescription<InputPigletMortalityModule> InputPigletMortalityModuleDescription =
            new ModuleDescription<InputPigletMortalityModule>
            (
                ObjectScope.UserView,
                POModuleOptions.SingleAddMode
            );

        /// <summary>
        /// Registers the command under the name "RepositoryUseCommand" and binds it to the static
        /// execute handler.
        /// </summary>
        public static readonly UIModuleBase<ListOfEntities<PigletMortality>, UIListModuleManager>.ViewCommandProperty<InputPigletMortalityModule>
            RepositoryUseCommandProperty = new UIModuleBase<ListOfEntities<PigletMortality>, UIListModuleManager>.ViewCommandProperty<InputPigletMortalityModule>
            (
                "RepositoryUseCommand",
                RepositoryUseCommandProperty_Execute
            );

        //********************************************************************
        private static void RepositoryUseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputPigletMortalityModule> e)
        {
            // In single add mode the lookup opens at once. Otherwise pending changes are saved
            // first, and the lookup opens only when SaveExecutedDefault returns true, so new rows
            // are added to an already saved list.
            if (e.EntityView.IsSingleAddMode || e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // KindId picks the concept lookup that the helper shows.
                var helper = LookupHelper.CreateHelper(e.EntityView);
                helper.KindId = "RepositoryPigletMortalityLookup";

                // For this helper's lookup, the Initialize handler preselects the last repository
                // used on the farm.
                UILookupModuleBase<LookupRepositoryPigletMortalityModule, RepositoryPigletMortality, EntityViewBase<RepositoryPigletMortality>, RepositoryConceptEntityKey,
                    RepositoryPigletMortalitiesParams, RepositoryPigletMortalitiesParamsView>.LookupEvents[helper].Initialize += LookupRepositoryPigletMortalityModule_Initialize;

                // When the repository field of the lookup's parameters opens its own lookup, that
                // lookup is restricted to the piglet-mortality kind.
                UILookupModuleBase<LookupRepositoryModule, Repository, EntityViewBase<Repository>, Guid, RepositoryParams, EntityViewBase<RepositoryParams>>.LookupEvents
                [
                    RepositoryPigletMortalitiesParamsView.RepositoryIdProperty
                ].Initialize += LookupRepositoryPigletMortalityKind_Initialize;

                //********************************************************************
                helper.SelectedKeys = new List<RepositoryConceptEntityKey>();
                // Several concepts can be picked at once except in single add mode, where the
                // result fills a single row.
                helper.IsMultiSelection = !e.EntityView.IsSingleAddMode;
                //********************************************************************
                if (helper.ShowDialog() == DialogResult.Ok && helper.SelectedKeys.Count > 0)
                {
                    //********************************************************************
                    List<PigletMortality> pigletMortalities = new List<PigletMortality>();
                    //********************************************************************
                    IEnumerable<PigletMortalityView> items = new List<PigletMortalityView>();
                    //********************************************************************
                    List<RepositoryPigletMortality> notAddedRepositories = new List<RepositoryPigletMortality>();
                    //********************************************************************
                    PigletMortality currentModule = null;
                    //********************************************************************
                    foreach (RepositoryConceptEntityKey key in helper.SelectedKeys)
                    {
                        // Becomes true when an existing matching row already holds this exact
                        // concept through a locked link.
                        bool contain = false;
                        //********************************************************************
                        BusinessResult<RepositoryPigletMortality> brRepositoryPigletMortality =
                            e.EntityView.InstanceFor<RepositoryPigletMortalityDataProvider>().LoadEntity(key);
                        //********************************************************************
                        e.EntityView.CheckBusinessResult(brRepositoryPigletMortality);
                        //********************************************************************
                        if (brRepositoryPigletMortality.IsSuccess)
                        {
                            // A row matches when its code or its name equals the concept's,
                            // compared with POStringHelper.AreEqual. For a concept with code "A1"
                            // and name "X", a row "A1"/"Y" matches and so does a row "B2"/"X". Any
                            // match means no new row is created for the concept.
                            items = e.EntityView.CurrentItems.Where(item => POStringHelper.AreEqual(item.Code, brRepositoryPigletMortality.Value.Code) ||
                                                                                POStringHelper.AreEqual(item.Name, brRepositoryPigletMortality.Value.Name));
                            //********************************************************************
                            if (items != null && items.Count() > 0)
                            {
                                foreach (PigletMortalityView entity in items)
                                {
                                    // A row holds the concept only through a link whose key equals
                                    // the picked key and whose IsLocked is true. An unlocked link
                                    // with the same key returns false here and does not count.
                                    if (entity.RepositoryConceptLinks.Links.FirstOrDefault(
                                        delegate(RepositoryConceptLinkView entity1)
                                        {
                                            if (entity1.Key.HasValue)
                                            {
                                                if (entity1.Key.Equals(key))
                                                {
                                                    return entity1.IsLocked.GetValueOrDefault();
                                                }
                                            }
                                            return false;
                                        }) != null)
                                    {
                                        contain = true;
                                        break;
                                    }
                                }

                                // When no matching row holds the concept locked, the concept is
                                // rejected and reported. When a matching row does hold it locked,
                                // the concept is skipped without a warning.
                                if (!contain)
                                {
                                    notAddedRepositories.Add(brRepositoryPigletMortality.Value);
                                }
                            }
                            else
                            {
                                //********************************************************************
                                currentModule = new PigletMortality();
                                // The new entry gets a fresh id, the concept's code and name, and
                                // is made visible. Nothing is stored yet.
                                currentModule.Id = Guid.NewGuid();
                                currentModule.Code = brRepositoryPigletMortality.Value.Code;
                                currentModule.Name = brRepositoryPigletMortality.Value.Name;
                                currentModule.Visible = true;
                                //********************************************************************
                                BusinessResult<List<Repository>> brRepositories = e.EntityView.InstanceFor<RepositoryDataProvider>().LoadRepositories(
                                RepositoryKind.PigletMortalities,
                                null,
                                null,
                                null);
                                //********************************************************************
                                currentModule.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(brRepositories.Value);
                                //********************************************************************
                                if (brRepositories.IsSuccess)
                                {
                                    // The empty links were built from every piglet-mortality
                                    // repository. This finds the one for the repository the picked
                                    // concept comes from.
                                    RepositoryConceptLink repositoryConceptLink = currentModule.RepositoryConceptLinks.Links.FirstOrDefault(link =>
                                        link.RepositoryId.IsEqual(key.RepositoryId));
                                    //********************************************************************
                                    if (repositoryConceptLink != null)
                                    {
                                        //********************************************************************
                                        repositoryConceptLink.IsLocked = true;
                                        // Locking the link to the picked key makes this concept
                                        // the one that drives the entry's code and name.
                                        repositoryConceptLink.Key = key;
                                        //********************************************************************
                                        List<RepositoryConceptEntityKey> innerLinksSelected = new List<RepositoryConceptEntityKey>();
                                        // The picked key seeds the visited list, so
                                        // UpdateLinkedRepositories never follows its links back to
                                        // it. Then each uniquely linked concept in the other
                                        // repositories is placed on the matching link.
                                        innerLinksSelected.Add(key);
                                        //********************************************************************
                                        e.EntityView.UpdateLinkedRepositories(currentModule, brRepositoryPigletMortality.Value.InnerLinks, innerLinksSelected, key.RepositoryId);
                                    }
                                }

                                // The entry joins the batch even when repositories fail to load or
                                // no link exists for the concept's repository. In that case it has
                                // no locked link.
                                pigletMortalities.Add(currentModule);
                            }
                        }
                    }
                    //********************************************************************
                    if (!e.EntityView.IsSingleAddMode)
                    {
                        // Records whether the service stored the batch. Only then are the new rows
                        // shown locally.
                        bool added = false;
                        if (pigletMortalities.Count > 0)
                        {
                            // All new entries go to the service in one call. The truth value
                            // returned by CheckBusinessResult decides whether the batch counts as
                            // stored.
                            if (e.EntityView.CheckBusinessResult(ServiceProviderHelper<IPigletMortalityService>.Instance.AddPigletMortalities(
                                e.EntityView.CurrentNavigationContext.POContext.FarmId.Value,
                                pigletMortalities)))
                            {
                                // The cache reload starts only after a successful store, so later
                                // reads can see the new entries.
                                e.EntityView.InstanceFor<PigletMortalityDataProvider>().PreloadAsync(e.EntityView.CurrentNavigationContext.FarmId.Value);
                                added = true;
                            }
                        }

                        string message = string.Empty;
                        BusinessResult notAddedBusinessResult;

                        // The wording depends on how many concepts were rejected. One names its
                        // code and name. Two to five are listed one per line, each as a tab, a
                        // dash, the code and the name, between two resource texts. Six or more
                        // give only the count. For example, three rejected concepts produce a
                        // header, three list lines and a closing text.
                        if (notAddedRepositories.Count != 0)
                        {
                            if (notAddedRepositories.Count == 1)
                            {
                                message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryOne",
                                    notAddedRepositories[0].Code,
                                    notAddedRepositories[0].Name);
                            }
                            else if (notAddedRepositories.Count <= 5)
                            {
                                message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository1") + "\r\n";
                                foreach (RepositoryPigletMortality repository in notAddedRepositories)
                                {
                                    message += "\t- " + repository.Code + " " + repository.Name + "\r\n";
                                }
                                message += ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository2");
                            }

                            else
                            {
                                message = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryMore",
                                    notAddedRepositories.Count);
                            }

                            // The text is wrapped as a warning in a BusinessResult, so
                            // CheckBusinessResult shows it the same way as other results.
                            notAddedBusinessResult = new BusinessResult();
                            notAddedBusinessResult.AddWarning(BusinessErrorKindsCore.RepositoryConceptRejected, message);

                            e.EntityView.CheckBusinessResult(notAddedBusinessResult);
                        }

                        // New entries are appended to the local list only when the service stored
                        // them above.
                        if (added)
                        {
                            foreach (PigletMortality currentPigletMortality in pigletMortalities)
                            {
                                e.EntityView.CurrentEntities.Add(currentPigletMortality);
                            }
                        }

                        // Refreshes the view of the items so the appended rows, or the unchanged
                        // list, are redrawn.
                        e.EntityView.CurrentItems.Refresh();
                    }
                    else
                    {
                        // In single add mode only the entry built last in the loop is used, and it
                        // is copied onto the selected row. If the picked concept matched an
                        // existing row, currentModule stays null and the row is left as it was.
                        if (currentModule != null && e.EntityView.CurrentItems.CurrentItem != null)
                        {
                            // The row keeps its own id, so copying values does not change which
                            // entity it is.
                            currentModule.Id = e.EntityView.CurrentItems.CurrentItem.Id;

                            // Before the copy, each link on the row that has no key receives a
                            // default RepositoryConceptEntityKey.
                            foreach (RepositoryConceptLink repositoryConceptLink in e.EntityView.CurrentItems.CurrentItem.Entity.RepositoryConceptLinks.Links)
                            {
                                if (!repositoryConceptLink.Key.HasValue)
                                {
                                    repositoryConceptLink.Key = new RepositoryConceptEntityKey();
                                }
                            }

                            e.EntityView.CurrentItems.CurrentItem.SetValues(currentModule, true);

                            // Raises the IsLocked change notice for the first link only.
                            e.EntityView.CurrentItems.CurrentItem.RepositoryConceptLinks.Links[0].RaisePropertyChangedIsLocked();
                        }
                    }
                }
            }
        }

        //********************************************************************
        private static void LookupRepositoryPigletMortalityModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryPigletMortalitiesParams> e)
        {
            // The handler is static, so a module instance is built just to reach the data
            // provider. The subscriptions its constructor adds are removed at once. The Value
            // reads on the context ids throw if a farm group, farm or production unit is not set.
            InputPigletMortalityModule module = new InputPigletMortalityModule();
            module.DetachStaticHandlers();
            // Loads the piglet-mortality repositories for the current farm group, farm and
            // production unit. The last used repository is applied only when this load succeeds
            // and returns at least one repository.
            BusinessResult<List<Repository>> brRepositories = module.InstanceFor<RepositoryDataProvider>().LoadRepositories(
                   RepositoryKind.PigletMortalities,
                   NavigationDataProvider.GlobalNavigationContext.FarmGroupId.Value,
                   NavigationDataProvider.GlobalNavigationContext.FarmId.Value,
                   NavigationDataProvider.GlobalNavigationContext.ProductionUnitId.Value);

            if (brRepositories.IsSuccess && brRepositories.Value.IsNotNullOrEmpty())
            {
                // Asks the service which repository of this kind the farm used last.
                BusinessResult<Guid?> br = ServiceProviderHelper<IRepositoryService>.Instance.LoadLastRepository(
                        NavigationDataProvider.GlobalNavigationContext.FarmId.Value,
                        RepositoryKind.PigletMortalities);

                if (br.IsSuccess)
                {
                    // A null or empty id leaves the lookup's repository as it was.
                    if (!br.Value.IsNullOrEmpty())
                    {
                        // RepositoryId is set only when the last used repository is among those
                        // loaded for the current context.
                        if (brRepositories.Value.Any<Repository>(item => item.Id.IsEqual(br.Value)))
                        {
                            e.Params.RepositoryId = br.Value.Value;
                        }
                    }
                }
            }
        }

        //********************************************************************
        private static void LookupRepositoryPigletMortalityKind_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryParams> e)
        {
            // Kind
            e.Params.Kind = RepositoryKind.PigletMortalities;
        }


        //********************************************************************
        private void UpdateLinkedRepositories(PigletMortality pigletMortality, List<RepositoryConceptEntityKey> innerLinks, List<RepositoryConceptEntityKey> linked, Guid repositoryId)
        {
            //********************************************************************
            var innerLinksUnlocked = innerLinks.Where(innerLink =>
                !innerLinks.Exists(delegate(RepositoryConceptEntityKey link)
                {
                    // Keeps an inner link only when no other inner link has a different id in the
                    // same repository, so a repository linked more than once is dropped entirely.
                    // Example: links A1 and A2 in R1 and B1 in R2 leave only B1.
                    return (!link.Id.IsEqual(innerLink.Id) && link.RepositoryId.IsEqual(innerLink.RepositoryId));
                })
            );
            //********************************************************************
            if (innerLinksUnlocked.IsEmpty())
            {
                // No repository is linked uniquely, so there is nothing to place on the entry.
                return;
            }
            //********************************************************************
            foreach (RepositoryConceptEntityKey linkedKey in innerLinksUnlocked)
            {
                // Every recursive call shares the same linked list. A key already in it is
                // skipped, which stops the recursion when concepts link to each other in a circle.
                if (!linked.Contains(linkedKey))
                {
                    linked.Add(linkedKey);
                    //********************************************************************
                    RepositoryConceptLink repositoryConceptLink = pigletMortality.RepositoryConceptLinks.Links.FirstOrDefault(link =>
                        link.RepositoryId.IsEqual(linkedKey.RepositoryId));
                    //********************************************************************
                    if (repositoryConceptLink != null && !repositoryConceptLink.RepositoryId.IsEqual(repositoryId))
                    {
                        //********************************************************************
                        repositoryConceptLink.IsLocked = false;
                        // The link takes the key but stays unlocked. The picked concept's
                        // repository is left out, so its locked link is never overwritten by an
                        // inner link.
                        repositoryConceptLink.Key = linkedKey;
                        //********************************************************************
                        BusinessResult<RepositoryPigletMortality> brRepositoryPigletMortality = InstanceFor<RepositoryPigletMortalityDataProvider>().LoadEntity(linkedKey);
                        // Each placed concept is loaded and its own inner links are followed.
                        // Links therefore spread in steps: picked A links B in R2, and B links C
                        // in R3, so R2 receives B and R3 receives C.
                        CheckBusinessResult(brRepositoryPigletMortality);
                        if (brRepositoryPigletMortality.IsSuccess && brRepositoryPigletMortality != null)
                        {
                            UpdateLinkedRepositories(pigletMortality, brRepositoryPigletMortality.Value.InnerLinks, linked, repositoryId);
                        }
                    }
                }
            }
        }


        //----------------------------------------------------------------
        public RightType RepositoryUseRightType
        {
            get
            {
                // Evaluated on every read by loading the repositories. The right is visible only
                // when the load succeeds and returns at least one piglet-mortality repository.
                BusinessResult<List<Repository>> brEntities = InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.PigletMortalities, null, null, null);

                CheckBusinessResult(brEntities);

                return RightTypeHelper.VisibilityToRightType(brEntities.IsSuccess && brEntities.Value != null && brEntities.Value.Count > 0);
            }
        }


        //----------------------------------------------------------------
        public DataGridSelectionMode SelectionMode
        {
            get
            {
                // The grid allows selecting several rows except in single add mode, matching the
                // lookup's multi-selection rule.
                if (!IsSingleAddMode)
                {
                    return DataGridSelectionMode.Extended;
                }
                return DataGridSelectionMode.Single;
            }
        }


        /// <summary>
        /// The parameterless constructor uses item save mode.
        /// </summary>
        public InputPigletMortalityModule()
            : this(UIListModuleOptions.ItemSaveMode)
        {
        }

        public InputPigletMortalityModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
            // These events are declared on static property descriptors, so the subscriptions are
            // not tied to one view instance. They stay attached until DetachStaticHandlers removes
            // them. The handlers act on this module's CurrentItems.
            PigletMortalityView.CodeProperty.Changing += CodeProperty_Changing;
            PigletMortalityView.NameProperty.Changing += NameProperty_Changing;

            UILookupModuleBase
            <
                LookupRepositoryPigletMortalityModule,
                RepositoryPigletMortality,
                EntityViewBase<RepositoryPigletMortality>,
                RepositoryConceptEntityKey,
                RepositoryPigletMortalitiesParams,
                RepositoryPigletMortalitiesParamsView
            >.LookupEvents
            [
                RepositoryConceptLinkView.KeyProperty
            ].Initialize += LookupRepositoryPigletMortality_Initialize;

            // The key and lock events come in pairs. Changing runs the checks and can cancel the
            // change, and Changed copies code, name and linked repositories.
            RepositoryConceptLinkView.KeyProperty.Changing += KeyProperty_Changing;
            RepositoryConceptLinkView.KeyProperty.Changed += KeyProperty_Changed;
            RepositoryConceptLinkView.IsLockedProperty.Changing += IsLockedProperty_Changing;
            RepositoryConceptLinkView.IsLockedProperty.Changed += IsLockedProperty_Changed;
        }

        /// <summary>
        /// Removes the handlers this instance added to the static events.
        /// </summary>
        private void DetachStaticHandlers()
        {
            // Must remove exactly the handlers the constructor adds. One left out stays reachable
            // through the static event.
            PigletMortalityView.CodeProperty.Changing -= CodeProperty_Changing;
            PigletMortalityView.NameProperty.Changing -= NameProperty_Changing;

            UILookupModuleBase
            <
                LookupRepositoryPigletMortalityModule,
                RepositoryPigletMortality,
                EntityViewBase<RepositoryPigletMortality>,
                RepositoryConceptEntityKey,
                RepositoryPigletMortalitiesParams,
                RepositoryPigletMortalitiesParamsView
            >.LookupEvents
            [
                RepositoryConceptLinkView.KeyProperty
            ].Initialize -= LookupRepositoryPigletMortality_Initialize;

            RepositoryConceptLinkView.KeyProperty.Changing -= KeyProperty_Changing;
            RepositoryConceptLinkView.KeyProperty.Changed -= KeyProperty_Changed;
            RepositoryConceptLinkView.IsLockedProperty.Changing -= IsLockedProperty_Changing;
            RepositoryConceptLinkView.IsLockedProperty.Changed -= IsLockedProperty_Changed;
        }


        //********************************************************************
        private void IsLockedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
        {
            // Only a link becoming locked copies the concept's code and name onto the row, and
            // unlocking leaves them. Reading Value expects both the new lock state and the link's
            // key to be set.
            if (e.CurrentValue.Value)
            {
                //********************************************************************
                BusinessResult<RepositoryPigletMortality> repositoryPigletMortality = InstanceFor<RepositoryPigletMortalityDataProvider>().
                    LoadEntity(e.EntityView.Key.Value);
                //********************************************************************
                if (repositoryPigletMortality != null)
                {
                    // The values are written to CurrentItems.CurrentItem, not to the view that
                    // raised the event, so the link is taken to belong to the current row.
                    UpdateMaximalAttributes(repositoryPigletMortality.Value);
                }
            }
        }


        //********************************************************************
        private void IsLockedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
        {
            //********************************************************************
            if (e.ProposedValue.Value)
            {
                //********************************************************************
                BusinessResult<RepositoryPigletMortality> brRepositoryPigletMortality =
                    InstanceFor<RepositoryPigletMortalityDataProvider>().LoadEntity(e.EntityView.Key.Value);
                //********************************************************************
                if (brRepositoryPigletMortality != null)
                {
                    //********************************************************************
                    if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Code, brRepositoryPigletMortality.Value.Code)))
                    {
                        // Locking is refused when another row already uses the concept's code, and
                        // then when one uses its name. The code check runs first, so a code
                        // conflict is the one reported. If neither conflicts, the user must
                        // confirm, and any answer other than OK cancels the lock.
                        DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputPigletMortalityForm.RepositoryCodeAlreadyUsed",
                        brRepositoryPigletMortality.Value.Code));

                        // Cancelling keeps the link unlocked after the warning.
                        e.CancelValue = true;
                        return;
                    }
                    //********************************************************************
                    if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryPigletMortality.Value.Name)))
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputPigletMortalityForm.RepositoryNameAlreadyUsed",
                        brRepositoryPigletMortality.Value.Name));

                        e.CancelValue = true;
                        return;
                    }
                    //********************************************************************
                    string message = ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputPigletMortalityForm.RepositoryLocked",
                        CurrentItems.CurrentItem.Code,
                        brRepositoryPigletMortality.Value.Code);
                    //********************************************************************
                    e.CancelValue = DialogBox.Confirm(message) == MessageBoxResult.OK ? false : true;
                }
            }
        }


        //********************************************************************
        private void UpdateMaximalAttributes(RepositoryPigletMortality repositoryPigletMortality)
        {
            //********************************************************************
            if (repositoryPigletMortality != null)
            {
                //********************************************************************
                CurrentItems.CurrentItem.Code = repositoryPigletMortality.Code;
                //********************************************************************
                CurrentItems.CurrentItem.Name = repositoryPigletMortality.Name;
            }
        }
        //********************************************************************
        private void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            // Whenever the key of a locked link changes, the new concept's code and name are
            // copied onto the current row. This expects IsLocked to be non-null.
            if (e.EntityView.IsLocked.Value)
            {
                //********************************************************************
                BusinessResult<RepositoryPigletMortality> brRepositoryPigletMortality =
                    InstanceFor<RepositoryPigletMortalityDataProvider>().LoadEntity(e.CurrentValue.Value);
                //********************************************************************

                if (brRepositoryPigletMortality.Value != null)
                {
                    UpdateMaximalAttributes(brRepositoryPigletMortality.Value);
                }
            }

            if (e.CurrentValue.HasValue)
            {
                // Linked repositories follow the new key only when this link is locked, or when
                // the row has no locked link at all. An unlocked link on a row that has a locked
                // one never drives the other links.
                if (e.EntityView.IsLocked.Value || !CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                {
                    //********************************************************************
                    BusinessResult<RepositoryPigletMortality> brRepositoryPigletMortality =
                        InstanceFor<RepositoryPigletMortalityDataProvider>().LoadEntity(e.CurrentValue.Value);
                    //********************************************************************
                    if (brRepositoryPigletMortality.Value != null)
                    {
                        //********************************************************************
                        CurrentItems.CurrentItem.RepositoryConceptLinks.UpdateLinkedRepositories(e.CurrentValue.Value,brRepositoryPigletMortality.Value.InnerLinks);
                    }
                }
            }
        }


        //********************************************************************
        private void KeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
        {
            //********************************************************************
            if (e.EntityView.IsLocked.Value)
            {
                //********************************************************************
                if (e.ProposedValue.HasValue)
                {
                    //********************************************************************
                    BusinessResult<RepositoryPigletMortality> brRepositoryPigletMortality =
                        InstanceFor<RepositoryPigletMortalityDataProvider>().LoadEntity(e.ProposedValue.Value);
                    //********************************************************************
                    if (brRepositoryPigletMortality.Value != null)
                    {
                        //********************************************************************
                        if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Code, brRepositoryPigletMortality.Value.Code)))
                        {
                            // Giving a locked link a new concept runs the same checks as locking:
                            // no other row may use the concept's code, then its name, and the
                            // change must be confirmed with OK. An empty proposed key skips all
                            // checks.
                            DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputPigletMortalityForm.RepositoryCodeAlreadyUsed",
                                brRepositoryPigletMortality.Value.Code));

                            // The key keeps its old value after the warning.
                            e.CancelValue = true;
                            return;
                        }
                        //********************************************************************
                        if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryPigletMortality.Value.Name)))
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputPigletMortalityForm.RepositoryNameAlreadyUsed",
                                brRepositoryPigletMortality.Value.Name));

                            e.CancelValue = true;
                            return;
                        }
                        //********************************************************************
                        string message = ApplicationResources.Instance.GetString("//Core.Breeding.Lists.InputPigletMortalityForm.RepositoryLocked",
                            CurrentItems.CurrentItem.Code,
                            brRepositoryPigletMortality.Value.Code);
                        //********************************************************************
                        e.CancelValue = DialogBox.Confirm(message) == MessageBoxResult.OK ? false : true;
                    }
                }
            }
        }


        //********************************************************************
        private void LookupRepositoryPigletMortality_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryPigletMortalitiesParams> e)
        {
            //********************************************************************
            RepositoryConceptLinkView view = sender as RepositoryConceptLinkView;
            //********************************************************************
            if (view != null)
            {
                //********************************************************************
                e.Params.RepositoryId = view.RepositoryId;
                // The lookup is limited to the link's repository, the search fields start empty,
                // and no utilization filter is set.
                e.Params.Code = String.Empty;
                e.Params.Name = String.Empty;
                e.Params.Utilization = Utilization.None;
                //********************************************************************
                if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.RepositoryConceptLinks != null)
                {
                    //********************************************************************
                    e.Params.ElementsToHide.Clear();
                    // Both filters are reset on each opening, so hidden or shown concepts from an
                    // earlier opening do not carry over.
                    e.Params.ElementsToShow.Clear();
                    //********************************************************************
                    if (view.IsLocked.Value)
                    {
                        //********************************************************************
                        BusinessResult<IEnumerable<PigletMortality>> brEntities = InstanceFor<PigletMortalityDataProvider>().LoadPigletMortalities();
                        // For a locked link, concepts already locked in this repository by other
                        // entries are hidden. This keeps one concept locked to at most one entry.
                        CheckBusinessResult(brEntities);
                        //********************************************************************
                        if (brEntities.IsSuccess)
                        {
                            foreach (PigletMortality currentPigletMortality in brEntities.Value)
                            {
                                // The current entry is skipped, so the concept it already holds
                                // stays selectable.
                                if (!currentPigletMortality.Id.IsEqual(CurrentItems.CurrentItem.Id))
                                {
                                    RepositoryConceptLink repositoryConceptLink = currentPigletMortality.RepositoryConceptLinks.Links.FirstOrDefault(
                                        entity => entity.RepositoryId.IsEqual(view.RepositoryId) && entity.IsLocked);
                                    //********************************************************************
                                    if (repositoryConceptLink != null)
                                    {
                                        // The key's Value is read here, so a locked link is
                                        // expected to have a key.
                                        e.Params.ElementsToHide.Add(repositoryConceptLink.Key.Value);
                                    }
                                }
                            }
                        }
                    }
                    else if (CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
                    {
                        //********************************************************************
                        RepositoryConceptLinkView currentLockedRepositoryConceptLinkView = CurrentItems.CurrentItem.RepositoryConceptLinks.Links.FirstOrDefault(element => element.IsLocked.Value);
                        //********************************************************************
                        if (currentLockedRepositoryConceptLinkView != null)
                        {
                            //********************************************************************
                            BusinessResult<RepositoryPigletMortality> brRepositoryPigletMortality =
                                InstanceFor<RepositoryPigletMortalityDataProvider>().LoadEntity(currentLockedRepositoryConceptLinkView.Key.Value);
                            //********************************************************************
                            if (brRepositoryPigletMortality.Value != null)
                            {
                                // For an unlocked link on a row that has a locked one, only the
                                // locked concept's inner links in this repository are offered,
                                // replacing the show list.
                                e.Params.ElementsToShow = brRepositoryPigletMortality.Value.InnerLinks.Where(element =>
                                    element.RepositoryId.IsEqual(view.RepositoryId)).ToList();
                            }
                        }
                    }
                }
            }
        }
        //********************************************************************
        protected override BusinessResult<IList<PigletMortality>> Load()
        {
            // Each later step runs only while the merged result is still a success, and the same
            // result is returned carrying any errors merged in.
            BusinessResult<IList<PigletMortality>> brEntities = new BusinessResult<IList<PigletMortality>>();
            //********************************************************************
            InstanceFor<PigletMortalityDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            //********************************************************************
            BusinessResult<IEnumerable<PigletMortality>> brPigletMortalities = InstanceFor<PigletMortalityDataProvider>().LoadPigletMortalities();
            // A failed entry load stops the repository load and the completion of the links.
            brEntities.Merge(brPigletMortalities);
            //********************************************************************
            if (brEntities.IsSuccess)
            {
                //********************************************************************
                BusinessResult<List<Repository>> brRepositories = InstanceFor<RepositoryDataProvider>().LoadRepositories(
                     RepositoryKind.PigletMortalities,
                     null,
                     null,
                     null);
                // Entries are completed against the full piglet-mortality repository list, without
                // a context filter, so each repository gets a link.
                brEntities.Merge(brRepositories);
                //********************************************************************
                if (brEntities.IsSuccess)
                {
                    //********************************************************************
                    foreach (PigletMortality entity in brPigletMortalities.Value)
                    {
                        //********************************************************************
                        RepositoryConceptLinksView.CompleteRepositoryConceptLinks(brRepositories.Value, entity.RepositoryConceptLinks);
                    }
                }
            }
            //********************************************************************
            if (brEntities.IsSuccess)
            {
                // The list is set only on success. On failure the result carries its errors and no
                // entries.
                brEntities.Value = brPigletMortalities.Value.ToList();
            }
            //********************************************************************
            return brEntities;
        }


        //********************************************************************
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortality, PigletMortalityView, string> e)
        {
            // A null or empty code is not checked for duplicates.
            if (!string.IsNullOrEmpty(e.ProposedValue))
            {
                foreach (PigletMortalityView item in CurrentItems)
                {
                    // Rows are compared by Id, so the edited row never conflicts with itself.
                    // CheckBusinessError is called once for each other row that uses the same
                    // code.
                    if (item.Id != e.EntityView.Id && POStringHelper.AreEqual(item.Code, e.ProposedValue))
                    {
                        e.EntityView.CheckBusinessError(() => e.EntityView.Code, BusinessErrorKindsCore.PigletMortalityCodeAllreadyExists,
                            "Core.Breeding.Errors.CodeAllreadyExists", e.ProposedValue);
                    }
                }
            }
        }


        //********************************************************************
        private void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletMortality, PigletMortalityView, string> e)
        {

            // Unlike the code check, this runs for null or empty names as well.
            foreach (PigletMortalityView item in CurrentItems)
            {
                if (item.Id != e.EntityView.Id && POStringHelper.AreEqual(item.Name, e.ProposedValue))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.Name, BusinessErrorKindsCore.PigletMortalityNameAllreadyExists,
                        "Core.Breeding.Errors.NameAllreadyExists", e.ProposedValue);
                }
            }
        }
        //********************************************************************
        protected override BusinessResult Add(PigletMortality entity)
        {
            // A single entry is sent as a one-item list through the same service call the batch
            // add uses.
            BusinessResult br = ServiceProviderHelper<IPigletMortalityService>.Instance.AddPigletMortalities(
                CurrentNavigationContext.POContext.FarmId.Value,
                new List<PigletMortality>() { entity });
            //********************************************************************
            if (br.IsSuccess && IsSingleAddMode)
            {
                // Only in single add mode is the entry put straight into the provider cache, and
                // the added notification raised with the stored caller property and source.
                PigletMortalityDataProvider instance = InstanceFor<PigletMortalityDataProvider>();

                instance.AddToCache(new List<PigletMortality>() { entity });


                //********************************************************************
                InstanceFor<UINotifier<UINotifierAddedEventArgs<PigletMortality>>>(UINotifierDescriptions.PigletMortalityAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<PigletMortality>()
                {
                    Value = entity,
                    PropertyCaller = addPropertyCaller,
                    SourceCaller = sourceAddCaller
                });
            }
            //********************************************************************
            if (br.IsSuccess)
            {
                // Any successful add starts a cache reload, whatever the mode.
                InstanceFor<PigletMortalityDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            return br;
        }



        //********************************************************************
        protected override BusinessResult Update(PigletMortality entity)
        {
            // The update is sent with the farm from POContext. A reload follows only on success.
            BusinessResult br = ServiceProviderHelper<IPigletMortalityService>.Instance.UpdatePigletMortality(CurrentNavigationContext.POContext.FarmId.Value, entity);

            if (br.IsSuccess)
            {
                InstanceFor<PigletMortalityDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            return br;
        }



        //********************************************************************
        protected override BusinessResult<IList<PigletMortality>> Delete(IList<PigletMortality> entities)
        {
            BusinessResult<IList<PigletMortality>> brDeleteResult = new BusinessResult<IList<PigletMortality>>();
            //********************************************************************
            var enumerable = entities.Select(entity => entity.Id);
            // The ids are materialized into a list before the service call.
            var ids = enumerable.ToList();
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<IPigletMortalityService>.Instance.DeletePigletMortalities(ids);
            brDeleteResult.Merge(brDelete);
            if (brDeleteResult.IsSuccess)
            {
                InstanceFor<PigletMortalityDataProvider>().PreloadAsync(CurrentNavigationContext.FarmId.Value);
            }
            //********************************************************************
            if (brDeleteResult.IsSuccess && brDelete.Value != null)
            {
                // The result lists only the entities whose ids the service returned as deleted.
                // For example, three asked and two ids returned give two entities. When the
                // service returns no id list, Value stays unset.
                brDeleteResult.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }
            //********************************************************************
            return brDeleteResult;
        }



        //********************************************************************
        protected override string EntityToText(PigletMortality entity)
        {
            if (entity == null)
            {
                // A null entity throws, and otherwise its name is the text shown for it.
                throw new ArgumentNullException("entity");
            }

            return entity.Name;
        }
    }
}
