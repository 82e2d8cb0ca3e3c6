using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Chart of the activity follow-up: the weanings of each period.
    /// </summary>
    public partial class ChartProductionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartProductionControl"/> class.
        /// </summary>
        public ChartProductionControl()
        {
            InitializeComponent();
        }
    }
}
