using System;
using System.Linq;
using System.Windows.Input;
using Lanlavik.Porc.Core.Common.Modules;
using System.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Reports;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{    
    /// <summary>
    /// Feuille de résultat de feuille de suivi de traitements sanitaires des reproducteurs
    /// </summary>
    public partial class ResultWorkSheetBreederHealthTreatmentForm
    {
        /// <summary>
        /// Module associé
        /// </summary>
        public new ResultWorkSheetBreederHealthTreatmentModule Module
        {
            // This cast throws if InternalModule holds a module of another type.
            get { return (ResultWorkSheetBreederHealthTreatmentModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary> 
        /// Initialisation du module
        /// </summary> 
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreederHealthTreatmentModule>();
        }

        /// <summary> 
        /// Initialisation du module avec options
        /// </summary>
        private void InitializeModule(UIModuleOption[] options)
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreederHealthTreatmentModule>(options);
        }

        /// <summary>
        /// Scrollable par défaut
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Constructeur
        /// </summary>
        public ResultWorkSheetBreederHealthTreatmentForm()
        {
            InitializeComponent();
            // The module is not built here. It is created lazily by the first PrepareParamChanged
            // event, so Module is null until then.
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ResultWorkSheetBreederHealthTreatmentForm_PrepareParamChanged);
        }



        /// <summary>
        /// Evenement déclenché quand le paramètre de préparation de la feuille change
        /// </summary>
        private void ResultWorkSheetBreederHealthTreatmentForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            //Si le module n'est pas encore créé
            if (this.Module == null)
            {
                // On the first call only, the module is created. A filter parameter creates it
                // with the LoadWithFilter option and loads it from that filter; any other
                // parameter, including null, creates it with default options.
                if (e.Param != null && e.Param is FilterWorkSheetBreederHealthTreatment)
                {
                    InitializeModule(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing, POModuleOptions.LoadWithFilter });
                    Module.LoadWithFilter(e.Param as FilterWorkSheetBreederHealthTreatment);
                }
                else
                {
                    InitializeModule();
                }

                // The wiring below runs only once, when the module is first created. On later
                // calls it is skipped, so these handlers are not subscribed twice.
                xViewControl.Form = this;
                xFilterControl.DataContext = Module.FilterModule;
                xTabControl.SelectionChanging +=new Windows.Controls.SelectionChangingEventHandler(xTabControl_SelectionChanging);
                Module.RefreshCurrentReport += new EventHandler(Module_RefreshCurrentReport);
                // The report context must be set after the module and its RefreshCurrentReport
                // handler exist, so printing matches the visible grid from the start.
                SetCurrentReport();

                return;
            }

            //On ajoute ou supprime l'option selon si l'appel est un premier appel ou s'il s'agit d'appels suivants
            if (e.Param != null && e.Param is FilterWorkSheetBreederHealthTreatment)
            {
                // On later calls, the option is added only if it is missing. This keeps it from
                // being listed twice before the reload.
                if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                {
                    Module.AddOption(POModuleOptions.LoadWithFilter);
                }

                // A filter parameter always reloads the module and returns. A non-filter parameter
                // only drops the option, without reloading.
                Module.LoadWithFilter(e.Param as FilterWorkSheetBreederHealthTreatment);
                return;
            }
            else
            {
                // With no filter parameter, LoadWithFilter is removed so that later loads stop
                // using the filter from an earlier call.
                if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                {
                    Module.RemoveOption(POModuleOptions.LoadWithFilter);
                }
            }
        }

        /// <summary>
        /// Evenement pour rafraichir le rapport courant
        /// </summary>
        private void Module_RefreshCurrentReport(object sender, EventArgs e)
        {
            //On remet à jour le  rapport
            SetCurrentReport();
        }

        /// <summary>
        /// Evenement pour changer de tabitem
        /// </summary>
        private void xTabControl_SelectionChanging(object sender, Windows.Controls.SelectionChangingEventArgs e)
        {
            //On traite la demande
            Module.TabControlSelectionChanging(e.TargetTabItem == this.xTabWorksheetHealthTreatment);
            //On met à jour le module d'impression en fonction du dtatagrid visible
            SetCurrentReport();
        }

       /// <summary>
        /// Affichage des résultats
        /// </summary>
        private void xGridDetailBreederHealthTreatment_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExtendedDataGrid senderAsExtendedDataGrid = sender as ExtendedDataGrid;
            if (senderAsExtendedDataGrid != null)
            {
                // CurrentItem is the row the user last focused, not necessarily the row under the
                // mouse. Rows of another type, or no row at all, are ignored.
                ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView currentView = senderAsExtendedDataGrid.CurrentItem as ResultWorkSheetBreederHealthTreatment.UIWorkSheetDetailBreederHealthTreatmentView;
                if (currentView != null)
                {
                    Module.ShowResult(currentView.BreederId);
                }
            }
        }

        /// <summary>
        /// Met à jour le rapport courant en fonction du tabItem actif
        /// </summary>
        private void SetCurrentReport()
        {
            // The summary tab uses report identifier 53 with the breeder summary grid, and the
            // detail tab uses 52 with the detail grid. The product summary grid is never the
            // report target.
            if (Module.IsActiveSummaryGrid)
            {
                Module.ReportManager.SetReportContextDynamic((ReportFunctionalityId)53, xGridSummaryBreederHealthTreatment);
            }
            else
            {
                Module.ReportManager.SetReportContextDynamic((ReportFunctionalityId)52, xGridDetailBreederHealthTreatment);
            }
        }

        /// <summary>
        /// Exécution de l'export » Excel
        /// </summary>
        public void SaveToExcelExecute()
        {
            //Exporte la ligne sélectionnée du datagrid courant vers Excel
            if (Module.IsActiveSummaryGrid)
            {
                // Export follows the same rule as printing: whichever grid belongs to the active
                // tab is exported.
                OfficeHelper.PasteInExcelExecute(Module, xGridSummaryBreederHealthTreatment);
            }
            else
            {
                OfficeHelper.PasteInExcelExecute(Module, xGridDetailBreederHealthTreatment);
            }
        }
    }
}
