using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Chart of the return analysis: the returns by interval between coverings.
    /// </summary>
    public partial class ChartReturnByIntervalControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartReturnByIntervalControl"/> class.
        /// </summary>
        public ChartReturnByIntervalControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartReturnByInterval.AxesY.Add(new Axis());
        }
    }
}
