/*
 * Shows the farrowing log results in a grid backed by a ResultLogBreedingFarrowingModule, which is
 * created only when the form's parameters are first prepared. On that first call the module is
 * built with or without the LoadWithFilter option, depending on whether a
 * FilterLogBreedingFarrowing is passed. The filter control is then bound to the module's
 * FilterModule, remark columns are added to the grid and the report context is set. Later calls
 * reuse the same module and add or remove LoadWithFilter to match the parameter. The Module
 * property is a typed view over the inherited InternalModule.
 */
using System;
using System.Linq;
using System.Text;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    /// <summary>
    /// Logique d'interaction pour ResulLogBreedingFarrowingForm.xaml
    /// </summary>
    public partial class ResultLogBreedingFarrowingForm : UIForm
    {
        #region Constructeurs
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public ResultLogBreedingFarrowingForm()
        {
            this.InitializeComponent();
            // Module creation waits for this event instead of running in the constructor, so the
            // incoming parameter can decide which options the module gets.
            this.PrepareParamChanged += ResultLogBreedingFarrowingForm_PrepareParamChanged;
        }
        #endregion

        #region Méthodes
        #region Publiques

        /// <summary>
        /// Méthode d'initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule =
                UIModuleFactory.CreateModule<ResultLogBreedingFarrowingModule>();
        }

        /// <summary>
        /// MEthode d'initialisation du module avec les options
        /// </summary>
        /// <param name="options"></param>
        private void InitializeModule(UIModuleOption[] options)
        {
            // The options are fixed at creation time, which is why the first filtered preparation
            // goes through this overload rather than adding the option afterwards.
            this.InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingFarrowingModule>(options);
        }

        #endregion

        #region Privées

        /// <summary>
        /// Edite les paramètres d'initialisation du formulaire
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.ParamChangeEventArgs"/> instance containing the event data.</param>
        void ResultLogBreedingFarrowingForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // A null Module marks the first preparation, so the module, the filter binding, the
            // remark columns and the report context are set up only once per form.
            if (Module == null)
            {
                if (e.Param != null && e.Param is FilterLogBreedingFarrowing)
                {
                    this.InitializeModule(new UIModuleOption[] { Common.Modules.POModuleOptions.LoadWithFilter });
                    // The is check above guarantees the as casts here and below are non-null; the
                    // same filter is passed both as the default and as the one applied.
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingFarrowing);
                    Module.ApplyFilter(e.Param as FilterLogBreedingFarrowing);
                }
                else
                {
                    this.InitializeModule();
                }

                // This runs after either branch, so the filter control is bound whether or not a
                // filter came in.
                xFilterControl.DataContext = this.Module.FilterModule;


                // Ajoute les colonnes des remarques applicables
                AddRemarkColumns();

                // Appel de méthodes propres à l'implémentation
                this.SetCurrentReport();
            }
            else
            {
                // On later preparations with a filter, the option is added only when it is
                // missing, so it is never added twice; the return skips the removal further down.
                if (e.Param != null && e.Param is FilterLogBreedingFarrowing )
                {
                    if ((Module).Options.Contains(Common.Modules.POModuleOptions.LoadWithFilter) == false)
                    {
                        Module.AddOption(Common.Modules.POModuleOptions.LoadWithFilter);
                    }
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingFarrowing);
                    Module.ApplyFilter(e.Param as FilterLogBreedingFarrowing);

                    return;
                }

                // Any later preparation without a filter removes LoadWithFilter, so the option
                // reflects only the most recent parameter.
                if((Module).Options.Contains(Common.Modules.POModuleOptions.LoadWithFilter))
                {
                    Module.RemoveOption(Common.Modules.POModuleOptions.LoadWithFilter);
                }
            }
        }

        /// <summary>
        /// Méthode permettant de rajouter les colonnes de remarques dans le grid
        /// </summary>
        private void AddRemarkColumns()
        {
            // génération des colonnes remarques truies
            var businessResult = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                       .LoadRemarkValuesPreviewed(RemarkConceptKind.Farrowing, RemarkSubConceptKind.Sow);

            // Sow columns are added only when CheckBusinessResult accepts the result; a failure
            // here does not stop the piglet columns below.
            if (Module.CheckBusinessResult(businessResult))
            {
                // The previewed columns and the catch-all column share the "RemarkValues" binding
                // path, while the resource key only supplies the header text.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xLogBreedingFarrowings, businessResult.Value, "RemarkValues");
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xLogBreedingFarrowings, "RemarkValues", "Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowingForm.FarrowingRemarkHeader");
            }

            // génération des colonnes remarques porcelets
            businessResult = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                       .LoadRemarkValuesPreviewed(RemarkConceptKind.Piglets, RemarkSubConceptKind.None);

            // The piglet load reuses the same variable and is checked on its own, so either column
            // group can appear without the other.
            if (Module.CheckBusinessResult(businessResult))
            {
                // Piglet remark columns bind to "PigletsRemarkValues", so they stay separate from
                // the sow columns in the same grid.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xLogBreedingFarrowings, businessResult.Value, "PigletsRemarkValues");
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xLogBreedingFarrowings, "PigletsRemarkValues", "Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowingForm.PigletsRemarkHeader");
            }
        }

        /// <summary>
        /// MEthode permettant de positionner le rapport courant
        /// </summary>
        private void SetCurrentReport()
        {
            // Paramétrage des filtres dans les rapports 
            Module.ReportManager.SetReportContextDynamic(Common.Reports.ReportFunctionalityId.LogBreedingFarrowing, xLogBreedingFarrowings, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowingForm.FormTitle"));
        }
        #endregion
        #endregion

        #region Propriètés
        /// <summary>
        /// Module de gestion de la Vue
        /// </summary>
        public ResultLogBreedingFarrowingModule Module
        {
            get
            {
                // The cast throws InvalidCastException on read if InternalModule holds any other
                // module type; a null InternalModule is returned as null.
                return (ResultLogBreedingFarrowingModule)this.InternalModule;
            }

            set
            {
                this.InternalModule = value;
            }
        }

        /// <summary>
        /// Defini le défilement est acivée par défaut
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // This form turns off scrolling by default.
                return false;
            }
        }
        #endregion
    }
}
