/*
 * Builds the form's element tree in code, assigning each named field as it goes.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Layout of the piglet mortality analysis form, which declares its named elements itself and has no XAML: the
    /// filter, the analysis tab (its grid, the causes' pie with the causes' lookup, the change, age and parity
    /// charts) and the log tab.
    /// </summary>
    public partial class ResultPigletMortalityAnalysisForm
    {
        /// <summary>
        /// The tab control is added last to the dock panel, so it fills the space the docked
        /// toolbar and filter leave.
        /// </summary>
        private void InitializeComponent()
        {
            xResultPigletMortalityAnalysisForm = this;
            xDisplayDataModeActionControl = new ToolBarDisplayDataModeAction();
            xSaveXls = new ToolBarButtonAction();
            var toolBar = new ToolBar();
            toolBar.Items.Add(xDisplayDataModeActionControl);
            toolBar.Items.Add(xSaveXls);

            xFilterControl = new FilterPigletMortalityAnalysisControl();
            xExpander = new ExtendedExpander { Content = xFilterControl };

            xPigletMortalityLookup = new Lookup();
            xClearPigletMortalityCauseIds = new ExtendedButton();
            xChartDistributionControl = new ChartDistributionControl();
            var distribution = new DockPanel();
            DockPanel.SetDock(xPigletMortalityLookup, Dock.Top);
            DockPanel.SetDock(xClearPigletMortalityCauseIds, Dock.Top);
            distribution.Children.Add(xPigletMortalityLookup);
            distribution.Children.Add(xClearPigletMortalityCauseIds);
            distribution.Children.Add(xChartDistributionControl);

            xChartChangeControl = new ChartChangeControl();
            xChartAgeDistributionControl = new ChartAgeDistributionControl();
            xChartParityDistributionControl = new ChartParityDistributionControl();
            var charts = new UniformGrid { Columns = 2 };
            charts.Children.Add(distribution);
            charts.Children.Add(xChartChangeControl);
            charts.Children.Add(xChartAgeDistributionControl);
            charts.Children.Add(xChartParityDistributionControl);

            xPigletMortalityAnalysisResult = new ExtendedDataGrid();
            var analysis = new Grid();
            analysis.Children.Add(xPigletMortalityAnalysisResult);
            analysis.Children.Add(charts);
            xPigletMortalityAnalysisResultTabItem = new ExtendedTabItem { Content = analysis };

            xPigletMortalityLog = new ExtendedDataGrid();
            xPigletMortalityLogTabItem = new ExtendedTabItem { Content = xPigletMortalityLog };

            xTabControl = new ExtendedTabControl();
            xTabControl.Items.Add(xPigletMortalityAnalysisResultTabItem);
            xTabControl.Items.Add(xPigletMortalityLogTabItem);

            var panel = new DockPanel();
            DockPanel.SetDock(toolBar, Dock.Top);
            DockPanel.SetDock(xExpander, Dock.Top);
            panel.Children.Add(toolBar);
            panel.Children.Add(xExpander);
            panel.Children.Add(xTabControl);
            Content = panel;
        }
    }
}
