using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Filter panel of the sow fertility analysis form (its fields are bound through FilterSowFertilityAnalysisModule).
    /// </summary>
    public partial class FilterSowFertilityAnalysisControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterSowFertilityAnalysisControl"/> class.
        /// </summary>
        public FilterSowFertilityAnalysisControl()
        {
            InitializeComponent();
        }
    }
}
