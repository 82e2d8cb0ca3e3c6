/*
 * Shows the tattooing log results as a data grid or a chart and keeps the report and export
 * context matched to the display mode in use. The module is created lazily on the first parameter
 * change, which also sets the analysis flag, binds the filter panel, adds the remark columns and
 * picks the initial report. Later display-mode changes go through SetCurrentReport, which reads
 * the module and so needs that first parameter change to have happened. Clicks on the chart are
 * turned into an integer position and passed to the module.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Common.Input;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    public partial class ResultLogTattooingForm : UIForm
    {
        #region Properties

        /// <summary>
        /// A hard cast of InternalModule, so it is null until the first PrepareParamChanged creates
        /// the module.
        /// </summary>
        public ResultLogTattooingModule Module
        {
            get
            {
                return (ResultLogTattooingModule)this.InternalModule;
            }
        }

        /// <summary>
        /// Returns false, so this form does not take the default scrollable behaviour.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Constructor

        public ResultLogTattooingForm()
        {
            this.InitializeComponent();

            #region Events

            // Handlers are attached before any module exists, so they rely on PrepareParamChanged
            // having already run whenever they read Module.
            this.PrepareParamChanged       += ResultLogTattooingForm_PrepareParamChanged;
            this.DisplayDataModeChanged    += ResultLogTattooingForm_DisplayDataModeChanged;
            this.xChartTattooingStatusControl.xChartTattooingStatus.MouseLeftButtonDown += this.XChartTattooingStatus_MouseLeftButtonDown;

            #endregion
        }

        private void ResultLogTattooingForm_DisplayDataModeChanged(object sender, ValueChangedEventArgs e)
        {
            // The 'as' cast gives null for any other value type; null matches neither mode, so
            // SetCurrentReport only sets IsGrid to false.
            this.SetCurrentReport(e.NewValue as DisplayDataMode);

            if (e.NewValue as DisplayDataMode == PODisplayDataModesAvailables.Grid)
            {
                // Only grid mode refreshes the grid items, so the grid redraws its rows when it is
                // shown again.
                this.xLogTattooingDataGrid.Items.Refresh();
            }
        }

        /// <summary>
        /// Clic sur un histogram
        /// </summary>
        /// <param name="sender">L'objet event.</param>
        /// <param name="e">L'information du clic.</param>
        private void XChartTattooingStatus_MouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs e)
        {
            // OriginalSource is the visual element that was clicked; its Tag carries the Visifire
            // ElementData when a chart part was hit.
            if (e.OriginalSource is FrameworkElement)
            {
                ElementData data = (e.OriginalSource as FrameworkElement).Tag as ElementData;
                // An axis label click sends the label's position, converted with invariant
                // culture; for example, a label at position 3 sends 3.
                if ((data != null) && (data is AxisLabelData))
                {
                    int datapos = Convert.ToInt32(
                        (data as AxisLabelData).LabelPosition,
                        System.Globalization.CultureInfo.InvariantCulture);

                    this.Module.SetTattooingSoldGraphInformation(datapos);
                }
                else if ((data != null) && (data.Element != null) && (data.Element is DataPoint))
                {
                    // A click on a bar sends the data point's XValue as an int instead, so both
                    // click targets reach the module the same way.
                    DataPoint datapoint = data.Element as DataPoint;
                    this.Module.SetTattooingSoldGraphInformation(
                        Convert.ToInt32(
                            datapoint.XValue,
                            System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        #endregion

        #region Methodes

        private void InitializeModule()
        {
            // Only this overload is used here, by PrepareParamChanged.
            this.InternalModule = UIModuleFactory.CreateModule<ResultLogTattooingModule>();
        }

        private void InitializeModule(UIModuleOption[] options)
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultLogTattooingModule>(options);
        }

        private void ResultLogTattooingForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // The null guard makes the setup run only once; later parameter changes leave the
            // module, filter binding and columns as they are.
            if (this.Module == null)
            {
                this.InitializeModule();

                bool isAnalysisLaunched;
                // The parameter must be a string that bool.TryParse accepts, such as "True";
                // otherwise IsAnalysisLaunched keeps the module's default.
                if (e.Param is string && bool.TryParse((string)e.Param, out isAnalysisLaunched))
                {
                    this.Module.IsAnalysisLaunched = isAnalysisLaunched;
                }

                // The filter panel is bound to the module's own FilterModule rather than to the
                // form.
                this.xFilterControl.DataContext = this.Module.FilterModule;

                this.AddRemarkColumns();

                // init current report according to displaydatamode selected
                this.SetCurrentReport(this.CurrentDisplayDataMode);
            }
        }

        /// <summary>
        /// Ajoute les remarques en colonnes dans le datagrid.
        /// </summary>
        private void AddRemarkColumns()
        {
            // charge les remarques à prévisualiser
            BusinessResult<List<PreviewedRemarkValue>> result =
                this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(
                    RemarkConceptKind.Animal,
                    RemarkSubConceptKind.AnimalLogTattooing);

            // Remark columns are added only when the preview load passes CheckBusinessResult; if
            // it fails, the grid gets no remark columns at all.
            if (this.Module.CheckBusinessResult(result))
            {
                // Ajoute les remarques prévisualisées
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(
                    this.xLogTattooingDataGrid,
                    result.Value,
                    "RemarkValues",
                    default(int?),
                    null,
                    RemarkRole.Consultation,
                    System.Windows.Visibility.Visible);

                // Ajoute la colonne "Autres remarques"
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(
                    this.xLogTattooingDataGrid,
                    "RemarkValues",
                    "Core.Common.Messages.OtherRemarks",
                    System.Windows.Visibility.Visible,
                    default(int?),
                    null,
                    RemarkRole.Consultation);
            }
        }

        /// <summary>
        /// Exports only in grid mode; in chart mode nothing is done.
        /// </summary>
        public void SaveToExcelExecute()
        {
            // Les données de grille
            if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
            {
                OfficeHelper.PasteInExcelExecute(this.Module, this.xLogTattooingDataGrid);
            }
        }

        private void SetCurrentReport(DisplayDataMode dataMode)
        {
            // IsGrid is set before the report context, so any mode other than Grid, including
            // null, leaves it false.
            this.Module.IsGrid = (dataMode == PODisplayDataModesAvailables.Grid);

            if (dataMode == PODisplayDataModesAvailables.Grid)
            {
                // Grid mode registers a dynamic report built from the data grid, while Chart mode
                // below registers a static report with its own functionality id and the same title
                // resource.
                this.Module.ReportManager.SetReportContextDynamic(
                    ReportFunctionalityId.GeneTattooPRT,
                    this.xLogTattooingDataGrid,
                    ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.FormTitle"));
            }
            else if (dataMode == PODisplayDataModesAvailables.Chart)
            {
                this.Module.ReportManager.SetReportContextStatic(
                    ReportFunctionalityId.GeneTattooTrendPRT,
                    ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.FormTitle"));
            }
        }

        #endregion
    }
}
