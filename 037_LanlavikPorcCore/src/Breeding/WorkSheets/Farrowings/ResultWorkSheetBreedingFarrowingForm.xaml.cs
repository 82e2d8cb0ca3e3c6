/*
 * Shows breeding farrowing work sheet results in a grid whose module is created lazily by the
 * first PrepareParamChanged event, not by the constructor. On that first event the module is
 * built, with filter-loading options when the parameter is a FilterWorkSheetBreedingFarrowing. The
 * view and filter controls are then bound, remark columns are generated into the grid, a
 * format-state hook is installed and the report context is registered. The order matters: every
 * later step reads Module, and the generated columns must exist before a saved format state is
 * applied. Later events on an existing form only switch the LoadWithFilter option and reload when
 * a filter is passed.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Tools;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Microsoft.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
    /// <summary>
    /// Logique d'interaction pour ResultWorkSheetBreedingFarrowingForm.xaml
    /// </summary>
	public partial class ResultWorkSheetBreedingFarrowingForm : UIForm
    {
        #region initialisation
        /// <summary>
        /// Procédure d'initilisation du module
        /// </summary>
        private void InitializeModule()
        {
            // Used when the form is opened without a filter parameter, so the module gets default
            // options.
            InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingFarrowingModule>();
        }

        private void InitializeModule(params UIModuleOption[] options)
        {
            // Used when a filter is passed at construction, with NotNotifyEditing and
            // LoadWithFilter.
            InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingFarrowingModule>(options);
        }

        /// <summary>
        /// Recupération Module de la forme
        /// </summary>
        public ResultWorkSheetBreedingFarrowingModule Module
        {
            // Returns null until the first PrepareParamChanged event creates the module; the
            // handler relies on that null to tell construction from reuse.
            get { return (ResultWorkSheetBreedingFarrowingModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// isScrollableDefault
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // Always false, whatever the form's state.
                return false;
            }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public ResultWorkSheetBreedingFarrowingForm()
            : base()
        {
            InitializeComponent();
            // This subscription is the only path in this class that creates the module, binds the
            // controls and builds the remark columns.
            PrepareParamChanged += ResultWorkSheetBreedingFarrowingForm_PrepareParamChanged;
        }
        #endregion

        #region Méthodes Privées
        /// <summary>
        /// Procédure permettant de charger les informations d'état de sortie
        /// </summary>
        private void SetCurrentReport()
        {
            // Reads Module.ReportManager, so it runs only after the module exists. It ties the
            // result report to this grid and to the localized form title.
            Module.ReportManager.SetReportContextDynamic(
                                                                    ReportFunctionalityId.WorkSheetBreedingFarrowing_Result,
                                                                    xWorkSheetBreedingFarrowings,
                                                                    /* Résultat feuilles de saillies/mises bas */
                                                                    ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm.FormTitle"));
        }

        /// <summary>
        /// Method AddRemarkColumns
        /// </summary>
        private void AddRemarkColumns()
        {
            int index;
            BusinessResult<List<PreviewedRemarkValue>> result = null;

            // Covering control remark columns are inserted right after the fourth boar register
            // column.
            index = xWorkSheetBreedingFarrowings.Columns.IndexOf(xColBoarRegisterNo4) + 1;

            // Chargement des remarques avant de génerer les colonnes de remarques

            // Saillies contrôles
            result =
                Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.WS, RemarkSubConceptKind.Covering);
            // Display columns are generated only for a non-empty list, but the "other remarks"
            // column below is added in every case.
            if (Module.CheckBusinessResult(result) && !result.Value.IsNullOrEmpty())
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xWorkSheetBreedingFarrowings,
                                                                          result.Value,
                                                                          "CoveringRemarkValues",
                                                                          index,
                                                                          xColGroupCovering,
                                                                          RemarkRole.WS_Covering_Control,
                                                                          Visibility.Hidden);
                // Moves the insertion point past the inserted columns. For example, if the boar
                // column sits at 10, index starts at 11; with 3 remarks it becomes 14, where the
                // "other" column goes.
                index = index + result.Value.Count;
            }

            // Shares the CoveringRemarkValues binding path and the covering group with the
            // previewed columns, so both show covering remarks side by side.
            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xWorkSheetBreedingFarrowings,
                                                                "CoveringRemarkValues",
                                                                "Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm.CoveringRemarkHeader",
                                                                Visibility.Hidden,
                                                                index,
                                                                xColGroupCovering,
                                                                RemarkRole.WS_Covering_Control);

            // MB contrôles
            result =
                Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.WS, RemarkSubConceptKind.Farrowing);
            // The index is reset from the batch column, so it does not depend on the covering
            // columns above. Farrowing control columns are visible empty columns with no group.
            if (Module.CheckBusinessResult(result))
            {
                index = xWorkSheetBreedingFarrowings.Columns.IndexOf(xColBatch) + 1;
                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(xWorkSheetBreedingFarrowings,
                                                                      result.Value,
                                                                      index,
                                                                      RemarkRole.WS_Farrowing_Control,
                                                                      Visibility.Visible);
            }

            // MB
            ExtendedDataGridColumnGroup gridGroup = new ExtendedDataGridColumnGroup();
            // Unlike the other groups, this one is built in code rather than declared in markup,
            // and it starts with an empty column-name list.
            gridGroup.Header = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm.LastFarrowing"); /* Mise bas */
            gridGroup.Name = "xColGroupLastFarrowing";
            gridGroup.ColumnNames = string.Empty;

            // Last-farrowing remark columns are inserted after the localization column.
            index = xWorkSheetBreedingFarrowings.Columns.IndexOf(xColLocalization) + 1;

            // Mise bas
            result =
                Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.WS, RemarkSubConceptKind.Farrowing);
            // The same farrowing remarks are loaded again here as hidden display columns bound to
            // FarrowingRemarkValues, with the Resume role instead of the Control role.
            if (Module.CheckBusinessResult(result) && !result.Value.IsNullOrEmpty())
            {
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xWorkSheetBreedingFarrowings,
                                                                          result.Value,
                                                                          "FarrowingRemarkValues",
                                                                          index,
                                                                          gridGroup,
                                                                          RemarkRole.WS_Farrowing_Resume,
                                                                          Visibility.Hidden);
                index = index + result.Value.Count;
            }

            RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xWorkSheetBreedingFarrowings,
                                                                "FarrowingRemarkValues",
                                                                "Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm.FarrowingRemarkHeader",
                                                                Visibility.Hidden,
                                                                index,
                                                                gridGroup,
                                                                RemarkRole.WS_Farrowing_Resume);

            // The group is attached only after its columns have been generated into the grid.
            xWorkSheetBreedingFarrowings.ColumnGroups.Add(gridGroup);

            // Sevrage controles
            result =
                Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.WS, RemarkSubConceptKind.Weaning);
            // Weaning control columns go after the third weaning operator column, in the weaning
            // group, and are visible.
            if (Module.CheckBusinessResult(result))
            {
                // Sevrage
                index = xWorkSheetBreedingFarrowings.Columns.IndexOf(xColWeaningOperatorThird) + 1;
                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(xWorkSheetBreedingFarrowings,
                                                                      result.Value,
                                                                      index,
                                                                      xColGroupWeaning,
                                                                      RemarkRole.WS_Weaning_Control,
                                                                      Visibility.Visible);
            }

            // Chaleur controles
            result =
                Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                .LoadRemarkValuesPreviewed(RemarkConceptKind.WS, RemarkSubConceptKind.Covering);
            // Covering remarks are loaded a second time, now as visible empty control columns
            // after the third next-covering operator column.
            if (Module.CheckBusinessResult(result))
            {
                //Chaleur couvrante
                index = xWorkSheetBreedingFarrowings.Columns.IndexOf(xColNextCoveringOperatorThird) + 1;
                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(xWorkSheetBreedingFarrowings,
                                                                      result.Value,
                                                                      index,
                                                                      xColGroupNextCovering,
                                                                      RemarkRole.WS_NextCovering_Control,
                                                                      Visibility.Visible);
            }
        }

        #endregion

        #region Méthodes Protègées
        /// <summary>
        /// Installed as ViewManager.BeforeApplyFormatState. It brings the stored format state in
        /// line with the remark columns generated at runtime and returns the same instance.
        /// </summary>
        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            RemarkColumnHelper.UpdateFormatStateWithNewRemarkColumns(formatState, xWorkSheetBreedingFarrowings);
            return formatState;
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Procédure d'évènement notifiant l'utilisateur d'un changement de fonction
        /// </summary>
        /// <param name="sender">propriétaire de l'évènement</param>
        /// <param name="e">arguments de l'évènement</param>
        private void ResultWorkSheetBreedingFarrowingForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null module means this is the first event, raised while the form is being
            // constructed.
            if (Module == null)
            {
                // Cas de la construction de la forme
                if (e.Param != null && e.Param is FilterWorkSheetBreedingFarrowing)
                {
                    // Si un filtre a été passé en paramètre, on lance la méthode de chargement avec filtre
                    this.InitializeModule(UIModuleBaseOptions.NotNotifyEditing, POModuleOptions.LoadWithFilter);
                    // The load uses the filter right after the module is created with the
                    // LoadWithFilter option.
                    Module.LoadWithFilter(e.Param as FilterWorkSheetBreedingFarrowing);
                }
                else
                {
                    // Sinon, comme d'habitude
                    this.InitializeModule();
                }

                // The filter control is bound to the module's filter before the format state can
                // be applied, because UpdateFilterWithFormatState needs it.
                xViewControl.Form = this;
                xFilterControl.DataContext = Module.FilterModule;

                // Must run after the module exists, since each remark provider is obtained from
                // Module.
                AddRemarkColumns();

                // le filtre doit dejà etre présent lors du chargement du formatState dans le module (UpdateFilterWithFormatState)
                Module.ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;

                // Called last, once the module and grid columns are ready.
                SetCurrentReport();
            }
            else
            {
                // Cas d'une forme existante
                if (e.Param != null && e.Param is FilterWorkSheetBreedingFarrowing)
                {
                    // On lance la méthode de chargement avec ou sans filtre dans le cas d'une forme existante
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        // The option is added only when it is absent, so repeated filtered calls
                        // do not stack it.
                        Module.AddOption(POModuleOptions.LoadWithFilter);
                    }
                    // An existing form reloads with the new filter each time one is passed.
                    Module.LoadWithFilter(e.Param as FilterWorkSheetBreedingFarrowing);
                }
                else if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                {
                    // A non-filter parameter only drops the option; no reload happens here.
                    Module.RemoveOption(POModuleOptions.LoadWithFilter);
                }
            }
        }
        #endregion
    }
}
