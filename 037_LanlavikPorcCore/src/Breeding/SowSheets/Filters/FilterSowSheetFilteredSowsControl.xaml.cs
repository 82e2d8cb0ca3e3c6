using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
    /// <summary>
    /// Interaction logic for FilterSowSheetFilteredSowsControl.xaml
    /// </summary>
    public partial class FilterSowSheetFilteredSowsControl : Lanlavik.Windows.UIControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public FilterSowSheetFilteredSowsControl()
        {
            // Loads the XAML, which creates the grid and its named columns; the x:Name fields stay
            // null until this call, so any setup must come after it.
            InitializeComponent();
        }
    }
}
