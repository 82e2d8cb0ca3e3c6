using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Chart of the gestation flow: the exits by parity.
    /// </summary>
    public partial class ChartParityDistributionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartParityDistributionControl"/> class.
        /// </summary>
        public ChartParityDistributionControl()
        {
            InitializeComponent();
        }
    }
}
