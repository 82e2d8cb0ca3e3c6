using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Chart of the return analysis: the returns by parity class.
    /// </summary>
    public partial class ChartReturnByParityIntervalControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartReturnByParityIntervalControl"/> class.
        /// </summary>
        public ChartReturnByParityIntervalControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartReturnByParityInterval.AxesY.Add(new Axis());
        }
    }
}
