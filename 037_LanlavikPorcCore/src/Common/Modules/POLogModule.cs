using System;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Reporting.Data;
using ReportDescription = Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Windows;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Visifire.Charts;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Base classe module standard de la famille Breeding
    /// </summary>
    /// <typeparam name="TEntity">Type d'entité de base du module</typeparam>
    /// <typeparam name="TFilterEntity">Type d'entité sur lequel s'applique le filtre</typeparam>
    /// <typeparam name="TFilterEntityView">Type d'entityView correspondant TFilterEntity</typeparam>
    /// <typeparam name="TFilterModule">Type de module de filtre</typeparam>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public class POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule> : POCustomModule<TEntity>
        where TEntity : class
        where TFilterEntity : class, new()
        where TFilterEntityView : ViewBase<TFilterEntity>
        where TFilterModule : POFilterBreedingModule<TFilterEntity, TFilterEntityView>
    {

        #region Properties

        /// <summary>
        /// Event déclenché à chaque changement du context
        /// </summary>
        public static readonly ViewValueProperty<POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>, bool> BreedingPreferenceContextChangedProperty =
            new ViewValueProperty<POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>, bool>("BreedingPreferenceContextChanged");


        /// <summary>
        /// Préférence de saisie utilisé dans le détail
        /// </summary>
        private static UIContextValueProperty<TEntity, POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>, BreedingPreferenceContext> _breedingPreferenceContextProperty
            = new UIContextValueProperty<TEntity, POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// ViewCommand SaveToExcel.
        /// </summary>
        public static readonly ViewCommandProperty<POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>> SaveToExcelCommandProperty
            = new ViewCommandProperty<POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>>(
                "SaveToExcelCommand", SaveToExcelCommandProperty_Execute, SaveToExcelCommandProperty_CanExecute);

        /// <summary>
        /// Initialise les static properties
        /// </summary>
        static POLogModule()
        {
            // Registered once per closed generic type. Every change of the context on any instance
            // routes through this single static handler.
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
        }

        #endregion Properties

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle intance de POLogModule.
        /// </summary>
        public POLogModule()
            : this(new UIModuleOption[0])
        {

        }

        /// <summary>
        /// Initialise une nouvelle intance de POLogModule.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public POLogModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
            // A refresh of the view re-runs the filter, so the displayed list always reflects the
            // current filter entity.
            Manager.RefreshExecuted += Manager_RefreshExecuted;
            //Initialisation BreedingPreferenceContext à Default
            BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        #endregion Constructeurs

        #region Methodes

        /// <summary>
        /// Décrit l'interaction entre le module de filtre et le module liste.
        /// </summary>
        public override void OnInitialized()
        {
            // Abonnement des évènements du module de filtre
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            // All filter events are wired before Load and before base.OnInitialized, so no event
            // raised during initialization is missed.
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.SaveFilters += FilterModule_SaveFilters;
            // Editing a filter only refreshes the ribbon, so the print and export buttons grey out
            // until the edit is applied.
            FilterModule.ModifyingFilters += FilterModule_ModifyingFilters;

            // Chargement si on ne doit pas faire un apply filter apres un load
            if (!Options.Contains(POModuleOptions.LoadWithFilter))
            {
                // With LoadWithFilter, the first data load is left to the filter's apply step
                // instead of loading here unfiltered.
                Load();
            }

            // ReportManager stays null until this point. Code reached before initialization must
            // check it, as RefreshReportingContextualRibbon does.
            ReportManager = InstanceFor<ReportManager>(Lanlavik.Porc.Core.Common.Reports.ReportManager.Description);

            // The virtual hooks are assigned as delegates, so overrides in subclasses are what the
            // report manager calls.
            ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
            ReportManager.GetChartDataField = GetChartDataField;
            ReportManager.GeneratingColumnDescription = GeneratingColumnDescription;

            // All four print and export commands share one rule, so the printed or exported output
            // matches what is on screen.
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;

            // The base runs last, after filters and the report manager are fully wired.
            base.OnInitialized();
        }



        /// <summary>
        /// Événements lors du rafraichissement de l vue.
        /// </summary>
        /// <param name="sender">Objet de l'événement.</param>
        /// <param name="e">Argument l'événement.</param>
        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            // Executing with a null parameter relies on ApplyFiltersCommand using the module's
            // current filter entity.
            FilterModule.ApplyFiltersCommand.Execute(null);
        }


        /// <summary>
        /// Charge les données et rafraichit les propriétés de dépendances.
        /// </summary>
        protected virtual void Load()
        {
        }

        /// <summary>
        /// Évènement déclenché à chaque changement du context de préférence de saisie
        /// Sert a forcer le refresh sur la vue pour passer à la liste si on vient de la vue detail
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue<bool>(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }


        /// <summary>
        /// Préférence de saisie utilisée dans le filtre
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue<BreedingPreferenceContext>(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;                
            }
        }

        /// <summary>
        /// Changement de la variable _breedingPreferenceContextProperty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TEntity, POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>, BreedingPreferenceContext> e)
        {
            //Mise à jour des information dans la couche Data
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        #region Values

        /// <summary>
        /// Module de filtre.
        /// </summary>
        public virtual TFilterModule FilterModule
        {
            // The base returns null. Subclasses must override this, or OnInitialized fails on its
            // first subscription.
            get { return default(TFilterModule); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Événements déclenché lors la modification des filtres.
        /// </summary>
        /// <param name="sender">Objet de l'événement.</param>
        /// <param name="e">Argument l'événement.</param>
        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            // Only the command states are refreshed here. No data is reloaded until the filter is
            // applied.
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Événements déclenché lors de la sauvegarde du filtre.
        /// </summary>
        /// <param name="sender">Objet de l'événement.</param>
        /// <param name="e">Argument l'événement.</param>
        private void FilterModule_SaveFilters(object sender, SaveFiltersEventArgs<TFilterEntity> e)
        {
            // Saving only forwards the filter entity. The data shown is not reapplied.
            OnSaveFilters(e.FilterEntity);
        }

        /// <summary>
        /// Événements déclenché lors la suppression du filtre.
        /// </summary>
        /// <param name="sender">Objet de l'événement.</param>
        /// <param name="e">Argument l'événement.</param>
        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<TFilterEntity> e)
        {
            // Subclasses reset their own state first. The data is then reloaded with the cleared
            // filter entity supplied by the event.
            OnClearFilters();
            // The entity passed here is the one carried by the clear event, not a fresh instance.
            OnApplyFilters(e.FilterEntity);
            // The ribbon is refreshed after the data, so the enabled state reflects the filter
            // once it is no longer modifying.
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Événements déclenché lors du rafraichissement du module de filtre.
        /// </summary>
        /// <param name="sender">Objet de l'événement.</param>
        /// <param name="e">Argument l'événement.</param>
        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<TFilterEntity> e)
        {
            // Data is applied before the ribbon refresh, so the command states are computed
            // against the applied filter.
            OnApplyFilters(e.FilterEntity);
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Fonction déclenchée lors du rafraichissement du filtre.
        /// </summary>
        /// <param name="filterEntity">Filtre.</param>
        protected virtual void OnApplyFilters(TFilterEntity filterEntity)
        {
        }

        /// <summary>
        /// Fonction déclenchée lors de la réinitialisation des filtres.
        /// </summary>
        protected virtual void OnClearFilters()
        {
        }

        /// <summary>
        /// Fonction déclenchée lors de la sauvegarde des filtres.
        /// </summary>
        /// <param name="filterEntity">Filtre.</param>
        protected virtual void OnSaveFilters(TFilterEntity filterEntity)
        {
        }

        #endregion

        #region Reporting

        /// <summary>
        /// Gestionnaire d'impression
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// Rafraichit le contexte de l'état
        /// </summary>
        protected void RefreshReportingContextualRibbon()
        {
            // Raffraichissement de la commande pour l'export excel au meme niveau que les commandes de l'état.
            SaveToExcelCommand.Refresh();
            // This can run before OnInitialized has assigned ReportManager.
            if (ReportManager != null)
            {
                ReportManager.RefreshReportingContextualRibbon();
            }
        }

        /// <summary>
        /// Grises les boutons d'export et impression en attendant que les modifications de filtres soient validés (sinon le Pdf/impression n'est pas cohérent avec l'affichage)
        /// </summary>
        /// <returns></returns>
        protected virtual bool OnReportCommandCanExecute()
        {
            // While the filter entity is being edited, printing and PDF export stay disabled until
            // the change is applied.
            return !FilterModule.CurrentItem.IsModifying;
        }

        #endregion

        /// <summary>
        /// Gets the SaveToExcelCommand.
        /// </summary>
        /// <value>A <see cref="ViewCommand"/> representing the property value.</value>
        public ViewCommand SaveToExcelCommand
        {
            get { return GetValue<ViewCommand>(SaveToExcelCommandProperty); }
        }

        /// <summary>
        /// Determines whether the [SaveToExcelCommand] can be executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs{TView}"/> instance containing the event data.</param>
        private static void SaveToExcelCommandProperty_CanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>> e)
        {
            // Routed through a virtual instance method so subclasses can decide availability. The
            // base always allows it.
            e.CanExecute = e.EntityView.OnSaveToExcelCanExecute();
        }

        protected virtual bool OnSaveToExcelCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Méthode déclenchée lors de l'appel à la commande <see cref="SaveToExcelCommand"/>.
        /// Elle sauvegarde la liste de données vers Excel.
        /// </summary>
        /// <param name="sender">Objet d'origine.</param>
        /// <param name="e">Arguments de la commande.</param>
        private static void SaveToExcelCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<POLogModule<TEntity, TFilterEntity, TFilterEntityView, TFilterModule>> e)
        {
            // The manager's own CanExecute is checked with this module as the target, so the
            // export is skipped silently when it refuses.
            if (UIModuleManager.PasteInExcelCommand.CanExecute(e.EntityView))
            {
                UIModuleManager.PasteInExcelCommand.Execute(e.EntityView);
            }
        }

        /// <summary>
        /// Empty by default. Subclasses fill in the unique field data requested by the report
        /// manager.
        /// </summary>
        protected virtual void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
        }

        /// <summary>
        /// A null result means no chart is supplied for the tile.
        /// </summary>
        protected virtual Chart GetChartDataField(NeedTileDataFieldEventArgs e)
        {
            return null;
        }

        protected virtual void GeneratingColumnDescription(GeneratingColumnDescriptionEventArgs e)
        {
            // ReportManager must already be assigned. The first printed column is forced from
            // right to left alignment, all others keep theirs.
            if (e.DataGridColumn.DisplayIndex == ReportManager.FirstColumnDescriptionDisplayIndex
                && e.ColumnDescription.Alignment == ReportDescription.TextAlignment.Right)
            {
                e.ColumnDescription.Alignment = ReportDescription.TextAlignment.Left;
            }

            // An exact type match, so classes derived from ExtendedDataGridDynamicColumn are not
            // handed to RemarkColumnHelper.
            if (e.DataGridColumn.GetType() == typeof(ExtendedDataGridDynamicColumn))
            {
                RemarkColumnHelper.GeneratingColumnDescription(e);
            }
        }

        #endregion Methodes
    }
}
