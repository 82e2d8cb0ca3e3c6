using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Chart of the sow fertility analysis: the number of coverings of each period.
    /// </summary>
    public partial class ChartSowCoveringNumberEvolutionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartSowCoveringNumberEvolutionControl"/> class.
        /// </summary>
        public ChartSowCoveringNumberEvolutionControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartSowCoveringNumberEvolution.AxesY.Add(new Axis());
        }
    }
}
