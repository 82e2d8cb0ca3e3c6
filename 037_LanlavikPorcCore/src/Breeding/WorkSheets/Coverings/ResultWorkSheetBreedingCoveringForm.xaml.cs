/*
 * Builds the breeding covering work sheet form, whose module is created only when the first
 * parameter change arrives. On that first change, the handler does several things. It creates the
 * module, filtered or plain depending on the parameter. It wires the view and filter controls to
 * the module. It inserts dynamic remark columns into the grid, hooks the format-state callback and
 * sets the report context. Every later parameter change only adds or removes the LoadWithFilter
 * option, and reloads when a filter is given.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    /// <summary>
    /// Interaction logic for ResultWorkSheetBreedingCoveringForm.xaml
    /// </summary>
    public partial class ResultWorkSheetBreedingCoveringForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region Ctor
        /// <summary>
        /// The constructor only subscribes. The module is built inside the handler, in the branch
        /// taken while Module is null.
        /// </summary>
        public ResultWorkSheetBreedingCoveringForm()
        {
            InitializeComponent();
            PrepareParamChanged += ResultWorkSheetBreedingCoveringForm_PrepareParamChanged;
        }
        #endregion

        #region Override
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingCoveringModule>();
        }

        /// <summary>
        /// This overload passes its options to the factory. The plain overload above creates the
        /// module with none.
        /// </summary>
        private void InitializeModule(params UIModuleOption[] options)
        {
            InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingCoveringModule>(options);
        }

        /// <summary>
        /// Overrides the base default so the form reports itself as not scrollable.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The getter casts InternalModule, so it throws if InternalModule holds a different module
        /// type. It yields null while no module has been created.
        /// </summary>
        public ResultWorkSheetBreedingCoveringModule Module
        {
            get
            {
                return (ResultWorkSheetBreedingCoveringModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }
        #endregion

        #region Control events
        /// <summary>
        /// The handler branches on whether a module exists yet. The first branch sets the form up
        /// once, and the second only updates the existing module's options.
        /// </summary>
        private void ResultWorkSheetBreedingCoveringForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (Module == null)
            {
                // A filter parameter creates the module with NotNotifyEditing and LoadWithFilter
                // and loads it at once. Any other parameter, including null, gets a module with no
                // options.
                if (e.Param != null && e.Param is FilterWorkSheetBreedingCovering)
                {
                    InitializeModule(UIModuleBaseOptions.NotNotifyEditing,
                                     POModuleOptions.LoadWithFilter);
                    Module.LoadWithFilter(e.Param as FilterWorkSheetBreedingCovering);
                }
                else
                    InitializeModule();
                // These steps dereference Module, so they must stay after module creation in both
                // branches.
                xViewControl.Form = this;
                xFilterControl.DataContext = Module.FilterModule;

                this.AddRemarkColumns();
                // Hands the view manager the hook below, which passes each format state through
                // RemarkColumnHelper together with this grid.
                Module.ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;

                // Runs after AddRemarkColumns, so the grid given to the report context already
                // holds the dynamic columns.
                this.SetCurrentReport();
            }
            else
            {
                // Keeps the LoadWithFilter option matching the latest parameter. It is added only
                // if absent, to avoid duplicates, and then the module reloads with the new filter.
                if (e.Param != null && e.Param is FilterWorkSheetBreedingCovering)
                {
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                        Module.AddOption(POModuleOptions.LoadWithFilter);

                    Module.LoadWithFilter(e.Param as FilterWorkSheetBreedingCovering);
                }
                else
                {
                    // A non-filter parameter removes the option but triggers no reload.
                    if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                        Module.RemoveOption(POModuleOptions.LoadWithFilter);
                }
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Définition et chargement de la liste des Rapports disponibles
        /// </summary>
        void SetCurrentReport()
        {
                // Registers the coverings report functionality for this grid, with the localized
                // form title as the report caption.
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.Coverings,//ReportFunctionalityId
                                                            xWorkSheetBreedingCoverings,
                                                            ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.FormTitle"));
        }

        /// <summary>
        /// Ajout des colonnes de remarques variables
        /// </summary>
        private void AddRemarkColumns()
        {
            //ajout des colonnes sur l'état de la truie non mise à la reproduction
            int columnIndex = xWorkSheetBreedingCoverings.Columns.IndexOf(this.xColToCull) + 1;

            //ajout des colonnes sur le type de chaleur
            BusinessResult<List<PreviewedRemarkValue>> businessResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                                                                   .LoadRemarkValuesPreviewed(RemarkConceptKind.SowCovering,
                                                                                                              RemarkSubConceptKind.GoodHeat);
            //Colonne données dernière mise à la reproduction
            ExtendedDataGridColumnGroup columnGroupLastHeat = new ExtendedDataGridColumnGroup();
            // The group collects the covering remark columns under a localized "last covering"
            // header.
            columnGroupLastHeat.Header = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.LastCovering");
            columnGroupLastHeat.Name = "xColGroupLastCovering";
            // The group starts with no column names. It is passed to both helper calls below and
            // is added to the grid only after them.
            columnGroupLastHeat.ColumnNames = string.Empty;
            
            // Hidden good-heat display columns are generated only when the result passes the check
            // and holds at least one value.
            if (Module.CheckBusinessResult(businessResult) &&
                !EnumerableHelper.IsNullOrEmpty(businessResult.Value))
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(this.xWorkSheetBreedingCoverings,
                                                                          businessResult.Value,
                                                                          "CoveringRemarkValues",
                                                                          columnIndex,
                                                                          columnGroupLastHeat,
                                                                          RemarkRole.CoveringRemark,
                                                                          Visibility.Hidden);
                // Moves the insert point past the new columns. For example, if xColToCull sits at
                // index 7, the remark columns start at 8. With 3 values, the "other" column then
                // goes in at 11.
                columnIndex += businessResult.Value.Count;
            }

            //Ajouter les listes déroulantes "Autre" des remarques dynamiques pour chaque colonne
            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(this.xWorkSheetBreedingCoverings,
                                                                 "CoveringRemarkValues",
                                                                 "Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.CoveringRemarkHeader",
                                                                 Visibility.Hidden,
                                                                 columnIndex,
                                                                 columnGroupLastHeat,
                                                                 RemarkRole.CoveringRemark);

            // Added after all inserts, so the group is attached once with all its columns.
            this.xWorkSheetBreedingCoverings.ColumnGroups.Add(columnGroupLastHeat);

            // The same good-heat result is checked again to add visible columns for the remarks
            // attached to the covering itself. No column group is passed here.
            if (this.Module.CheckBusinessResult(businessResult))
            {
                //Ajout d'une colonnes pour les types des remarques attachées à la saillie
                columnIndex = xWorkSheetBreedingCoverings.Columns.IndexOf(this.xColCoveringOperatorThird) + 1;

                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(xWorkSheetBreedingCoverings,
                                                                        businessResult.Value,
                                                                        columnIndex,
                                                                        RemarkRole.SowCoveringRemark,
                                                                        Visibility.Visible);
            }
            //fin ajout dynamic column chaleur

            //Ajout des colonnes remarques dynamic "Mise-bas"
            businessResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                        .LoadRemarkValuesPreviewed(RemarkConceptKind.SowCovering,
                                                                   RemarkSubConceptKind.Farrowing);

            if (this.Module.CheckBusinessResult(businessResult))
            {
                // Farrowing remark columns go right after the farrowing third-operator column,
                // inside the existing farrowing group.
                columnIndex = xWorkSheetBreedingCoverings.Columns.IndexOf(this.xColFarrowingOperatorThird) + 1;

                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(xWorkSheetBreedingCoverings,
                                                                        businessResult.Value,
                                                                        columnIndex,
                                                                        this.xColGroupFarrowing,
                                                                        RemarkRole.SowFarrowingRemark,
                                                                        Visibility.Visible);
            }

            //Ajout des colonnes remarques dynamic "Sevrage"
            businessResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                        .LoadRemarkValuesPreviewed(RemarkConceptKind.SowCovering,
                                                                   RemarkSubConceptKind.Weaning);

            if (this.Module.CheckBusinessResult(businessResult))
            {
                // Weaning remark columns follow the same pattern, after the weaning third-operator
                // column and inside the weaning group.
                columnIndex = xWorkSheetBreedingCoverings.Columns.IndexOf(this.xColWeaningOperatorThird) + 1;

                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(xWorkSheetBreedingCoverings,
                                                                        businessResult.Value,
                                                                        columnIndex,
                                                                        this.xColGroupWeaning,
                                                                        RemarkRole.SowWeaningRemark,
                                                                        Visibility.Visible);
            }
        }

        /// <summary>
        /// Change le pattern des colonnes des remarques pour les rendre invisibles
        /// </summary>
        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // Updates the given format state in place for this grid's remark columns, then returns
            // the same instance to the view manager.
            RemarkColumnHelper.UpdateFormatStateWithNewRemarkColumns(formatState, this.xWorkSheetBreedingCoverings);
            return formatState;
        }
        #endregion
    }
}
