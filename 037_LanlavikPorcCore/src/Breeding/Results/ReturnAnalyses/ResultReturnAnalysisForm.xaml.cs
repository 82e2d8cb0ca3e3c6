namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    using System;
    using Lanlavik.Porc.Common.Input;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;

    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common.Reports;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Logique d'interaction pour ResultReturnAnalysisForm.xaml
    /// </summary>
    public partial class ResultReturnAnalysisForm : UIForm
    {
        /// <summary>
        /// Initialises the module.
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<ResultReturnAnalysisModule>();
        }

        /// <summary>
        /// Gets the module.
        /// </summary>
        /// <value>The module.</value>
        public ResultReturnAnalysisModule Module
        {
            get { return (ResultReturnAnalysisModule)this.InternalModule; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is scrollable by default.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is scrollable by default; otherwise, <c>false</c>.
        /// </value>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultReturnAnalysisForm"/> class.
        /// </summary>
        public ResultReturnAnalysisForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
            this.xFilterControl.DataContext = this.Module.FilterModule;
            //Template of DataGrid is setting to dynamically for the Visibility method of grouping.
            this.xReturnAnalysisDataGrid.GroupStyle.Clear();
            this.xReturnAnalysisDataGrid.GroupStyle.Add((GroupStyle)Resources["xCriteriaTypeGroupHeaderStyle"]);
            
            this.xTabControl.SelectionChanging += this.OnTabItemChanging;
            this.xTabControl.SelectionChanged += new SelectionChangedEventHandler(this.OnTabItemChanged);
            // IsGrid is set from the starting display mode before any mode change is raised.
            this.Module.IsGrid = this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid;

            // Only CanExecute is supplied, so this binding only vetoes the command. The handler
            // leaves CanExecute untouched for other cases, so the normal handling still decides
            // them.
            this.CommandBindings.Add(new CommandBinding(DisplayDataMode.ChangeDisplayDataModeCommand,null, ChangeDisplayDataModeCommand_CanExecute));
            this.DisplayDataModeChanged += new EventHandler<Lanlavik.ValueChangedEventArgs>(this.ResultReturnAnalysisForm_DisplayDataModeChanged);

            this.AddRemarkColumns();
            // The report is set at startup because no tab or mode change has happened yet to
            // trigger it.
            this.SetCurrentReport();
            this.Module.RefreshChart += new EventHandler(Module_RefreshChart);
        }

        /// <summary>
        /// Handles the RefreshChart event of the Module control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Module_RefreshChart(object sender, EventArgs e)
        {
            // Setting the Y-axis minimum and then clearing it makes each chart recompute its Y
            // axis for the new data, so the axis range is not left over from the previous filter
            // results. All four charts repeat the same two steps.
            this.xChartReturnByIntervalControl.xChartReturnByInterval.AxesY[0].AxisMinimum = -50;
            this.xChartReturnByIntervalControl.xChartReturnByInterval.AxesY[0].AxisMinimum = null;

            this.xChartReturnByParityIntervalControl.xChartReturnByParityInterval.AxesY[0].AxisMinimum = -50;
            this.xChartReturnByParityIntervalControl.xChartReturnByParityInterval.AxesY[0].AxisMinimum = null;

            this.xChartReturnByWeaningFirstCoveringIntervalControl.xChartReturnByWeaningFirstCoveringInterval.AxesY[0].AxisMinimum = -50;
            this.xChartReturnByWeaningFirstCoveringIntervalControl.xChartReturnByWeaningFirstCoveringInterval.AxesY[0].AxisMinimum = null;

            this.xChartWeaningFirstCoveringIntervalByParityIntervalControl.xChartWeaningFirstCoveringIntervalByParityInterval.AxesY[0].AxisMinimum = -50;
            this.xChartWeaningFirstCoveringIntervalByParityIntervalControl.xChartWeaningFirstCoveringIntervalByParityInterval.AxesY[0].AxisMinimum = null;
        }

        /// <summary>
        /// Adds the remark columns.
        /// </summary>
        private void AddRemarkColumns()
        {
            // Remark columns come from the previewed remark values of kind Other / Discipline. If
            // the load fails, CheckBusinessResult returns false and the detail grid simply gets no
            // remark columns.
            var generatedRemarksResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Other, RemarkSubConceptKind.Discipline);
            
            if (this.Module.CheckBusinessResult(generatedRemarksResult))
            {
                // Previewed remark columns are added to the xColGroupNotFertilizingCovering column
                // group and start Hidden.
                var columnsResult = RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(
                   (ExtendedDataGrid)this.xReturnDetailDataGrid,
                   generatedRemarksResult.Value,
                   "RemarkValues",
                   default(int?),
                   xColGroupNotFertilizingCovering,
                   RemarkRole.DataTemplate,
                   Visibility.Hidden
                   );

                // The catch-all other-remarks column is only added once the previewed columns were
                // created.
                if (this.Module.CheckBusinessResult(columnsResult))
                {
                    RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(
                      (ExtendedDataGrid)this.xReturnDetailDataGrid,
                      "RemarkValues",
                      "Core.Common.Messages.OtherRemarks",
                      Visibility.Hidden,
                      default(int?),
                      xColGroupNotFertilizingCovering,
                      RemarkRole.DataTemplate
                      );
                }
            }
        }

        
        /// <summary>
        /// Handles the CanExecute event of the Changement of displaydatamode's command.
        /// </summary>
        /// <param name="sender">Command's sender</param>
        /// <param name="e">event's argument</param>
        private void ChangeDisplayDataModeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var ddm = e.Parameter as DisplayDataMode;

            // The detail tab has no chart view, so chart mode is refused while that tab is
            // selected. Marking the event handled stops it from reaching other handlers that might
            // allow it.
            if (ddm == PODisplayDataModesAvailables.Chart
                && this.xTabControl.SelectedItem == this.xTabItemReturnDetail)
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the TabItem's changing event.
        /// </summary>
        /// <param name="sender">The tabItem's sender.</param>
        /// <param name="e">The event data.</param>
        private void OnTabItemChanging(object sender, Lanlavik.Windows.Controls.SelectionChangingEventArgs e)
        {
            // Switching tabs always falls back to grid mode. This means the detail tab, which
            // cannot show a chart, is never entered in chart mode.
            this.CurrentDisplayDataMode = PODisplayDataModesAvailables.Grid;
        }

        /// <summary>
        /// Handles the TabItem's changed event.
        /// </summary>
        /// <param name="sender">The tabItem's sender.</param>
        /// <param name="e">The event data.</param>
        private void OnTabItemChanged(object sender, SelectionChangedEventArgs e)
        {
            // The report is set again after the selection change, not during the changing event,
            // because SetCurrentReport reads the tab that is now selected.
            this.SetCurrentReport();
        }

        /// <summary>
        /// Handles the DisplayDataModeChanged event of the ResultReturnAnalysisForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.ValueChangedEventArgs"/> instance containing the event data.</param>
        private void ResultReturnAnalysisForm_DisplayDataModeChanged(object sender, Lanlavik.ValueChangedEventArgs e)
        {
            // IsGrid has to follow the display mode before the report is chosen, because the
            // report choice depends on the mode.
            this.Module.IsGrid = this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid;
            this.SetCurrentReport();
        }

        /// <summary>
        /// Save to Excel.
        /// </summary>
        public void SaveToExcelExecute()
        {
            // Excel export only works on a grid. In chart mode nothing is exported.
            if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
            {
                if (this.xTabControl.SelectedItem == this.xTabItemReturnAnalysis)
                {
                    OfficeHelper.PasteInExcelExecute(this.Module, this.xReturnAnalysisDataGrid);
                }
                else
                {
                    OfficeHelper.PasteInExcelExecute(this.Module, this.xReturnDetailDataGrid);
                }
            }
        }

        /// <summary>
        /// Sets the current report.
        /// </summary>
        private void SetCurrentReport()
        {
            // Three print reports are in use: a dynamic grid report for the analysis grid, a
            // static chart report for the analysis charts, and a dynamic report for the detail
            // grid. The detail tab has no chart branch because chart mode is refused there.
            if (this.xTabControl.SelectedItem == this.xTabItemReturnAnalysis)
            {
                if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
                {
                    
                    this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ReturnAnalysisReturnAnalysis, this.xReturnAnalysisDataGrid, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ReturnAnalysis"));
                }
                else
                {
                    this.Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.ReturnAnalysisReturnAnalysisChart, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ReturnAnalysis"));
                }
            }
            else
            {
                this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ReturnAnalysisReturnDetail, this.xReturnDetailDataGrid, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ReturnDetails"));
            }
        }
    }
}
