/*
 * Builds the gilt work-sheet result form. The constructor loads the XAML, creates the module
 * through the factory, and binds the view and filter controls to it. It then adds remark columns
 * to the xWorkSheetGilts grid and registers a format-state hook and a report context. The remark
 * columns come in three groups, each loaded from the same data provider with a different concept
 * and sub-concept and placed right after a fixed anchor column. Before the view manager applies a
 * format state, the hook writes those generated columns into it, so the saved layout can cover
 * columns that the XAML does not declare.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{

    using System.Windows;

    using Microsoft.Windows.Controls;

    using Lanlavik.Data;
    using Lanlavik.Data.FormatState;
    using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common.Views;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Logique d'interaction pour ResultWorkSheetGiltForm.xaml
    /// </summary>
    public partial class ResultWorkSheetGiltForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetGiltModule>();
        }

        public ResultWorkSheetGiltModule Module
        {
            // The explicit cast assumes InternalModule holds a ResultWorkSheetGiltModule; any
            // other type makes the getter throw InvalidCastException.
            get { return (ResultWorkSheetGiltModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Permet de surcharger la valeur de base de la propriété IsScrolableDefault
        /// pour la forme présentant la liste de truies de travail
        /// </summary>
        public override bool IsScrollableDefault { get { return false; } }

        public ResultWorkSheetGiltForm()
        {
            this.InitializeComponent();

            // This must run before the lines below, because each of them reaches the module
            // through Module, which only reads InternalModule.
            InitializeModule();

            this.xViewControl.Form = this;
            this.xFilterControl.DataContext = this.Module.FilterModule;

            // Runs after InitializeComponent because it locates its anchor columns
            // (xColEntrySince, xColAge, xColCoveringBatch) by their position in the grid's
            // Columns.
            AddRemarkColumns();

            // Set after the remark columns exist, so any format state applied later is first
            // updated with those columns by BeforeApplyFormatState.
            this.Module.ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;

            this.SetCurrentReport();
        }

        private void SetCurrentReport()
        {
            // Binds the WorkSheetGilt report to this grid, titled with the form's localized title.
            this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.WorkSheetGilt,
                                                              this.xWorkSheetGilts,
                                                              ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm.FormTitle"));
        }

        private void AddRemarkColumns()
        {
            int xRemarkFirstColumnIndex;

            // Fiches prévues en fonction de l'origine
            var xGetEntryRemarksPreviewedBusinessResult =
                this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(
                    RemarkValuesPreviewedDataProvider.Description)
                    .LoadRemarkValuesPreviewed(RemarkConceptKind.Animal, RemarkSubConceptKind.Female);
            // The first previewed entry remark goes just after xColEntrySince. If that column were
            // absent, IndexOf would return -1 and the start would be 0.
            xRemarkFirstColumnIndex = this.xWorkSheetGilts.Columns.IndexOf(this.xColEntrySince) + 1;
            if (this.Module.CheckBusinessResult(xGetEntryRemarksPreviewedBusinessResult)
                && !EnumerableHelper.IsNullOrEmpty(xGetEntryRemarksPreviewedBusinessResult.Value))
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(this.xWorkSheetGilts,
                                                                          xGetEntryRemarksPreviewedBusinessResult.
                                                                              Value,
                                                                          @"EntryRemarkValues",
                                                                          xRemarkFirstColumnIndex, null,
                                                                          RemarkRole.PlanningEntry);
                // Advances past the columns just generated, so the other-remarks column follows
                // them. For example, anchor at 4 with 3 values gives a start of 5 and an
                // other-remarks index of 8.
                xRemarkFirstColumnIndex += xGetEntryRemarksPreviewedBusinessResult.Value.Count;
            }

            // Runs whether or not previewed values were loaded, so the hidden catch-all column
            // bound to EntryRemarkValues is added in every case; without previews it sits directly
            // after the anchor.
            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(this.xWorkSheetGilts,
                                                                 @"EntryRemarkValues",
                                                                 @"Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm.EntryRemarkHeader",
                                                                 Visibility.Hidden, xRemarkFirstColumnIndex,
                                                                 null,
                                                                 RemarkRole.PlanningEntry);


            //Fiche prévues en fonction des éleveurs
            xGetEntryRemarksPreviewedBusinessResult =
                this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(
                    RemarkValuesPreviewedDataProvider.Description)
                    .LoadRemarkValuesPreviewed(RemarkConceptKind.AnimalGroup,
                                               RemarkSubConceptKind.AnimalGroup);
            // Recomputed from xColAge for the breeder group. It is read after the entry columns
            // were inserted, so it already reflects any shift they caused.
            xRemarkFirstColumnIndex = this.xWorkSheetGilts.Columns.IndexOf(this.xColAge) + 1;
            if (this.Module.CheckBusinessResult(xGetEntryRemarksPreviewedBusinessResult)
                && !EnumerableHelper.IsNullOrEmpty(xGetEntryRemarksPreviewedBusinessResult.Value))
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(this.xWorkSheetGilts,
                                                                          xGetEntryRemarksPreviewedBusinessResult.
                                                                              Value,
                                                                          @"BreederRemarkValues",
                                                                          xRemarkFirstColumnIndex, null,
                                                                          RemarkRole.Breeder);
                xRemarkFirstColumnIndex += xGetEntryRemarksPreviewedBusinessResult.Value.Count;
            }

            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(this.xWorkSheetGilts,
                                                                 @"BreederRemarkValues",
                                                                 @"Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm.BreederRemarkHeader",
                                                                 Visibility.Hidden, xRemarkFirstColumnIndex,
                                                                 null,
                                                                 RemarkRole.Breeder);

            //Fiches prévues en fonction des saillies
            xGetEntryRemarksPreviewedBusinessResult =
                this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(
                    RemarkValuesPreviewedDataProvider.Description)
                    .LoadRemarkValuesPreviewed(RemarkConceptKind.Animal, RemarkSubConceptKind.Sow);
            // Unlike the two groups above, only the business-result check guards this group. There
            // is no empty-list test and no other-remarks column, and the helper generates empty
            // columns for the covering role rather than display columns.
            if (this.Module.CheckBusinessResult(xGetEntryRemarksPreviewedBusinessResult))
            {
                // The covering columns start just after xColCoveringBatch, which is looked up only
                // when the load succeeds.
                xRemarkFirstColumnIndex = this.xWorkSheetGilts.Columns.IndexOf(this.xColCoveringBatch) + 1;
                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(this.xWorkSheetGilts,
                                                                        xGetEntryRemarksPreviewedBusinessResult.
                                                                            Value,
                                                                        xRemarkFirstColumnIndex,
                                                                        RemarkRole.PlanningCovering);
            }
        }

        /// <summary>
        /// Récupère la configuration des colonnes avec les remarques et l'inscrit dans le format state représentant
        /// l'affichage du grid
        /// </summary>
        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // Adds the generated remark columns to the format state passed in. The same instance
            // is then returned to the view manager.
            RemarkColumnHelper.UpdateFormatStateWithNewRemarkColumns(formatState, this.xWorkSheetGilts);

            return formatState;
        }
    }
}
