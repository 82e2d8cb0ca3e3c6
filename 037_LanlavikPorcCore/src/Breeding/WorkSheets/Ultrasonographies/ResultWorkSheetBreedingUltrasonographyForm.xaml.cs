/*
 * Displays a grid of breeding ultrasonography worksheet results, and creates its module on the
 * first parameter change rather than in the constructor. On that first PrepareParamChanged call
 * the handler builds the module, passing filter-loading options when the parameter is a
 * FilterWorkSheetBreedingUltrasonography. It then binds the view and filter controls, inserts
 * remark columns into the grid, hooks the format-state callback and registers the report context.
 * Later parameter changes reuse the same module and only add or remove the LoadWithFilter option,
 * reloading when a filter is passed. The remark columns are added before BeforeApplyFormatState is
 * hooked, and that callback hands the grid, with those columns, to RemarkColumnHelper so the
 * format state can be updated with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    /// <summary>
    /// Interaction logic for ResultWorkSheetBreedingUltrasonographyForm.xaml
    /// </summary>
    public partial class ResultWorkSheetBreedingUltrasonographyForm : UIForm
    {
        #region Initialisation

        /// <summary>
        /// Initialise le module associé à ce formulaire.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingUltrasonographyModule>();
        }

        /// <summary>
        /// Initialise le module associé à ce formulaire.
        /// </summary>
        /// <param name="options">Options du module.</param>
        private void InitializeModule(params UIModuleOption[] options)
        {
            InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingUltrasonographyModule>(options);
        }

        /// <summary>
        /// Module contrôlé par la vue.
        /// </summary>
        public new ResultWorkSheetBreedingUltrasonographyModule Module
        {
            // Yields null until one of the InitializeModule overloads has run, which is how the
            // parameter handler detects its first call.
            get { return (ResultWorkSheetBreedingUltrasonographyModule)(base.InternalModule); }
            set { base.InternalModule = value; }
        }

        /// <include file='Nomenclature.xml' path='NomenclatureDoc/DocClass[Nom="Form"]/Doc[@Id="IsScrollableDefault"]/*'/>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        #endregion Initialisation

        #region Construction

        /// <include file='Nomenclature.xml' path='NomenclatureDoc/DocClass[Nom="Form"]/Doc[@Id="Constructeur"]/*'/>
        public ResultWorkSheetBreedingUltrasonographyForm()
            : base()
        {
            this.InitializeComponent();
            // No module exists after construction; everything that needs one waits for this
            // handler.
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ResultWorkSheetBreedingUltrasonographyForm_PrepareParamChanged);
        }

        #endregion Construction       

        /// <summary>
        /// Gestion des états.
        /// </summary>
        private void SetCurrentReport()
        {
            Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.Breeding_WorkSheet_Ultrasonography, xWorkSheetBreedingUltrasonographies, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.FormTitle"));
        }

        private void AddRemarkColumns()
        {
            int indexColumn;
            BusinessResult<List<PreviewedRemarkValue>> previewedRemarkValuesResult = null;

            // Remarques saillies
            indexColumn = xWorkSheetBreedingUltrasonographies.Columns.IndexOf(this.xColCoveringBatch) + 1;

            previewedRemarkValuesResult = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.WorkSheetBreedingUltrasonography, RemarkSubConceptKind.Covering);
            // Previewed covering columns are generated only when the load succeeded and returned
            // at least one value.
            if (Module.CheckBusinessResult(previewedRemarkValuesResult) && !(previewedRemarkValuesResult.Value).IsNullOrEmpty())
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns
                (
                    xWorkSheetBreedingUltrasonographies,
                    previewedRemarkValuesResult.Value,
                    "CoveringRemarkValues",
                    indexColumn,
                    xColGroupCovering,
                    RemarkRole.Covering,
                    Visibility.Visible
                );
                // Moves the insertion point past the new columns so the catch-all column follows
                // them: with xColCoveringBatch at index 4 and three previewed remarks, they take 5
                // to 7 and the next column goes to 8.
                indexColumn += previewedRemarkValuesResult.Value.Count;
            }

            // Runs even when no previewed remarks were found, so the catch-all covering column
            // always exists, then at the position just after xColCoveringBatch.
            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xWorkSheetBreedingUltrasonographies, "CoveringRemarkValues", "Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.CoveringRemarkHeader", Visibility.Visible, indexColumn, xColGroupCovering, RemarkRole.Covering);

            // Remarques mises bas (uniquement des remarques en tête de col)
            previewedRemarkValuesResult = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.WorkSheetBreedingUltrasonography, RemarkSubConceptKind.Farrowing);
            // Unlike the other two sections, the value list is passed on without an emptiness
            // check, and no catch-all column follows.
            if (Module.CheckBusinessResult(previewedRemarkValuesResult))
            {
                indexColumn = xWorkSheetBreedingUltrasonographies.Columns.IndexOf(this.xColCoveringOperatorThird) + 1;
                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(xWorkSheetBreedingUltrasonographies, previewedRemarkValuesResult.Value, indexColumn, RemarkRole.Farrowing, Visibility.Visible);
            }
            
            // Remarques du groupe "5-Dernières mises bas"
            ExtendedDataGridColumnGroup colGroupLastFarrowing = new ExtendedDataGridColumnGroup();
            // The group is built here with no column names; the two helper calls below attach the
            // litter columns to it.
            colGroupLastFarrowing.Header = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.LastFarrowing");
            colGroupLastFarrowing.Name = "xColGroupLastFarrowing";
            colGroupLastFarrowing.ColumnNames = String.Empty;

            // Litter remark columns start right after xColToCull.
            indexColumn = xWorkSheetBreedingUltrasonographies.Columns.IndexOf(this.xColToCull) + 1;

            previewedRemarkValuesResult = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.WorkSheetBreedingUltrasonography, RemarkSubConceptKind.Litter);
            if (Module.CheckBusinessResult(previewedRemarkValuesResult) && !(previewedRemarkValuesResult.Value).IsNullOrEmpty())
            {
                // Litter columns are created with Visibility.Hidden, unlike the visible covering
                // columns.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns
                (
                    xWorkSheetBreedingUltrasonographies,
                    previewedRemarkValuesResult.Value,
                    "FarrowingRemarkValues",
                    indexColumn,
                    colGroupLastFarrowing,
                    RemarkRole.Litter,
                    Visibility.Hidden
                );
                indexColumn += previewedRemarkValuesResult.Value.Count;
            }

            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xWorkSheetBreedingUltrasonographies, "FarrowingRemarkValues", "Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.FarrowingRemarkHeader", Visibility.Hidden, indexColumn, colGroupLastFarrowing, RemarkRole.Litter);

            // Registered only after its columns have been generated.
            xWorkSheetBreedingUltrasonographies.ColumnGroups.Add(colGroupLastFarrowing);
        }

        /// <summary>
        /// Mutates the given format state in place and returns that same instance to the view
        /// manager.
        /// </summary>
        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            RemarkColumnHelper.UpdateFormatStateWithNewRemarkColumns(formatState, this.xWorkSheetBreedingUltrasonographies);
            return formatState;
        }

        private void ResultWorkSheetBreedingUltrasonographyForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (Module == null)
            {
                if (e.Param != null && e.Param is FilterWorkSheetBreedingUltrasonography)
                {
                    // NotNotifyEditing and LoadWithFilter are passed only when the module is first
                    // built from a filter parameter.
                    InitializeModule(UIModuleBaseOptions.NotNotifyEditing, POModuleOptions.LoadWithFilter);
                    Module.LoadWithFilter(e.Param as FilterWorkSheetBreedingUltrasonography);
                }
                else
                {
                    InitializeModule();
                }
                // The view control gets the form and the filter control gets the module's filter
                // module only once, since later calls take the else branch.
                xViewControl.Form = this;
                this.xFilterControl.DataContext = Module.FilterModule;

                // Must follow module creation, because the remark values are loaded through Module
                // and its business-result check.
                AddRemarkColumns();
                // Hooked after the remark columns exist, so any format state applied later is
                // adjusted for them.
                Module.ViewManager.BeforeApplyFormatState = this.BeforeApplyFormatState;

                SetCurrentReport();
            }
            else
            {
                if (e.Param != null && e.Param is FilterWorkSheetBreedingUltrasonography)
                {
                    // Checked first so the option is not added twice when several filter
                    // parameters arrive in a row.
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        Module.AddOption(POModuleOptions.LoadWithFilter);
                    }
                    Module.LoadWithFilter(e.Param as FilterWorkSheetBreedingUltrasonography);
                }
                else
                {
                    // A parameter that is null or not a filter drops the filter-loading option so
                    // the module no longer carries it.
                    if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                        Module.RemoveOption(POModuleOptions.LoadWithFilter);
                }
            }
        }
    }
}
