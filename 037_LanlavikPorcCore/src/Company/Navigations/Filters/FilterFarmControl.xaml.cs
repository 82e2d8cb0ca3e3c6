using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Company.Navigations.Filters
{
	/// <summary>
	/// Filter of the farm and production unit selections (its DataContext is the form's <see cref="FilterFarmModule"/>).
	/// </summary>
	public partial class FilterFarmControl : UIControl
	{
		/// <summary>
		/// Initializes a new instance of the FilterFarmControl class.
		/// </summary>
		public FilterFarmControl()
		{
			InitializeComponent();
		}
	}
}
