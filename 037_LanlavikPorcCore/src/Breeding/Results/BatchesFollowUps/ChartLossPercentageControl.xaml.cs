using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Chart of the batches follow-up: the losses, in percent (shown by the form, drawn again for the report's tile).
    /// </summary>
    public partial class ChartLossPercentageControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartLossPercentageControl"/> class.
        /// </summary>
        public ChartLossPercentageControl()
        {
            InitializeComponent();
        }
    }
}
