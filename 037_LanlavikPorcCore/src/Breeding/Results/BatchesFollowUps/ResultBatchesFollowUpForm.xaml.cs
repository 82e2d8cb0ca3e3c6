using System;
using Lanlavik.Porc.Common.Input;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    public partial class ResultBatchesFollowUpForm : UIForm
    {
        #region Constructeur

        public ResultBatchesFollowUpForm()
        {
            InitializeComponent();
            InitializeModule();

            // The filter control binds to the module's filter, so InitializeModule must run first
            // or Module is still null here.
            xFilterControl.DataContext = Module.FilterModule;

            // Runs before the mode-change handler is attached, so the initial mode gets its print
            // context even though no change event fires for it.
            SetCurrentReport(CurrentDisplayDataMode);

            DisplayDataModeChanged += new EventHandler<ValueChangedEventArgs>(ResultLogBreedingOutputForm_DisplayDataModeChanged);

            // Associe un double clic sur 1 des graphes 
            this.xChartFertilityAndFarrowingRateControl.xChartFertilityAndFarrowingRate.MouseDoubleClick += new MouseButtonEventHandler(xBatchesFollowUpChart_MouseDoubleClick);
            // All four charts share one handler, which only reads the clicked point's X value and
            // does not check which chart raised the event.
            this.xChartBornAndWeanedByParityControl.xChartBornAndWeanedByParity.MouseDoubleClick += new MouseButtonEventHandler(xBatchesFollowUpChart_MouseDoubleClick);
            this.xChartLossPercentageControl.xChartLossPercentage.MouseDoubleClick += new MouseButtonEventHandler(xBatchesFollowUpChart_MouseDoubleClick);
            this.xChartTotalWeanedControl.xChartTotalWeaned.MouseDoubleClick += new MouseButtonEventHandler(xBatchesFollowUpChart_MouseDoubleClick);
        }

        #region Gestion du module

        private void InitializeModule()
        {
            this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<ResultBatchesFollowUpModule>();
        }

        public new ResultBatchesFollowUpModule Module
        {
            get
            {
                return (ResultBatchesFollowUpModule)this.InternalModule;
            }
        }

        #endregion

        #endregion

        #region Propriétés

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Affiche le détail du graph selectionné (par double clic) 
        /// </summary>
        private void xBatchesFollowUpChart_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // On teste si l'on récupère bien les données du point sur lequel on a double click
            FrameworkElement element = e.OriginalSource as FrameworkElement;

            // Double-clicks on axes, the legend or empty chart area have no FrameworkElement
            // source, or no ElementData tag, and are ignored without a message.
            if (element != null)
            {
                // On teste si l'on clique bien sur un Datapoint
                ElementData elementData = element.Tag as ElementData;
                if (elementData != null)
                {
                    if (elementData.Element != null)
                        if (elementData.Element is DataPoint)
                        {
                            DataPoint dp = elementData.Element as DataPoint;
                            // On récupère le nombre le DataPoint (sur lequel on clique) en entier
                            Module.ShowResultGraphCommand(int.Parse(dp.XValue.ToString(), System.Globalization.CultureInfo.InvariantCulture));
                        }
                }
            }
        }

        /// <summary>
        /// Changement du mode d'affichage ("Mode Grille" ou "Mode Chart")
        /// </summary>
        private void ResultLogBreedingOutputForm_DisplayDataModeChanged(object sender, ValueChangedEventArgs e)
        {
            SetCurrentReport(e.NewValue as DisplayDataMode);
        }

        /// <summary>
        /// Définit le contexte d'impression selon le mode d'affichage : 
        /// la DataGrid avec l'orientation de la vue courante en mode Grille, les graphes en mode Chart.
        /// </summary>
        /// <param name="dataMode">Mode d'affichage courant</param>
        private void SetCurrentReport(DisplayDataMode dataMode)
        {
            // IsGrid is set before the report context so the module and the print context agree on
            // the mode. A mode that is neither Grid nor Chart clears IsGrid and leaves the
            // previous report context in place.
            Module.IsGrid = (dataMode == PODisplayDataModesAvailables.Grid);
            if (dataMode == PODisplayDataModesAvailables.Grid)
            {
                // When no view is active, a null orientation is passed so the report keeps its own
                // default instead of failing on CurrentView.
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ResultsBatchesFollowUps, xResultBatchesFollowUpDataGrid, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.FormTitle"), Module.ViewManager.CurrentView == null ? null : (ReportSetting?)Module.ViewManager.CurrentView.PrinterOrientation);
            }
            if (dataMode == PODisplayDataModesAvailables.Chart)
            {
                Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.ResultsBatchesFollowUpsCharts, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.FormTitle"));
            }
        }

        #region Excel

        /// <summary>
        /// Exporte dans Excel les données du DataGrid (mode Grille uniquement).
        /// </summary>
        public void SaveToExcelExecute()
        {
            // In Chart mode the export does nothing, because only the grid can be pasted into
            // Excel.
            if (CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
            {
                OfficeHelper.PasteInExcelExecute(Module, xResultBatchesFollowUpDataGrid, null);
            }
        }

        #endregion

        #endregion
    }
}
