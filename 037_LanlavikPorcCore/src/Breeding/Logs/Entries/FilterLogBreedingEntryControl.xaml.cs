namespace Lanlavik.Porc.Core.Breeding.Logs.Entries {
    using Lanlavik.Porc.Core.Common.Controls;
    using Genetic;

    /// <summary>
    /// Filter panel for the breeding entry log.
    /// </summary>
    public partial class FilterLogBreedingEntryControl : Lanlavik.Windows.UIControl {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FilterLogBreedingEntryControl() {
            // Loads the XAML layout and assigns the named fields such as xDateFrom and
            // xSowsGroups; without this call they stay null and any access to them throws.
            this.InitializeComponent();
        }
    }
}
