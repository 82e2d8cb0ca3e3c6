/*
 * Code-behind for the ultrasonography work-sheet filter control. Whenever the data context becomes
 * a FilterWorkSheetBreedingUltrasonographyModule, the control hands that module's navigation
 * manager to both of its navigation elements.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    public partial class FilterWorkSheetBreedingUltrasonographyControl : UIControl
    {
        public FilterWorkSheetBreedingUltrasonographyControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.FrameworkElement_DataContextChanged;
        }

        private void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null && e.NewValue is FilterWorkSheetBreedingUltrasonographyModule)
            {
                // Both navigation elements get the same manager, so they show one shared
                // production unit. A context of any other type leaves the managers already
                // assigned in place.
                this.xNavigation.NavigationManager = ((FilterWorkSheetBreedingUltrasonographyModule)e.NewValue).NavigationManager;
                this.xNavigation2.NavigationManager = ((FilterWorkSheetBreedingUltrasonographyModule)e.NewValue).NavigationManager;
            }
        }
    }
}
