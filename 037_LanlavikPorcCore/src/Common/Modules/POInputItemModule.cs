using System.Collections.Generic;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Module de saisie element.
    /// </summary>
    /// <typeparam name="TEntity">Entité de travail.</typeparam>
    /// <typeparam name="TEntityView">Vue de base de l'entité.</typeparam>
    public class POInputItemModule<TEntity, TEntityView> : POInputItemModule<TEntity, TEntityView, UIItemModuleManager, NavigationManager>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        /// <summary>
        /// Constructeur d'un module de saisie non initialisé.
        /// </summary>
        /// <seealso cref="POInputItemModule{TEntity,TEntityView,TModuleManager,TNavigationManager}.POInputItemModule(UIModuleOption[])" />
        public POInputItemModule()
            : base()
        {
        }

        /// <summary>
        /// Constructeur d'un module de saisie.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public POInputItemModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }

    /// <summary>
    /// Module de saisie element.
    /// </summary>
    /// <typeparam name="TEntity">Entité de travail.</typeparam>
    /// <typeparam name="TEntityView">Vue de base de l'entité.</typeparam>
    public class POInputItemModule<TEntity, TEntityView, TModuleManager> : POInputItemModule<TEntity, TEntityView, TModuleManager, NavigationManager>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TModuleManager : UIItemModuleManager, new()
    {
        /// <summary>
        /// Constructeur d'un module de saisie non initialisé.
        /// </summary>
        /// <seealso cref="POInputItemModule{TEntity,TEntityView,TModuleManager,TNavigationManager}.POInputItemModule(UIModuleOption[])" />
        public POInputItemModule()
            : base()
        {
        }

        /// <summary>
        /// Constructeur d'un module de saisie.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public POInputItemModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }

    /// <summary>
    /// Module de saisie element.
    /// </summary>
    /// <typeparam name="TNavigationManager">Type du gestionnaire de navigation.</typeparam>
    /// <typeparam name="TEntity">Entité de travail.</typeparam>
    /// <typeparam name="TEntityView">Vue de base de l'entité.</typeparam>
    /// <typeparam name="TModuleManager">
    /// Gestionnaire de module spécifique pour la gestion
    /// spécialisée du module.
    /// </typeparam>
    public class POInputItemModule<TEntity, TEntityView, TModuleManager, TNavigationManager> : POItemModule<TEntity, TEntityView, TModuleManager>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TModuleManager : UIItemModuleManager, new()
        where TNavigationManager : NavigationManager, new()
    {
        #region Variables

        /// <summary>
        /// Gestionnaire de la navigation, navigation entre animaux.
        /// </summary>
        private TNavigationManager _navigationManager;
        #endregion Variables

        #region Navigation

        /// <summary>
        /// Context d'accès courant à la demande.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }
        #endregion Navigation

        #region DataProperties

        /// <summary>
        /// Change lors de la maj du code d'établissement
        /// </summary>
        public bool ProductionUnitChanged
        {
            get
            {
                return GetValue<bool>(ProductionUnitChangedProperty);
            }
            set
            {
                SetValue(ProductionUnitChangedProperty, value);
            }
        }
        /// <summary>
        /// Ajout d'une propriété qui permettra de vérifier les changements d'établissement
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<TEntity>>.ViewValueProperty<POInputItemModule<TEntity, TEntityView, TModuleManager, TNavigationManager>, bool> ProductionUnitChangedProperty = new ViewBase<ItemOfEntity<TEntity>>.ViewValueProperty<POInputItemModule<TEntity, TEntityView, TModuleManager, TNavigationManager>, bool>("ProductionUnitChanged");
        #endregion DataProperties

        #region MethodProperty

        /// <summary>
        /// Constructeur d'un module de saisie non initialisé.
        /// </summary>
        public POInputItemModule()
            : this(UIModuleBaseOptions.ValidationScopeStable)
        {
        }

        /// <summary>
        /// Constructeur d'un module de saisie, forcer les options de base pour le fonctionnement des modules lorsque l'on utilise POInputItemModule.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public POInputItemModule(params UIModuleOption[] moduleOptions)
            : base(AddDefaultOptions(moduleOptions))
        {
        }

        /// <summary>
        /// Méthode pour ajouter les options par défaut à la liste des options à traiter
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        static UIModuleOption[] AddDefaultOptions(params UIModuleOption[] moduleOptions)
        {
            List<UIModuleOption> listOptions = new List<UIModuleOption>(moduleOptions);

            // ValidationScopeStable is always present, added once only: an option the caller
            // already passed is not duplicated. An empty option list gives an array of that single
            // option.
            if (!listOptions.Contains(UIModuleBaseOptions.ValidationScopeStable))
            {
                listOptions.Add(UIModuleBaseOptions.ValidationScopeStable);
            }

            return listOptions.ToArray();
        }

        /// <summary>
        /// Initialisation du module.
        /// </summary>
        /// <seealso cref="BindableObject.Initialized" />
        public override void OnInitialized()
        {
            base.OnInitialized();

            // The navigation manager is created only with EnableNavigation; otherwise
            // NavigationManager stays null and both handlers below are never attached.
            if (Options.Contains(POModuleOptions.EnableNavigation))
            {
                NavigationManager = new TNavigationManager();
                // The manager starts on the site of the current navigation context, so the first
                // site shown matches the rest of the application.
                NavigationManager.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId;
                // A user with access to several breeding sites is checked against the
                // several-sites right; otherwise against the profile right.
                NavigationManager.NavigationRightType = CurrentNavigationContext.HasManyBreedingProductionUnit ? Rights.RightType.ManyEstablishments : Rights.RightType.Profile;
                NavigationManager.CanChangeExecute += NavigationManager_CanChangeExecute;
                NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
            }
        }
        #endregion MethodProperty

        #region Navigation
        /// <summary>
        /// Proprieté affichant le gestionnaire de navigation de la demande.
        /// </summary>
        public TNavigationManager NavigationManager
        {
            get { return _navigationManager; }
            private set { _navigationManager = value; }
        }

        /// <summary>
        /// Action alors que le scope de navigation doit changer.
        /// </summary>
        /// <param name="sender">expéditeur de l'événement.</param>
        /// <param name="e">arguments de l'événement.</param>
        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // The order matters: the shared context is updated and published before subclasses
            // react, so OnNavigationContextChanged and the move to the first record both see the
            // new site.
            CurrentNavigationContext.ProductionUnitId = e.ProductionUnit;
            InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(CurrentNavigationContext);
            OnNavigationContextChanged();
            this.Manager.MoveCurrentToFirst();
            // Toggled rather than set to true, so every site change is signalled as a property
            // change even after several switches.
            ProductionUnitChanged = !ProductionUnitChanged;
        }

        /// <summary>
        /// Action de changement du UP courant.
        /// </summary>
        protected virtual void OnNavigationContextChanged()
        {

        }

        /// <summary>
        /// Action alors que le scope de navigation essaie de changer.
        /// </summary>
        /// <param name="sender">expéditeur de l'événement.</param>
        /// <param name="e">arguments de l'événement.</param>
        private void NavigationManager_CanChangeExecute(object sender, NavigationCanExecuteEventArgs e)
        {
            // Switching site is allowed only if pending changes are saved; a refused save blocks
            // the change and keeps the user on the current site.
            e.CanExecute = Manager.SaveExecutedDefault(this);
        }

        #endregion Navigation
    }
}
