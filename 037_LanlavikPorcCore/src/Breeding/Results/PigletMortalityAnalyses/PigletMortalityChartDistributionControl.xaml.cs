using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Chart of the piglet mortality analysis: the deaths by cause.
    /// </summary>
    public partial class ChartDistributionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDistributionControl"/> class.
        /// </summary>
        public ChartDistributionControl()
        {
            InitializeComponent();
        }
    }
}
