using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Chart of the batches follow-up: the fertility and farrowing rates of the batches (shown by the form, drawn again for the report's tile).
    /// </summary>
    public partial class ChartFertilityAndFarrowingRateControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartFertilityAndFarrowingRateControl"/> class.
        /// </summary>
        public ChartFertilityAndFarrowingRateControl()
        {
            InitializeComponent();
        }
    }
}
