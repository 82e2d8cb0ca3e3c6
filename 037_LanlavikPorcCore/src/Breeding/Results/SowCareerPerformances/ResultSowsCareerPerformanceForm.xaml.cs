/*
 * Code-behind for a WPF form that shows sow career performance results in a grid. The constructor
 * builds the view and creates its module. It then loads previewed sow remarks and, if that load
 * succeeds, inserts remark columns after the last weaning interval column. Finally it binds the
 * filter control to the module's filter and registers the grid with the report manager. Module
 * casts the inherited InternalModule, so InitializeModule must run before Module is read.
 */
using System.Windows;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    /// <summary>
    /// Interaction logic for ResultSowsCareerPerformanceForm.xaml.
    /// </summary>
    public partial class ResultSowsCareerPerformanceForm
    {
        /// <summary>
        /// Initializes the module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultSowsCareerPerformanceModule>();
        }

        /// <summary>
        /// Gets the module.
        /// </summary>
        ///
        /// <value>
        /// The module.
        /// </value>
        public ResultSowsCareerPerformanceModule Module
        {
            get { return (ResultSowsCareerPerformanceModule)InternalModule; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is scrollable default.
        /// </summary>
        ///
        /// <value>
        /// true if this instance is scrollable default, false if not.
        /// </value>
        public override bool IsScrollableDefault => false;

        /// <summary>
        /// Initializes a new instance of the
        /// Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm
        /// class.
        /// </summary>
        public ResultSowsCareerPerformanceForm()
        {
            InitializeComponent();
            InitializeModule();

            // Insertion point for the generated remark columns: the position just after the last
            // weaning interval output column.
            var resultSowsCareerPerformanceLastAutomaticColumnIndex = xResultSowsCareerPerformance.Columns
                    .IndexOf(xColIntervalLastWeaningOutput)
                + 1;

            var previewedRemarks = Module
                .InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.Sow, RemarkSubConceptKind.Expert);

            // Remark columns are added only when the load succeeds; otherwise the grid keeps just
            // its designed columns.
            if (Module.CheckBusinessResult(previewedRemarks))
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(
                    xResultSowsCareerPerformance,
                    previewedRemarks.Value,
                    "SowRemarkValues",
                    resultSowsCareerPerformanceLastAutomaticColumnIndex);

                // Moves the index by one per previewed remark so the other-remarks column lands
                // after them. For example, if the weaning column is at 10, the previewed columns
                // start at 11, and with 3 remarks the other-remarks column goes at 14.
                resultSowsCareerPerformanceLastAutomaticColumnIndex += previewedRemarks.Value.Count;

                // The catch-all remark column is created hidden.
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(
                    xResultSowsCareerPerformance,
                    "SowRemarkValues",
                    "Core.Common.Messages.OtherRemarks",
                    Visibility.Hidden,
                    resultSowsCareerPerformanceLastAutomaticColumnIndex);
            }

            xFilterControl.DataContext = Module.FilterModule;

            // Called last, once the grid already holds any generated remark columns.
            SetCurrentReport();
        }

        /// <summary>
        /// Set report.
        /// </summary>
        private void SetCurrentReport()
        {
            Module.ReportManager.SetReportContextDynamic(
                ReportFunctionalityId.ResultsSowsCareerPerformance,
                xResultSowsCareerPerformance,
                ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.FormTitle"));
        }

        /// <summary>
        /// Saves to excel execute.
        /// </summary>
        public void SaveToExcelExecute()
        {
            // Passes both the module and the grid to the Excel export helper.
            OfficeHelper.PasteInExcelExecute(Module, xResultSowsCareerPerformance);
        }
    }
}
