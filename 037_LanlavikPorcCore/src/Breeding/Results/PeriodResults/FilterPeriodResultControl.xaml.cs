/*
 * Code-behind for another WPF UIControl whose content is all defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Interaction logic for FilterPeriodResultControl.xaml
    /// </summary>
    public partial class FilterPeriodResultControl : UIControl
    {
        public FilterPeriodResultControl()
        {
            // Builds the element tree from markup; any later use of it depends on this.
            InitializeComponent();
        }
    }
}
