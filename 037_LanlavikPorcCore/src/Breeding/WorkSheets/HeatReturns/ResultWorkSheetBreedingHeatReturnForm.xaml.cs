/*
 * Builds the heat return worksheet result form. The constructor creates its module, binds the view
 * and filter controls, inserts remark columns into the worksheet grid, attaches a callback to the
 * module's view manager and registers the grid as the report context. InitializeModule must run
 * first, because every later step reaches the module through Module, which casts whatever
 * InternalModule holds. Because the remark columns are generated at runtime, each format state
 * passes through the callback with the grid before it is applied.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    using Lanlavik.Data;
    using Lanlavik.Data.FormatState;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;

    public partial class ResultWorkSheetBreedingHeatReturnForm
    {
        #region Constructor

        public ResultWorkSheetBreedingHeatReturnForm()
            : base()
        {
            this.InitializeComponent();
            // Must come before the lines below, which all reach the module through Module.
            this.InitializeModule();

            this.xViewControl.Form = this;
            this.xFilterControl.DataContext = this.Module.FilterModule;

            // Remark columns are built at runtime here, after InitializeComponent has created the
            // grid and its existing column groups.
            this.AddRemarkColumns();

            this.Module.ViewManager.BeforeApplyFormatState = this.BeforeApplyFormatState;

            this.SetCurrentReport();
        }

        #endregion

        #region Properties

        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingHeatReturnModule>();
        }

        public ResultWorkSheetBreedingHeatReturnModule Module
        {
            // The cast throws an InvalidCastException if InternalModule holds a module of another
            // type.
            get => (ResultWorkSheetBreedingHeatReturnModule)this.InternalModule;
            set => this.InternalModule = value;
        }

        public override bool IsScrollableDefault => false;

        #endregion

        #region Public functions

        private void SetCurrentReport()
        {
            this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BreedingHeatReturnWorkSheet, this.xWorkSheetBreedingHeatReturns, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm.FormTitle"));
        }

        #endregion

        #region Private functions

        private void AddRemarkColumns()
        {
            int remarkColumnIndex;

            // Covering column group
            BusinessResult<System.Collections.Generic.List<PreviewedRemarkValue>> businessResult = null;

            // Previewed covering remark columns are inserted right after the covering batch
            // column; for example, if that column is at index 4, they start at index 5.
            remarkColumnIndex = this.xWorkSheetBreedingHeatReturns.Columns.IndexOf(this.xColCoveringBatch) + 1;

            businessResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Careers, RemarkSubConceptKind.CareerBreedings);
            // Columns are generated only when the result passes the module's check and holds at
            // least one value; otherwise the insertion index is left unchanged.
            if (this.Module.CheckBusinessResult(businessResult) && !EnumerableHelper.IsNullOrEmpty(businessResult.Value))
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(this.xWorkSheetBreedingHeatReturns, businessResult.Value, "CoveringRemarkValues", remarkColumnIndex, this.xColGroupCovering, RemarkRole.Display, Visibility.Visible);

                // Increment for global index
                remarkColumnIndex += businessResult.Value.Count;
            }

            // With three previewed remarks, the index moves from 5 to 8, so this catch-all
            // covering remark column follows them; it is added even when no previewed remarks were
            // loaded.
            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(this.xWorkSheetBreedingHeatReturns, "CoveringRemarkValues", "Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm.CoveringRemarkHeader", Visibility.Visible, remarkColumnIndex, this.xColGroupCovering, RemarkRole.Display);

            // Farrowing column group
            ExtendedDataGridColumnGroup completeLastFarrowingColumnsGroup = new ExtendedDataGridColumnGroup();
            // This group is created here rather than taken from the grid, and it starts with empty
            // ColumnNames; the helpers below receive it as they generate each farrowing remark
            // column.
            completeLastFarrowingColumnsGroup.Header = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm.LastFarrowing");
            completeLastFarrowingColumnsGroup.Name = "xColGroupLastFarrowing";
            completeLastFarrowingColumnsGroup.ColumnNames = string.Empty;

            // Farrowing remark columns are placed right after the cull column, and the same index
            // arithmetic as the covering group applies.
            remarkColumnIndex = this.xWorkSheetBreedingHeatReturns.Columns.IndexOf(this.xColToCull) + 1;

            businessResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Careers, RemarkSubConceptKind.CareerFarrowings);
            if (this.Module.CheckBusinessResult(businessResult) && !EnumerableHelper.IsNullOrEmpty(businessResult.Value))
            {
                // Unlike the visible covering columns, these are created hidden and with
                // RemarkRole.Unknown.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(this.xWorkSheetBreedingHeatReturns, businessResult.Value, "FarrowingRemarkValues", remarkColumnIndex, completeLastFarrowingColumnsGroup, RemarkRole.Unknown, Visibility.Hidden);

                // Increment for global index
                remarkColumnIndex += businessResult.Value.Count;
            }

            // This column is also hidden and uses RemarkRole.DisplayOnly, where the covering
            // catch-all column uses Display.
            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(this.xWorkSheetBreedingHeatReturns, "FarrowingRemarkValues", "Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm.FarrowingRemarkHeader", Visibility.Hidden, remarkColumnIndex, completeLastFarrowingColumnsGroup, RemarkRole.DisplayOnly);

            // The group is added to the grid only after all of its columns have been generated.
            this.xWorkSheetBreedingHeatReturns.ColumnGroups.Add(completeLastFarrowingColumnsGroup);
        }

        /// <summary>
        /// Method called before applying a format state on the view
        /// </summary>
        /// <returns>Format to apply</returns>
        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // The helper receives both the state and the grid, so a saved state can be updated to
            // account for the remark columns created at runtime.
            RemarkColumnHelper.UpdateFormatStateWithNewRemarkColumns(formatState, this.xWorkSheetBreedingHeatReturns);

            // The instance that comes back to the view manager is the same one that was passed in.
            return formatState;
        }

        #endregion
    }
}
