using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Chart of the gestation flow: the exits by week of gestation.
    /// </summary>
    public partial class ChartWeekDistributionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartWeekDistributionControl"/> class.
        /// </summary>
        public ChartWeekDistributionControl()
        {
            InitializeComponent();
        }
    }
}
