/*
 * Code-behind for a filter control: whenever its data context becomes a
 * FilterBreederPersistenceModule, it gives that module's NavigationManager to the xNavigation
 * element, so both share one navigation state.
 */
using System.Windows;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
	public partial class FilterBreederPersistenceControl
	{
		public FilterBreederPersistenceControl()
		{
			InitializeComponent();
			this.DataContextChanged += FilterBreederPersistenceControl_DataContextChanged;
		}

		private void FilterBreederPersistenceControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Null or any other context type leaves xNavigation's current manager as it is.
			if (e.NewValue != null && e.NewValue is FilterBreederPersistenceModule)
			{
				xNavigation.NavigationManager = ((FilterBreederPersistenceModule)e.NewValue).NavigationManager;
			}
		}
	}
}
