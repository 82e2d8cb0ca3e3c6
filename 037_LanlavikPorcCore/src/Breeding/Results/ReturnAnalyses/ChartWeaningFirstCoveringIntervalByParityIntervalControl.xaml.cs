using System.Windows.Controls;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Chart of the return analysis: the weaning to first covering interval by parity class.
    /// </summary>
    public partial class ChartWeaningFirstCoveringIntervalByParityIntervalControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartWeaningFirstCoveringIntervalByParityIntervalControl"/> class.
        /// </summary>
        public ChartWeaningFirstCoveringIntervalByParityIntervalControl()
        {
            InitializeComponent();
            // The form sets the minimum of the chart's first Y axis.
            xChartWeaningFirstCoveringIntervalByParityInterval.AxesY.Add(new Axis());
        }
    }
}
