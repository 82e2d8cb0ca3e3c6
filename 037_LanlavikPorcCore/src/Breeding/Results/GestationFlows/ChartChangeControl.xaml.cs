using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Chart of the gestation flow: the exits of each covering group.
    /// </summary>
    public partial class ChartChangeControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartChangeControl"/> class.
        /// </summary>
        public ChartChangeControl()
        {
            InitializeComponent();
        }
    }
}
