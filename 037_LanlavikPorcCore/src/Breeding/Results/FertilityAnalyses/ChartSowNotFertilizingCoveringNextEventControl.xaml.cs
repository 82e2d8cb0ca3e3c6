using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Chart of the sow fertility analysis: what followed the coverings that did not fertilize.
    /// </summary>
    public partial class ChartSowNotFertilizingCoveringNextEventControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartSowNotFertilizingCoveringNextEventControl"/> class.
        /// </summary>
        public ChartSowNotFertilizingCoveringNextEventControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartSowNotFertilizingCoveringNextEvent.AxesY.Add(new Axis());
        }
    }
}
