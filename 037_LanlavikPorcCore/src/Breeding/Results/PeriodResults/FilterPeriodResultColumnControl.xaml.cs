/*
 * Code-behind for a WPF UIControl whose layout comes entirely from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Interaction logic for FilterPeriodResultColumnControl.xaml
    /// </summary>
    public partial class FilterPeriodResultColumnControl : UIControl
    {
        public FilterPeriodResultColumnControl()
        {
            // Loads the XAML content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
