/*
 * Shows livestock inventory results in three tabs (parities, batches, animals), each backed by a
 * grid, with a chart mode for parities and batches. The module is not built in the constructor:
 * the first PrepareParamChanged call creates it, optionally with a filter, binds the filter
 * control and subscribes to tab and display-mode changes. Later parameter changes only add or
 * remove the LoadWithFilter option and reapply a supplied filter. Every tab or mode switch points
 * the report manager at the matching report and grid, and tab switches also choose the grid used
 * by the Excel export.
 */
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Porc.Common.Input;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    /// <summary>
    /// Class ResultLivestockInventoryForm.
    /// </summary>
    public partial class ResultLivestockInventoryForm : UIForm
    {
        #region private fields
        /// <summary>
        /// Grid exported by SaveToExcelExecute; written only by SetCurrentDataGridToPasteInExcel,
        /// so it stays null until the first parameter change has initialized the module.
        /// </summary>
        private ExtendedDataGrid _currentDataGridToPasteInExcel;
        #endregion
        #region module management

        /// <summary>
        /// Initializes the specified module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLivestockInventoryModule>();
        }

        /// <summary>
        /// Initializes the specified module.
        /// </summary>
        /// <param name="options">The module options to use at module initialization (optional, default all modules options are activated).</param>
        private void InitializeModule(UIModuleOption[] options)
        {
            // Used when the incoming parameter is a filter, so the module is created with
            // LoadWithFilter instead of all default options.
            InternalModule = UIModuleFactory.CreateModule<ResultLivestockInventoryModule>(options);
        }

        #endregion

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>Module of the form.</value>
        public ResultLivestockInventoryModule Module
        {
            // Returns null until PrepareParamChanged has run once; the handler relies on that null
            // to detect its first call.
            get { return (ResultLivestockInventoryModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>Gets a value indicating whether the form is scrollable by default.</summary>
        /// <returns><c>true</c>, if the form is scrollable by default; otherwise, <c>false</c>.</returns>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        public void SaveToExcelExecute()
        {
            // Exports whichever grid the last tab selection recorded, so the output follows the
            // visible tab.
            OfficeHelper.PasteInExcelExecute(Module, _currentDataGridToPasteInExcel);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultLivestockInventoryForm"/> class.
        /// </summary>
        public ResultLivestockInventoryForm() //Constructor 
        {
            InitializeComponent();
            // All module setup happens in this handler, so the form has no Module until a
            // parameter is prepared.
            PrepareParamChanged += ResultLivestockInventoryForm_PrepareParamChanged;
        }

        #region private methods

        private void ResultLivestockInventoryForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // First call only: event subscriptions and the command binding are added here so they
            // are never attached twice on later parameter changes.
            if (Module == null)
            {
                if (e.Param != null && e.Param is FilterLivestockInventory)
                {
                    // The default filter is set on the filter module before the filter is applied,
                    // so the filter control later shows the same criteria the data was loaded
                    // with.
                    InitializeModule(new[] { Porc.Core.Common.Modules.POModuleOptions.LoadWithFilter });
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLivestockInventory);
                    Module.ApplyFilter(e.Param as FilterLivestockInventory);
                }
                else
                {
                    InitializeModule();
                }

                // Binding waits for module creation because FilterModule does not exist earlier.
                xFilterControl.DataContext = Module.FilterModule;

                xTabControl.SelectionChanging += OnTabItemChanging;
                // IsGrid is synced with the current mode before the first report context is chosen
                // below.
                Module.IsGrid = CurrentDisplayDataMode == Porc.Common.Input.PODisplayDataModesAvailables.Grid;

                DisplayDataModeChanged += OnDisplayDataModeChanged;
                // Only a CanExecute handler is supplied; it adds the rule that chart mode is
                // refused while the Animals tab is selected.
                CommandBindings.Add(new CommandBinding(DisplayDataMode.ChangeDisplayDataModeCommand, null, ChangeDisplayDataModeCommand_CanExecute));

                // With no selected tab, both calls fall into the parities branch, which acts as
                // the default tab.
                SetCurrentReport(xTabControl.SelectedItem as ExtendedTabItem, CurrentDisplayDataMode);
                SetCurrentDataGridToPasteInExcel(xTabControl.SelectedItem as ExtendedTabItem);
            }
            else
            {
                if (e.Param != null && e.Param is FilterLivestockInventory)
                {
                    // Guard keeps the option from being added twice when several filter parameters
                    // arrive in a row.
                    if (!Module.Options.Contains(Porc.Core.Common.Modules.POModuleOptions.LoadWithFilter))
                    {
                        Module.AddOption(Porc.Core.Common.Modules.POModuleOptions.LoadWithFilter);
                    }
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLivestockInventory);
                    Module.ApplyFilter(e.Param as FilterLivestockInventory);
                }
                else
                {
                    // A non-filter parameter drops LoadWithFilter; the default and applied filters
                    // are not reset here.
                    if (Module.Options.Contains(Porc.Core.Common.Modules.POModuleOptions.LoadWithFilter))
                    {
                        Module.RemoveOption(Porc.Core.Common.Modules.POModuleOptions.LoadWithFilter);
                    }
                }
            }
        }



        /// <summary>
        /// Called when [display data mode changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ValueChangedEventArgs"/> instance containing the event data.</param>
        private void OnDisplayDataModeChanged(object sender, ValueChangedEventArgs e)
        {
            var newDisplayDataMode = e.NewValue as DisplayDataMode;

            if (newDisplayDataMode != null)
            {
                // E.g. switching to Chart sets IsGrid false, then the selected tab gets its chart
                // report, or on Animals the grid report again.
                Module.IsGrid = newDisplayDataMode == Porc.Common.Input.PODisplayDataModesAvailables.Grid;

                SetCurrentReport(xTabControl.SelectedItem as ExtendedTabItem, newDisplayDataMode);
            }
        }

        /// <summary>
        /// Tabs are matched by their XAML names as strings, so renaming a tab item silently stops
        /// its report from being set. Parities and batches register a dynamic report bound to their
        /// grid in Grid mode and a static report in Chart mode; any other mode, or an unknown tab
        /// name, leaves the previous report context in place. Animals always uses its grid report
        /// whatever the mode.
        /// </summary>
        private void SetCurrentReport(ExtendedTabItem currentTabItem, DisplayDataMode dataMode)
        {
            if (currentTabItem == null || currentTabItem.Name == "xParitiesTabItem")
            {
                if (dataMode == Porc.Common.Input.PODisplayDataModesAvailables.Grid)
                {
                    Module.ReportManager.SetReportContextDynamic(
                        Porc.Core.Common.Reports.ReportFunctionalityId.Result_LivestockInventory_ParitiesGrid, xListParities,
                        ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle"));
                }

                if (dataMode == Porc.Common.Input.PODisplayDataModesAvailables.Chart)
                {
                    Module.ReportManager.SetReportContextStatic(
                        Porc.Core.Common.Reports.ReportFunctionalityId.Result_LivestockInventory_ParitiesChart, ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle"));
                }
            }
            else if (currentTabItem.Name == "xBatchesTabItem")
            {
                if (dataMode == Porc.Common.Input.PODisplayDataModesAvailables.Grid)
                {
                    Module.ReportManager.SetReportContextDynamic(
                        Porc.Core.Common.Reports.ReportFunctionalityId.Result_LivestockInventory_BatchesGrid, xListBatches,
                        ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle"));
                }

                if (dataMode == Porc.Common.Input.PODisplayDataModesAvailables.Chart)
                {
                    Module.ReportManager.SetReportContextStatic(
                        Porc.Core.Common.Reports.ReportFunctionalityId.Result_LivestockInventory_BatchesChart, ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle"));
                }
            }
            else if (currentTabItem.Name == "xAnimalsTabItem")
            {
                Module.ReportManager.SetReportContextDynamic(
                    Porc.Core.Common.Reports.ReportFunctionalityId.Result_LivestockInventory_AnimalsGrid, xListAnimals,
                    ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle"));
            }
        }

        /// <summary>
        /// Same name mapping as SetCurrentReport; an unknown tab name keeps the previously chosen
        /// grid.
        /// </summary>
        private void SetCurrentDataGridToPasteInExcel(ExtendedTabItem currentTabItem)
        {
            if (currentTabItem == null || currentTabItem.Name == "xParitiesTabItem")
            {
                _currentDataGridToPasteInExcel = xListParities;
            }
            else if (currentTabItem.Name == "xBatchesTabItem")
            {
                _currentDataGridToPasteInExcel = xListBatches;
            }
            else if (currentTabItem.Name == "xAnimalsTabItem")
            {
                _currentDataGridToPasteInExcel = xListAnimals;
            }
        }

        /// <summary>
        /// SelectionChanging runs before the selection changes, so the target tab is taken from the
        /// event arguments rather than from xTabControl.SelectedItem.
        /// </summary>
        private void OnTabItemChanging(object sender, SelectionChangingEventArgs e)
        {
            if (e.TargetTabItem == xAnimalsTabItem)
            {
                // Animals has only a grid report, so the mode is forced to Grid before the report
                // is set for that tab.
                CurrentDisplayDataMode = Porc.Common.Input.PODisplayDataModesAvailables.Grid;
            }
            // Uses the target tab explicitly because SelectedItem still refers to the tab being
            // left.
            SetCurrentReport(e.TargetTabItem, CurrentDisplayDataMode);
            SetCurrentDataGridToPasteInExcel(e.TargetTabItem);
        }

        private void ChangeDisplayDataModeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // special for animals
            if ((e.Parameter as DisplayDataMode) == Porc.Common.Input.PODisplayDataModesAvailables.Chart && xTabControl.SelectedItem == xAnimalsTabItem)
            {
                // Marking the query handled stops it from routing further; for any other mode or
                // tab, CanExecute is left for other handlers to decide.
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        #endregion
    }
}
