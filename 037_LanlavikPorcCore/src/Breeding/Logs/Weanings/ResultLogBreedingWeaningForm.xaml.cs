using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowing;
using Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;


namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
    /// <summary>
    /// Form de consultation du journal des sevrages
    /// </summary>    
    public partial class ResultLogBreedingWeaningForm : UIForm
    {
        #region Properties

        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingWeaningModule>();
        }

        private void InitializeModule(params UIModuleOption[] options)
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingWeaningModule>(options);
        }

        /// <summary>
        /// Représente le module de données utilisé dans cette form.
        /// </summary>
        public ResultLogBreedingWeaningModule Module
        {
            get
            {
                return (ResultLogBreedingWeaningModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Indique si la vue est par defaut scrollable (vue sans FocusNavigation)
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }
        #endregion
    
        #region Constructor

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ResultLogBreedingWeaningForm() : base()
        {
            InitializeComponent();
            // The module is not built in the constructor. Module stays null until the first
            // PrepareParamChanged.
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ResultLogBreedingWeaningForm_PrepareParamChanged);
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Méthode appelée ppur le chargement du paramétrage
        /// </summary>
        /// <param name="sender">parametre non utilisé</param>
        /// <param name="e">parametre préparations</param>
        private void ResultLogBreedingWeaningForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Si le module n'est pas instancié
            if (Module == null)
            {
                // Si il y a un paramètre de passé et que le type est FilterLogBreedingWeaning
                // on instancie le module avec le module option LoadWithFilter
                if (e.Param != null && e.Param is FilterLogBreedingWeaning)
                {
                    // LoadWithFilter is given at creation, so the first load already uses the
                    // filter received as parameter.
                    InitializeModule(POModuleOptions.LoadWithFilter);

                    // On donne le filtre passé en paramètre
                    // Pour le module qui va s'en servir lors de l'exécution du service
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingWeaning);
                    // On applique le filtre passé en paramètre pour l'afficher sur la vue en fonction du service
                    Module.ApplyFilter(e.Param as FilterLogBreedingWeaning);
                }
                else
                {
                    // Si il y n'y a pas de paramètre on instancie le module sans le module option LoadWithFilter
                    InitializeModule();
                }
                // On attache le filtre a la vue
                xFilterControl.DataContext = Module.FilterModule;

                // Runs only in the branch that creates the module, so remark columns are added
                // once. Later parameter changes do not duplicate them.
                AddRemarkColumns();
                // Called after AddRemarkColumns, so the grid given to the report context already
                // holds the remark columns.
                SetCurrentReport();
            }
            else
            {
                // Si le module est instancié
                // Gestion du paramètre pour l'option base
                if (e.Param != null && e.Param is FilterLogBreedingWeaning)
                {
                    // Si le paramètre passé n'est pas null et que c'est un FilterLogBreedingWeaning
                    // Si le module est instancié
                    // On Gère l'appel depuis une autre vue avec paramètres
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        // Checked first so the option is not added twice when several filtered
                        // calls follow each other.
                        Module.AddOption(POModuleOptions.LoadWithFilter);
                    }


                    // Paramètre passé on passe au module le filtre
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingWeaning);

                    // On applique le filtre passée
                    Module.ApplyFilter(e.Param as FilterLogBreedingWeaning);
                }
                else
                {
                    // Appel sans filtre on retire les options
                    if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        // Only the option is removed. The default filter set by an earlier call is
                        // not reset here.
                        Module.RemoveOption(POModuleOptions.LoadWithFilter);
                    }
                }
            }
        }

        /// <summary>
        /// Met en place le filtre de remarques
        /// </summary>
        private void AddRemarkColumns()
        {
            // valeurs des remarques prévisualisées à afficher pour l'événement de sevrage.
            BusinessResult<List<PreviewedRemarkValue>> result = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(
                RemarkConceptKind.Event,
                RemarkSubConceptKind.OtherBreedingEvent);

            // If this load fails, the weaning event remark columns are skipped. The piglet remark
            // load below still runs on its own.
            if (Module.CheckBusinessResult(result))
            {
                // Previewed remarks of the event concept are bound under "RemarkValues". The extra
                // column for the other remarks uses the same path.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xLogBreedingWeanings, result.Value, "RemarkValues");

                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xLogBreedingWeanings,
                    "RemarkValues",
                    "Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm.WeaningRemarkHeader");
            }

            // The result variable is reused for the second load, which is event-set remarks of
            // subconcept Weaning.
            result = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(
                RemarkConceptKind.EventSet,
                RemarkSubConceptKind.Weaning);

            if (Module.CheckBusinessResult(result))
            {
                // These columns bind to "PigletsRemarkValues", kept apart from the event remarks
                // above, and get their own header resource.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xLogBreedingWeanings, result.Value, "PigletsRemarkValues");

                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xLogBreedingWeanings,
                    "PigletsRemarkValues",
                    "Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm.PigletsRemarkHeader");
            }
        }

        /// <summary>
        /// Rapport en cours.
        /// </summary>
        private void SetCurrentReport()
        {
            // The report takes the grid itself and the form title string, under the weaning event
            // functionality id.
            Module.ReportManager.SetReportContextDynamic(
                ReportFunctionalityId.BreedingWeaningEvent
                , xLogBreedingWeanings
                ,
                ApplicationResources.Instance.GetString("Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm.FormTitle"));
        }

        #endregion
    }
}
