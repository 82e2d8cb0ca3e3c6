using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    public partial class ResultLogBreederHealthTreatmentForm : UIForm
    {
        #region Constructor

        public ResultLogBreederHealthTreatmentForm()
        {
            InitializeComponent();
            InitializeModule();

            // The parameter handler is attached after the module is created, because it checks
            // Module to decide whether to rebuild it.
            PrepareParamChanged += ResultLogBreederHealthTreatmentForm_PrepareParamChanged;

            // SIC le Module contient le FilterModule qui est la source du DataContext de FilterControl
            xFilterControl.DataContext = Module.FilterModule;

            // The report context must match the view shown at opening. It relies on Module and
            // FilterModule being set just above.
            SetCurrentReport();

            // On permet la MAJ de la DataGrid concernant les lots en fonction du mode de vue sélectionnée.
            xTabControl.SelectionChanging += XTabControl_SelectionChanging;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Accès au résultat fonctionnel du détail des événements sanitaires  (PORC-4223)
        /// </summary>
        public ResultLogBreederHealthTreatmentModule Module
        {
            // This returns null when InternalModule holds no module of this type.
            get { return (ResultLogBreederHealthTreatmentModule)InternalModule; }
        }

        /// <summary>
        /// Gets a value indicating whether by default the form is displayed in a scrollable container.
        /// </summary>
        public override bool IsScrollableDefault
        {
            // Gestion du formulaire non scrollable 
            // PORC-4223
            get
            {
                // The form is not placed in a scrollable container, so the grids handle their own
                // scrolling.
                return false;
            }
        }

        #endregion Properties

        #region Méthodes privées

        #region Initialization

        private void InitializeModule()
        {
            // Initialisation module
            // On récupère le résultat fonctionnel à résultat unique
            // Pas possible de passer le param Force (permet le contrôle de desynchronisation client/serveur de l'instance Module)
            // car la création du Module est faite non au 1er affichage du formulaire
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreederHealthTreatmentModule>();
        }

        private void InitializeModule(UIModuleOption[] options)
        {
            // Initialisation module
            // On récupère le résultat fonctionnel à résultat unique
            // Pas possible de passer le param Force (permet le contrôle de desynchronisation client/serveur de l'instance Module)
            // car la création du Module est faite non au 1er affichage du formulaire
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreederHealthTreatmentModule>(options);
        }

        #endregion Initialization

        #region Form PrepareParamChanged

        private void ResultLogBreederHealthTreatmentForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // No module exists, so one is created here, with options chosen from the incoming
            // parameter.
            if (Module == null)
            {
                // Si param d'entrée = filtre 
                if (e.Param != null && e.Param is FilterLogBreederHealthTreatment)
                {
                    // The module is created with LoadWithFilter before the filter is set, so that
                    // its first load follows the passed filter rather than a default one.
                    InitializeModule(new UIModuleOption[] { POModuleOptions.LoadWithFilter });
                    // The filter is deep-copied so that clearing its lists here does not alter the
                    // caller's filter. ApplyFilter below still receives the original, with all its
                    // criteria.
                    FilterLogBreederHealthTreatment filter = (e.Param as FilterLogBreederHealthTreatment).DeepCopy();
                    if (filter != null)
                    {
                        // The default filter drops the health reason family and therapeutic class
                        // criteria and the "only without family" flag. Resetting the filter
                        // therefore returns to a wider selection than the one that was passed in.
                        filter.HealthReasonFamilyIds.Clear();
                        filter.TherapeuticClasseIds.Clear();
                        filter.OnlyWithoutHealthReasonFamily = false;
                    }
                    // If DeepCopy returned null, null is passed on here as the default filter.
                    Module.FilterModule.SetDefaultFilter(filter);
                    Module.ApplyFilter(e.Param as FilterLogBreederHealthTreatment, true);
                }
                // default
                else
                {
                    InitializeModule();
                }
                // On est dans une page ouverte autrement que dans le pilotage.
                // SIC le Module contient le FilterModule qui est la source du DataContext de FilterControl
                xFilterControl.DataContext = Module.FilterModule;
                SetCurrentReport();
            }
            else
            {
                if (e.Param != null && e.Param is FilterLogBreederHealthTreatment)
                {
                    // This guard avoids adding the option twice when the same form receives
                    // several filters in a row.
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        Module.AddOption(POModuleOptions.LoadWithFilter);
                    }
                    // PORC-7848 : Update treatment by lots (In Groups mode), when sending treatment from Logs services Clear Filter
                    FilterLogBreederHealthTreatment filter = (e.Param as FilterLogBreederHealthTreatment).DeepCopy();
                    if (filter != null)
                    {
                        filter.HealthReasonFamilyIds.Clear();
                        filter.TherapeuticClasseIds.Clear();
                        filter.OnlyWithoutHealthReasonFamily = false;
                    }
                    Module.FilterModule.SetDefaultFilter(filter);
                    Module.ApplyFilter(e.Param as FilterLogBreederHealthTreatment, true);
                }
                // default
                else
                {
                    // Without a filter parameter, the option is removed so that later loads no
                    // longer behave as filter-driven.
                    if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        Module.RemoveOption(POModuleOptions.LoadWithFilter);
                    }
                }
            }
        }
        #endregion

        #region Tab Control SelectionChanging

        /// <summary>
        /// Changement du Tab sélectionné :
        /// Permet le passage d'une vue VueGroup à une VueDetail et vice et versa.
        /// </summary>
        /// <param name="sender">Objet appelant</param>
        /// <param name="e">Paramètres de sélection du Tab. Détail</param>
        private void XTabControl_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            // PORC-7848 : Update treatment by lots (In Groups mode), when sending treatment from Logs services Clear Filter
            Module.TabControlSelectionChanging(e.TargetTabItem == xTabDetail);
            // The report follows the view, so that printing uses the grid the user is about to
            // see.
            SetCurrentReport();
        }
        #endregion Tab Control SelectionChanging

        #region Report

        private void SetCurrentReport()
        {
            //gestion du report correspondant au tab sélectionné
            if (Module.FilterModule.IsDetailView)
            {
                // The detail view reports from the per-animal grid.
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.LogBreederHealthTreatmentFunctionality, xResultLogBreederHealthTreatmentDataGrid);
            }
            else
            {
                // The grouped view reports from the batch grid, with its own functionality id.
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.LogBreederHealthTreatmentGroupFunctionality, xResultLogBreederHealthTreatmentGroupDataGrid);
            }
        }

        #endregion Report
        #endregion
        #region Méthodes publiques
        /// <summary>
        /// Voie d'exécution correspondant à l'action de copy du résultat dans Excel.
        /// </summary>
        /// Fiche Anomalie PORC-3863
        public void SaveToExcelExecute()
        {
            //gestion de l'envoi dans excel des données correspondant au tab sélectionné
            if (Module.FilterModule.IsDetailView)
            {
                // The copy to Excel takes the rows of the grid for the current view only.
                OfficeHelper.PasteInExcelExecute(Module, xResultLogBreederHealthTreatmentDataGrid);
            }
            else
            {
                OfficeHelper.PasteInExcelExecute(Module, xResultLogBreederHealthTreatmentGroupDataGrid);
            }
        }

        #endregion
    }
}
