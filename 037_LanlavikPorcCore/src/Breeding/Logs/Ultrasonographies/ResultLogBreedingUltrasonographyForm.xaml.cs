/*
 * The form creates its module lazily: the first PrepareParamChanged builds it, with the
 * LoadWithFilter option and a preset filter when the param is a FilterLogBreedingUltrasonography,
 * then binds the filter control and adds remark columns and the report context. Later
 * PrepareParamChanged calls reuse the same module, only adding or removing LoadWithFilter to match
 * the incoming param and reapplying the filter when one is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Reports;

namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    /// <summary>
    /// Interaction logic for ResultLogBreedingUltrasonographyForm.xaml
    /// </summary>
    public partial class ResultLogBreedingUltrasonographyForm : UIForm
    {
        #region Properties
        /// <summary>
        /// Gets the module
        /// </summary>
        public ResultLogBreedingUltrasonographyModule Module
        {
            // The cast gives null while InternalModule is unset, which the PrepareParamChanged
            // handler relies on to recognise its first call.
            get { return (ResultLogBreedingUltrasonographyModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Indique si la vue est scrollable par défaut
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public ResultLogBreedingUltrasonographyForm()
            : base()
        {
            this.InitializeComponent();
            // The module is not created here but in this handler, so the first incoming param can
            // decide which options it is built with.
            this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(ResultLogBreedingUltrasonographyForm_PrepareParamChanged);
        }
        #endregion

        #region Privates

        /// <summary>
        /// Crée le module
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingUltrasonographyModule>();
        }

        /// <summary>
        /// Crée le module avec les options données
        /// </summary>
        private void InitializeModule(UIModuleOption[] options)
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingUltrasonographyModule>(options);
        }

        #region Events

        void ResultLogBreedingUltrasonographyForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Null means this is the first call, so the module and everything bound to it are set
            // up here.
            if (Module == null)
            {
                // Au premier appel du PrepareParam on affecte le module au view pour renvoyer un filtre par défaut optimum
                if (e.Param != null && e.Param is FilterLogBreedingUltrasonography)
                {
                    // The module is created with LoadWithFilter when a filter arrives, so it loads
                    // with that filter.
                    InitializeModule(new UIModuleOption[] { POModuleOptions.LoadWithFilter });
                    // The default filter is set to the same instance before applying, so the
                    // filter module shows the values being applied.
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingUltrasonography);
                    Module.ApplyFilter(e.Param as FilterLogBreedingUltrasonography);
                }
                else
                {
                    InitializeModule();
                }

                // Binding is done after both creation paths, since Module is null before either
                // one runs.
                xFilterControl.DataContext = Module.FilterModule;

                // The remark columns are added before the report is set; the report context is
                // built from this same grid, so this order lets it see them.
                AddRemarkColumns();
                SetCurrentReport();
            }                 
            else
            {
                // Later calls keep the existing module and only bring its LoadWithFilter option in
                // line with the new param.
                if (e.Param != null && e.Param is FilterLogBreedingUltrasonography)
                {
                    // The Contains check avoids adding the option twice when several filters
                    // arrive in a row.
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    { Module.AddOption(POModuleOptions.LoadWithFilter); }
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingUltrasonography);
                    Module.ApplyFilter(e.Param as FilterLogBreedingUltrasonography);
                }
                else
                {
                    // A param that is not a filter removes LoadWithFilter, and no filter is
                    // applied in this case.
                    if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    { Module.RemoveOption(POModuleOptions.LoadWithFilter); }
                }
            }
        }

        #endregion

        #region Event helpers

        /// <summary>
        /// Permet d'ajouter les colonnes de remarques
        /// </summary>
        private void AddRemarkColumns()
        {
            // Insérer les colonnes de remarques
            BusinessResult<List<PreviewedRemarkValue>> result = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).
                LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingLogs, RemarkSubConceptKind.LogBreedingPregnancyDiagnosis);
            // Remark columns are generated only when the load passes CheckBusinessResult;
            // otherwise the grid keeps only its declared columns.
            if (this.Module.CheckBusinessResult(result))
            {
                // Insérer les remarques
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(this.xLogBreedingUltrasonographies, result.Value, "RemarkValues");
                // The column for other remarks is created hidden, unlike the previewed remark
                // columns above.
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(this.xLogBreedingUltrasonographies, "RemarkValues",
                    "Core.Common.Messages.OtherRemarks",
                    Visibility.Hidden);
            }
        }

        /// <summary>
        /// Permet de définir le report courant
        /// </summary>
        private void SetCurrentReport()
        {
            // Changer le report en fonction des colonnes
            this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BreedingLogPregnancyDiagnostics, this.xLogBreedingUltrasonographies,
                                                              ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm.FormTitle"));
        }

        #endregion

        #endregion
    }
}
