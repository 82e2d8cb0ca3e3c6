using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Chart of the gestation flow: the exits by kind.
    /// </summary>
    public partial class ChartDistributionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDistributionControl"/> class.
        /// </summary>
        public ChartDistributionControl()
        {
            InitializeComponent();
        }
    }
}
