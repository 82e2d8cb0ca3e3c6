/*
 * Drives a form with two tabs of sow fertility results: a fertility analysis tab that switches
 * between a grid and charts, and a covering detail tab that stays in grid mode. The constructor
 * builds the module, binds the filter control to the module's filter module, adds remark columns
 * to the covering grid, and hooks tab, display-mode and chart-refresh events. Tab switches and
 * display-mode changes on the analysis tab call SetCurrentReport, so the report context follows
 * the grid or chart on screen. The module's IsGrid flag and each chart's Y axis minimum are pushed
 * from the form whenever the mode or chart data changes.
 */
using System;
using Lanlavik.Porc.Common.Input;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Interaction logic for ResultSowFertilityAnalysisForm.xaml
    /// </summary>
    public partial class ResultSowFertilityAnalysisForm
    {
        #region Class methods

        private void InitializeModule()
        {
            // The Module property casts InternalModule, so this must run before any code reads
            // Module; the constructor calls it right after InitializeComponent.
            InternalModule = UIModuleFactory.CreateModule<ResultSowFertilityAnalysisModule>();
        }

        #endregion

        #region Instance properties

        /// <summary>
        /// Module reference
        /// </summary>
        public ResultSowFertilityAnalysisModule Module
        {
            get
            {
                // Returns null before InitializeModule has run, and the cast throws if
                // InternalModule holds another module type.
                return (ResultSowFertilityAnalysisModule)this.InternalModule;
            }
        }

        #endregion

        #region IPOFormExtended Membres

        /// <summary>
        /// Values if view scrollable by default
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public ResultSowFertilityAnalysisForm()
        {
            this.InitializeComponent();

            // Has to come before the filter DataContext assignment and AddRemarkColumns, since
            // both read Module.
            this.InitializeModule();
            
            // FilterModule must be the DataContext of FilterControl
            this.xFilterControl.DataContext = Module.FilterModule;

            AddRemarkColumns();

            // SelectionChanging fires before the new tab is selected and resets the mode to Grid;
            // SelectionChanged fires afterwards, so the report context is chosen for the tab that
            // is now shown.
            xTabControl.SelectionChanging += OnTabItemChanging;
            xTabControl.SelectionChanged += OnTabItemChanged;

            // Init data .....................
            Module.IsGrid = (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid);

            // Binding for change display data mode command
            CommandBindings.Add(
                new CommandBinding(
                    DisplayDataMode.ChangeDisplayDataModeCommand,
                    null,
                    this.ChangeDisplayDataModeCommand_CanExecute));
            this.DisplayDataModeChanged += ResultSowFertilityAnalysisForm_DisplayDataModeChanged;

            Module.RefreshChart += Module_RefreshChart;
            // Sets the report context for the starting tab and display mode.
            SetCurrentReport();
        }

        private void AddRemarkColumns()
        {
            // Loads the remark values previewed for the fertility covering concept with no
            // sub-concept; they feed only the covering detail grid.
            BusinessResult<List<PreviewedRemarkValue>> previewedRemarkValuesResult = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(Lanlavik.Porc.Core.Common.Remarks.RemarkValuesPreviewedDataProvider.Description)
                                                                             .LoadRemarkValuesPreviewed(RemarkConceptKind.FertilityCovering, RemarkSubConceptKind.None);
            // If the result fails the check, no remark columns are added and the covering grid
            // keeps only its declared columns.
            if (Module.CheckBusinessResult(previewedRemarkValuesResult))
            {
                // One hidden column per previewed remark, bound under the RemarkValues path, then
                // one hidden catch-all column for the remaining remarks.
                Lanlavik.Porc.Core.Common.Remarks.RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xResultFertilityCoveringDataGrid,
                                                    previewedRemarkValuesResult.Value,
                                                    "RemarkValues",
                                                    null,
                                                    null,
                                                    RemarkRole.Ui,
                                                    Visibility.Hidden);
                Lanlavik.Porc.Core.Common.Remarks.RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xResultFertilityCoveringDataGrid,
                                                  "RemarkValues", "Core.Common.Messages.OtherRemarks", Visibility.Hidden, null, null, RemarkRole.Ui);
            }
        }

        private void Module_RefreshChart(object sender, EventArgs e)
        {
            // For each chart the minimum is set to -50 and then to the value computed for
            // Module.CurrentItem, so the property changes even when the computed minimum equals
            // the previous one. CurrentItem must be non-null when RefreshChart is raised.
            xChartFertilityRateEvolutionControl.xChartFertilityRateEvolution.AxesY[0].AxisMinimum = -50;
            xChartFertilityRateEvolutionControl.xChartFertilityRateEvolution.AxesY[0].AxisMinimum = Module.CurrentItem.FertilityRateEvolutionChartYAxisMin;

            xChartNotFertilizingCoveringNextEventControl.xChartSowNotFertilizingCoveringNextEvent.AxesY[0].AxisMinimum = -50;
            xChartNotFertilizingCoveringNextEventControl.xChartSowNotFertilizingCoveringNextEvent.AxesY[0].AxisMinimum = Module.CurrentItem.NotFertilizingCoveringNextEventChartYAxisMin;

            xChartCoveringPerformancesControl.xChartSowCoveringPerformances.AxesY[0].AxisMinimum = -50;
            xChartCoveringPerformancesControl.xChartSowCoveringPerformances.AxesY[0].AxisMinimum = Module.CurrentItem.CoveringPerformancesChartYAxisMin;

            xChartCoveringNumberEvolutionChartControl.xChartSowCoveringNumberEvolution.AxesY[0].AxisMinimum = -50;
            xChartCoveringNumberEvolutionChartControl.xChartSowCoveringNumberEvolution.AxesY[0].AxisMinimum = Module.CurrentItem.CoveringNumberEvolutionChartYAxisMin;
        }

        private void ResultSowFertilityAnalysisForm_DisplayDataModeChanged(object sender, ValueChangedEventArgs e)
        {
            // Mode changes are acted on only for the fertility analysis tab; on the covering
            // detail tab chart mode is blocked by ChangeDisplayDataModeCommand_CanExecute.
            if (this.xTabControl.SelectedItem == this.xTabItemFertilityAnalysis)
            {
                Module.IsGrid = (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid);
                
                SetCurrentReport();
                
                if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Chart)
                {
                    // Chart data is computed only on a switch to Chart, not on a switch back to
                    // Grid.
                    Module.ComputeGraphDatas();
                }
            }
        }

        private void OnTabItemChanging(object sender, SelectionChangingEventArgs e)
        {
            // Every tab switch forces Grid mode, so neither tab opens in chart mode after
            // switching.
            CurrentDisplayDataMode = PODisplayDataModesAvailables.Grid;
        }

        private void OnTabItemChanged(object sender, SelectionChangedEventArgs e)
        {
            SetCurrentReport();
        }

        #endregion

        #region Actions

        private void ChangeDisplayDataModeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Chart mode is disabled only while the covering detail tab is selected; in any other
            // case the event is left unhandled and keeps routing.
            if (e.Parameter as DisplayDataMode == PODisplayDataModesAvailables.Chart && this.xTabControl.SelectedItem == this.xTabItemCoveringDetail)
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        public void SaveToExcelExecute()
        {
            // Export runs only in grid mode; in chart mode the call does nothing. Any tab other
            // than the analysis tab exports the covering grid.
            if (CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
            {
                if (this.xTabControl.SelectedItem == this.xTabItemFertilityAnalysis)
                {
                    OfficeHelper.PasteInExcelExecute(this.Module, xResultFertilityAnalysisDataGrid);
                }
                else
                {
                    OfficeHelper.PasteInExcelExecute(this.Module, xResultFertilityCoveringDataGrid);
                }
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Set the current report depending on the current display and selected tab
        /// </summary>
        private void SetCurrentReport()
        {
            // Three cases: analysis tab in grid mode gives a dynamic report built from the
            // analysis grid; analysis tab in chart mode gives a static chart report; the covering
            // detail tab, in any mode, gives a dynamic report from the covering grid under its own
            // title key.
            if (this.xTabControl.SelectedItem == this.xTabItemFertilityAnalysis)
            {
                if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
                {
                    Module.ReportManager.SetReportContextDynamic(
                        ReportFunctionalityId.Core_Breeding_Results_FertilityAnalyses_ResultSowFertilityAnalysisForm,
                        this.xResultFertilityAnalysisDataGrid,
                        ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.FormTitle"));
                }
                else
                {
                    Module.ReportManager.SetReportContextStatic(
                        ReportFunctionalityId.Core_Breeding_Results_FertilityAnalyses_ResultSowFertilityAnalysisFormChart,
                        ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.FormTitle"));
                }
            }
            else
            {
                Module.ReportManager.SetReportContextDynamic(
                        ReportFunctionalityId.Core_Breeding_Results_FertilityAnalyses_ResultSowFertilityAnalysisFormCoveringDetail,
                        this.xResultFertilityCoveringDataGrid,
                        ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.CoveringDetail"));
            }
        }
        #endregion

    }
}
