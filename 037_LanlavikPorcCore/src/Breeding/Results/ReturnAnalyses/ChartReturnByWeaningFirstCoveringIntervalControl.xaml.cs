using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Chart of the return analysis: the returns by weaning to first covering interval.
    /// </summary>
    public partial class ChartReturnByWeaningFirstCoveringIntervalControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartReturnByWeaningFirstCoveringIntervalControl"/> class.
        /// </summary>
        public ChartReturnByWeaningFirstCoveringIntervalControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartReturnByWeaningFirstCoveringInterval.AxesY.Add(new Axis());
        }
    }
}
