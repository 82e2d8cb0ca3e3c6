/*
 * Hands the navigation manager of a FilterWorkSheetBreedingCoveringModule data context to both
 * navigation elements, so they share one manager.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    using System.Windows;
    using Lanlavik.Windows;

    public partial class FilterWorkSheetBreedingCoveringControl : UIControl
    {
        public FilterWorkSheetBreedingCoveringControl()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent so the named navigation elements already exist
            // when the handler runs.
            DataContextChanged += new DependencyPropertyChangedEventHandler(FrameworkElement_DataContextChanged);
        }

        private void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other data context, including null, leaves both managers as they were.
            if (e.NewValue != null && e.NewValue is FilterWorkSheetBreedingCoveringModule)
            {
                xNavigation.NavigationManager = ((FilterWorkSheetBreedingCoveringModule)e.NewValue).NavigationManager;
                xNavigation2.NavigationManager = ((FilterWorkSheetBreedingCoveringModule)e.NewValue).NavigationManager;
            }
        }
    }
}
