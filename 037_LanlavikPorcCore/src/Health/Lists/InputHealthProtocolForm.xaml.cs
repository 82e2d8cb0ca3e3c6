/*
 * WPF form that shows or edits health protocols in a grid, with an Excel export. The constructor
 * builds the XAML controls, creates the module through the factory, registers the grid as the
 * report context and gives the navigation control the module's navigation manager. That order is
 * required: the Module property only casts InternalModule, so InitializeModule must run before
 * SetCurrentReport and before the navigation manager is read.
 */
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Common.Reports;


namespace Lanlavik.Porc.Core.Health.Lists
{
	using Lanlavik.Windows.Data;
	using System.Diagnostics.CodeAnalysis;
	
    /// <summary>
	/// Formulaire de type 'standard' permettant l'affichage ou la saisie d'une 'HealthProtocol'.
	/// </summary>
	public partial class InputHealthProtocolForm : Lanlavik.Progiciel.Windows.UIForm
	{

        #region Membres
        
		public InputHealthProtocolModule Module
        {
            get
            {
                // Reads whatever InitializeModule stored, so it is null before that call, and the
                // cast fails if another module type was assigned.
                return (InputHealthProtocolModule)InternalModule;
            }
        }
		private void InitializeModule()
        {
			base.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputHealthProtocolModule>();
        }
		
		public override bool IsScrollableDefault
        {
            get
            {
                // False opts this form out of the default scrolling of its base form.
                return false;
            }
        }
		
        #endregion
		
		public InputHealthProtocolForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
            this.SetCurrentReport();
            xNavigation.NavigationManager = this.Module.NavigationManager;
        }

        private void SetCurrentReport()
        {
            // Ties the HealthProtocol report id to the grid, so reports are built from the grid's
            // current content.
            this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.HealthProtocol, this.xHealthProtocolGrid);
        }

        /// <summary>
        /// Permet d'exécuter l'action liée au click sur le bouton d'envoi vers excel.
        /// </summary>
        public void SaveToExcelExecute()
        {
            // Hands both the module and the grid to the helper, which pastes the grid's content
            // into Excel.
            Lanlavik.Windows.OfficeHelper.PasteInExcelExecute(this.Module, this.xHealthProtocolGrid);
        }
    }
}
