using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Chart of the piglet mortality analysis: the deaths by parity.
    /// </summary>
    public partial class ChartParityDistributionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartParityDistributionControl"/> class.
        /// </summary>
        public ChartParityDistributionControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartParityDistribution.AxesY.Add(new Axis());
        }
    }
}
