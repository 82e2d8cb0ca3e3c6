/*
 * Code-behind for the breeder persistence result form. The constructor builds the controls and
 * creates a ResultBreederPersistenceModule through UIModuleFactory. It then registers the result
 * control with the module's report manager under the health breeder persistence report id, with a
 * localized title.
 */
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System.Windows;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
	public partial class ResultBreederPersistenceForm
	{
		private void InitializeModule()
		{
			this.InternalModule = UIModuleFactory.CreateModule<ResultBreederPersistenceModule>();
		}
		/// <summary>
		/// The cast reads InternalModule, so this is only usable after InitializeModule has run.
		/// </summary>
		public ResultBreederPersistenceModule Module { get { return (ResultBreederPersistenceModule)this.InternalModule; } }

		public override bool IsScrollableDefault
		{
			get { return false; }
		}

		#region Constructor
		public ResultBreederPersistenceForm()
		{
			InitializeComponent();
			InitializeModule();
			// This has to come after InitializeModule, since it reaches ReportManager through
			// Module.
			SetCurrentReport();
		}

		private void SetCurrentReport()
		{
			Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.HealthResultBreederPersistenceReport, xResultBreederPersistence, Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.ResultBreederPersistenceForm.FormTitle"), null);
		}
		#endregion
	}
}
