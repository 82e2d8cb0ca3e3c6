/*
 * Code-behind for a WPF filter control. When its DataContext becomes a
 * FilterPigletMortalityAnalysisModule, it gives that module's NavigationManager to the xNavigation
 * element, so the navigation part shares the module's manager.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
	public partial class FilterPigletMortalityAnalysisControl
	{
		public FilterPigletMortalityAnalysisControl()
		{
			InitializeComponent();
			DataContextChanged += FilterPigletMortalityAnalysisControl_DataContextChanged;
		}

		void FilterPigletMortalityAnalysisControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Any other DataContext, null included, leaves the manager already set on xNavigation
			// as it is.
			if (e.NewValue != null && e.NewValue is FilterPigletMortalityAnalysisModule)
			{
				xNavigation.NavigationManager = ((FilterPigletMortalityAnalysisModule)e.NewValue).NavigationManager;
			}
		}
	}
}
