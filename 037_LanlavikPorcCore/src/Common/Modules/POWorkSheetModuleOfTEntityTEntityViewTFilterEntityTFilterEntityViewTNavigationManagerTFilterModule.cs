using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Breeding.WorkSheets;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using PropertyDescription = Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Views;

namespace Lanlavik.Porc.Core.Common.Modules
{
	/// <summary>
	/// Module de base des étale utilisé par le PO.
	/// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
	/// <typeparam name="TEntityView">Type de l'entityView.</typeparam>
	/// <typeparam name="TFilterEntity">Type de l'entité de filtre.</typeparam>
	/// <typeparam name="TFilterEntityView">Type de l'entityView du filtre</typeparam>
	/// <typeparam name="TNavigationManager">Type du gestionnaire de navigation.</typeparam>
	/// <typeparam name="TFilterModule">Type du module de filtre.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public class POWorkSheetModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager, TFilterModule> : POListModule<TEntity, TEntityView>
        where TEntity : class, IWorkSheet, new()
        where TEntityView : ViewBase<TEntity>
        where TFilterEntity : class, IFilterWorkSheet, new()
        where TFilterEntityView : ViewBase<TFilterEntity>
        where TNavigationManager : NavigationManager, new()
        where TFilterModule : POFilterBreedingNavigationModule<TFilterEntity, TFilterEntityView, TNavigationManager>
	{
        #region Fields

        private IViewManager _viewManager;

        #endregion

        #region Properties

        /// <summary>
        /// Valeur par défaut du filtre.
        /// </summary>
        /// <value>Valeur par défaut du filtre.</value>
        protected TFilterEntity DefaultFilterEntity { get; set; }	

        #endregion
        
        #region View properties

        /// <summary>
        /// Affiche les données.
        /// </summary>
        public static readonly ViewValueProperty<POWorkSheetModule<TEntity, TEntityView, TFilterEntity,
            TFilterEntityView, TNavigationManager, TFilterModule>, bool> ShowDataProperty;

        /// <summary>
        /// Retourne ou définit l'information concernant  l'affichage des données
        /// </summary>
        /// <value>True si les données sont affichées</value>
        public bool ShowData { get { return GetValue(ShowDataProperty); } set { SetValue(ShowDataProperty, value); } }

        #endregion

        #region ViewModel properties
        /// <summary>
        /// Permet de notifier que le contexte est modifié.
        /// </summary>
        public static readonly ViewValueProperty<POWorkSheetModule<TEntity,
			TEntityView, TFilterEntity, TFilterEntityView,
			TNavigationManager, TFilterModule>, bool> BreedingPreferenceContextChangedProperty;
        /// <summary>
        /// Contexte de préférences en ENO0n6
        /// </summary>
        private static readonly PropertyDescription.UIContextValueProperty<ListOfEntities<TEntity>,
			POWorkSheetModule<TEntity, TEntityView, TFilterEntity,
			TFilterEntityView, TNavigationManager, TFilterModule>,
			BreedingPreferenceContext> _breedingPreferenceContextProperty;

        /// <summary>Affiche les données</summary>
        public static readonly ViewValueProperty<POWorkSheetModule<TEntity,
            TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager,
			TFilterModule>, bool> ApplyFilterChangedProperty;

        /// <summary>Sauvegarder vers Excel</summary>
        public static readonly ViewCommandProperty<POWorkSheetModule<
            TEntity, TEntityView, TFilterEntity, TFilterEntityView,
                    TNavigationManager, TFilterModule>> SaveToExcelCommandProperty; 
        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance
        /// </summary>
        /// <param name="modules">Le table des modules</param>
        public POWorkSheetModule(UIModuleOption[] modules)
            : base(modules)
        {
            ((UIModuleManager)this.Manager).RefreshExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_RefreshExecuted);
            // The starting context is the shared default, and assigning it also flips
            // BreedingPreferenceContextChanged once.
            this.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Initialise les propriétés du type
        /// </summary>
        static POWorkSheetModule()
        {
            ShowDataProperty = new ViewValueProperty<POWorkSheetModule<TEntity,
            TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager,
			TFilterModule>, bool>("ShowData");

            BreedingPreferenceContextChangedProperty = new ViewValueProperty<POWorkSheetModule<TEntity,
			TEntityView, TFilterEntity, TFilterEntityView,
			TNavigationManager, TFilterModule>, bool>("BreedingPreferenceContextChanged");

            _breedingPreferenceContextProperty = new PropertyDescription.UIContextValueProperty<ListOfEntities<TEntity>,
			POWorkSheetModule<TEntity, TEntityView, TFilterEntity,
			TFilterEntityView, TNavigationManager, TFilterModule>,
			BreedingPreferenceContext>("BreedingPreferenceContext");

            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;

			// The list descriptors are static and shared by every list module of the same entity
			// and view, so each forwarder acts only for a list held by a module of this type.
			CurrentItemsProperty.PreviewFilter += OnCurrentItemsProperty_PreviewFilter;
            CurrentItemsProperty.SortDescriptionsChanged += OnCurrentItemsProperty_SortDescriptionsChanged;

            ApplyFilterChangedProperty = new ViewValueProperty<POWorkSheetModule<TEntity,
            TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager,
			TFilterModule>, bool>("ApplyFilterChanged");

            SaveToExcelCommandProperty = new ViewCommandProperty<POWorkSheetModule<TEntity,
            TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager,
			TFilterModule>>("SaveToExcelCommand", SaveToExcelCommandProperty_Execute,
            SaveToExcelCommandProperty_CanExecute, CanExecuteTrigger.PropertyChanged);
        }
        #endregion

		#region ILifeTime Members
		/// <summary>Traitements exécutés après initialisation du module.</summary>
		public override void OnInitialized()
		{
			base.OnInitialized();

			#region Pour les filtres

			// The filter module must be initialized before its events are subscribed or its
			// default filter is set below.
			this.FilterModule.Initialize(this);

			this.FilterModule.ApplyFilters += this.FilterModule_ApplyFilters;
			this.FilterModule.ClearFilters += this.FilterModule_ClearFilters;
			this.FilterModule.ModifyingFilters += this.FilterModule_ModifyingFilters;
            
			// si on ne doit pas charger directement à l'ouverture
            if (!this.Options.Contains(POModuleOptions.LoadWithFilter))
            {
                // on charge le filtre par défaut si il existe
                if (this.DefaultFilterEntity != null)
                {
                    this.FilterModule.SetDefaultFilter(this.DefaultFilterEntity);
                }
                else
                {
                    this.FilterModule.SetDefaultFilter(new TFilterEntity());
                }
                // Here the list loads without applying filters, so ShowData stays false and only
                // blank lines pass PreviewFilter.
                this.Manager.LoadExecutedDefault(this);
            }

			#endregion

            // View save and restore go through GetViewValues and SetViewValues, so subclasses
            // carry their filter fields by overriding SendFilterToView and GetFilterFromView.
            this.ViewManager.GetViewValues = this.GetViewValues;
            this.ViewManager.SetViewValues = this.SetViewValues;
            this.ViewManager.ChangedView += this.POWorkSheetModule_ChangedView;

			// ReportManager is assigned only here. Until OnInitialized runs it stays null, which
			// the null check in RefreshReportingContextualRibbon allows for.
			ReportManager = InstanceFor<ReportManager>(ReportManager.Description);
			ReportManager.NeedUniqueFieldsData = this.NeedUniqueFieldsData;
			ReportManager.GeneratingColumnDescription = this.GeneratingColumnDescription;

			ReportManager.PrintPreviewCommandCanExecute = this.OnReportCommandCanExecute;
			ReportManager.PrintWithSettingsCommandCanExecute = this.OnReportCommandCanExecute;
			ReportManager.QuickPrintCommandCanExecute = this.OnReportCommandCanExecute;
			ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute; 
		}
		#endregion

        #region Methods

        /// <exclude />
        private static void OnCurrentItemsProperty_SortDescriptionsChanged(object sender, Windows.Data.PropertyDescription.NotifyCollectionChangedEventArgs<TEntityView> e)
        {
            var module = e.ListView.Module as POWorkSheetModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager, TFilterModule>;
            if (module != null)
            {
                module.CurrentItemsProperty_SortDescriptionsChanged(sender, e);
            }
        }

        /// <exclude />
        private void CurrentItemsProperty_SortDescriptionsChanged(object sender, Windows.Data.PropertyDescription.NotifyCollectionChangedEventArgs<TEntityView> e)
        {
            // Whatever sort the user picks, SortFreeLine is kept as the first sort key in
            // ascending order. The check for an existing key stops the insert from stacking
            // duplicates each time this handler runs again after its own change.
            if (CurrentItems.SortDescriptions.Any(item => item.PropertyName == "SortFreeLine") == false)
            {
                // Blank entity rows get SortFreeLine 1 in CreateEmptyEntity. Any row left at a
                // lower value therefore sorts ahead of them, and the blank lines stay grouped
                // after it whatever the column sort.
                CurrentItems.SortDescriptions.Insert(0, new System.ComponentModel.SortDescription() { PropertyName = "SortFreeLine", Direction = System.ComponentModel.ListSortDirection.Ascending });
            }
        }

        /// <summary>
        /// Rafraichit la vue.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">
        /// Détails de l'événement.
        /// </param>
        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            // A refresh reloads the data and then applies the filters again. The reload alone
            // would leave the blank lines and the filtered view out of date.
            this.Manager.LoadExecutedDefault(this);
            this.FilterModule.ApplyFiltersCommand.Execute(null);
        }

        /// <summary>
        /// Charge la liste avec un filtre
        /// </summary>
        /// <param name="filter">les informations du filtre</param>
        public void LoadWithFilter(TFilterEntity filter)
        {
            // A null filter is rejected at once because SetDefaultFilter would otherwise receive
            // it.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The order matters here: set the filter, then load, then apply, so that filtering
            // runs on freshly loaded data.
            this.FilterModule.SetDefaultFilter(filter);
            this.Manager.LoadExecutedDefault(this);
            this.FilterModule.ApplyFiltersCommand.Execute(null);
        }

     

 

		#region Contexte de préférences en ENO0n6
		
		/// <summary>
        /// Permet de notifier que le contexte est modifié.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get
            {
                return this.GetValue(BreedingPreferenceContextChangedProperty);
            }
            set
            {
                SetValue(BreedingPreferenceContextChangedProperty, value);
            }
        }

		/// <summary>
        /// Contexte de préférences en ENO0n6
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get
            {
                return this.GetValue(POWorkSheetModule<TEntity, TEntityView,
				 TFilterEntity, TFilterEntityView, TNavigationManager,
				 TFilterModule>._breedingPreferenceContextProperty);
            }
            set
            {
                this.SetValue(POWorkSheetModule<TEntity, TEntityView,
					TFilterEntity, TFilterEntityView, TNavigationManager,
					TFilterModule>._breedingPreferenceContextProperty, value);
                // This flag is flipped rather than set, so every assignment changes its value and
                // raises a change notification. Listeners should react to the change itself, not
                // to true or false.
                this.BreedingPreferenceContextChanged=!this.BreedingPreferenceContextChanged;
            }
        }

        /// <summary>Evènement du contexte de préférences Breeding modifié</summary>
        /// <exclude />
        private static void BreedingPreferenceContextProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ListOfEntities<TEntity>,
			POWorkSheetModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager, TFilterModule>, BreedingPreferenceContext> e)
        {
            // Whenever the context property changes, this handler puts the default context back.
            // The setter also triggers this property's Changed event, so assigning it again from
            // here relies on the framework not raising a change when the value is the same.
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }
		#endregion

        /// <summary>
        /// Permet de notifier que le filtre est modifiée.
        /// </summary>
        public bool ApplyFilterChanged
        {
            get
            {
                return this.GetValue(ApplyFilterChangedProperty);
            }
            set
            {
                SetValue(ApplyFilterChangedProperty, value);
            }
        }

        /// <summary>
        /// Le module de filtre du module.
        /// </summary>
        public virtual TFilterModule FilterModule
        {
            get
            {
                // The base property always returns default(TFilterModule), which is null for this
                // class type. Subclasses must override it, since OnInitialized and the filter
                // handlers dereference it.
                return default(TFilterModule);
            }
        }

        /// <summary>
        /// évènement de modification des filtres
        /// </summary>
        /// <param name="sender">L'objet appelant</param>
        /// <param name="e">Les arguments d'événements</param>
        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
           RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// évènement de effacement des filtres
        /// </summary>
        /// <param name="sender">L'objet appelant</param>
        /// <param name="e">Les arguments d'événements</param>
        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<TFilterEntity> e)
        {
            Wait.ShowWaitStatus();
            // Clearing the filters hides all real rows, because PreviewFilter needs ShowData to be
            // true to accept them.
            this.ShowData = false;
            this.ApplyFilterChanged = !this.ApplyFilterChanged;
            this.OnClearFilters();
            this.AddFreeLineNumber();
            this.CurrentItems.Refresh();
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// évènement d'application des filtres
        /// </summary>
        /// <param name="sender">L'objet appelant</param>
        /// <param name="e">Les arguments d'événements</param>
        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<TFilterEntity> e)
        {
            // ShowData is set before Refresh so that PreviewFilter evaluates FilterPredicate for
            // the real rows.
            this.ShowData = true;
            this.AddFreeLineNumber();
            this.ApplyFilterChanged = !this.ApplyFilterChanged;
            this.OnApplyFilters(e.FilterEntity);
            this.CurrentItems.Refresh();
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Ajoute les ligne de saisies
        /// </summary>
        private void AddFreeLineNumber()
        {
			// Suppression des lignes vides
            this.CurrentEntities.RemoveAll(item => item.SowId.IsNullOrEmpty());

			// Rajout des lignes vides
			if (this.FilterModule.CurrentEntity.FreeLineNumber > 0)
			{
				// Blank lines are stripped before this loop, so each call leaves exactly
				// FreeLineNumber blank rows rather than adding more each time. A value of zero or
				// below leaves the list with no blank lines.
				for (int i = 0; i < this.FilterModule.CurrentEntity.FreeLineNumber; i++)
				{
					this.CurrentEntities.Add(CreateEmptyEntity());
				}
			}
        }

        /// <summary>
        /// Crée une entité vide
        /// </summary>
        /// <returns>Une nouvelle entité</returns>
        protected virtual TEntity CreateEmptyEntity()
        {
            var item = new TEntity();
			item.SortFreeLine = 1;
            return item;
        }

        /// <summary>
        /// Lorsqu'on applique les filtres à la grille
        /// </summary>
        /// <param name="filterEntity">les informations du filtre</param>
        protected virtual void OnApplyFilters(TFilterEntity filterEntity)
        {
        }

        /// <summary>
        /// Lorsqu'on efface les filtres à la grille
        /// </summary>
        protected virtual void OnClearFilters()
        {         
        }

        /// <exclude />
        private static void OnCurrentItemsProperty_PreviewFilter(object sender, PropertyDescription.PreviewFilterEventArgs<TEntityView> e)
        {
            var module = e.ListView.Module as POWorkSheetModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager, TFilterModule>;
            if (module != null)
            {
                module.CurrentItemsProperty_PreviewFilter(sender, e);
            }
        }

        /// <summary>
        /// EAncienne PF1030
        /// </summary>
        /// <param name="sender">L'objet appelant</param>
        /// <param name="e">Les arguments d'événements</param>
        private void CurrentItemsProperty_PreviewFilter(object sender, PropertyDescription.PreviewFilterEventArgs<TEntityView> e)
        {
			// Rows with no SowId are the blank entry lines, so they always pass the filter, even
			// while ShowData is false. Real rows are shown only after filters are applied and
			// FilterPredicate accepts them against the current filter entity. FilterPredicate must
			// be set by the time the first row is filtered with ShowData true, because a null
			// delegate here would throw.
			e.Accept = e.EntityView.Entity.SowId.IsNullOrEmpty() || (ShowData && this.FilterPredicate(e.EntityView.Entity, this.FilterModule.CurrentEntity));
        }

        #region Filtre

		/// <summary>Méthode de filtre</summary>
		protected Func<TEntity, TFilterEntity, bool> FilterPredicate { get; set; }

		#endregion

        #region Load

        /// <summary>
        /// Permet de charger l'entitée
        /// </summary>
        /// <returns>Les données.</returns>
        protected override BusinessResult<IList<TEntity>> Load()
        {
            // Every load flips ApplyFilterChanged, so bindings on it are notified even when no
            // filter was applied.
            this.ApplyFilterChanged = !ApplyFilterChanged;
            return base.Load();
        }

        #endregion

        #region Reports
       public ReportManager ReportManager { get;  set; }
        
        /// <summary>
        /// Rafraichit le reporting contextuel 
        /// </summary>
        private void RefreshReportingContextualRibbon()
        {
            SaveToExcelCommand.Refresh();
            if (this.ReportManager != null)
            {
                this.ReportManager.RefreshReportingContextualRibbon();
            }
        }
        /// <summary>
        /// Définit si on peut exexuter l'impression
        /// </summary>
        /// <returns>valeur de retour</returns>
        protected virtual bool OnReportCommandCanExecute()
        {
            // Printing is allowed only when no filter is being edited and at least one row is
            // visible after filtering. Blank lines count as visible rows.
            return !this.FilterModule.CurrentItem.IsModifying
                   && !CurrentItems.IsNullOrEmpty()
				   && this.CurrentItems.FilteredCount>0;
        }
        #endregion
        #region SaveToExel
       /// <summary>
       /// Commande d'exportation vers excel
       /// </summary>
        public ViewCommand SaveToExcelCommand
        {
            get
            {
                return this.GetValue(SaveToExcelCommandProperty);
            }
        }
        /// <summary>
        /// Annulation de la commande d'exportation vers excel
        /// </summary>
        /// <param name="sender">L'objet appelant</param>
        /// <param name="e">Les arguments d'événements</param>
       private static void SaveToExcelCommandProperty_CanExecute(object sender, PropertyDescription.ViewCommandCanExecuteEventArgs<
           POWorkSheetModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager, TFilterModule>> e)
        {
          e.CanExecute= e.EntityView.OnSaveToExcelCanExecute();
        }
       /// <summary>
       /// Evalution de la commande d'exportation
       /// </summary>
       /// <returns>Valeur de retour</returns>
       protected virtual bool OnSaveToExcelCanExecute()
        {
           // Export depends only on visible rows, and blank lines always pass the filter. So a
           // sheet that has only free lines can still be exported.
           return this.CurrentItems.FilteredCount > 0;
        }
        /// <summary>
        /// Exectutation de la commande d'exportation vers excel
        /// </summary>
        /// <param name="sender">L'objet appelant</param>
        /// <param name="e">Les arguments d'événements</param>
        private static void SaveToExcelCommandProperty_Execute(object sender, PropertyDescription.ViewCommandExecutedEventArgs<
            POWorkSheetModule<TEntity, TEntityView, TFilterEntity, TFilterEntityView, TNavigationManager, TFilterModule>> e)
       {
           // The export goes through the shared paste-to-spreadsheet command and is silently
           // skipped when that command cannot execute.
           if (UIModuleManager.PasteInExcelCommand.CanExecute(e.EntityView))
           {
               UIModuleManager.PasteInExcelCommand.Execute(e.EntityView);
           }
       }
        #endregion
		#region Report events

		/// <summary>	Invoked when [need unique fields data]. </summary>
		/// <param name="e">	Event information to send to registered event handlers. </param>
		protected virtual void NeedUniqueFieldsData(Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
		{
		}


		/// <summary>	Generating a column description. </summary>
		/// <param name="e">	Evènement. </param>
		protected void GeneratingColumnDescription(Reporting.Windows.GeneratingColumnDescriptionEventArgs e)
		{
			//Pour que le report l'identifie comme colonne à aligner à gauche.
			if (e.DataGridColumn.DisplayIndex == this.ReportManager.FirstColumnDescriptionDisplayIndex &&
				e.ColumnDescription.Alignment == Reporting.Data.ReportDescription.TextAlignment.Right)
			{
				e.ColumnDescription.Alignment = Reporting.Data.ReportDescription.TextAlignment.Left;
			}

			//On vérifie s'il faut augmenter la taille de la police des lignes du report
			var farmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
			// This preference lookup runs once per generated column, for the current user and
			// farm.
			var result = this.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadUserPreferenceFarm(UserContext.Current.Specification.Id, UserContext.Current.Id, farmId);
			// The font is enlarged only when the lookup succeeds, returns a preference, and that
			// preference asks for larger work sheet lines.
			if (CheckBusinessResult(result) && result.Value != null && result.Value.AreReportWorkSheetLinesIncreased)
			{
				e.ColumnDescription.FontSize = Constants.ReportWorkSheetIncreasedFontSize;
			}

            // The comparison uses the exact type, so types derived from
            // ExtendedDataGridDynamicColumn do not get the remark handling.
            if ((e.DataGridColumn).GetType() == typeof(ExtendedDataGridDynamicColumn))
            {
                RemarkColumnHelper.GeneratingColumnDescription(e);
            }
		}
		#endregion

        #region View Manager

        public override IViewManager ViewManager
        {
            get
            {
                if (this._viewManager == null)
                {
                    // The view manager is created lazily on first access, with both common and
                    // user views saving enabled.
                    this._viewManager = new ListViewManager(this)
                    {
                        AllowSave = true,
                        ManageCommonView = true,
                        ManageUserView = true
                    };
                }
                return this._viewManager;
            }
        }

        /// <summary>
        /// Retourne les informations de filtre dans le cadre de l'utilisation des vues
        /// </summary>
        /// <returns>Un table contenant les informations de filtre</returns>
        protected Dictionary<string, string> GetViewValues()
        {
            Dictionary<string, string> returnValue;

            // With LoadWithFilter set, the filter that is saved is the default filter entity, not
            // the one currently being edited.
            if (this.Options.Contains(POModuleOptions.LoadWithFilter))
            {
                returnValue = this.SendFilterToView(this.DefaultFilterEntity);
            }
            else
            {
                returnValue = this.SendFilterToView(this.FilterModule.CurrentItem.UpdatingEntity);
            }

            return returnValue;
        }

        /// <summary>
        /// Retourne les informations de filtre dans le cadre de l'utilisation des vues
        /// </summary>
        /// <param name="filter">les informations de filtre</param>
        /// <returns>Un table contenant les informations de filtre</returns>
        protected virtual Dictionary<string, string> SendFilterToView(TFilterEntity filter)
        {
            var returnValue = new Dictionary<string, string>();

            return returnValue;
        }

        /// <summary>
        /// Retourne les informations de filtre dans le cadre de l'utilisation des vues
        /// </summary>
        /// <param name="data">les informations de filtre</param>
        protected virtual void SetViewValues(Dictionary<string, string> data)
        {
            this.GetFilterFromView(data);
            
            if (!this.Options.Contains(POModuleOptions.LoadWithFilter))
            {
                // After the filter values are restored into DefaultFilterEntity, they are pushed
                // to the filter module. They are applied again only if data was being shown, so a
                // cleared grid stays cleared.
                this.FilterModule.SetDefaultFilter(this.DefaultFilterEntity);
                if (this.ShowData == true)
                {
                    this.FilterModule.ApplyFiltersCommand.Execute(null);
                }
            }
            
        }

        /// <summary>
        /// Recupére les informations du filtre
        /// </summary>
        /// <param name="data">les informations du filtre</param>
        protected virtual void GetFilterFromView(Dictionary<string, string> data)
        {
            
        }

        private void POWorkSheetModule_ChangedView(object sender, View view)
        {
            if(view != null)
            {
                // ReportManager is read without a null check, so this relies on views changing
                // only after OnInitialized.
                ReportManager.SetPrinterOrientation(view.PrinterOrientation);
            }
        }
		#endregion

        #endregion

	}
}
