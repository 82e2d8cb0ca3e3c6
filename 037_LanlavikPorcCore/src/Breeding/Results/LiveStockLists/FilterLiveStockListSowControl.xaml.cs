/*
 * Code-behind for the sow filter control. It hands the module's navigation manager to the embedded
 * navigation control each time the data context becomes a FilterLiveStockListSowModule.
 */
using Lanlavik.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    /// <summary>
    /// Interaction logic for FilterLiveStockListSowControl.xaml
    /// </summary>
    public partial class FilterLiveStockListSowControl
    {
        public FilterLiveStockListSowControl()
        {
            InitializeComponent();

            // Subscribing in the constructor catches every later DataContext assignment, including
            // the first one made by binding.
            DataContextChanged += FilterLiveStockListSowControl_DataContextChanged;
        }

        /// <summary>
        /// Intialisation du controle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterLiveStockListSowControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Null or any other data context type is ignored, so the navigation control keeps
            // whatever manager it already had.
            if (e.NewValue != null && e.NewValue is FilterLiveStockListSowModule)
            {
                // Navigation par defaut
                xNavigation.NavigationManager = ((FilterLiveStockListSowModule)e.NewValue).NavigationManager;
            }
        }
    }
}
