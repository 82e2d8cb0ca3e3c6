/*
 * Code-behind for the livestock inventory filter control. Whenever the data context becomes a
 * FilterLivestockInventoryModule, it hands that module's NavigationManager to the xNavigation
 * element, so the control and the module share one navigation manager.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik;
using Lanlavik.Rights;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
	/// <summary>
	/// Interaction logic for FilterLivestockInventoryControl.xaml
	/// </summary>
	public partial class FilterLivestockInventoryControl
	{
		public FilterLivestockInventoryControl()
		{
			InitializeComponent();

			// The handler is attached after InitializeComponent, so xNavigation already exists
			// when the first data context arrives.
			this.DataContextChanged += new DependencyPropertyChangedEventHandler(FilterLivestockInventoryControl_DataContextChanged);
		}

		private void FilterLivestockInventoryControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// A null data context or one of any other type leaves xNavigation's current manager as
			// it is.
			if (e.NewValue != null && e.NewValue is FilterLivestockInventoryModule)
			{
				this.xNavigation.NavigationManager = (e.NewValue as FilterLivestockInventoryModule).NavigationManager;
			}
		}
	}
}
