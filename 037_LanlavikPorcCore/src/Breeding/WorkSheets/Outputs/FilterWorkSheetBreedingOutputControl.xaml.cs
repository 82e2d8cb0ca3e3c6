using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
    /// <summary>
    /// Interaction logic for FilterWorkSheetBreedingOutputControl.xaml
    /// </summary>
    public partial class FilterWorkSheetBreedingOutputControl : Lanlavik.Windows.UIControl
    {
        public FilterWorkSheetBreedingOutputControl()
        {
            this.InitializeComponent();
            // The navigation control gets its manager from the module, so it is wired again each
            // time the data context is replaced.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.FrameworkElement_DataContextChanged);
        }

        /// <summary>
        /// Permet de binder le Navigation sur la UIPropertyField du module
        /// </summary>
        /// <param name="sender">L'émetteur</param>
        /// <param name="e">Les données associées à l'événement</param>
        private void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other data context leaves the navigation manager it already had; a null context
            // never clears it.
            if (e.NewValue != null && e.NewValue is FilterWorkSheetBreedingOutputModule)
            {
                this.xNavigation.NavigationManager = ((FilterWorkSheetBreedingOutputModule)e.NewValue).NavigationManager;
            }
        }
    }
}
