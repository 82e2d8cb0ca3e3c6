using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Chart of the body condition analysis: the chosen performance criterion by class.
    /// </summary>
    public partial class ChartBodyConditionPerformanceControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBodyConditionPerformanceControl"/> class.
        /// </summary>
        public ChartBodyConditionPerformanceControl()
        {
            InitializeComponent();
        }
    }
}
