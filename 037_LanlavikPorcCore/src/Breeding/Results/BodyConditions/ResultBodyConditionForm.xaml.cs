namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Common.Views;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Controls.Primitives;
    using Lanlavik.Porc.Common.Input;
    using Visifire.Charts;
    
    
    /// <summary>
    /// Interaction logic for ResultBodyConditionForm.xaml.
    /// </summary>
    public partial class ResultBodyConditionForm : UIForm
    {
        /// <summary>
        /// Initializes module contained in the form
        /// </summary>
        private void InitializeModule()
        {
            // The module must exist before the constructor reads Module.FilterModule, IsGrid and
            // ReportManager.
            this.InternalModule = UIModuleFactory.CreateModule<ResultBodyConditionModule>();
        }

        /// <summary>
        /// Gets module contained in the form
        /// </summary>
        public ResultBodyConditionModule Module
        {
            get { return (ResultBodyConditionModule)this.InternalModule; }
        }

        /// <summary>
        /// Gets Scrollable Default
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultBodyConditionForm" /> class.
        /// </summary>
        public ResultBodyConditionForm()
            : base()
        {
            // InitializeComponent must run first, because the named controls used below are
            // created there.
            this.InitializeComponent();
            this.InitializeModule();
            
            // The grouping style is swapped in from the form resources so that summary rows group
            // under a bold header. The cast yields null if the resource key is renamed.
            GroupStyle groupStyle = this.Resources["BodyConditionGroupSummaryKindStyle"] as GroupStyle;
            xBodyConditionAnalysisGrid1.GroupStyle.Clear();
            xBodyConditionAnalysisGrid1.GroupStyle.Add(groupStyle);
           
            this.xFilterControl.DataContext = this.Module.FilterModule;
            
            // event for tab items changement
            xTabControl.SelectionChanging += new SelectionChangingEventHandler(this.OnTabItemChanging);
            xTabControl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnTabItemChanged);
            this.xViewControl.Form = this;
            // The module starts with the same display mode as the form, so the first
            // SetCurrentReport chooses the matching report.
            this.Module.IsGrid = this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid;

            SetCurrentReport();
            
            // set the canExecute for the chart
            this.CommandBindings.Add(new CommandBinding(DisplayDataMode.ChangeDisplayDataModeCommand, null, ChangeDisplayDataModeCommand_CanExecute));
            this.DisplayDataModeChanged += new EventHandler<ValueChangedEventArgs>(this.ResultBodyConditionForm_DisplayDataModeChanged);

            xChartBodyConditionDistributionClassControl.xUIBodyConditionDistributionClassesChart.MouseDoubleClick += new MouseButtonEventHandler(this.XUIBodyConditionDistributionClassesChart_MouseDoubleClick);

            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.MouseDoubleClick += new MouseButtonEventHandler(this.XUIBodyConditionByParityChart_MouseDoubleClick);

            xChartBodyConditionPerformanceControl.xUIBodyConditionPerformanceChart.MouseDoubleClick += new MouseButtonEventHandler(this.XUIBodyConditionPerformanceChart_MouseDoubleClick);

            xChartBodyConditionEvolutionControl.xUIBodyConditionEvolutionChart.MouseDoubleClick += new MouseButtonEventHandler(this.XUIBodyConditionEvolutionChart_MouseDoubleClick);

            // Charts ask to reset their axes through this event once the module reloads data.
            Module.RefreshChart += Module_RefreshChart;

            // init report events
            #region Report Manager : Init Events of toolBar
            this.Module.ReportManager.PrintPreviewCommandBeforeExecute += this.OnReportCommandBeforeExecute;
            this.Module.ReportManager.QuickPrintCommandBeforeExecute += this.OnReportCommandBeforeExecute;
            this.Module.ReportManager.PrintWithSettingsCommandBeforeExecute += this.OnReportCommandBeforeExecute;
            this.Module.ReportManager.ExportToPdfCommandBeforeExecute += this.OnReportCommandBeforeExecute;
            #endregion
        }

        /// <summary>
        /// Called when the module asks the charts to refresh
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void Module_RefreshChart(object sender, EventArgs e)
        {
            #region Protection Data
            // Setting the minimum to -50 and then back to null gives the axis a real value change,
            // so it lays itself out again for the new data. Setting null while the minimum is
            // already null may not be seen as a change. The same pair of steps is repeated for
            // each axis below.
            xChartBodyConditionDistributionClassControl.xUIBodyConditionDistributionClassesChart.AxesY[0].AxisMinimum = -50;
            xChartBodyConditionDistributionClassControl.xUIBodyConditionDistributionClassesChart.AxesY[0].AxisMinimum = null;

            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.AxesY[0].AxisMinimum = -50;
            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.AxesY[0].AxisMinimum = null;

            // The parity chart has a second Y axis, index 1, which needs the same reset. Dropping
            // this pair would leave that axis scaled to the previous data.
            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.AxesY[1].AxisMinimum = -50;
            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.AxesY[1].AxisMinimum = null;

            xChartBodyConditionPerformanceControl.xUIBodyConditionPerformanceChart.AxesY[0].AxisMinimum = -50;
            xChartBodyConditionPerformanceControl.xUIBodyConditionPerformanceChart.AxesY[0].AxisMinimum = null;

            xChartBodyConditionEvolutionControl.xUIBodyConditionEvolutionChart.AxesY[0].AxisMinimum = -50;
            // The evolution axis is not cleared to null. It ends on the minimum the module works
            // out for the current item, after the -50 step. Module.CurrentItem must be set when
            // RefreshChart is raised, or this line throws.
            xChartBodyConditionEvolutionControl.xUIBodyConditionEvolutionChart.AxesY[0].AxisMinimum = Module.CurrentItem.ChartBodyConditionEvolutionAxisYMinScale;
            #endregion
        }

        /// <summary>
        /// Check if command can be executed
        /// </summary>
        /// <param name="sender">command sender</param>
        /// <param name="e">event args</param>
        private void ChangeDisplayDataModeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The detail tab has no chart view. Switching it to Chart mode is refused only while
            // that tab is selected. Grid mode and the other tab leave CanExecute as the form's
            // other bindings set it.
            if (
                (e.Parameter as DisplayDataMode == PODisplayDataModesAvailables.Chart)
                && (this.xTabControl.SelectedItem == this.xTabItemBodyConditionDetail))
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// called when the user changed the item to see
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">raised event's parameters</param>
        private void OnTabItemChanging(object sender, SelectionChangingEventArgs e)
        {
            // if the tabItem is the BodyCondition detail, set datagridMode
            if (e.TargetTabItem == this.xTabItemBodyConditionDetail)
            {
                // Tab changes force the display mode: the detail tab to Grid, every other tab to
                // Chart. This runs before the selection changes, so the new tab opens in a mode it
                // supports. The Chart mode choice also keeps the CanExecute rule above from
                // blocking anything.
                this.CurrentDisplayDataMode = PODisplayDataModesAvailables.Grid;
            }
            else
            {
                this.CurrentDisplayDataMode = PODisplayDataModesAvailables.Chart;
            }
        }

        /// <summary>
        /// Called when the selected tab item has changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void OnTabItemChanged(object sender, SelectionChangedEventArgs e)
        {
            // The report context is reset after the selection has settled, because
            // SetCurrentReport reads SelectedItem.
            this.SetCurrentReport();
        }

        /// <summary>
        /// Called when the datamode is changing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void ResultBodyConditionForm_DisplayDataModeChanged(object sender, ValueChangedEventArgs e)
        {
            // IsGrid must be updated before SetCurrentReport, which picks between the grid report
            // and the chart report from it. The constructor sets it once for the same reason.
            this.Module.IsGrid = this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid;
            this.SetCurrentReport();
        }

        /// <summary>
        /// Sets current report
        /// </summary>
        private void SetCurrentReport()
        {
            // This runs from the constructor too, so xTabControl is checked for null. If it is
            // null, the analysis branch is taken.
            if ((this.xTabControl != null) && (this.xTabControl.SelectedItem == this.xTabItemBodyConditionDetail))
            {
                this.Module.ReportManager.SetReportContextDynamic(
                    ReportFunctionalityId.BodyConditionDetail, this.xBodyConditionDetailControl.xBodyConditionDetailGrid, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BodyConditionDetail"));
            }
            else if ((this.xTabControl == null) || (this.xTabControl.SelectedItem == this.xTabItemBodyConditionAnalysis))
            {

                // The analysis tab reports the first grid as a dynamic report in Grid mode. In
                // Chart mode it uses the static chart report, which has no grid.
                if (this.Module.IsGrid)
                {
                    this.Module.ReportManager.SetReportContextDynamic(
                        ReportFunctionalityId.BodyConditionAnalysis, this.xBodyConditionAnalysisGrid1, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportBodyConditionClassesSummary"));
                }
                else
                {
                    this.Module.ReportManager.SetReportContextStatic(
                        ReportFunctionalityId.BodyConditionChart, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BodyConditionAnalysis"));
                }
            }
        }

        /// <summary>
        /// Gets called on report print Before Execute called
        /// </summary>
        /// <returns>true to do the original execution</returns>
        private bool OnReportCommandBeforeExecute()
        {
            // Before any print, preview or PDF command, the grid report is rebound to the report
            // the user picked. A report of the BodyCondition theme prints the class summary grid,
            // and any other report prints the monthly grid. It always returns true, so the
            // original command still runs.
            if (this.Module.IsGrid && (this.xTabControl != null) && (this.xTabControl.SelectedItem == this.xTabItemBodyConditionAnalysis) && (this.Module.ReportManager.SelectedReport != null))
            {
                if (this.Module.ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.BodyCondition)
                {
                    this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BodyConditionAnalysis, this.xBodyConditionAnalysisGrid1, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportBodyConditionClassesSummary"));
                }
                else
                {
                    this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BodyConditionAnalysis, this.xBodyConditionAnalysisGrid2, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.SlaveHeader"));
                }
            }
            return true;
        }

        /// <summary>
        /// Saves a result body condition analysis grids to Excel
        /// </summary>
        public void SaveToExcelExecute()
        {
            // Excel export works only in Grid mode. In Chart mode nothing is exported. On the
            // analysis tab both grids are pasted, in order, first the class summary and then the
            // monthly summary.
            if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
            {
                if (this.xTabControl.SelectedItem == this.xTabItemBodyConditionAnalysis)
                {
                    OfficeHelper.PasteInExcelExecute(this.Module, this.xBodyConditionAnalysisGrid1);
                    OfficeHelper.PasteInExcelExecute(this.Module, this.xBodyConditionAnalysisGrid2);
                }
                else
                {
                    OfficeHelper.PasteInExcelExecute(this.Module, this.xBodyConditionDetailControl.xBodyConditionDetailGrid);
                }
            }
        }
        #region BodyCondition Distribution Class

        /// <summary>
        /// Handles the MouseDoubleClick event of the XUIBodyConditionDistributionClassesChart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void XUIBodyConditionDistributionClassesChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The element that was hit must carry ElementData tagged with a DataPoint whose
            // DataContext is a graph view. A double click anywhere else on the chart does nothing.
            if (e.OriginalSource is FrameworkElement)
            {
                FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
                ElementData elementData = sourceElement.Tag as ElementData;
                if (elementData != null)
                {
                    if ((elementData.Element != null) && (elementData.Element is DataPoint))
                    {
                        ResultBodyCondition.BodyConditionGraphView item = ((DataPoint)elementData.Element).DataContext as ResultBodyCondition.BodyConditionGraphView;
                        if (item != null)
                        {
                            // The first argument says which chart was clicked: 0 is distribution,
                            // 1 is parity, 2 is performance and 3 is evolution. The same code
                            // repeats for each chart and differs only in this index.
                            this.Module.ShowResultBodyConditionDetailCommand(0, item.BodyConditionKey, item.Id);
                        }
                    }
                }
            }
        }
        #endregion

        #region BodyCondition by parity
        /// <summary>
        /// Handles the MouseDoubleClick event of the XUIBodyConditionByParityChart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void XUIBodyConditionByParityChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // test if the last double click gave an element
            if (e.OriginalSource is FrameworkElement)
            {
                FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
                ElementData elementData = sourceElement.Tag as ElementData;
                if (elementData != null)
                {
                    if ((elementData.Element != null) && (elementData.Element is DataPoint))
                    {
                        ResultBodyCondition.BodyConditionGraphView item = ((DataPoint)elementData.Element).DataContext as ResultBodyCondition.BodyConditionGraphView;
                        if (item != null)
                        {
                            this.Module.ShowResultBodyConditionDetailCommand(1, item.BodyConditionKey, item.Id);
                        }
                    }
                }
            }
        }
        #endregion

        #region BodyCondition By performance
        /// <summary>
        /// Handles the MouseDoubleClick event of the XUIBodyConditionPerformanceChart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void XUIBodyConditionPerformanceChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // test if the last double click gave an element
            if (e.OriginalSource is FrameworkElement)
            {
                FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
                ElementData elementData = sourceElement.Tag as ElementData;
                if (elementData != null)
                {
                    if ((elementData.Element != null) && (elementData.Element is DataPoint))
                    {
                        ResultBodyCondition.BodyConditionGraphView item = ((DataPoint)elementData.Element).DataContext as ResultBodyCondition.BodyConditionGraphView;
                        if (item != null)
                        {
                            this.Module.ShowResultBodyConditionDetailCommand(2, item.BodyConditionKey, item.Id);
                        }
                    }
                }
            }
        }
        #endregion

        #region BodyCondition Evolution
        /// <summary>
        /// Handles the MouseDoubleClick event of the XUIBodyConditionEvolutionChart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void XUIBodyConditionEvolutionChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // test if the last double click gave an element
            if (e.OriginalSource is FrameworkElement)
            {
                FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
                ElementData elementData = sourceElement.Tag as ElementData;
                if (elementData != null)
                {
                    if ((elementData.Element != null) && (elementData.Element is DataPoint))
                    {
                        ResultBodyCondition.BodyConditionGraphView item = ((DataPoint)elementData.Element).DataContext as ResultBodyCondition.BodyConditionGraphView;
                        if (item != null)
                        {
                            this.Module.ShowResultBodyConditionDetailCommand(3, item.BodyConditionKey, item.Id);
                        }
                    }
                }
            }
        }
        #endregion

        #region Body Condition Analysis

        /// <summary>
        /// Handles the MouseDoubleClick event of the xBodyConditionAnalysisGrid1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void xBodyConditionAnalysisGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExtendedDataGrid ddg = sender as ExtendedDataGrid;

            if (ddg != null)
            {
                // CurrentCell depends on the last selected cell, not on the exact point clicked.
                // Group headers and empty space fail the cast and are ignored.
                UIBodyConditionClassesSummaryView UIBodyConditionClassesSummaryView = ddg.CurrentCell.Item as UIBodyConditionClassesSummaryView;
                if (UIBodyConditionClassesSummaryView != null)
                {
                    // The column's DisplayIndex is passed as is, so the module gets the column as
                    // shown. In the layout as declared, 0 is the criterion, 1 and 2 are the number
                    // and percentage of the first class, and so on. If the user reorders columns,
                    // this index changes.
                    this.Module.ShowBodyConditionAnalysisClassResult(ddg.CurrentCell.Column.DisplayIndex, UIBodyConditionClassesSummaryView.BodyConditionKey);
                }
            }
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the xBodyConditionAnalysisGrid2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        private void xBodyConditionAnalysisGrid2_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExtendedDataGrid ddg = sender as ExtendedDataGrid;
            if (ddg != null)
            {
                UIBodyConditionEvolutionSummaryView UIBodyConditionEvolutionSummaryView = ddg.CurrentCell.Item as UIBodyConditionEvolutionSummaryView;

                if (UIBodyConditionEvolutionSummaryView != null)
                {
                    // As above, the monthly grid's DisplayIndex runs from 0 for the criterion
                    // through 1 to 12 for the months, then 13 for the average.
                    this.Module.ShowBodyConditionAnalysisEvolutionResult(ddg.CurrentCell.Column.DisplayIndex, UIBodyConditionEvolutionSummaryView.BodyConditionKey);
                }
            }
    }
        #endregion
    }
}
