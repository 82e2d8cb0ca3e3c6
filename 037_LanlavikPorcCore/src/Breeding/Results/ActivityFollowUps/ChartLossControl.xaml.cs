using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Chart of the activity follow-up: the losses of each period.
    /// </summary>
    public partial class ChartLossControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartLossControl"/> class.
        /// </summary>
        public ChartLossControl()
        {
            InitializeComponent();
        }
    }
}
