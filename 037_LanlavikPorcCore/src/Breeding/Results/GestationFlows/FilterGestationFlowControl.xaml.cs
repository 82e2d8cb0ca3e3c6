/*
 * Code-behind for a WPF filter control that loads its XAML and listens for DataContext changes.
 * When the new context is a FilterGestationFlowModule, it gives that module's NavigationManager to
 * both xNavigation1 and xNavigation2, so the two share one manager.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Interaction logic for FilterGestationFlowControl.xaml
    /// </summary>
	public partial class FilterGestationFlowControl : UIControl
    {

        public FilterGestationFlowControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += FilterGestationFlowControl_DataContextChanged;
        }

        void FilterGestationFlowControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null context or one of another type is ignored, so the managers set earlier stay
            // in place.
            if (e.NewValue != null && e.NewValue is FilterGestationFlowModule)
            {
                xNavigation1.NavigationManager = ((FilterGestationFlowModule)e.NewValue).NavigationManager;
                xNavigation2.NavigationManager = ((FilterGestationFlowModule)e.NewValue).NavigationManager;
            }
        }
				
			}
}
