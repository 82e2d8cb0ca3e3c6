using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Chart of the sow fertility analysis: the evolution of the fertility rate over the periods.
    /// </summary>
    public partial class ChartSowFertilityRateEvolutionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartSowFertilityRateEvolutionControl"/> class.
        /// </summary>
        public ChartSowFertilityRateEvolutionControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartFertilityRateEvolution.AxesY.Add(new Axis());
        }
    }
}
