/*
 * Displays the tattooing and farrowing log results in a grid and wires it to a module created on
 * the first PrepareParamChanged, not in the constructor. A FilterLogTattooingFarrowing parameter
 * creates the module with the LoadWithFilter option and applies that filter; any other parameter
 * creates a plain module. First load also binds the filter control, adds the farrowing and weaning
 * remark columns, and registers a report context. Later parameter changes only toggle
 * LoadWithFilter and reapply the filter when one is given.
 */
namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Reporting.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;

    #endregion Using Directives

    /// <summary>
    /// ResultLogTattooingFarrowingForm
    /// </summary>
    public partial class ResultLogTattooingFarrowingForm : UIForm
    {
        #region UIForm

        /// <summary>
        /// InitializeModule
        /// </summary>
        private void InitializeModule()
        {
            // Creates the module with no options, so it loads without a preset filter.
            InternalModule = UIModuleFactory.CreateModule<ResultLogTattooingFarrowingModule>();
        }

        /// <summary>
        /// InitializeModule
        /// </summary>
        /// <param name="options">Module options.</param>
        private void InitializeModule(UIModuleOption[] options)
        {
            // Options are given at creation, so LoadWithFilter is already in effect before the
            // first filter is applied.
            InternalModule = UIModuleFactory.CreateModule<ResultLogTattooingFarrowingModule>(options);
        }

        /// <summary>
        /// Module
        /// </summary>
        public ResultLogTattooingFarrowingModule Module
        {
            get
            {
                // Returns null until one of the InitializeModule overloads has run; the first-load
                // test in the parameter handler relies on this.
                return (ResultLogTattooingFarrowingModule)InternalModule;
            }
        }

        /// <summary>
        /// IsScrollableDefault
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion UIForm

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultLogTattooingFarrowingForm"/> class.
        /// </summary>
        public ResultLogTattooingFarrowingForm()
        {
            this.InitializeComponent();
            // Only subscribes here; Module stays null until the first parameter change arrives.
            PrepareParamChanged += ResultLogTattooingFarrowingForm_PrepareParamChanged;
        }

        /// <summary>
        /// Handle Prepare Param
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments.</param>
        private void ResultLogTattooingFarrowingForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // First load.
            if (Module == null)
            {
                // Only a FilterLogTattooingFarrowing parameter selects filtered loading; a null
                // parameter or one of any other type falls through to the plain module.
                if (e.Param != null && e.Param is FilterLogTattooingFarrowing)
                {
                    // Load data with given filter value.
                    InitializeModule(new[] { POModuleOptions.LoadWithFilter });
                    // The same filter object becomes the default and is then applied.
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogTattooingFarrowing);
                    Module.ApplyFilter(e.Param as FilterLogTattooingFarrowing);
                }
                else
                {
                    this.InitializeModule();
                }

                // Must come after module creation, since Module is null before that point.
                this.xFilterControl.DataContext = this.Module.FilterModule; // Needed because in XAML it is badly supported.

                // Columns and report setup sit only in the first-load branch, so they run once per
                // form instance even when the parameter changes again.
                this.AddRemarkColumns();
                this.SetCurrentReport();
            }
            else
            {
                if (e.Param != null && e.Param is FilterLogTattooingFarrowing)
                {
                    // Load data with given filter value.
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        // The option is added only when absent, so repeated filtered parameters
                        // never add it twice.
                        Module.AddOption(POModuleOptions.LoadWithFilter);
                    }

                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogTattooingFarrowing);
                    Module.ApplyFilter(e.Param as FilterLogTattooingFarrowing);
                }
                else
                {
                    // Load data without filter value.
                    if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        // Clears the option so later loads are unfiltered; no filter is applied or
                        // reloaded in this branch.
                        Module.RemoveOption(POModuleOptions.LoadWithFilter);
                    }
                }
            }
        }

        /// <summary>
        /// Add remark columns
        /// </summary>
        private void AddRemarkColumns()
        {
            // Add farrowing remark columns.
            BusinessResult<List<PreviewedRemarkValue>> r1 = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.LogTattooingFarrowing, RemarkSubConceptKind.LogTattooingFarrowingLogWhenFarrowing);
            // Each remark group is checked separately: if farrowing remarks fail to load, their
            // columns are skipped but the weaning group is still tried.
            if (this.Module.CheckBusinessResult(r1))
            {
                // Previewed remark columns and the catch-all column both bind under
                // FarrowingRemarkValues, with Hidden passed as their visibility.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(this.xLogTattooingFarrowings, r1.Value, "FarrowingRemarkValues", null, null, RemarkRole.Update, System.Windows.Visibility.Hidden);
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(this.xLogTattooingFarrowings, "FarrowingRemarkValues", "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.FarrowingRemarkHeader", System.Windows.Visibility.Hidden, null, null, RemarkRole.Update);
            }

            // Add weaning remark columns.
            BusinessResult<List<PreviewedRemarkValue>> r2 = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.LogTattooingFarrowing, RemarkSubConceptKind.LogTattooingFarrowingLogWeaning);
            if (this.Module.CheckBusinessResult(r2))
            {
                // Same column layout as the farrowing group, bound under WeaningRemarkValues.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(this.xLogTattooingFarrowings, r2.Value, "WeaningRemarkValues", null, null, RemarkRole.Update, System.Windows.Visibility.Hidden);
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(this.xLogTattooingFarrowings, "WeaningRemarkValues", "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.WeaningRemarkHeader", System.Windows.Visibility.Hidden, null, null, RemarkRole.Update);
            }
        }

        /// <summary>
        /// Set current report
        /// </summary>
        private void SetCurrentReport()
        {
            // The callback is assigned before SetReportContextDynamic, so it is already set when
            // the report context is built from the grid.
            this.Module.ReportManager.GeneratingColumnDescription = ReportManager_GeneratingColumnDescription;
            this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ResultLogTattooingFarrowing, this.xLogTattooingFarrowings, Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.FormTitle"));
        }

        /// <summary>
        /// Handle custom columns cells display
        /// </summary>
        /// <param name="e">Arguments.</param>
        private static void ReportManager_GeneratingColumnDescription(GeneratingColumnDescriptionEventArgs e)
        {
            // Every column is cast to IExtendedDataGridColumn, so a grid column of another type
            // throws InvalidCastException here.
            if (((IExtendedDataGridColumn)e.DataGridColumn).Name.Equals("xColTattooingNoList"))
            {
                e.ColumnDescription.CellTextWrapping = true;
            }

            // Each name test is independent; columns matching none of the five names keep their
            // default wrapping.
            if (((IExtendedDataGridColumn)e.DataGridColumn).Name.Equals("xColTattooingOrderNoList"))
            {
                e.ColumnDescription.CellTextWrapping = true;
            }

            if (((IExtendedDataGridColumn)e.DataGridColumn).Name.Equals("xColTattooingSpecificNoList"))
            {
                e.ColumnDescription.CellTextWrapping = true;
            }

            if (((IExtendedDataGridColumn)e.DataGridColumn).Name.Equals("xColTattooingSexList"))
            {
                e.ColumnDescription.CellTextWrapping = true;
            }

            if (((IExtendedDataGridColumn)e.DataGridColumn).Name.Equals("xColTattooingStatusList"))
            {
                // The five list columns are the only ones given text wrapping in the report.
                e.ColumnDescription.CellTextWrapping = true;
            }
        }
    }
}
