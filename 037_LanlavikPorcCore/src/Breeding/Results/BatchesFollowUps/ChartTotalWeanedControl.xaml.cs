using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Chart of the batches follow-up: the piglets weaned (shown by the form, drawn again for the report's tile).
    /// </summary>
    public partial class ChartTotalWeanedControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartTotalWeanedControl"/> class.
        /// </summary>
        public ChartTotalWeanedControl()
        {
            InitializeComponent();
        }
    }
}
