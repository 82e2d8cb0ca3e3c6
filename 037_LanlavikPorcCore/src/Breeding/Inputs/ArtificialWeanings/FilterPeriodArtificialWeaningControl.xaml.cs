namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Windows;

    /// <summary>
    /// Interaction logic for FilterPeriodArtificialWeaningControl.xaml.
    /// </summary>
    public partial class FilterPeriodArtificialWeaningControl : UIControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterPeriodArtificialWeaningControl"/> class.
        /// </summary>
        public FilterPeriodArtificialWeaningControl()
        {
            // Builds the child controls declared in the XAML, including the date pickers, lookups
            // and buttons, so they stay null until this call has run.
            this.InitializeComponent();
        }

        #endregion
    }
}
