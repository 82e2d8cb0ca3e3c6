using Lanlavik.Windows;


namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
    /// <summary>
    /// Logique d'interaction pour FilterLogBreedingCoveringControl.xaml
    /// </summary>
    public partial class FilterLogBreedingCoveringControl : UIControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterLogBreedingCoveringControl"/> class.
        /// </summary>
        public FilterLogBreedingCoveringControl()
        {
            // Builds the visual tree declared in the XAML and assigns the named fields such as
            // xProductionUnitIds and xFilterLogCommandControl, so no code may touch those controls
            // before this call.
            InitializeComponent();
        }
    }
}
