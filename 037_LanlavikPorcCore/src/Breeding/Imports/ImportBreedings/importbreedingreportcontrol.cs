/*
 * Hosts the grid of import mistakes, registers it as report content with the import module's
 * report manager, and offers a command that sends the grid to Excel. Registration happens either
 * automatically when the data context becomes an ImportBreedingModule, or explicitly through
 * SetCurrentReport.
 */
namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
	using System.Text;
	using System.Windows;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Input;
	using Lanlavik.Porc.Core.Common.Reports;

	/// <summary>
	/// Interaction logic for ImportBreedingReportControl.xaml.
	/// </summary>
	public partial class ImportBreedingReportControl : UIControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ImportBreedingReportControl"/> class.
		/// </summary>
		public ImportBreedingReportControl()
		{
			// Runs first so that xMistakes exists before the handler and the command refer to it.
			this.InitializeComponent();
			this.DataContextChanged += new DependencyPropertyChangedEventHandler(ImportBreedingReportControl_DataContextChanged);
			SaveToExcelCommand = new UIDelegateCommand<object>(SaveToExcelCommand_Executed, SaveToExcelCommand_CanExecute);
		}

		void ImportBreedingReportControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Other data context types are ignored, and an earlier registration is not undone when
			// the context changes.
			if (e.NewValue is ImportBreedingModule)
			{
				(e.NewValue as ImportBreedingModule).ReportManager.SetReportContextDynamic(ReportFunctionalityId.Individu, this.xMistakes, ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ReportTitle"));
			}
		}

		/// <summary>
		/// Sets the current report.
		/// </summary>
		/// <param name="reportManager">The report manager.</param>
		public void SetCurrentReport(ReportManager reportManager)
		{
			// A null manager is ignored; otherwise this repeats the registration made by the data
			// context handler.
			if (reportManager != null)
			{
				reportManager.SetReportContextDynamic(ReportFunctionalityId.Individu, this.xMistakes, ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ReportTitle"));
			}
		}

		#region Commands

		#region SaveToExcel

		/// <summary>
		/// Gets the save to excel command.
		/// </summary>
		/// <value>The save to excel command.</value>
		public UIDelegateCommand<object> SaveToExcelCommand { get; private set; }

		private bool SaveToExcelCommand_CanExecute(object parameter)
		{
			// Disabled while the grid is empty or has no current item.
			return this.xMistakes.Items.Count > 0 && this.xMistakes.Items.CurrentItem != null;
		}

		private void SaveToExcelCommand_Executed(object parameter)
		{
			// Passes both the control and the grid to OfficeHelper for the export.
			OfficeHelper.PasteInExcelExecute(this, this.xMistakes);
		}
		#endregion //SaveToExcel
		#endregion // Commands
	}
}
