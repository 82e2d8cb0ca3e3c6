using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Help;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
    /// <summary>
    /// Logique d'interaction pour SelectBreedingReportForm.xaml
    /// </summary>
    public partial class SelectBreedingReportForm
    {
        #region Propriétés

        /// <summary>
        /// Module associé à la vue de type SelectBreedingReportModule
        /// </summary>
        public SelectBreedingReportModule Module
        {
            get
            {
                // Throws an invalid cast if InternalModule holds another module type, and is null
                // before PrepareParamChanged has run.
                return (SelectBreedingReportModule)InternalModule;
            }
        }


        /// <summary>
        /// Indique si le form doit désactiver par défaut le ScrolllViewer intégré
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        public override bool DialogHostWithBorder
        {
            get { return false; }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public SelectBreedingReportForm()
        {
            // Initialisation des composants
            InitializeComponent();
            // Evénement appelé lors du paramétrage de la vue par le ReportManager
            PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(SelectBreedingReportForm_PrepareParamChanged);
            DataContextChanged += SelectBreedingReportForm_DataContextChanged;
        }

        private void SelectBreedingReportForm_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Navigation is wired only when the data context is a SelectBreedingReportModule;
            // other values leave the previous manager in place.
            if (e.NewValue != null && e.NewValue is SelectBreedingReportModule)
            {
                xNavigation.NavigationManager = (e.NewValue as SelectBreedingReportModule).NavigationManager;
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Initialise le module de la vue
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SelectBreedingReportModule>();
        }

        /// <summary>
        /// Evénement déclenché lors de la préparation des paramètres du paramètre
        /// </summary>
        /// <param name="sender">instance de l'objet ayant déclenché l'événement</param>
        /// <param name="e">Evenements associés à l'événement PrepareParamChanged</param>
        private void SelectBreedingReportForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a ReportManager parameter loads the module from the report settings; any other
            // parameter gives a bare module with no title, help or state id set.
            if (e.Param != null && e.Param is ReportManager)
            {
                // Le param est le ReportManager
                ReportManager reportManager = e.Param as ReportManager;
                // Instanciation du module
                InternalModule = reportManager.InstanceFor<SelectBreedingReportModule>(SelectBreedingReportModule.Description);
                // Paramètrage de l'aide
                this.HelpSetting(reportManager.ReportSettings.Functionality.Id);
                // Chargement des paramètres du module
                Module.Load(reportManager.ReportSettings);
                // Modification du title de la vue
                this.Title = ApplicationResources.Instance.GetString(Module.CurrentItem.Functionality.Title);
                // Modification du StateId de la vue
                UIFormatStateManager.SetId(this, Module.CurrentEntity.Functionality.Name);
            }
            else
            {
                // Le param n'est pas une instance de ReportManager
                // Initialisation du module
                this.InitializeModule();
            }
            // Dés lors que l'on ferme la fenêtre de sélection des rapports, on ferme aussi la fenêtre Preview
            Module.Close += new System.EventHandler<System.ComponentModel.CancelEventArgs>(Module_Close);
        }

        /// <summary>
        /// Paramètre l'aide pour le FReportFunctionality
        /// </summary>
        /// <param name="reportFunctionalityId">Id du FReportFunctionality en cours</param>
        private void HelpSetting(ReportFunctionalityId? reportFunctionalityId)
        {
            if (reportFunctionalityId != null)
            {
                // Only individual and life history sow cards get specific help; other
                // functionalities keep the existing help string.
                switch ((ReportFunctionalityId)reportFunctionalityId)
                {
                    case ReportFunctionalityId.IndividualSowCard:
                        HelpProvider.SetHelpString(this, "SelectBreedingReportParameterFormIndividualSowCard");
                        break;
                    case ReportFunctionalityId.LifeHistorySowCard:
                        HelpProvider.SetHelpString(this, "SelectBreedingReportParameterFormLifeHistorySowCard");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Méthode permettant de résoudre l'appel à la fermeture du module en mettant le DialogResult de la vue a OK ou a Undefined en fonction du Cancel de la fermeture
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Module_Close(object sender, CancelEventArgs e)
        {
            // Dés lors que l'on ferme la fenêtre du module en cours, on ferme la fenêtre Preview
            if (!e.Cancel)
            {
                // Pas d'annulation
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Annulation
                this.DialogResult = DialogResult.Undefined;
            }
            // Closes in both cases; only a non-cancelled close yields OK, which is what lets
            // ShowPreview go on to build the preview.
            this.Close();
        }

        #endregion
    }
}
