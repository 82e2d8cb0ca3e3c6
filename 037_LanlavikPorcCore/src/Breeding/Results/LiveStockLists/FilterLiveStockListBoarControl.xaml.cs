/*
 * Code-behind of a WPF user control for the boar livestock list filter. Whenever its data context
 * becomes a FilterLiveStockListBoarModule, it passes that module's navigation manager to the
 * xNavigation element.
 */
using Lanlavik.Porc.Core.Breeding.Results.LiveStockLists;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
	/// <summary>
	/// Contrôle utilisateur du filtre de la liste d'effectif des verrats
	/// </summary>
	public partial class FilterLiveStockListBoarControl : UIControl
	{
		public FilterLiveStockListBoarControl()
		{
			InitializeComponent();
			DataContextChanged += new DependencyPropertyChangedEventHandler(FilterLiveStockListBoarControl_DataContextChanged);
		}
		private void FilterLiveStockListBoarControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Any other data context, including null, leaves whatever navigation manager
			// xNavigation already had.
			if (e.NewValue != null && e.NewValue is FilterLiveStockListBoarModule)
			{
				this.xNavigation.NavigationManager = ((FilterLiveStockListBoarModule)e.NewValue).NavigationManager;
			}
		}

	}
}
