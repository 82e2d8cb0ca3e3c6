using System;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Exports
{
	/// <summary>
	/// Interaction logic for Export sanitaire form
	/// </summary>
	[UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.RepositoryBased, "L'appelant doit fournir l'identifiant du référentiel")]
	public partial class ExportHealthForm
	{
		/// <summary>
		/// Initialize UIModule of form
		/// </summary>
		private void InitializeModule()
		{
			this.InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<ExportHealthModule>();
		}

		/// <summary>
		/// Returns Module
		/// </summary>
		public ExportHealthModule Module
		{
			get { return (ExportHealthModule)this.InternalModule; }
		}

		/// <summary>
		/// Not show borders, because we show WizardControl
		/// </summary>
		public override bool DialogHostWithBorder
		{
			get { return false; }
		}

		/// <summary>
		/// Not need scrollbars
		/// </summary>
		public override bool IsScrollableDefault
		{
			get { return false; }
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ExportHealthForm class.
		/// </summary>
		public ExportHealthForm()
		{
			this.InitializeComponent();
			this.InitializeModule();
			this.PrepareParamChanged += ExportHealthForm_PrepareParamChanged;

			// The wizard is bound to the module's manager, so the module must be created first.
			this.xExportWizard.Manager = this.Module.WizardManager;
			this.xExportWizard.Finished += ExportWizard_Finished;
		}

		void ExportHealthForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
		{
			if (e.Param is Guid)
			{
				// A false result means the repository could not be loaded; the form then closes
				// without opening the wizard.
				if (!this.Module.InitializeRepository((Guid)e.Param, null))
				{
					// Closing is queued on the dispatcher rather than done inline, because this
					// runs while the form is still being prepared; the form closes once the
					// current work on the UI thread completes.
					this.Dispatcher.BeginInvoke(new Action(delegate()
					{
						// Problems while loading repository, close form
						this.Close();
					}));
					return;
				}
			}
			else
			{
				// Any parameter other than a Guid, including null, is rejected because the form
				// depends on a repository.
				throw new ArgumentException("Missing or incorrect repository identifier");
			}
		}

		private void ExportWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
		{
			// The dialog result reports OK only when the wizard completes without cancellation.
			this.DialogResult = e.IsCanceled ? DialogResult.Cancel : DialogResult.OK;
		}

		#endregion
	}
}
