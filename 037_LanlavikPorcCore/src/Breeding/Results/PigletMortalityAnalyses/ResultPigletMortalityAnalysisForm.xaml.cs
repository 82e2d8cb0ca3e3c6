/*
 * Code-behind for a WPF form that shows a piglet mortality analysis on two tabs: an analysis tab,
 * with distribution charts and a result grid, and a log tab with a grid. The constructor creates
 * the module through a factory, binds the filter control to the module's filter, and subscribes to
 * tab, display-mode, command and module events. Together, the current display mode and the
 * selected tab decide which report context is handed to the module's ReportManager. Selecting the
 * log tab forces Grid mode, and selecting any other tab forces Chart mode. Chart mode is refused
 * while the log tab is shown, and Excel export copies whichever grid is visible.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis;
using Visifire.Charts;
using Lanlavik.Porc.Common.Input;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Logique d'interaction pour ResultPigletMortalityAnalysisForm.xaml
    /// </summary>
    public partial class ResultPigletMortalityAnalysisForm : UIForm
    {
        /// <summary>
        /// Reference to the form itself, assigned by InitializeComponent like every field declared
        /// below; the attribute keeps the analyzer from reporting these fields as unused.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ResultPigletMortalityAnalysisForm xResultPigletMortalityAnalysisForm;
        /// <summary>
        /// Toolbar control whose display-mode choice runs through
        /// DisplayDataMode.ChangeDisplayDataModeCommand, which
        /// ChangeDisplayDataModeCommand_CanExecute can refuse.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ToolBarDisplayDataModeAction xDisplayDataModeActionControl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ToolBarButtonAction xPrintPreview;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ToolBarButtonAction xPrint;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ToolBarButtonAction xSavePdf;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ToolBarButtonAction xSaveXls;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedExpander xExpander;
        /// <summary>
        /// Filter panel; the constructor sets its DataContext to Module.FilterModule, so it edits
        /// the module's filter state rather than a copy held by the form.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal FilterPigletMortalityAnalysisControl xFilterControl;
        /// <summary>
        /// Tab control whose SelectionChanging event sets the display mode and whose
        /// SelectionChanged event refreshes the report context.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedTabControl xTabControl;
        /// <summary>
        /// Analysis tab item; SetCurrentReport compares SelectedItem against it to choose the
        /// analysis grid report.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedTabItem xPigletMortalityAnalysisResultTabItem;
        /// <summary>
        /// Distribution chart host; the constructor attaches a click handler to each series of its
        /// inner chart.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ChartDistributionControl xChartDistributionControl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal Lookup xPigletMortalityLookup;
        /// <summary>
        /// Button named for clearing the mortality cause ids; the form's code does not reference
        /// it, so its behaviour comes from the markup.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedButton xClearPigletMortalityCauseIds;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ChartChangeControl xChartChangeControl;
        /// <summary>
        /// Age distribution chart host; Module_RefreshChart resets the minimum of its first Y axis.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ChartAgeDistributionControl xChartAgeDistributionControl;
        /// <summary>
        /// Parity distribution chart host; Module_RefreshChart resets its first Y axis in the same
        /// way as the age chart.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ChartParityDistributionControl xChartParityDistributionControl;
        /// <summary>
        /// Analysis result grid; it is the report target in Grid mode on the analysis tab, and the
        /// Excel export source whenever the log tab is not selected.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGrid xPigletMortalityAnalysisResult;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColPigletMortalityId;
        /// <summary>
        /// Number and rate columns come in pairs, first for the whole row and then for age groups 0
        /// through 10, which makes eleven groups and twenty-four columns after the id column.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColNumber;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColRate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup0Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup0Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup1Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup1Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup2Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup2Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup3Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup3Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup4Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup4Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup5Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup5Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup6Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup6Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup7Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup7Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup8Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup8Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup9Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup9Rate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup10Number;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAgeGroup10Rate;
        /// <summary>
        /// Footer of the analysis grid: one totals label followed by twenty-four information cells,
        /// matching the twenty-four number and rate columns.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationLabel xPigletMortalityAnalysisResultFooterTotals;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter1;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter2;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter3;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter4;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter5;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter6;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter7;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter8;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter9;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter10;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter11;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter12;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter13;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter14;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter15;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter16;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter17;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter18;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter19;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter20;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter21;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter22;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter23;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisResultFooter24;
        /// <summary>
        /// Log tab item; selecting it forces Grid mode, and while it is selected Chart mode is
        /// refused.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedTabItem xPigletMortalityLogTabItem;
        /// <summary>
        /// Log grid; it is the report target in Grid mode on the log tab, and the Excel export
        /// source while that tab is selected.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGrid xPigletMortalityLog;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColRegisterNo;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColAdditionalNo;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColEarTagNo;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColBreedCode;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColParity;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridDatePickerColumn xColFarrowingDate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridDatePickerColumn xColWeaningDate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridDatePickerColumn xColPigletMortalityDate;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColBatch;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColPigletMortalityNumber;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColPigletMortalityCauseId;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColPigletMortalityAge;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColPigletMortalityWeight;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColFarrowingDay;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridLookupColumn xColFarrowingOperatorId;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColFarrowingLocalization;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridTextColumn xColWeaningLocalization;
        /// <summary>
        /// Footer of the log grid: a totals label with the mortality number cell, then an averages
        /// label with the age and weight cells.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationLabel xPigletMortalityAnalysisAnimalsFooterTotals;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisAnimalsNumber;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationLabel xPigletMortalityAnalysisAnimalsFooterAverage;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisAnimalsAge;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "The field is initialized in the InitializeComponent method.")]
        internal ExtendedDataGridInformationCell xPigletMortalityAnalysisAnimalsWeight;

        /// <summary>
        /// Initialise le module
        /// </summary>
        private void InitializeModule()
        {
            // Initialisation du module.
            InternalModule = UIModuleFactory.CreateModule<ResultPigletMortalityAnalysisModule>();
        }

        /// <summary>
        /// Accesseur du module.
        /// </summary>
        public ResultPigletMortalityAnalysisModule Module
        {
            get
            {
                // Casts the module stored by InitializeModule; reading this before
                // InitializeModule has run gives no usable module, which is why the constructor
                // calls InitializeModule right after InitializeComponent and before any use of
                // Module.
                return (ResultPigletMortalityAnalysisModule)InternalModule;
            }
        }

        /// <summary>
        /// Indique si le formulaire est déroulable
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// constructeur de la classe <see cref="ResultPigletMortalityAnalysisForm"/>.
        /// </summary>
        public ResultPigletMortalityAnalysisForm()
        {
            // InitializeComponent must run first because it assigns every x-prefixed field used by
            // the following lines.
            InitializeComponent();
            InitializeModule();
            // Binds the filter panel to the module's filter, so filter edits land in the module.
            xFilterControl.DataContext = Module.FilterModule;

            // SelectionChanging fires before SelectedItem switches, and SelectionChanged fires
            // after; the form needs both, to set the mode first and then rebuild the report for
            // the new tab.
            xTabControl.SelectionChanging += OnTabItemChanging;
            xTabControl.SelectionChanged += xTabControl_SelectionChanged;
            // The binding supplies only a CanExecute handler and no Executed handler, so it can
            // veto the display-mode command but does not carry it out.
            CommandBindings.Add(new CommandBinding(DisplayDataMode.ChangeDisplayDataModeCommand, null, ChangeDisplayDataModeCommand_CanExecute));
            // Sets the chart report context directly at startup; the DisplayDataModeChanged
            // handler is attached only on the next line, so it handles later mode changes only.
            SetCurrentReport(PODisplayDataModesAvailables.Chart);
            DisplayDataModeChanged += ResultLogBreedingOutputForm_DisplayDataModeChanged;
            // The module raises RefreshChart when the charts need their axes recomputed; see
            // Module_RefreshChart.
            Module.RefreshChart += Module_RefreshChart;

            // Only the series that exist on the distribution chart when the constructor runs get
            // the click handler.
            foreach (DataSeries xSerie in xChartDistributionControl.xChartDistribution.Series)
            {
                // A mouse-up on a data point of these series forwards that point's data to the
                // module.
                xSerie.MouseLeftButtonUp += ResultPigletMortalityAnalysisForm_MouseLeftButtonUp;
            }
            
        }

        void ResultPigletMortalityAnalysisForm_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The sender is the clicked DataPoint; its DataContext is passed on as a
            // PigletMortalityAnalysisDetailView, and a context of any other type reaches the
            // module as null.
            DataPoint xDataPoint = sender as DataPoint;
            Module.PieDataSeriesMouseLeftButtonUp(xDataPoint.DataContext as ResultPigletMortalityAnalysis.PigletMortalityAnalysisDetailView);
        }

        /// <summary>
        /// Leaves the Y-axis minimum of the age and parity charts unset, which is the automatic
        /// setting, after briefly assigning a value.
        /// </summary>
        void Module_RefreshChart(object sender, EventArgs e)
        {
            // Assigning -50 before null makes the property really change value on the null
            // assignment too, so the chart sees two changes and recalculates its minimum from the
            // current data instead of keeping a stale scale.
            xChartAgeDistributionControl.xChartAgeDistribution.AxesY[0].AxisMinimum = -50;
            xChartAgeDistributionControl.xChartAgeDistribution.AxesY[0].AxisMinimum = null;
            // Same two-step reset for the parity chart, for the same reason as the age chart
            // above.
            xChartParityDistributionControl.xChartParityDistribution.AxesY[0].AxisMinimum = -50;
            xChartParityDistributionControl.xChartParityDistribution.AxesY[0].AxisMinimum = null;
        }

        void ResultLogBreedingOutputForm_DisplayDataModeChanged(object sender, ValueChangedEventArgs e)
        {
            // The new mode arrives as an object; the as-cast gives null for anything that is not a
            // DisplayDataMode.
            SetCurrentReport(e.NewValue as DisplayDataMode);
        }

        /// <summary>
        /// Maps the pair (display mode, selected tab) to one report context on
        /// Module.ReportManager, and sets Module.IsGrid to match.
        /// </summary>
        private void SetCurrentReport(DisplayDataMode dataMode)
        {
            // IsGrid is true only for Grid mode; Chart mode or any other value sets it to false.
            Module.IsGrid = dataMode == PODisplayDataModesAvailables.Grid;
            // Grid mode on the analysis tab, or before a tab control exists, selects the dynamic
            // analysis report. For example, switching to Grid with the analysis tab selected
            // builds the report from xPigletMortalityAnalysisResult with the analysis title
            // resource.
            if (dataMode == PODisplayDataModesAvailables.Grid && (xTabControl == null || xTabControl.SelectedItem == xPigletMortalityAnalysisResultTabItem))
            {
                // The dynamic report context is built from the given grid, so the printed or
                // exported report follows the grid's current contents.
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.PigletMortalityAnalysis, xPigletMortalityAnalysisResult,
                                                            ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.TabAnalysisTitle"), null);
            }
            else if (dataMode == PODisplayDataModesAvailables.Grid && (xTabControl.SelectedItem == xPigletMortalityLogTabItem))
            {
                // Grid mode on the log tab uses the log grid and the log title; a dynamic report
                // is the only option here, because Chart mode is refused on this tab.
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.PigletMortalityAnalysisLog, xPigletMortalityLog,
                                                            ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.TabLogTitle"), null);
            }
            else if (dataMode == PODisplayDataModesAvailables.Chart)
            {
                // Chart mode uses a static distribution-chart report with the analysis title
                // whatever tab is selected, and takes no grid, since there is none to read.
                Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.PigletMortalityAnalysisDistributionChart, ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.TabAnalysisTitle"), null);
            }
        }

        /// <summary>
        /// Runs before the selection changes: the target log tab gets Grid mode, and every other
        /// target, including the analysis tab, gets Chart mode.
        /// </summary>
        private void OnTabItemChanging(object sender, SelectionChangingEventArgs e)
        {
            if (e.TargetTabItem == xPigletMortalityLogTabItem)
            {
                // The log tab has no chart, so arriving on it always switches to the grid.
                CurrentDisplayDataMode = PODisplayDataModesAvailables.Grid;
            }
            else
            {
                // Returning to any other tab resets the display to charts, even when the user had
                // chosen Grid before moving to the log.
                CurrentDisplayDataMode = PODisplayDataModesAvailables.Chart;
            }
        }

        /// <summary>
        /// By now SelectedItem holds the new tab, so the report context rebuilt here matches both
        /// the mode set in OnTabItemChanging and the tab actually shown.
        /// </summary>
        private void xTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            SetCurrentReport(CurrentDisplayDataMode);
        }

        /// <summary>
        /// Permet de ne pas autoriser le graphique dans le journal des mortalités
        /// </summary>
        /// <param name="sender">Producteur de l'event handler.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeDisplayDataModeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Only one case is decided here: a request for Chart while the log tab is selected.
            if ((e.Parameter as DisplayDataMode) == PODisplayDataModesAvailables.Chart && xTabControl.SelectedItem == xPigletMortalityLogTabItem)
            {
                // Refuses the command, so the toolbar cannot switch the log tab to Chart mode.
                e.CanExecute = false;
                // Marking the event handled stops further routing, so no other binding can
                // re-enable the command for this case; in every other case CanExecute is left
                // untouched for other handlers to decide.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Fonction d'export de la datagrid vers le tableur Excel
        /// </summary>
        public void SaveToExcelExecute()
        {
            // In Chart mode there is no grid to export, so the call does nothing.
            if (CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
            {
                // The grid to export is chosen from the selected tab, the same way
                // SetCurrentReport chooses its report target.
                if (xTabControl.SelectedItem == xPigletMortalityLogTabItem)
                {
                    // Pastes the log grid into Excel through the shared helper, passing the
                    // module.
                    OfficeHelper.PasteInExcelExecute(Module, xPigletMortalityLog, null);
                }
                else
                {
                    // Any tab other than the log exports the analysis result grid.
                    OfficeHelper.PasteInExcelExecute(Module, xPigletMortalityAnalysisResult, null);
                }
            }
        }
    }
}
