/*
 * Sets up the sow sheet filter control and gives the lookup field keyboard focus the first time
 * the control loads.
 */
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.SowSheets;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
	public partial class FilterSowSheetControl : UIControl
	{
		#region Constructors

		public FilterSowSheetControl()
		{
			InitializeComponent();

			this.Loaded+=new RoutedEventHandler(FilterSowSheetControl_Loaded);
		}

		private void FilterSowSheetControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Unsubscribing first makes this a one-time step, so a later Loaded event leaves focus
			// where the user put it.
			this.Loaded-=new RoutedEventHandler(FilterSowSheetControl_Loaded);
			UIFocusManager.SetFocus(xFilterSowSheetLookup);
		}

		#endregion Constructors
    }
}
