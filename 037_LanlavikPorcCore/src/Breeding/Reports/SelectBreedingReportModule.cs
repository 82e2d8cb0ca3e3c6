using System;
using System.ComponentModel;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReport;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
	/// <summary>
	/// Module of the breeding report selection dialog: the report settings a <see cref="BreedingReportManager"/>
	/// hands it (the report of the functionality and the sows to print), edited in place and confirmed by a save.
	/// </summary>
	public class SelectBreedingReportModule : POInputItemModule<UISelectBreedingReport, UISelectBreedingReportView>
	{
		/// <summary>
		/// Description of the module, one per report manager.
		/// </summary>
		public static readonly ObjectDescription<SelectBreedingReportModule> Description = new ObjectDescription<SelectBreedingReportModule>(ObjectScope.Instance);

		/// <summary>
		/// Raised when the dialog is confirmed (not cancelled).
		/// </summary>
		public event EventHandler<CancelEventArgs> Close;

		/// <summary>
		/// Command of the parameters button (xParameter): the parameters of the chosen report.
		/// </summary>
		public static readonly ViewCommandProperty<SelectBreedingReportModule> ParameterCommandProperty = new ViewCommandProperty<SelectBreedingReportModule>("ParameterCommand", ParameterCommandProperty_Execute);

		/// <summary>
		/// Opens the parameters of the chosen report (<see cref="SelectBreedingReportParameterForm"/>).
		/// </summary>
		public ViewCommand ParameterCommand
		{
			get { return GetValue(ParameterCommandProperty); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectBreedingReportModule"/> class, with the production unit
		/// navigation.
		/// </summary>
		public SelectBreedingReportModule()
			: base(POModuleOptions.EnableNavigation)
		{
			Manager.SaveExecuted += Manager_SaveExecuted;
		}

		/// <summary>
		/// Shows the report settings to edit; the caller reads them back once the dialog is confirmed.
		/// </summary>
		/// <param name="reportSettings">The report settings of the report manager.</param>
		public void Load(UISelectBreedingReport reportSettings)
		{
			Manager.MoveCurrentTo(reportSettings);
		}

		/// <summary>
		/// Opens the sows' list of the given lookup kind; the sows chosen become the sows to print.
		/// </summary>
		/// <param name="lookupKind">The lookup kind of one of the functionality's lookups.</param>
		public void SelectSows(string lookupKind)
		{
			LookupHelper lookup = LookupHelper.CreateHelper(this);
			lookup.KindId = lookupKind;
			lookup.IsMultiSelection = true;
			if (lookup.ShowDialog() == DialogResult.Ok && lookup.SelectedKeys.Count > 0)
			{
				CurrentItem.BreederIds.Clear();
				foreach (Guid breederId in lookup.SelectedKeys)
				{
					CurrentItem.BreederIds.Add(breederId);
				}
			}
		}

		private static void ParameterCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectBreedingReportModule> e)
		{
			UISelectBreedingReportView settings = e.EntityView.CurrentItem;
			Report report = e.EntityView.InstanceFor<ReportDataProvider>(ReportDataProvider.Description).LoadReport(settings.ReportId);
			if (report != null)
			{
				SelectBreedingReportParameterFormProxy.Instance.ShowDialog(new UISelectBreedingReportParameter { ReportId = report.Id, ReportName = report.Name, ProductionUnitId = settings.ProductionUnitId, ReportFunctionalityId = settings.Functionality.Id, ReportParameterDetail = report.ReportParameterDetail });
			}
		}

		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			EventHandler<CancelEventArgs> handler = Close;
			if (handler != null)
			{
				handler(this, new CancelEventArgs(false));
			}
		}
	}
}
