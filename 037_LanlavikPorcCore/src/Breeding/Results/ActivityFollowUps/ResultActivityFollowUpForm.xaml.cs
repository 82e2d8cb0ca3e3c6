#region Directives.
using System;
using Lanlavik.Porc.Common.Input;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Microsoft.Windows.Controls;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows.Data;
using System.Globalization;
using Visifire.Charts;
#endregion
namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
	/// <summary>interaction logic for ResultActivityFollowUpForm.xaml</summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public partial class ResultActivityFollowUpForm
	{
		#region Fields.
		#endregion

		#region Properties.
		/// <summary>
		/// Initializes module.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<ResultActivityFollowUpModule>();
		}

		/// <summary>Gets Module.</summary>
		public ResultActivityFollowUpModule Module
		{
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
			get
			{
				return (ResultActivityFollowUpModule)this.InternalModule;
			}
		}
		/// <summary>
		/// Gets a value indicating whether is scrollable default.
		/// Should be overriden to specify this value.
		/// </summary>
		/// <value><c>true</c> if this instance is scrollable default; otherwise, <c>false</c>.</value>
		public override bool IsScrollableDefault
		{
			get { return false; }
		}
		#endregion

		#region Constructor.
		/// <summary>Initializes a new instance of the <see cref="ResultActivityFollowUpForm"/> class.</summary>
		public ResultActivityFollowUpForm()
		{
			InitializeComponent();
			InitializeModule();

			// The group style is taken from the form's resources so grid groups get bold headers
			// run through ActivityFollowUpKindToStringConverter; it must be looked up after
			// InitializeComponent has loaded the resources.
			GroupStyle activityKindGrp = this.Resources["ActivityFollowUpKindGroupStyle"] as GroupStyle;
			// Clearing first keeps exactly one group style on the grid, so group headers are not
			// built from more than one style.
			this.xResultActivityFollowUpDataGrid.GroupStyle.Clear();
			this.xResultActivityFollowUpDataGrid.GroupStyle.Add(activityKindGrp);

			// The filter control binds to the module's filter, so the module must already exist
			// here; InitializeModule has to run before this line.
			this.xFilterControl.DataContext = this.Module.FilterModule;

			// Define events.
			DisplayDataModeChanged += new EventHandler<Lanlavik.ValueChangedEventArgs>(this.ResultLogBreedingOutputForm_DisplayDataModeChanged);
			// The report context needs the display mode the form opens in, so it is set once the
			// form has loaded rather than in the constructor.
			this.Loaded += new RoutedEventHandler(ResultActivityFollowUpForm_Loaded);
			this.xChartCoveringControl.xChartCovering.MouseDoubleClick += XChartCovering_MouseDoubleClick;
			this.xChartBirthControl.xChartBirth.MouseDoubleClick += XChartBirth_MouseDoubleClick;
			this.xChartLossControl.xChartLoss.MouseDoubleClick += XChartLoss_MouseDoubleClick;
			this.xChartProductionControl.xChartProduction.MouseDoubleClick += XChartProduction_MouseDoubleClick;
		}

		/// <summary>
		/// Handles the Loaded event of the ResultActivityFollowUpForm control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void ResultActivityFollowUpForm_Loaded(object sender, RoutedEventArgs e)
		{
			// Without this first call, printing before any mode change would have no report
			// context to use.
			this.SetCurrentReport(this.CurrentDisplayDataMode);
			// The handler removes itself so the report context is set only on the first load, not
			// each time the form is loaded again.
			this.Loaded -= new RoutedEventHandler(this.ResultActivityFollowUpForm_Loaded);
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the XChartCovering control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		private void XChartCovering_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// If the source of the click is a framework element
			if (e.OriginalSource is FrameworkElement)
			{
				// Initialize DataPoint
				ElementData elementData = ((FrameworkElement)e.OriginalSource).Tag as ElementData;
				// If datapoint is mpt null and the element is a datapoint
				if (elementData != null && elementData.Element != null && elementData.Element is DataPoint)
				{
					// Get the datapoint under the mouse click
					DataPoint datapoint = elementData.Element as DataPoint;
					// Show the graph result for the day
					this.Module.ShowResultGraphCommand(0, int.Parse(datapoint.XValue.ToString(), CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the XChartBirth control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		private void XChartBirth_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// If the source of the click is a framework element
			if (e.OriginalSource is FrameworkElement)
			{
				// Initialize DataPoint
				ElementData elementData = ((FrameworkElement)e.OriginalSource).Tag as ElementData;
				// If datapoint is mpt null and the element is a datapoint
				if (elementData != null && elementData.Element != null && elementData.Element is DataPoint)
				{
					// Get the datapoint under the mouse click
					DataPoint datapoint = elementData.Element as DataPoint;
					// Show the graph result for the day
					this.Module.ShowResultGraphCommand(1, int.Parse(datapoint.XValue.ToString(), CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the XChartLoss control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		private void XChartLoss_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// If the source of the click is a framework element
			if (e.OriginalSource is FrameworkElement)
			{
				// Initialize DataPoint
				ElementData elementData = ((FrameworkElement)e.OriginalSource).Tag as ElementData;
				// If datapoint is mpt null and the element is a datapoint
				if (elementData != null && elementData.Element != null && elementData.Element is DataPoint)
				{
					// Get the datapoint under the mouse click
					DataPoint datapoint = elementData.Element as DataPoint;
					// Show the graph result for the day
					this.Module.ShowResultGraphCommand(2, int.Parse(datapoint.XValue.ToString(), CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the XChartProduction control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		private void XChartProduction_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// If the source of the click is a framework element
			if (e.OriginalSource is FrameworkElement)
			{
				// Initialize DataPoint
				ElementData elementData = ((FrameworkElement)e.OriginalSource).Tag as ElementData;
				// If datapoint is mpt null and the element is a datapoint
				if (elementData != null && elementData.Element != null && elementData.Element is DataPoint)
				{
					// Get the datapoint under the mouse click
					DataPoint datapoint = elementData.Element as DataPoint;
					// Show the graph result for the day
					this.Module.ShowResultGraphCommand(3, int.Parse(datapoint.XValue.ToString(), CultureInfo.InvariantCulture));
				}
			}
		}
		#endregion

		#region Methods.
		/// <summary>
		/// Occurs when display mode change for  display data mode treatment type graph.
		/// </summary>
		private void ResultLogBreedingOutputForm_DisplayDataModeChanged(object sender, Lanlavik.ValueChangedEventArgs e)
		{
			// The report context follows the display mode: the dynamic grid report for Grid and
			// the static landscape chart report for Chart.
			this.SetCurrentReport(e.NewValue as DisplayDataMode);

			// On return to Grid the items are refreshed so the grid redraws rows that may have
			// changed while the charts were shown.
			if (e.NewValue as DisplayDataMode == PODisplayDataModesAvailables.Grid)
			{
				xResultActivityFollowUpDataGrid.Items.Refresh();
			}
		}

		/// <summary>
		/// Set the report context dynamic or statis depend on DisplayDataMode.
		/// </summary>
		/// <param name="dataMode">The data mode.</param>
		private void SetCurrentReport(DisplayDataMode dataMode)
		{
			// IsGrid is false for any mode other than Grid, including a null mode.
			this.Module.IsGrid = (dataMode == PODisplayDataModesAvailables.Grid);

			if (dataMode == PODisplayDataModesAvailables.Grid)
			{
				// The grid printout uses the current view's printer orientation, or none when no
				// view is selected.
				this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ActivityFollowUps, this.xResultActivityFollowUpDataGrid, ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.FormTitle"), (this.Module.ViewManager.CurrentView == null) ? null : (ReportSetting?)this.Module.ViewManager.CurrentView.PrinterOrientation);
			}

			// A mode that is neither Grid nor Chart leaves the report context as it was.
			if (dataMode == PODisplayDataModesAvailables.Chart)
			{
				this.Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.ActivityFollowUpsGraph, ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.FormTitle"), ReportSetting.Landscape);
			}
		}

		/// <summary>
		/// Save the current Activity Follow Ups to excel.
		/// </summary>
		public void SaveToExcelExecute()
		{
			// Export is only done from the grid; in chart mode nothing is written to Excel.
			if (this.CurrentDisplayDataMode == PODisplayDataModesAvailables.Grid)
			{
				OfficeHelper.PasteInExcelExecute(this.Module, this.xResultActivityFollowUpDataGrid);
			}
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the xResultActivityFollowUpDataGrid control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		private void xResultActivityFollowUpDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			ExtendedDataGrid dataGrid = sender as ExtendedDataGrid;
			// A double-click outside a cell, such as on a group header, leaves no current column,
			// and nothing is opened.
			if (dataGrid != null && dataGrid.CurrentCell.Column != null)
			{
				// The column's display index picks the detail: 0 is the criterion column, 1 to 12
				// the periods, then the total and the average. Moving a column changes which index
				// is passed.
				this.Module.ShowResult(dataGrid.CurrentCell.Column.DisplayIndex);
			}
		}
		#endregion
	}
}
