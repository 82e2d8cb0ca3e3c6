/*
 * Code-behind for a weaning worksheet results window that creates its module only when the first
 * PrepareParamChanged event arrives. On that first call it builds the module, with filter-loading
 * options if the parameter is a FilterWorkSheetBreedingWeaning. It then wires the view and filter
 * controls, inserts remark columns into the grid, hooks the format-state adjustment and registers
 * the report context. Later parameter changes only add or remove the LoadWithFilter option, and
 * reload when a filter is given. BeforeApplyFormatState passes the generated remark columns into
 * the format state before it is applied.
 */
using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    /// <summary>
    ///     Interaction logic for ResultWorkSheetBreedingWeaningForm.xaml
    /// </summary>
    public partial class ResultWorkSheetBreedingWeaningForm
    {
        /// <summary>
        /// Creates the module with default options; used when the first parameter is not a weaning
        /// filter.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingWeaningModule>();
        }

        /// <summary>
        /// Creates the module with the given options; used for the first call that carries a
        /// weaning filter.
        /// </summary>
        private void InitializeModule(UIModuleOption[] options)
        {
            InternalModule =
                UIModuleFactory.CreateModule<ResultWorkSheetBreedingWeaningModule>(options);
        }

        /// <summary>
        /// Typed view over InternalModule; it is null until the first PrepareParamChanged event,
        /// and the getter's cast throws if InternalModule holds another module type.
        /// </summary>
        public ResultWorkSheetBreedingWeaningModule Module
        {
            get => (ResultWorkSheetBreedingWeaningModule)InternalModule;

            set => InternalModule = value;
        }

        /// <summary>
        ///     Etat Scrollable de la fenetre
        /// </summary>
        public override bool IsScrollableDefault => false;

        public ResultWorkSheetBreedingWeaningForm()
        {
            InitializeComponent();

            // Module creation happens in this handler, so Module stays null until the event first
            // fires.
            PrepareParamChanged += ResultWorkSheetBreedingWeaningForm_PrepareParamChanged;
        }

        private void SetCurrentReport()
        {
            // Reads Module.ReportManager, so it is only called after the module has been created.
            Module.ReportManager.SetReportContextDynamic(
                ReportFunctionalityId.BreedingWorkSheetsWeanings,
                xWorkSheetBreedingWeanings,
                ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm.FormTitle"));
        }

        private void AddRemarkColumns()
        {
            // Farrowing remark columns start right after xColRemoved, and firstIndex moves forward
            // as columns are inserted; e.g. with xColRemoved at 5 and 3 previewed remarks, those
            // go at 6–8 and the other-remarks column at 9.
            var firstIndex =
                xWorkSheetBreedingWeanings.Columns.IndexOf(xColRemoved) + 1;

            var resultRemarksLoad =
                Module.InstanceFor(RemarkValuesPreviewedDataProvider.Description)
                      .LoadRemarkValuesPreviewed(
                           RemarkConceptKind.Breeding,
                           RemarkSubConceptKind.Farrowing);

            // If the load fails or returns no remarks, only the other-remarks column is added,
            // directly after xColRemoved.
            if (Module.CheckBusinessResult(resultRemarksLoad) &&
                !resultRemarksLoad.Value.IsNullOrEmpty())
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(
                    xWorkSheetBreedingWeanings,
                    resultRemarksLoad.Value,
                    "FarrowingRemarkValues",
                    firstIndex,
                    xColGroupFarrowing,
                    remarkRole: RemarkRole.Observation);

                firstIndex += resultRemarksLoad.Value.Count;
            }

            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(
                xWorkSheetBreedingWeanings,
                "FarrowingRemarkValues",
                "Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm.FarrowingRemarkHeader",
                columnIndex: firstIndex,
                columnGroup: xColGroupFarrowing,
                remarkRole: RemarkRole.Observation);

            // The farrowing group is registered only after all its columns have been generated
            // with it as their group.
            xWorkSheetBreedingWeanings.ColumnGroups.Add(xColGroupFarrowing);

            // Weaning remarks are loaded here for empty filtering columns; unlike the other loads,
            // an empty result is not skipped.
            resultRemarksLoad =
                Module.InstanceFor(RemarkValuesPreviewedDataProvider.Description)
                      .LoadRemarkValuesPreviewed(
                           RemarkConceptKind.Breeding,
                           RemarkSubConceptKind.WorkSheetBreedingWeaning);

            if (Module.CheckBusinessResult(resultRemarksLoad))
            {
                // firstIndex is reset, so these columns go right after xColBatch, independent of
                // the farrowing columns.
                firstIndex =
                    xWorkSheetBreedingWeanings.Columns.IndexOf(xColBatch) + 1;
                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(
                    xWorkSheetBreedingWeanings,
                    resultRemarksLoad.Value,
                    firstIndex,
                    RemarkRole.Filtering);
            }

            // The group starts with no column names; the helper calls below receive it as their
            // columnGroup.
            var columnGroupLastWeaning = new ExtendedDataGridColumnGroup
            {
                Header = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm.LastWeaning"),
                ColumnNames = string.Empty
            };

            // Last-weaning remark columns go after xColToCull and start hidden.
            firstIndex =
                xWorkSheetBreedingWeanings.Columns.IndexOf(xColToCull) + 1;

            // The same weaning remarks are loaded a second time, now for display columns.
            resultRemarksLoad =
                Module.InstanceFor(RemarkValuesPreviewedDataProvider.Description)
                      .LoadRemarkValuesPreviewed(
                           RemarkConceptKind.Breeding,
                           RemarkSubConceptKind.WorkSheetBreedingWeaning);

            if (Module.CheckBusinessResult(resultRemarksLoad) &&
                !resultRemarksLoad.Value.IsNullOrEmpty())
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(
                    xWorkSheetBreedingWeanings,
                    resultRemarksLoad.Value,
                    "WeaningRemarkValues",
                    firstIndex,
                    columnGroupLastWeaning,
                    columnDefaultVisibility: Visibility.Hidden);

                firstIndex += resultRemarksLoad.Value.Count;
            }

            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(
                xWorkSheetBreedingWeanings,
                "WeaningRemarkValues",
                "Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm.WeaningRemarkHeader",
                columnDefaultVisibility: Visibility.Hidden,
                columnIndex: firstIndex,
                columnGroup: columnGroupLastWeaning);

            xWorkSheetBreedingWeanings.ColumnGroups.Add(
                columnGroupLastWeaning);
        }

        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // Updates the supplied format state with the remark columns generated in the grid and
            // returns that same instance.
            RemarkColumnHelper.UpdateFormatStateWithNewRemarkColumns(
                formatState,
                xWorkSheetBreedingWeanings);
            return formatState;
        }

        private void ResultWorkSheetBreedingWeaningForm_PrepareParamChanged(
            object sender,
            ParamChangeEventArgs e)
        {
            // First event: build the module and all grid and control wiring once.
            if (Module == null)
            {
                if (e.Param != null && e.Param is FilterWorkSheetBreedingWeaning)
                {
                    // Editing notifications are turned off and the filter is loaded immediately.
                    InitializeModule(new UIModuleOption[]
                    {
                        UIModuleBaseOptions.NotNotifyEditing,
                        POModuleOptions.LoadWithFilter
                    });
                    Module.LoadWithFilter(
                        e.Param as FilterWorkSheetBreedingWeaning);
                }
                else
                {
                    InitializeModule();
                }

                xViewControl.Form = this;
                xFilterControl.DataContext = Module.FilterModule;
                // Remark columns must exist before BeforeApplyFormatState can pass them into a
                // format state.
                AddRemarkColumns();
                Module.ViewManager.BeforeApplyFormatState =
                    BeforeApplyFormatState;

                SetCurrentReport();

                return;
            }

            // Later events with a weaning filter ensure LoadWithFilter is set, then reload with
            // the new filter.
            if (e.Param != null && e.Param is FilterWorkSheetBreedingWeaning)
            {
                if (!Module.Options.Contains(
                        POModuleOptions.LoadWithFilter))
                {
                    Module.AddOption(POModuleOptions.LoadWithFilter);
                }

                Module.LoadWithFilter(
                    e.Param as FilterWorkSheetBreedingWeaning);
                return;
            }

            // Any other parameter, null included, removes LoadWithFilter if present and does not
            // reload.
            if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
            {
                Module.RemoveOption(POModuleOptions.LoadWithFilter);
            }
        }
    }
}
