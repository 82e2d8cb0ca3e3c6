/*
 * Hands the navigation control the navigation manager of whichever FilterWorkSheetGiltModule
 * becomes this control's data context.
 */
using System.Windows;
using Lanlavik.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Logique d'interaction pour FilterWorkSheetGiltControl.xaml
    /// </summary>
    public partial class FilterWorkSheetGiltControl
    {
        public FilterWorkSheetGiltControl()
        {
            InitializeComponent();
            // Runs on every later data context change, so a replaced module rebinds the navigation
            // control too.
            DataContextChanged += FrameworkElement_DataContextChanged;
        }

        private void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other data context, including null, leaves the previous manager in place.
            if (e.NewValue != null && e.NewValue is FilterWorkSheetGiltModule)
            {
                xNavigation.NavigationManager = ((FilterWorkSheetGiltModule)e.NewValue).NavigationManager;
            }
        }
    }
}
