using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Chart of the sow fertility analysis: the coverings' performances of each period.
    /// </summary>
    public partial class ChartSowCoveringPerformancesControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartSowCoveringPerformancesControl"/> class.
        /// </summary>
        public ChartSowCoveringPerformancesControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartSowCoveringPerformances.AxesY.Add(new Axis());
        }
    }
}
