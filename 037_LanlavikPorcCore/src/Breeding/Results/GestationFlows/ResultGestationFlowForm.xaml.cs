/*
 * A WPF results form connects a gestation-flow module to its grids and Visifire charts, and sends
 * user clicks to that module's commands. The constructor creates the module, sets the report
 * context and binds the filter control to the module's filter. It then subscribes to the module's
 * RefreshChart event and to mouse events on the charts. Grid double-clicks send the clicked
 * column's display index, and chart clicks send the clicked data point's X value. A change of
 * display mode updates the module's IsGrid flag and report context together.
 */
using System;
using Lanlavik.Porc.Common.Input;
using System.Globalization;
using System.Text;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Common.Reports;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Interaction logic for ResultGestationFlowForm.xaml
    /// </summary>
    public partial class ResultGestationFlowForm : UIForm
    {
        #region Constructor
        /// <summary>
        /// Must run before anything reads Module, because Module only casts InternalModule. The
        /// constructor calls it right after InitializeComponent and before the first
        /// SetCurrentReport.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultGestationFlowModule>();
        }

        /// <summary>
        /// A plain cast of InternalModule: null before InitializeModule runs, and an
        /// InvalidCastException if another module type was assigned.
        /// </summary>
        public ResultGestationFlowModule Module
        {
            get
            {
                return (ResultGestationFlowModule)InternalModule;
            }
        }

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        public ResultGestationFlowForm()
        {
            InitializeComponent();
            InitializeModule();
            // The report is set twice: first for the current mode, then again for Grid. Because
            // the second call wins, the form always starts with IsGrid true and the grid report
            // context. Neither call raises DisplayDataModeChanged.
            this.SetCurrentReport(CurrentDisplayDataMode);
            this.DisplayDataModeChanged += new EventHandler<Lanlavik.ValueChangedEventArgs>(ResultGestationFlowForm_DisplayDataModeChanged);

            // Ajout des rapports statiques
            this.SetCurrentReport(PODisplayDataModesAvailables.Grid);

            // Assignation de la source de donnée pour le filtre
            this.xFilterControl.DataContext = this.Module.FilterModule;

            // Action sur l'evenement
            this.Module.RefreshChart += new EventHandler(Module_RefreshChart);
            this.xChartChangeControl.xChartChange.MouseDoubleClick += new MouseButtonEventHandler(XChartChange_MouseDoubleClick);
            this.xChartWeekDistributionControl.xChartWeekDistribution.MouseDoubleClick += new MouseButtonEventHandler(XChartWeekDistribution_MouseDoubleClick);

            // Handlers go only onto the series that exist at construction time; series added to
            // the distribution chart later get no click handling.
            foreach (DataSeries ds in this.xChartDistributionControl.xChartDistribution.Series)
            {
                ds.MouseLeftButtonUp += new MouseButtonEventHandler(ResultGestationFlowForm_MouseLeftButtonUp);
            }
        }

        /// <summary>
        /// Acts only when the clicked element's Tag is an ElementData that wraps a DataPoint. The
        /// point's X value is cast straight to BatchExitKind, so this chart's X values must be
        /// values of that enum.
        /// </summary>
        void ResultGestationFlowForm_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                ElementData _tag = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if (_tag != null && _tag.Element != null && _tag.Element is DataPoint)
                {
                    DataPoint dp = _tag.Element as DataPoint;
                    this.Module.BatchExitKindRefreshCommand((BatchExitKind)dp.XValue);
                }
            }
        }

        /// <summary>
        /// For each of the four charts that has at least one Y axis, the minimum is set to -50 and
        /// then back to null. This leaves the minimum automatic, but the property passes through a
        /// change first. Charts with no Y axis are skipped.
        /// </summary>
        private void Module_RefreshChart(object sender, EventArgs e)
        {
            if (this.xChartDistributionControl.xChartDistribution != null && this.xChartDistributionControl.xChartDistribution.AxesY.Count > 0)
            {
                this.xChartDistributionControl.xChartDistribution.AxesY[0].AxisMinimum = -50;
                this.xChartDistributionControl.xChartDistribution.AxesY[0].AxisMinimum = null;
            }

            if (this.xChartChangeControl.xChartChange != null && this.xChartChangeControl.xChartChange.AxesY.Count > 0)
            {
                this.xChartChangeControl.xChartChange.AxesY[0].AxisMinimum = -50;
                this.xChartChangeControl.xChartChange.AxesY[0].AxisMinimum = null;
            }

            if (this.xChartWeekDistributionControl.xChartWeekDistribution != null && this.xChartWeekDistributionControl.xChartWeekDistribution.AxesY.Count > 0)
            {
                this.xChartWeekDistributionControl.xChartWeekDistribution.AxesY[0].AxisMinimum = -50;
                this.xChartWeekDistributionControl.xChartWeekDistribution.AxesY[0].AxisMinimum = null;
            }

            if (this.xChartParityDistributionControl.xChartParityDistribution != null && this.xChartParityDistributionControl.xChartParityDistribution.AxesY.Count > 0)
            {
                this.xChartParityDistributionControl.xChartParityDistribution.AxesY[0].AxisMinimum = -50;
                this.xChartParityDistributionControl.xChartParityDistribution.AxesY[0].AxisMinimum = null;
            }
        }

        /// <summary>
        /// DisplayIndex is the column's visual position, so if the user reorders columns, a
        /// different index reaches ShowResult.
        /// </summary>
        void xGridGestationFlowGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExtendedDataGrid xGrid = sender as ExtendedDataGrid;

            if (xGrid != null && xGrid.CurrentCell.Column != null)
            {
                this.Module.ShowResult(xGrid.CurrentCell.Column.DisplayIndex);
            }
        }

        /// <summary>
        /// Same as the flow grid, but the index goes to ShowResultExit; the column's visual
        /// position is passed, not its definition order.
        /// </summary>
        void xGridGestationFlowExit_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExtendedDataGrid xGrid = sender as ExtendedDataGrid;

            if (xGrid != null && xGrid.CurrentCell.Column != null)
            {
                this.Module.ShowResultExit(xGrid.CurrentCell.Column.DisplayIndex);
            }
        }

        /// <summary>
        /// The first argument 1 selects the change chart in ShowResultGraphCommand; the X value is
        /// cast directly to int.
        /// </summary>
        void XChartChange_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                ElementData _tag = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if (_tag != null && _tag.Element != null && _tag.Element is DataPoint)
                {
                    DataPoint dp = _tag.Element as DataPoint;
                    this.Module.ShowResultGraphCommand(1, (int)dp.XValue);
                }
            }
        }

        /// <summary>
        /// The second argument 2 selects the week chart. The X value goes through ToString and an
        /// invariant-culture int.Parse, so a fractional value such as 3.5 throws a FormatException.
        /// </summary>
        void XChartWeekDistribution_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                ElementData _tag = (e.OriginalSource as FrameworkElement).Tag as ElementData;

                if (_tag != null && _tag.Element != null && _tag.Element is DataPoint)
                {
                    DataPoint dp = _tag.Element as DataPoint;
                    this.Module.ShowResultGraphCommand(2, int.Parse(dp.XValue.ToString(), CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// If NewValue is not a DisplayDataMode, null is passed; SetCurrentReport then sets IsGrid
        /// to false and falls through to the grid report context.
        /// </summary>
        private void ResultGestationFlowForm_DisplayDataModeChanged(object sender, ValueChangedEventArgs e)
        {
            this.SetCurrentReport(e.NewValue as DisplayDataMode);
        }

        /// <summary>
        /// Action pour determiner sur quel mode (Grid ou Chart).
        /// </summary>
        private void SetCurrentReport(DisplayDataMode dataMode)
        {
            // True only for the Grid mode; Chart or any other mode sets it false.
            this.Module.IsGrid = (dataMode == PODisplayDataModesAvailables.Grid);

            // Only the Chart mode selects the chart report, with ReportSetting.None; every other
            // mode, null included, uses the grid report.
            if (dataMode == PODisplayDataModesAvailables.Chart)
            {
                this.Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.ResultGestationFlowChart, ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowForm.FormTitle"), ReportSetting.None);
            }
            else
            {
                this.Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.ResultGestationFlowGrid, ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowForm.FormTitle"));
            }
        }

        #endregion

        #region ACTIONS GENERIQUES

        /// <summary>
        /// Exporte les lignes affichées dans un classeur Microsoft Excel.
        /// </summary>
        public void SaveToExcelExecute()
        {
            // In any mode other than Grid nothing is exported, and no message is shown. Only
            // xGridGestationFlowGrid is exported, not the exit grid.
            if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
            {
                OfficeHelper.PasteInExcelExecute(this.Module, this.xGridGestationFlowGrid, null);
            }
        }
        #endregion

    }
}
