using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Chart of the piglet mortality analysis: the deaths by age group.
    /// </summary>
    public partial class ChartAgeDistributionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartAgeDistributionControl"/> class.
        /// </summary>
        public ChartAgeDistributionControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartAgeDistribution.AxesY.Add(new Axis());
        }
    }
}
