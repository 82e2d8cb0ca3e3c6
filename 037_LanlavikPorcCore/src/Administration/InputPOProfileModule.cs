/*
 * Edits the list of user profiles of one kind, integrator (organisation) or provider, each with a
 * tree of rights built from the concept menu and the ribbon. Load rebuilds a template tree into
 * _functionGroups and keeps only the profiles of the type chosen by IsOrganization. Each kept
 * profile gets a deep copy of the template, whose leaves are ticked when their function name is in
 * the profile's function names; a parent takes its children's common value, or null when they
 * differ. New records get a copy of the same template through the SetDefaultValues handler, while
 * Add, Update and Delete go to the profile service. Handlers on the static view properties are
 * attached once in the static constructor and routed to the module found from the sender or the
 * entity view. The flag handlers act only after OnInitialized has set the opening organisation
 * flag; changing IsIntegratedAdd then flips IsOrganization, which reloads the list or, in
 * single-add mode, rebuilds the tree and adds a record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Administration.InputPOProfile;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.UIContracts.Menus;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;
using ExportDatas = Lanlavik.Porc.Core.Common.ExportDatas;
using Partnerships = Lanlavik.Porc.Core.Common.Partnerships;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Module for entering user profiles and their rights.
    /// </summary>
    public class InputPOProfileModule : POInputListModule<UIPOProfile, UIPOProfileView>
    {
        #region Private property

        /// <summary>
        /// Template rights tree built by LoadTreeView. It is never given to a profile as is but
        /// deep-copied for each loaded or new profile, so ticking a right in one row changes
        /// neither the template nor the other rows. Load and InitializeRights rebuild it and
        /// SetDefaultValues reads it, so it must be loaded before a record is added.
        /// </summary>
        private List<UIPOProfileRight> _functionGroups;

        // Set by OnInitialized once it has set the organisation flag; the flag handlers act on
        // this module only from then on.
        private bool _flagHandlersActive;

        #endregion

        #region Public property

        /// <summary>
        /// Permet de savoir quelle est l'origine de l'ajout
        /// </summary>
        public IInputPropertyDescriptor AddPropertyCaller { get; set; }

        /// <summary>
        /// Profil de provider ou de centre de gestion
        /// </summary>
        [DependOn("IsIntegratedAdd")]
        public bool IsProvider
        {
            get
            {
                // True only for a provider licence when the module is not adding an integrated
                // profile; for example a provider licence with IsIntegratedAdd set gives false,
                // and any other client kind gives false whatever the flag.
                return (ClientContext.Current.InstalledLicence.ClientKind == ClientKind.Provider) && !IsIntegratedAdd;
            }
        }

        /// <summary>
        /// Profil de centre de gestion
        /// </summary>
        public bool IsIntegratedAdd
        {
            get { return GetValue(IsIntegratedAddProperty); }
            // Stored through the static IsIntegratedAddProperty descriptor; once the module is
            // initialised, a change flips IsOrganization and retypes the current row.
            set { SetValue(IsIntegratedAddProperty, value); }
        }

        /// <summary>
        /// Profil d'organisation
        /// </summary>
        public bool IsOrganization
        {
            get { return GetValue(IsOrganizationProperty); }
            // Stored through the static IsOrganizationProperty descriptor; once the module is
            // initialised, a change reloads the list or, in single-add mode, rebuilds the rights
            // and adds a record.
            set { SetValue(IsOrganizationProperty, value); }
        }

        /// <summary>
        /// Selection mode in the datagrid
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            // Single-add mode allows one row to be picked; in any other mode several rows can be
            // selected at once.
            get { return IsSingleAddMode ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public InputPOProfileModule() : this(UIListModuleOptions.ItemSaveMode)
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="moduleOptions"></param>
        public InputPOProfileModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        /// <summary>
        /// The descriptors are static, so their handlers are attached once, here, and each raise
        /// is handed to the module it concerns.
        /// </summary>
        static InputPOProfileModule()
        {
            // The descriptors are shared by every instance, so one subscription serves all
            // modules; the flag dispatchers find their module from the sender.
            IsIntegratedAddProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ListOfEntities<UIPOProfile>, InputPOProfileModule, bool>>(OnIsIntegratedAddProperty_Changed);
            IsOrganizationProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ListOfEntities<UIPOProfile>, InputPOProfileModule, bool>>(OnIsOrganizationProperty_Changed);
            // SetDefaultValues and Name.Changing are raised by profile views, so their dispatchers
            // find the module through e.EntityView.Module instead of the sender.
            UIPOProfileView.UIPOProfileViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<UIPOProfile, UIPOProfileView>>(OnUIPOProfileViewInstance_SetDefaultValues);
            POProfileView.NameProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<POProfile, POProfileView, string>>(OnNameProperty_Changing);
        }

        private static void OnIsIntegratedAddProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<UIPOProfile>, InputPOProfileModule, bool> e)
        {
            var module = sender as InputPOProfileModule;
            // Raises that come before OnInitialized are dropped, so the flag values set while the
            // module is being built trigger neither the reload nor the new record.
            if (module != null && module._flagHandlersActive)
            {
                module.IsIntegratedAddProperty_Changed(sender, e);
            }
        }

        private static void OnIsOrganizationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<UIPOProfile>, InputPOProfileModule, bool> e)
        {
            var module = sender as InputPOProfileModule;
            // Same guard as for IsIntegratedAdd. Without it, the IsOrganization value set in
            // OnInitialized would reload the list or add a record before the base initialisation
            // has run.
            if (module != null && module._flagHandlersActive)
            {
                module.IsOrganizationProperty_Changed(sender, e);
            }
        }

        private static void OnNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<POProfile, POProfileView, string> e)
        {
            // Views belonging to another kind of module give null here and the change is left
            // alone.
            var module = e.EntityView.Module as InputPOProfileModule;
            if (module != null)
            {
                module.NameProperty_Changing(sender, e);
            }
        }

        private static void OnUIPOProfileViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<UIPOProfile, UIPOProfileView> e)
        {
            // A new profile row is defaulted only by the module that owns its view.
            var module = e.EntityView.Module as InputPOProfileModule;
            if (module != null)
            {
                module.UIPOProfileViewInstance_SetDefaultValues(sender, e);
            }
        }

        #endregion
        #region Event
        /// <summary>
        /// IsIntegratedAdd property.
        /// </summary>
        public static readonly ViewValueProperty<InputPOProfileModule, bool> IsIntegratedAddProperty =
            new ViewValueProperty<InputPOProfileModule, bool>("IsIntegratedAdd");

        /// <summary>
        /// IsOrganization property.
        /// </summary>
        public static readonly ViewValueProperty<InputPOProfileModule, bool> IsOrganizationProperty =
            new ViewValueProperty<InputPOProfileModule, bool>("IsOrganization");

        #endregion
        #region Properties changed

        /// <summary>
        /// event lors du changement de la propriété IsIntegratedAdd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void IsIntegratedAddProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<UIPOProfile>, InputPOProfileModule, bool> e)
        {
            // Only a change of this module's own flag is acted on.
            if (!ReferenceEquals(sender, this))
            {
                return;
            }
            //Auto selection IsOrganisation
            IsOrganization = !e.CurrentValue;

            //mise a jour au niveau de la liste
            if (CurrentItems.CurrentItem != null)
            {
                // The row is retyped after IsOrganization has been set to the opposite value, so
                // its type agrees with what SetDefaultValues picks: true gives Provider, false
                // gives Integrator. Nothing is retyped when no row is current.
                CurrentItems.CurrentItem.Profile.SetValueWithoutEdit<POProfileView, POProfileType>(POProfileView.ProfileTypeProperty, (e.CurrentValue) ? POProfileType.Provider : POProfileType.Integrator);
            }
        }
        #endregion

        #region Methods redefinted
        /// <summary>
        /// Sets IsOrganization from IsIntegratedAdd while the flag handlers are still inactive, so
        /// the opening state costs no reload; for example IsIntegratedAdd false gives an
        /// organisation (integrator) list.
        /// </summary>
        public override void OnInitialized()
        {
            //initialisation
            IsOrganization = !IsIntegratedAdd;

            // The handlers are attached once in the static constructor; the flag handlers act on
            // this module from here on, so the flag set just above is not handled.
            _flagHandlersActive = true;

            // The flag handlers are already active when the base initialisation runs, so flag
            // changes made from here on are handled.
            base.OnInitialized();
        }

        /// <summary>
        /// Event of IsOrganisation property Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void IsOrganizationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<UIPOProfile>, InputPOProfileModule, bool> e)
        {
            if (!ReferenceEquals(sender, this))
            {
                return;
            }
            // In list mode the whole list is reloaded, because Load keeps only the profiles of the
            // type IsOrganization now selects.
            if (!IsSingleAddMode)
            {
                Manager.LoadExecutedDefault(sender as InputPOProfileModule);
            }
            else
            {
                // The template is rebuilt first because LoadTreeView adds the organisation ribbon
                // branch only when IsIntegratedAdd is false; the record added next copies this new
                // tree in SetDefaultValues.
                InitializeRights();
                //Auto select sur le type et l'ajout du nouvel enregistement
                CurrentItems.AddDispatched();
            }
        }

        /// <summary>
        /// Event lors du Name change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<POProfile, POProfileView, string> e)
        {
            // The dispatcher already targets the view's module; this check keeps the method inert
            // if it is reached for a view owned elsewhere.
            if (e.EntityView.Module != this)
            {
                return;
            }
            //Name doit etre unique
            foreach (UIPOProfileView item in CurrentItems)
            {
                // Every loaded row is checked, and the names are compared with
                // POStringHelper.AreEqual rather than plain string equality.
                if (POStringHelper.AreEqual(e.ProposedValue, item.Entity.Profile.Name))
                {
                    // Reports ProfileUniqueName on the Name property with the proposed name as
                    // argument; the break makes it fire once even when several rows match.
                    e.EntityView.CheckBusinessError(() => e.EntityView.UpdatingEntity.Name, BusinessErrorKindsCore.ProfileUniqueName, "//Core.Administration.Errors.ProfileExist", e.ProposedValue);
                    break;
                }
            }
        }

        /// <summary>
        /// Event of UIPOProfile add.
        /// </summary>
        /// <param name="sender">The sender view</param>
        /// <param name="e">The EntityInstancePropertySetDefaultValuesEventArgs</param>
        void UIPOProfileViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<UIPOProfile, UIPOProfileView> e)
        {
            if (e.EntityView.Module != this)
            {
                return;
            }
            // A deep copy, so ticks on the new profile touch neither the template nor the rows
            // already loaded.
            e.NewEntity.FunctionGroups = CloneableManager.DeepCopy(_functionGroups);

            //Suivant le type entreprise/profil
            e.NewEntity.Profile.ProfileType = (IsOrganization) ? POProfileType.Integrator : POProfileType.Provider;
        }
        #endregion

        #region Methods defined
        /// <summary>
        /// Rebuilds only the template tree, without reloading profiles; rows already in the list
        /// keep their own copies.
        /// </summary>
        public void InitializeRights()
        {
            _functionGroups = LoadTreeView();
        }

        /// <summary>
        /// Builds the result in three steps: the template tree, then the profiles of the current
        /// type each with its own ticked copy, then an empty list when the load failed or returned
        /// nothing.
        /// </summary>
        protected override BusinessResult<IList<UIPOProfile>> Load()
        {
            BusinessResult<IList<UIPOProfile>> br = new BusinessResult<IList<UIPOProfile>>();

            //load tree
            _functionGroups = LoadTreeView();

            List<UIPOProfile> profiles = new List<UIPOProfile>();

            List<UIPOProfileRight> uiprofiles = null;

            #region Load Profile

            // IsOrganization true keeps integrator profiles, false keeps provider profiles.
            POProfileType profileType = (IsOrganization) ? POProfileType.Integrator : POProfileType.Provider;

            var service = ServiceProviderHelper<IPOProfileService>.Instance;
            // The service returns every profile of the current context; the type filter below is
            // applied here in the module.
            BusinessResult<List<POProfile>> brProfiles = service.LoadProfiles(CurrentNavigationContext.POContext);
            br.Merge(brProfiles);

            // On failure, or on a null or empty result, no row is built and profiles stays empty.
            if (br.IsSuccess && brProfiles.Value != null && !EnumerableHelper.IsEmpty(brProfiles.Value))
            {
                brProfiles.Value = brProfiles.Value.Where(test => test.ProfileType == profileType).ToList();

                foreach (POProfile profile in brProfiles.Value)
                {
                    //Sinon le "IsExpanded = true" est geré par la valeur du tree courant
                    uiprofiles = CloneableManager.DeepCopy(_functionGroups);
                    // Each profile gets a fresh copy, so rows never share nodes;
                    // CalculFunctionGroups then sets Selected on every node of that copy.
                    CalculFunctionGroups(profile.FunctionsNames, uiprofiles);

                    profiles.Add(new UIPOProfile() { Profile = profile, FunctionGroups = uiprofiles });
                }
            }


            // On failure whatever was collected is dropped, yet the result still goes back with
            // the errors merged from the service.
            if (!br.IsSuccess || brProfiles.Value.Count == 0)
            {
                profiles = new List<UIPOProfile>();
            }
            br.Value = profiles;

            #endregion

            return br;
        }

        /// <summary>
        /// Met a jour récursivement le tree d'origine
        /// </summary>
        /// <param name="profileRights"></param>
        /// <param name="functionGroups"></param>
        private void CalculFunctionGroups(List<string> profileRights, List<UIPOProfileRight> functionGroups)
        {
            string testFunction = string.Empty;
            bool? ancestorSelected = false;

            foreach (var function in functionGroups)
            {
                if (function.UIProfileRights.Count > 0)
                {
                    // Depth first: the children are computed before this node so that its value
                    // can be derived from theirs.
                    CalculFunctionGroups(profileRights, function.UIProfileRights);

                    //Mise a jour du noeud courant
                    //recherche du premier enfant (pour l'init)
                    ancestorSelected = function.UIProfileRights[0].Selected;
                    foreach (var childFunction in function.UIProfileRights)
                    {
                        // The value of the first child passes up while every later child matches
                        // it and neither is null; the first null or differing child makes the
                        // parent null, meaning partly selected. Example: children true, true give
                        // true; false, false give false; true, false or true, null give null.
                        if (ancestorSelected != null && childFunction.Selected != null && ancestorSelected == childFunction.Selected)
                            continue;
                        
                        //dispose du break, le parent est dans l'état initial (faux)
                        ancestorSelected = null;

                        break;
                    }
                    function.Selected = ancestorSelected;

                }
                else
                {
                    // A leaf is ticked when its FunctionName is found in the profile's rights by
                    // exact, case-sensitive equality; for example rights {"F1", "F3"} tick leaf F1
                    // and leave leaf F2 unticked.
                    testFunction = profileRights.Find(delegate(string profilRight) { return profilRight == function.FunctionName; });
                    function.Selected = (testFunction != null);
                }
            }
        }
        /// <summary>
        /// Méthode qui ajoute un profil.
        /// </summary>
        /// <param name="entity">Profile à ajouter</param>
        protected override BusinessResult Add(UIPOProfile entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            var service = ServiceProviderHelper<IPOProfileService>.Instance;
            // The service result alone decides success; the refresh of the current row's rights
            // and the cache clearing below run whatever the outcome.
            BusinessResult br = service.AddProfile(entity.Profile);

            //Update du refresh sur les functions
            CurrentItems.CurrentItem.FunctionGroups.Refresh();

            //Efface tous les caches sur le profil
            CacheHelper.ClearAllCache(POProfileDataProvider.POProfileCacheDescription);

            if (br.IsSuccess)
            {
                if (IsSingleAddMode)
                {
                    // Sent only on success in single-add mode, passing the new profile and
                    // AddPropertyCaller so the party that asked for the add can pick the created
                    // profile up.
                    InstanceFor<UINotifier<UINotifierAddedEventArgs<POProfile>>>(UINotifierDescriptions.ProfileAddedUINotifierDescription)
                        .Notify(new UINotifierAddedEventArgs<POProfile>() { Value = entity.Profile, PropertyCaller = AddPropertyCaller });
                }
            }

            return br;
        }

        /// <summary>
        /// Méthode qui met à jour le profile ainsi que sa liste de droit.
        /// </summary>
        /// <param name="entity">Profile à metter à jour ainsi que ses droit</param>
        protected override BusinessResult Update(UIPOProfile entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            var service = ServiceProviderHelper<IPOProfileService>.Instance;
            // Returns the service result unchanged; the current row's rights view is refreshed
            // whatever the outcome.
            BusinessResult br = service.UpdateProfile(entity.Profile);

            //Update du refresh sur les functions
            CurrentItems.CurrentItem.FunctionGroups.Refresh();

            return br;
        }

        /// <summary>
        /// Sends the ids of all given profiles in one call and returns as Value those rows whose id
        /// the service reports as deleted.
        /// </summary>
        protected override BusinessResult<IList<UIPOProfile>> Delete(IList<UIPOProfile> entities)
        {
            // Value stays null when the call fails or the service returns no id list.
            var brResult = new BusinessResult<IList<UIPOProfile>>() { Value = null };

            //constitution liste guid
            List<Guid> profileIds = entities.Select(UIprofile => UIprofile.Profile.Id).ToList();

            var service = ServiceProviderHelper<IPOProfileService>.Instance;
            BusinessResult<List<Guid>> brDelete = service.DeleteProfiles(profileIds);

            brResult.Merge(brDelete);

            if (brResult.IsSuccess && brDelete.Value != null)
            {
                // Keeps the input order; example: rows A, B and C, with the service returning the
                // ids of C and A, give [A, C].
                brResult.Value = entities.Where(entity => brDelete.Value.Contains(entity.Profile.Id)).ToList();
            }

            //Efface tous les caches sur le profil
            CacheHelper.ClearAllCache(POProfileDataProvider.POProfileCacheDescription);

            // The profile cache has been cleared by this point whether or not the delete
            // succeeded.
            return brResult;
        }

        protected override String EntityToText(UIPOProfile entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            // The profile name is the text that stands for a row.
            return entity.Profile.Name;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads the treeview of available profile rights.
        /// </summary>
        private List<UIPOProfileRight> LoadTreeView()
        {
            List<UIPOProfileRight> uIProfileRights = new List<UIPOProfileRight>();

            // ConceptRights is created as a menu action, and its items form the first branches of
            // the tree after the exclusions and licence checks in LoadFunctionGroup.
            var functions = (Windows.Input.Action)Activator.CreateInstance(typeof(ConceptRights));
            LoadFunctionGroup(functions.Items, uIProfileRights);

            //load ribbon
            var ribbon = ActionManager.Instance.GetActionByName("RIBBON") as ToolBarRootAction;
            // Holder for all ribbon rights; its FunctionName carries no right of its own, and it
            // is removed at the end when no ribbon entry survives.
            UIPOProfileRight ribbonParent = new UIPOProfileRight { FunctionName = "", Name = ApplicationResources.Instance.GetString("\\Core.Administration.InputPOProfileForm.RibbonAccess") };
            uIProfileRights.Add(ribbonParent);

            //load that in function of Level of application
            if (CurrentNavigationContext.Level == AppLevel.Organization && !IsIntegratedAdd)
            {
                // The organisation branch appears only at organisation level and only when no
                // integrated profile is being added.
                UIPOProfileRight ribbonOrganization = new UIPOProfileRight { FunctionName = "", Name = ApplicationResources.Instance.GetString("\\Core.Administration.InputPOProfileForm.RibbonDomain") };
                ribbonParent.UIProfileRights.Add(ribbonOrganization);
                LoadRibbonGroup(ribbon, ribbonOrganization.UIProfileRights, AppLevel.Organization);
                // Updates the branch just added, the last child of the holder, and drops it when
                // no organisation entry survived.
                UpdateRibbonNode(ribbonParent.UIProfileRights);
            }
            if (CurrentNavigationContext.Level == AppLevel.Organization || CurrentNavigationContext.Level == AppLevel.FarmGroup)
            {
                // The farm-group branch appears at organisation and farm-group level.
                UIPOProfileRight ribbonFarmGroup = new UIPOProfileRight { FunctionName = "", Name = ApplicationResources.Instance.GetString("\\Core.Administration.InputPOProfileForm.RibbonFarmGroup") };
                ribbonParent.UIProfileRights.Add(ribbonFarmGroup);
                LoadRibbonGroup(ribbon, ribbonFarmGroup.UIProfileRights, AppLevel.FarmGroup);
                UpdateRibbonNode(ribbonParent.UIProfileRights);
            }
            // The farm branch appears at every level except Site. At Site level the site ribbon
            // goes straight under the holder with no level branch. Example: at FarmGroup level the
            // holder gets farm-group and farm branches; at Organization level with IsIntegratedAdd
            // false it gets all three.
            if (CurrentNavigationContext.Level != AppLevel.Site)
            {
                UIPOProfileRight ribbonFarm = new UIPOProfileRight { FunctionName = "", Name = ApplicationResources.Instance.GetString("\\Core.Administration.InputPOProfileForm.RibbonFarm") };
                ribbonParent.UIProfileRights.Add(ribbonFarm);
                LoadRibbonGroup(ribbon, ribbonFarm.UIProfileRights, AppLevel.Farm);
                UpdateRibbonNode(ribbonParent.UIProfileRights);
            }
            //dans le cas d'un niveau localisation
            else
            {
                //load la partie "Exploitation" integralement
                LoadRibbonGroup(ribbon, ribbonParent.UIProfileRights, AppLevel.Site);
            }

            //mise a jour des noeuds en fin
            UpdateRibbonNode(uIProfileRights);

            // The holder is the last top-level node, so the final UpdateRibbonNode has either set
            // its tri-state value or removed it.
            return uIProfileRights;
        }

        /// <summary>
        /// Runs after the base load has filled CurrentItems, then expands the first level of every
        /// row's rights tree.
        /// </summary>
        protected override void AfterLoad()
        {
            base.AfterLoad();

            foreach (UIPOProfileView item in CurrentItems)
            {
                foreach (UIPOProfileRightView subItem in item.FunctionGroups)
                {
                    subItem.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Loads the functions with the corresponding profile rights.
        /// </summary>
        private void LoadFunctionGroup(ICollection<MenuActionBase> concepts, List<UIPOProfileRight> uIProfileRights)
        {
            UIPOProfileRight parentUIPOProfile = new UIPOProfileRight();
            // Holds the value passed from the children up to the node being built.
            bool? ancestorSelected = false;//valeur initial le parent n'a pas de parent

            //one concept at a time
            foreach (Windows.Input.Action action in concepts)
            {
                // Actions excluded by name, or refused by level, licence, repositories,
                // partnerships or user profile, are dropped together with their whole sub-menu.
                if (HasExcludeItem(action.Name) || !ComputeProfileRight(CurrentNavigationContext.Level, ClientContext.Current.InstalledLicence, action))
                {
                    continue;
                }
                //create the current uiprofilrights
                parentUIPOProfile = new UIPOProfileRight { FunctionName = FunctionManager.GetFunction(action), Name = action.Header.ToString(), Selected = false };
                // The node is appended before its sub-menu is read, so LoadFunctionGroup fills
                // this node's own child list.
                uIProfileRights.Add(parentUIPOProfile);
                //contains submenus?
                if (action.Items.Count > 0)
                {
                    //one more time
                    LoadFunctionGroup(action.Items, parentUIPOProfile.UIProfileRights);
                    if (parentUIPOProfile.UIProfileRights.Count > 0)
                    {
                        //update state of node to childrens
                        ancestorSelected = parentUIPOProfile.UIProfileRights[0].Selected;
                        foreach (var childFunction in parentUIPOProfile.UIProfileRights)
                        {
                            // Same tri-state rule as CalculFunctionGroups: children all equal and
                            // non-null pass their value up, otherwise the node becomes null.
                            if (ancestorSelected != null && childFunction.Selected != null && ancestorSelected == childFunction.Selected)
                                continue;

                            //dispose du break, le parent est dans l'état initial (faux)
                            ancestorSelected = null;

                            break;
                        }
                    }
                    //update of node
                    parentUIPOProfile.Selected = ancestorSelected;
                }
                else
                {
                    //le noeud prend la valeur par défaut
                    parentUIPOProfile.Selected = DefaultRight(parentUIPOProfile.FunctionName);
                }
            }
        }

        /// <summary>
        /// Walks the ribbon by runtime type: the root to its tabs, tabs to groups, groups and
        /// control actions to their controls, and sources to their Child. Each accepted tab, group
        /// or control action becomes a node, and its children are loaded into that node's list,
        /// which AddFunctionGroup has just appended as the last entry.
        /// </summary>
        private void LoadRibbonGroup(object menu, List<UIPOProfileRight> uIProfileRights, AppLevel level)
        {

            ToolBarRootAction rootMenu = menu as ToolBarRootAction;
            if (rootMenu != null)
            {
                foreach (ToolBarTabAction tab in rootMenu.Tabs)
                {
                    // Tabs go straight into the given list; the root adds no node of its own.
                    LoadRibbonGroup(tab, uIProfileRights, level);
                }
                return;
            }
            UIPOProfileRight parentUIPOProfile;
            ToolBarTabAction tabMenu = menu as ToolBarTabAction;
            // AddFunctionGroup both filters and appends, so on true the tab's node is the last
            // entry of uIProfileRights.
            if (tabMenu != null && AddFunctionGroup(tabMenu, uIProfileRights, level))
            {
                if (tabMenu.Groups.Count > 0)
                {
                    foreach (ToolBarGroupAction groupMenu in tabMenu.Groups)
                    {
                        LoadRibbonGroup(groupMenu, uIProfileRights[uIProfileRights.Count - 1].UIProfileRights, level);
                    }
                    // Recomputes the tab node from its groups, or removes it when none was kept; a
                    // tab with no groups at all stays a plain leaf.
                    UpdateRibbonNode(uIProfileRights);
                }
                return;
            }
            //existe t il des cas des groups contenus dans ma ribbonbar normalement jamais mais bon faire suivre le fix sur le portfolio
            ToolBarGroupAction groupAction = menu as ToolBarGroupAction;
            // A group with no Header is not added and falls to the else branch below.
            if (groupAction != null && groupAction.Header != null && AddFunctionGroup(groupAction, uIProfileRights, level))
            {
                if (groupAction.Controls.Count > 0)
                {
                    foreach (ToolBarControlActionBase controlMenu in groupAction.Controls)
                    {
                        LoadRibbonGroup(controlMenu, uIProfileRights[uIProfileRights.Count - 1].UIProfileRights, level);
                    }
                    // A group whose controls were all rejected is removed here; a group with no
                    // controls stays a leaf.
                    UpdateRibbonNode(uIProfileRights);
                    return;
                }
            }
            else
            {
                //on assume le fait que toutes ces action (source) permettent d acceder a des sous menu disponible par l enfant de la source sinon (public ToolBarGroupAction ToolBarGroup) dans le cas ou il existe pas
                ToolBarControlActionSource saAction = menu as ToolBarControlActionSource;
                if (saAction != null)
                {
                    // Source actions add no node of their own; their Child is loaded into the same
                    // list, so its entry takes the source's place.
                    LoadRibbonGroup(saAction.Child, uIProfileRights, level);
                    return;
                }
                ToolBarGroupActionSource ssAction = menu as ToolBarGroupActionSource;
                if (ssAction != null)
                {
                    LoadRibbonGroup(ssAction.Child, uIProfileRights, level);
                    return;
                }
                ToolBarTabActionSource taAction = menu as ToolBarTabActionSource;
                if (taAction != null)
                {
                    LoadRibbonGroup(taAction.Child, uIProfileRights, level);
                    return;
                }

                ToolBarControlAction controlActionMenu = menu as ToolBarControlAction;
                // Handled like a group: a control action with its own controls becomes a branch,
                // which is removed when none of them is kept.
                if (controlActionMenu != null && controlActionMenu.Header != null && AddFunctionGroup(controlActionMenu, uIProfileRights, level))
                {
                    if (controlActionMenu.Controls.Count > 0)
                    {
                        foreach (ToolBarControlActionBase controlMenu in controlActionMenu.Controls)
                        {
                            LoadRibbonGroup(controlMenu, uIProfileRights[uIProfileRights.Count - 1].UIProfileRights, level);
                        }
                        UpdateRibbonNode(uIProfileRights);
                        return;
                    }
                }
                else
                {
                    //sinon il y a un seul element un bouton,label,checkbox...
                    ToolBarControlActionBase actionBase = menu as ToolBarControlActionBase;
                    // Such a control becomes a leaf when it has a Header or a HelpHeader;
                    // UIProfileRightName uses the HelpHeader when the Header is missing.
                    if (actionBase != null && (actionBase.Header != null || actionBase.HelpHeader != null))
                    {
                        AddFunctionGroup(actionBase, uIProfileRights, level);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the selection state of the last node from its children, or removes it when it has no children.
        /// </summary>
        /// <param name="profileRights">The profileRights whose last node is updated.</param>
        private static void UpdateRibbonNode(List<UIPOProfileRight> profileRights)
        {
            bool? ancestorSelected = false;

            // The list must not be empty; each caller has just appended to it.
            if (profileRights[profileRights.Count - 1].UIProfileRights.Count == 0)
            {
                profileRights.RemoveAt(profileRights.Count - 1);
                return;
            }
            //recherche du premier enfant (pour l'init)
            ancestorSelected = profileRights[profileRights.Count - 1].UIProfileRights[0].Selected;
            // Example: children true, true, true give true to the last node; a single false or
            // null among them gives null.
            foreach (var childFunction in profileRights[profileRights.Count - 1].UIProfileRights)
            {
                if (ancestorSelected != null && childFunction.Selected != null && ancestorSelected == childFunction.Selected)
                    continue;

                //dispose du break, le parent est dans l'état initial (faux)
                ancestorSelected = null;

                break;
            }
            profileRights[profileRights.Count - 1].Selected = ancestorSelected;
        }
        /// <summary>
        /// Add a function group into the uIProfileRights list.
        /// </summary>
        /// <param name="action">The action to add.</param>
        /// <param name="uIProfileRights">The list to update.</param>
        /// <returns>true if the action can be added to the profile right action list.</returns>
        private bool AddFunctionGroup(ActionBase action, List<UIPOProfileRight> uIProfileRights, AppLevel level)
        {
            var addAction = true;
            // The action's function id; a null or empty id passes the level check below.
            var function = FunctionManager.GetFunction(action);
            //Seekking for action to exclude
            if (HasExcludeToolItem(action) || HasExcludeItem(action.Name))
            {
                // Excluded by toolbar id or by action name.
                addAction = false;
            }

            //Seeking for function action
            if (addAction && FunctionManager.GetOverrideRightType(action) == Lanlavik.Rights.RightType.Forbiden)
            {
                // An override right type of Forbiden drops the action whatever its function.
                addAction = false;
            }
            // function is not void
            else if (POFunctionHelper.GetFunction(function) != null && addAction)
            {
                // The level and licence checks run only for a function POFunctionHelper knows; an
                // action whose function is unknown is added without them.
                addAction = (string.IsNullOrEmpty(function) || POFunctionHelper.HasLevelFunction(POFunctionHelper.GetFunction(function), level)) && ComputeProfileRight(level, ClientContext.Current.InstalledLicence, action);
            }

            if (addAction)
            {
                // Selected comes from DefaultRight on the action name, which gives true, so new
                // ribbon leaves start ticked until a profile's rights are applied.
                UIPOProfileRight uIProfileRight = new UIPOProfileRight { FunctionName = function, Name = UIProfileRightName(action), Selected = DefaultRight(action.Name) };
                uIProfileRights.Add(uIProfileRight);
            }
            // True tells LoadRibbonGroup that the new node is now the last entry of the list.
            return addAction;
        }

        /// <summary>
        /// On calcule le semi-droit suivant le niveau de l'utilisateur plus la licence sélectionnée
        /// </summary>
        /// <param name="level"></param>
        /// <param name="license"></param>
        /// <param name="actionBase"></param>
        /// <returns></returns>
        private bool ComputeProfileRight(AppLevel level, InstalledLicenceBase license, DependencyObject actionBase)
        {
            if (actionBase == null)
            {
                throw new ArgumentNullException("actionBase");
            }

            if (license == null)
            {
                throw new ArgumentNullException("license");
            }
            BusinessResult br = new BusinessResult();

            String function = FunctionManager.GetFunction(actionBase);
            // Looked up by id among all functions; it is null when no function matches.
            POFunction poFunction = POFunctionHelper.AllFunctions.FirstOrDefault(item => item.Id == function);

            List<Partnerships.PartnershipActivation> partnershipActivations = new List<Partnerships.PartnershipActivation>();
            List<Partnerships.Partnership> partnerships = new List<Partnerships.Partnership>();
            List<Guid> repositoryIds = new List<Guid>();

            //dépôts
            var brRepositories = InstanceFor<ExportDatas.RepositoryExportDataDataProvider>(ExportDatas.RepositoryExportDataDataProvider.Description).LoadRepositoryExportDatas();
            // Every call reloads repositories, partnership activations and partnerships, and this
            // method runs for each concept and ribbon action checked.
            br.Merge(brRepositories);
            if (br.IsSuccess)
            {
                // The repository ids, taken from Key.Id, feed HasRepositoryFunction.
                repositoryIds.AddRange(brRepositories.Value.Select(item => item.Key.Id));
            }
            if (br.IsSuccess)
            {
                //Récupération des activations
                BusinessResult<List<Partnerships.PartnershipActivation>> brActivations = InstanceFor<Partnerships.PartnershipDataProvider>(Partnerships.PartnershipDataProvider.Description).LoadPartnershipActivations(CurrentNavigationContext.FarmGroupId, CurrentNavigationContext.FarmId);
                br.Merge(brActivations);
                if (br.IsSuccess)
                {
                    partnershipActivations = brActivations.Value;
                }
            }
            // Partnerships are fetched only for the activations found; with none, both lists stay
            // empty.
            if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(partnershipActivations))
            {
                //Récupération des partenariats
                BusinessResult<List<Partnerships.Partnership>> brPartnerships = InstanceFor<Partnerships.PartnershipDataProvider>(Partnerships.PartnershipDataProvider.Description).LoadPartnerships(partnershipActivations.Select(item => item.PartnershipId));
                br.Merge(brPartnerships);
                if (br.IsSuccess)
                {
                    partnerships = brPartnerships.Value;
                }
            }
            // Errors merged from any of the loads go to CheckBusinessResult before the checks
            // below run.
            CheckBusinessResult(br);

            // An action with no function id is always allowed. Otherwise every check must pass:
            // country of the licence, licence module, level within the licence, repositories,
            // partnerships for the current production unit, and, only when the current user has a
            // Provider profile, that profile's own functions.
            return string.IsNullOrEmpty(function)
                || (POFunctionHelper.HasCountryFunction(poFunction, POCountryHelper.GetCountryCode(license.Country))
                && POFunctionHelper.HasLicenseModuleFunction(poFunction, license)
                && POFunctionHelper.HasLevelLicenseFunction(function, level, license)
                && POFunctionHelper.HasRepositoryFunction(poFunction, repositoryIds)
                && POFunctionHelper.HasPartnershipFunction(poFunction, CurrentNavigationContext.ProductionUnitId, partnerships, partnershipActivations)
                 && (UserContext.Current.Profile == null || UserContext.Current.Profile.ProfileType != POProfileType.Provider || POFunctionHelper.HasUserProfileFunction(poFunction, UserContext.Current.Profile)));
        }

        /// <summary>
        /// Recherche dans les actions des ignorés
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public static bool HasExcludeToolItem(ActionBase action)
        {
            bool hasExcludeUI = false;

            ToolBarActionBase toolBaraction = action as ToolBarActionBase;

            // Only toolbar actions with a non-empty ToolBarActionId can match; any other action
            // gives false.
            if (toolBaraction != null && !string.IsNullOrEmpty(toolBaraction.ToolBarActionId))
            {
                // Exact, case-sensitive comparison against the seven ids listed.
                if (toolBaraction.ToolBarActionId == "ITB001" // ouverture portfolio producteur
                    || toolBaraction.ToolBarActionId == "ITB002" // ouverture portfolio org
                    || toolBaraction.ToolBarActionId == "ITB009" // user profile
                    || toolBaraction.ToolBarActionId == "ITB010" // User
                    || toolBaraction.ToolBarActionId == "ITB025" // gestion de disponibilité
                    || toolBaraction.ToolBarActionId == "ITB012" // Farm limits
                    || toolBaraction.ToolBarActionId == "ITB004") // fiche de l'organization
                {
                    hasExcludeUI = true;
                }
            }
            return hasExcludeUI;
        }

        /// <summary>
        /// On exclut les actions qui doivent etre exclus
        /// </summary>
        /// <param name="itemName">The name of the action</param>
        /// <returns></returns>
        public static bool HasExcludeItem(String itemName)
        {
            bool hasExcludeUI = false;

            // A string switch matches exactly and case-sensitively; a null name reaches the
            // default branch and gives false.
            switch (itemName)
            {
                case "RC_Home_FarmSelect":
                case "RC_Home_Cockpit":
                case "RM_Home_FarmSelect":
                case "RM_Home_GoToDomain":
                case "RM_Home_Cockpit":
                case "RE_Home_FarmSelect":
                case "RE_Home_GoToDomain":
                case "RE_Home_GoToFarmGroup":
                case "RE_Home_InputSowSheet":
                case "RE_Home_ResultBatchResult":
                case "RE_Home_ResultPeriodResult":
                case "RE_Home_BreedingLastInformation":
                case "RE_Home_BreedingSowInputDelay":
                case "RE_Home_MobileSynchronization":
                case "RC_Organization_Right":
                case "RC_Organization_HostedUpdate":
                case "RC_Organization_HostedNew":
                case "RC_Organization_HostedRight":
                case "RC_Organization_Hosted":
                case "RC_Organization_PortFolio":
                case "RM_FarmGroup_Right":
                case "RM_FarmGroup_RightPartner":
                case "RM_FarmGroup_Delegation":
                case "RM_FarmGroup_Delegation2":
                case "RE_Farm_Right":
                case "RE_Farm_RightPartner":
                case "RE_Farm_Delegation":
                case "RE_Farm_Delegation2":
                case "RE_Exchange_ConnectionParameter":
                case "RE_Exchange_ImportTempHerd":
                case "RE_Exchange_ImportBoarAI":
                case "RC_Options_Maintenance":
                case "RC_Options_About":
                case "RM_Options_Maintenance":
                case "RM_Options_About":
                case "RE_Options_Maintenance":
                case "RE_Options_About":
                case "RC_Options_Printer":
                case "RM_Options_Printer":
                case "RE_Options_Printer":
                case "RC_Options_Preference":
                case "RM_Options_Preference":
                case "RE_Options_Preference":
                case "RE_Options_List":
                case "RM_Options_Repository":
                case "RE_Options_Repository":
                case "RE_Breeding_List":
                case "RE_Genetic_List":
                case "RE_Analysis_List":
                case "RE_Breeding_Preference":
                case "RE_Analysis_Preference":
                case "RC_Organization_Preference":
                case "RM_FarmGroup_Preference":
                case "RE_Farm_Preference":
                case "RC_Organization_User":
                case "RM_FarmGroup_User":
                case "RE_Farm_User":
                case "RC_Organization_Farm":
                case "RM_FarmGroup_Farm":
                case "RE_Farm_Farm":
                case "RC_Organization_Site":
                case "RE_Farm_Site":
                case "RE_Farm_Third":
                case "RE_Farm_Localization":
                case "RE_Breeding_BoarAI":
                case "RE_Breeding_SowsGroup":
                case "RE_Breeding_NursingRobot":
                case "RC_Options_ImportDatabase":
                case "RM_Options_ImportDatabase":
                case "RE_Options_ImportDatabase":
                case "RE_Options_ToolsDateCalculator":
                case "RE_Options_UtilWeaningWeightChange":
                case "RE_Options_UtilAdditionalNoChange":
                case "RE_Options_UtilBreederDeletion":
                case "RE_Options_CareerIntegrity":
                case "RE_Health_Preference":
                case "RE_Health_List":
                case "RE_Health_Product":
                case "RE_Health_Protocol":
                case "RC_Options_DeletePrinterSettings":
                case "RM_Options_DeletePrinterSettings":
                case "RE_Options_DeletePrinterSettings":
                case "RE_Exchange_BreedingVSITopigsInternationalExport":
                    hasExcludeUI = true;
                    break;
                // user profil spe
                case "Concept_Users":
                // Checked the same way; LoadFunctionGroup also tests the concept actions through
                // this method, so concept actions with these names are dropped with their
                // sub-menus.
                case "Concept_Limits":
                    hasExcludeUI = true;//true
                    break;
                default://false
                    hasExcludeUI = false;
                    break;
            }
            return hasExcludeUI;
        }

        /// <summary>
        /// True choose by default (for example user and sitecode)
        /// </summary>
        /// <param name="functionName"></param>
        /// <returns></returns>
        public static bool DefaultRight(string functionName)
        {
            bool hasRightByDefault = true;
            // Both the listed names and the default branch give true, so the result is true for
            // any name, null included.
            switch (functionName)
            {
                case "Concept_Users":
                case "Concept_Farm":
                    hasRightByDefault = true;
                    break;
                default:
                    hasRightByDefault = true;
                    break;
            }
            return hasRightByDefault;
        }

        private static String UIProfileRightName(ActionBase action)
        {
            // Uses the Header when its text is not empty, otherwise the HelpHeader. That text is
            // looked up as "Menus.ToolBarAction." plus the text; when the lookup returns the key
            // itself the raw text is shown, otherwise the localized string. Example: Header
            // "Print" gives key "Menus.ToolBarAction.Print", and a lookup returning that same key
            // leaves the name "Print".
            return (action.Header != null && !string.IsNullOrEmpty(action.Header.ToString())) ? (ApplicationResources.Instance.GetString("Menus.ToolBarAction." + action.Header.ToString()) == "Menus.ToolBarAction." + action.Header.ToString()) ? action.Header.ToString() : ApplicationResources.Instance.GetString("Menus.ToolBarAction." + action.Header.ToString()) : (ApplicationResources.Instance.GetString("Menus.ToolBarAction." + action.HelpHeader.ToString()) == "Menus.ToolBarAction." + action.HelpHeader.ToString()) ? action.HelpHeader.ToString() : ApplicationResources.Instance.GetString("Menus.ToolBarAction." + action.HelpHeader.ToString());
        }

        #endregion
        #region Description

        /// <summary>
        /// The InputProfileModule description.
        /// </summary>
        public static readonly ModuleDescription<InputPOProfileModule> InputProfileModuleDescription =
            new ModuleDescription<InputPOProfileModule>(Lanlavik.ComponentModel.ObjectScope.TaskForm, POModuleOptions.SingleAddMode);

        #endregion
    }
}
