namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for FilterLogBreedingFarrowingControl.xaml.<br />
    /// </summary>
    public partial class FilterLogBreedingFarrowingControl : Lanlavik.Windows.UIControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterLogBreedingFarrowingControl"/> class.<br />
        /// </summary>
        public FilterLogBreedingFarrowingControl()
        {
            // Loads the XAML layout and assigns the named fields such as xDateFrom and
            // xFilterLogCommandControl; they stay null until this call returns.
            InitializeComponent();
        }
    }
}
