namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
using Lanlavik.Porc.Common.Input;
{
using Lanlavik.Porc.Common.Input;
    using System;
using Lanlavik.Porc.Common.Input;
    using System.Text;
using Lanlavik.Porc.Common.Input;
    using System.Windows;
using Lanlavik.Porc.Common.Input;
    using System.Windows.Controls;
using Lanlavik.Porc.Common.Input;
    using System.Windows.Input;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Windows;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Windows.Data;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Windows.Input;
using Lanlavik.Porc.Common.Input;
    using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Porc.Common.Input;
    using Visifire.Charts;
using Lanlavik.Porc.Common.Input;
    
using Lanlavik.Porc.Common.Input;
    
using Lanlavik.Porc.Common.Input;
    /// <summary>
using Lanlavik.Porc.Common.Input;
    /// Interaction logic for ResultBodyConditionForm.xaml.
using Lanlavik.Porc.Common.Input;
    /// </summary>
using Lanlavik.Porc.Common.Input;
    public partial class ResultBodyConditionForm : UIForm
using Lanlavik.Porc.Common.Input;
    {
using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Initializes module contained in the form
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        private void InitializeModule()
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // The module must exist before the constructor reads Module.FilterModule, IsGrid and
using Lanlavik.Porc.Common.Input;
            // ReportManager.
using Lanlavik.Porc.Common.Input;
            this.InternalModule = UIModuleFactory.CreateModule<ResultBodyConditionModule>();
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Gets module contained in the form
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        public ResultBodyConditionModule Module
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            get { return (ResultBodyConditionModule)this.InternalModule; }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Gets Scrollable Default
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        public override bool IsScrollableDefault
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            get { return false; }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Initializes a new instance of the <see cref="ResultBodyConditionForm" /> class.
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        public ResultBodyConditionForm()
using Lanlavik.Porc.Common.Input;
            : base()
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // InitializeComponent must run first, because the named controls used below are
using Lanlavik.Porc.Common.Input;
            // created there.
using Lanlavik.Porc.Common.Input;
            this.InitializeComponent();
using Lanlavik.Porc.Common.Input;
            this.InitializeModule();
using Lanlavik.Porc.Common.Input;
            
using Lanlavik.Porc.Common.Input;
            // The grouping style is swapped in from the form resources so that summary rows group
using Lanlavik.Porc.Common.Input;
            // under a bold header. The cast yields null if the resource key is renamed.
using Lanlavik.Porc.Common.Input;
            GroupStyle groupStyle = this.Resources["BodyConditionGroupSummaryKindStyle"] as GroupStyle;
using Lanlavik.Porc.Common.Input;
            xBodyConditionAnalysisGrid1.GroupStyle.Clear();
using Lanlavik.Porc.Common.Input;
            xBodyConditionAnalysisGrid1.GroupStyle.Add(groupStyle);
using Lanlavik.Porc.Common.Input;
           
using Lanlavik.Porc.Common.Input;
            this.xFilterControl.DataContext = this.Module.FilterModule;
using Lanlavik.Porc.Common.Input;
            
using Lanlavik.Porc.Common.Input;
            // event for tab items changement
using Lanlavik.Porc.Common.Input;
            xTabControl.SelectionChanging += new SelectionChangingEventHandler(this.OnTabItemChanging);
using Lanlavik.Porc.Common.Input;
            xTabControl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.OnTabItemChanged);
using Lanlavik.Porc.Common.Input;
            this.xViewControl.Form = this;
using Lanlavik.Porc.Common.Input;
            // The module starts with the same display mode as the form, so the first
using Lanlavik.Porc.Common.Input;
            // SetCurrentReport chooses the matching report.
using Lanlavik.Porc.Common.Input;
            this.Module.IsGrid = this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid;
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            SetCurrentReport();
using Lanlavik.Porc.Common.Input;
            
using Lanlavik.Porc.Common.Input;
            // set the canExecute for the chart
using Lanlavik.Porc.Common.Input;
            this.CommandBindings.Add(new CommandBinding(DisplayDataMode.ChangeDisplayDataModeCommand, null, ChangeDisplayDataModeCommand_CanExecute));
using Lanlavik.Porc.Common.Input;
            this.DisplayDataModeChanged += new EventHandler<ValueChangedEventArgs>(this.ResultBodyConditionForm_DisplayDataModeChanged);
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            xChartBodyConditionDistributionClassControl.xUIBodyConditionDistributionClassesChart.MouseDoubleClick += new MouseButtonEventHandler(this.XUIBodyConditionDistributionClassesChart_MouseDoubleClick);
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.MouseDoubleClick += new MouseButtonEventHandler(this.XUIBodyConditionByParityChart_MouseDoubleClick);
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            xChartBodyConditionPerformanceControl.xUIBodyConditionPerformanceChart.MouseDoubleClick += new MouseButtonEventHandler(this.XUIBodyConditionPerformanceChart_MouseDoubleClick);
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            xChartBodyConditionEvolutionControl.xUIBodyConditionEvolutionChart.MouseDoubleClick += new MouseButtonEventHandler(this.XUIBodyConditionEvolutionChart_MouseDoubleClick);
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            // Charts ask to reset their axes through this event once the module reloads data.
using Lanlavik.Porc.Common.Input;
            Module.RefreshChart += Module_RefreshChart;
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            // init report events
using Lanlavik.Porc.Common.Input;
            #region Report Manager : Init Events of toolBar
using Lanlavik.Porc.Common.Input;
            this.Module.ReportManager.PrintPreviewCommandBeforeExecute += this.OnReportCommandBeforeExecute;
using Lanlavik.Porc.Common.Input;
            this.Module.ReportManager.QuickPrintCommandBeforeExecute += this.OnReportCommandBeforeExecute;
using Lanlavik.Porc.Common.Input;
            this.Module.ReportManager.PrintWithSettingsCommandBeforeExecute += this.OnReportCommandBeforeExecute;
using Lanlavik.Porc.Common.Input;
            this.Module.ReportManager.ExportToPdfCommandBeforeExecute += this.OnReportCommandBeforeExecute;
using Lanlavik.Porc.Common.Input;
            #endregion
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Called when the module asks the charts to refresh
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">sender</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">event args</param>
using Lanlavik.Porc.Common.Input;
        private void Module_RefreshChart(object sender, EventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            #region Protection Data
using Lanlavik.Porc.Common.Input;
            // Setting the minimum to -50 and then back to null gives the axis a real value change,
using Lanlavik.Porc.Common.Input;
            // so it lays itself out again for the new data. Setting null while the minimum is
using Lanlavik.Porc.Common.Input;
            // already null may not be seen as a change. The same pair of steps is repeated for
using Lanlavik.Porc.Common.Input;
            // each axis below.
using Lanlavik.Porc.Common.Input;
            xChartBodyConditionDistributionClassControl.xUIBodyConditionDistributionClassesChart.AxesY[0].AxisMinimum = -50;
using Lanlavik.Porc.Common.Input;
            xChartBodyConditionDistributionClassControl.xUIBodyConditionDistributionClassesChart.AxesY[0].AxisMinimum = null;
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.AxesY[0].AxisMinimum = -50;
using Lanlavik.Porc.Common.Input;
            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.AxesY[0].AxisMinimum = null;
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            // The parity chart has a second Y axis, index 1, which needs the same reset. Dropping
using Lanlavik.Porc.Common.Input;
            // this pair would leave that axis scaled to the previous data.
using Lanlavik.Porc.Common.Input;
            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.AxesY[1].AxisMinimum = -50;
using Lanlavik.Porc.Common.Input;
            xChartBodyConditionByParityControl.xUIBodyConditionByParityChart.AxesY[1].AxisMinimum = null;
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            xChartBodyConditionPerformanceControl.xUIBodyConditionPerformanceChart.AxesY[0].AxisMinimum = -50;
using Lanlavik.Porc.Common.Input;
            xChartBodyConditionPerformanceControl.xUIBodyConditionPerformanceChart.AxesY[0].AxisMinimum = null;
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            xChartBodyConditionEvolutionControl.xUIBodyConditionEvolutionChart.AxesY[0].AxisMinimum = -50;
using Lanlavik.Porc.Common.Input;
            // The evolution axis is not cleared to null. It ends on the minimum the module works
using Lanlavik.Porc.Common.Input;
            // out for the current item, after the -50 step. Module.CurrentItem must be set when
using Lanlavik.Porc.Common.Input;
            // RefreshChart is raised, or this line throws.
using Lanlavik.Porc.Common.Input;
            xChartBodyConditionEvolutionControl.xUIBodyConditionEvolutionChart.AxesY[0].AxisMinimum = Module.CurrentItem.ChartBodyConditionEvolutionAxisYMinScale;
using Lanlavik.Porc.Common.Input;
            #endregion
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Check if command can be executed
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">command sender</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">event args</param>
using Lanlavik.Porc.Common.Input;
        private void ChangeDisplayDataModeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // The detail tab has no chart view. Switching it to Chart mode is refused only while
using Lanlavik.Porc.Common.Input;
            // that tab is selected. Grid mode and the other tab leave CanExecute as the form's
using Lanlavik.Porc.Common.Input;
            // other bindings set it.
using Lanlavik.Porc.Common.Input;
            if (
using Lanlavik.Porc.Common.Input;
                (e.Parameter as DisplayDataMode == PODisplayDataModesAvailables.Chart)
using Lanlavik.Porc.Common.Input;
                && (this.xTabControl.SelectedItem == this.xTabItemBodyConditionDetail))
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                e.CanExecute = false;
using Lanlavik.Porc.Common.Input;
                e.Handled = true;
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// called when the user changed the item to see
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">event sender</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">raised event's parameters</param>
using Lanlavik.Porc.Common.Input;
        private void OnTabItemChanging(object sender, SelectionChangingEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // if the tabItem is the BodyCondition detail, set datagridMode
using Lanlavik.Porc.Common.Input;
            if (e.TargetTabItem == this.xTabItemBodyConditionDetail)
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                // Tab changes force the display mode: the detail tab to Grid, every other tab to
using Lanlavik.Porc.Common.Input;
                // Chart. This runs before the selection changes, so the new tab opens in a mode it
using Lanlavik.Porc.Common.Input;
                // supports. The Chart mode choice also keeps the CanExecute rule above from
using Lanlavik.Porc.Common.Input;
                // blocking anything.
using Lanlavik.Porc.Common.Input;
                this.CurrentDisplayDataMode = PODisplayDataModesAvailables.Grid;
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
            else
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                this.CurrentDisplayDataMode = PODisplayDataModesAvailables.Chart;
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Called when the selected tab item has changed
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">sender</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">event args</param>
using Lanlavik.Porc.Common.Input;
        private void OnTabItemChanged(object sender, SelectionChangedEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // The report context is reset after the selection has settled, because
using Lanlavik.Porc.Common.Input;
            // SetCurrentReport reads SelectedItem.
using Lanlavik.Porc.Common.Input;
            this.SetCurrentReport();
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Called when the datamode is changing
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">sender</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">event args</param>
using Lanlavik.Porc.Common.Input;
        private void ResultBodyConditionForm_DisplayDataModeChanged(object sender, ValueChangedEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // IsGrid must be updated before SetCurrentReport, which picks between the grid report
using Lanlavik.Porc.Common.Input;
            // and the chart report from it. The constructor sets it once for the same reason.
using Lanlavik.Porc.Common.Input;
            this.Module.IsGrid = this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid;
using Lanlavik.Porc.Common.Input;
            this.SetCurrentReport();
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Sets current report
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        private void SetCurrentReport()
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // This runs from the constructor too, so xTabControl is checked for null. If it is
using Lanlavik.Porc.Common.Input;
            // null, the analysis branch is taken.
using Lanlavik.Porc.Common.Input;
            if ((this.xTabControl != null) && (this.xTabControl.SelectedItem == this.xTabItemBodyConditionDetail))
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                this.Module.ReportManager.SetReportContextDynamic(
using Lanlavik.Porc.Common.Input;
                    ReportFunctionalityId.BodyConditionDetail, this.xBodyConditionDetailControl.xBodyConditionDetailGrid, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BodyConditionDetail"));
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
            else if ((this.xTabControl == null) || (this.xTabControl.SelectedItem == this.xTabItemBodyConditionAnalysis))
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
                // The analysis tab reports the first grid as a dynamic report in Grid mode. In
using Lanlavik.Porc.Common.Input;
                // Chart mode it uses the static chart report, which has no grid.
using Lanlavik.Porc.Common.Input;
                if (this.Module.IsGrid)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    this.Module.ReportManager.SetReportContextDynamic(
using Lanlavik.Porc.Common.Input;
                        ReportFunctionalityId.BodyConditionAnalysis, this.xBodyConditionAnalysisGrid1, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportBodyConditionClassesSummary"));
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
                else
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    this.Module.ReportManager.SetReportContextStatic(
using Lanlavik.Porc.Common.Input;
                        ReportFunctionalityId.BodyConditionChart, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BodyConditionAnalysis"));
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Gets called on report print Before Execute called
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <returns>true to do the original execution</returns>
using Lanlavik.Porc.Common.Input;
        private bool OnReportCommandBeforeExecute()
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // Before any print, preview or PDF command, the grid report is rebound to the report
using Lanlavik.Porc.Common.Input;
            // the user picked. A report of the BodyCondition theme prints the class summary grid,
using Lanlavik.Porc.Common.Input;
            // and any other report prints the monthly grid. It always returns true, so the
using Lanlavik.Porc.Common.Input;
            // original command still runs.
using Lanlavik.Porc.Common.Input;
            if (this.Module.IsGrid && (this.xTabControl != null) && (this.xTabControl.SelectedItem == this.xTabItemBodyConditionAnalysis) && (this.Module.ReportManager.SelectedReport != null))
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                if (this.Module.ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.BodyCondition)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BodyConditionAnalysis, this.xBodyConditionAnalysisGrid1, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportBodyConditionClassesSummary"));
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
                else
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BodyConditionAnalysis, this.xBodyConditionAnalysisGrid2, ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.SlaveHeader"));
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
            return true;
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Saves a result body condition analysis grids to Excel
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        public void SaveToExcelExecute()
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // Excel export works only in Grid mode. In Chart mode nothing is exported. On the
using Lanlavik.Porc.Common.Input;
            // analysis tab both grids are pasted, in order, first the class summary and then the
using Lanlavik.Porc.Common.Input;
            // monthly summary.
using Lanlavik.Porc.Common.Input;
            if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                if (this.xTabControl.SelectedItem == this.xTabItemBodyConditionAnalysis)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    OfficeHelper.PasteInExcelExecute(this.Module, this.xBodyConditionAnalysisGrid1);
using Lanlavik.Porc.Common.Input;
                    OfficeHelper.PasteInExcelExecute(this.Module, this.xBodyConditionAnalysisGrid2);
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
                else
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    OfficeHelper.PasteInExcelExecute(this.Module, this.xBodyConditionDetailControl.xBodyConditionDetailGrid);
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;
        #region BodyCondition Distribution Class
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Handles the MouseDoubleClick event of the XUIBodyConditionDistributionClassesChart control.
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">The source of the event.</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
using Lanlavik.Porc.Common.Input;
        private void XUIBodyConditionDistributionClassesChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // The element that was hit must carry ElementData tagged with a DataPoint whose
using Lanlavik.Porc.Common.Input;
            // DataContext is a graph view. A double click anywhere else on the chart does nothing.
using Lanlavik.Porc.Common.Input;
            if (e.OriginalSource is FrameworkElement)
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
using Lanlavik.Porc.Common.Input;
                ElementData elementData = sourceElement.Tag as ElementData;
using Lanlavik.Porc.Common.Input;
                if (elementData != null)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    if ((elementData.Element != null) && (elementData.Element is DataPoint))
using Lanlavik.Porc.Common.Input;
                    {
using Lanlavik.Porc.Common.Input;
                        ResultBodyCondition.BodyConditionGraphView item = ((DataPoint)elementData.Element).DataContext as ResultBodyCondition.BodyConditionGraphView;
using Lanlavik.Porc.Common.Input;
                        if (item != null)
using Lanlavik.Porc.Common.Input;
                        {
using Lanlavik.Porc.Common.Input;
                            // The first argument says which chart was clicked: 0 is distribution,
using Lanlavik.Porc.Common.Input;
                            // 1 is parity, 2 is performance and 3 is evolution. The same code
using Lanlavik.Porc.Common.Input;
                            // repeats for each chart and differs only in this index.
using Lanlavik.Porc.Common.Input;
                            this.Module.ShowResultBodyConditionDetailCommand(0, item.BodyConditionKey, item.Id);
using Lanlavik.Porc.Common.Input;
                        }
using Lanlavik.Porc.Common.Input;
                    }
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;
        #endregion
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        #region BodyCondition by parity
using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Handles the MouseDoubleClick event of the XUIBodyConditionByParityChart control.
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">The source of the event.</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
using Lanlavik.Porc.Common.Input;
        private void XUIBodyConditionByParityChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // test if the last double click gave an element
using Lanlavik.Porc.Common.Input;
            if (e.OriginalSource is FrameworkElement)
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
using Lanlavik.Porc.Common.Input;
                ElementData elementData = sourceElement.Tag as ElementData;
using Lanlavik.Porc.Common.Input;
                if (elementData != null)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    if ((elementData.Element != null) && (elementData.Element is DataPoint))
using Lanlavik.Porc.Common.Input;
                    {
using Lanlavik.Porc.Common.Input;
                        ResultBodyCondition.BodyConditionGraphView item = ((DataPoint)elementData.Element).DataContext as ResultBodyCondition.BodyConditionGraphView;
using Lanlavik.Porc.Common.Input;
                        if (item != null)
using Lanlavik.Porc.Common.Input;
                        {
using Lanlavik.Porc.Common.Input;
                            this.Module.ShowResultBodyConditionDetailCommand(1, item.BodyConditionKey, item.Id);
using Lanlavik.Porc.Common.Input;
                        }
using Lanlavik.Porc.Common.Input;
                    }
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;
        #endregion
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        #region BodyCondition By performance
using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Handles the MouseDoubleClick event of the XUIBodyConditionPerformanceChart control.
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">The source of the event.</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
using Lanlavik.Porc.Common.Input;
        private void XUIBodyConditionPerformanceChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // test if the last double click gave an element
using Lanlavik.Porc.Common.Input;
            if (e.OriginalSource is FrameworkElement)
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
using Lanlavik.Porc.Common.Input;
                ElementData elementData = sourceElement.Tag as ElementData;
using Lanlavik.Porc.Common.Input;
                if (elementData != null)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    if ((elementData.Element != null) && (elementData.Element is DataPoint))
using Lanlavik.Porc.Common.Input;
                    {
using Lanlavik.Porc.Common.Input;
                        ResultBodyCondition.BodyConditionGraphView item = ((DataPoint)elementData.Element).DataContext as ResultBodyCondition.BodyConditionGraphView;
using Lanlavik.Porc.Common.Input;
                        if (item != null)
using Lanlavik.Porc.Common.Input;
                        {
using Lanlavik.Porc.Common.Input;
                            this.Module.ShowResultBodyConditionDetailCommand(2, item.BodyConditionKey, item.Id);
using Lanlavik.Porc.Common.Input;
                        }
using Lanlavik.Porc.Common.Input;
                    }
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;
        #endregion
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        #region BodyCondition Evolution
using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Handles the MouseDoubleClick event of the XUIBodyConditionEvolutionChart control.
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">The source of the event.</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
using Lanlavik.Porc.Common.Input;
        private void XUIBodyConditionEvolutionChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            // test if the last double click gave an element
using Lanlavik.Porc.Common.Input;
            if (e.OriginalSource is FrameworkElement)
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                FrameworkElement sourceElement = e.OriginalSource as FrameworkElement;
using Lanlavik.Porc.Common.Input;
                ElementData elementData = sourceElement.Tag as ElementData;
using Lanlavik.Porc.Common.Input;
                if (elementData != null)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    if ((elementData.Element != null) && (elementData.Element is DataPoint))
using Lanlavik.Porc.Common.Input;
                    {
using Lanlavik.Porc.Common.Input;
                        ResultBodyCondition.BodyConditionGraphView item = ((DataPoint)elementData.Element).DataContext as ResultBodyCondition.BodyConditionGraphView;
using Lanlavik.Porc.Common.Input;
                        if (item != null)
using Lanlavik.Porc.Common.Input;
                        {
using Lanlavik.Porc.Common.Input;
                            this.Module.ShowResultBodyConditionDetailCommand(3, item.BodyConditionKey, item.Id);
using Lanlavik.Porc.Common.Input;
                        }
using Lanlavik.Porc.Common.Input;
                    }
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;
        #endregion
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        #region Body Condition Analysis
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Handles the MouseDoubleClick event of the xBodyConditionAnalysisGrid1 control.
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">The source of the event.</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
using Lanlavik.Porc.Common.Input;
        private void xBodyConditionAnalysisGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            ExtendedDataGrid ddg = sender as ExtendedDataGrid;
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
            if (ddg != null)
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                // CurrentCell depends on the last selected cell, not on the exact point clicked.
using Lanlavik.Porc.Common.Input;
                // Group headers and empty space fail the cast and are ignored.
using Lanlavik.Porc.Common.Input;
                UIBodyConditionClassesSummaryView UIBodyConditionClassesSummaryView = ddg.CurrentCell.Item as UIBodyConditionClassesSummaryView;
using Lanlavik.Porc.Common.Input;
                if (UIBodyConditionClassesSummaryView != null)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    // The column's DisplayIndex is passed as is, so the module gets the column as
using Lanlavik.Porc.Common.Input;
                    // shown. In the layout as declared, 0 is the criterion, 1 and 2 are the number
using Lanlavik.Porc.Common.Input;
                    // and percentage of the first class, and so on. If the user reorders columns,
using Lanlavik.Porc.Common.Input;
                    // this index changes.
using Lanlavik.Porc.Common.Input;
                    this.Module.ShowBodyConditionAnalysisClassResult(ddg.CurrentCell.Column.DisplayIndex, UIBodyConditionClassesSummaryView.BodyConditionKey);
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
        }
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
        /// <summary>
using Lanlavik.Porc.Common.Input;
        /// Handles the MouseDoubleClick event of the xBodyConditionAnalysisGrid2 control.
using Lanlavik.Porc.Common.Input;
        /// </summary>
using Lanlavik.Porc.Common.Input;
        /// <param name="sender">The source of the event.</param>
using Lanlavik.Porc.Common.Input;
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
using Lanlavik.Porc.Common.Input;
        private void xBodyConditionAnalysisGrid2_MouseDoubleClick(object sender, MouseButtonEventArgs e)
using Lanlavik.Porc.Common.Input;
        {
using Lanlavik.Porc.Common.Input;
            ExtendedDataGrid ddg = sender as ExtendedDataGrid;
using Lanlavik.Porc.Common.Input;
            if (ddg != null)
using Lanlavik.Porc.Common.Input;
            {
using Lanlavik.Porc.Common.Input;
                UIBodyConditionEvolutionSummaryView UIBodyConditionEvolutionSummaryView = ddg.CurrentCell.Item as UIBodyConditionEvolutionSummaryView;
using Lanlavik.Porc.Common.Input;

using Lanlavik.Porc.Common.Input;
                if (UIBodyConditionEvolutionSummaryView != null)
using Lanlavik.Porc.Common.Input;
                {
using Lanlavik.Porc.Common.Input;
                    // As above, the monthly grid's DisplayIndex runs from 0 for the criterion
using Lanlavik.Porc.Common.Input;
                    // through 1 to 12 for the months, then 13 for the average.
using Lanlavik.Porc.Common.Input;
                    this.Module.ShowBodyConditionAnalysisEvolutionResult(ddg.CurrentCell.Column.DisplayIndex, UIBodyConditionEvolutionSummaryView.BodyConditionKey);
using Lanlavik.Porc.Common.Input;
                }
using Lanlavik.Porc.Common.Input;
            }
using Lanlavik.Porc.Common.Input;
    }
using Lanlavik.Porc.Common.Input;
        #endregion
using Lanlavik.Porc.Common.Input;
    }
using Lanlavik.Porc.Common.Input;
}
using Lanlavik.Porc.Common.Input;
