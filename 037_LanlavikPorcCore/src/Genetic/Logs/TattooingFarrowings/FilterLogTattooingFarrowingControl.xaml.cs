using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    /// <summary>
    /// Interaction logic for FilterLogTattooingFarrowingControl.xaml
    /// </summary>
    public partial class FilterLogTattooingFarrowingControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FilterLogTattooingFarrowingControl()
        {
            // Must run first: it builds the XAML-named lookups and pickers, which stay null until
            // it has run.
            InitializeComponent();
        }
    }
}
