using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Chart of the activity follow-up: the coverings of each period.
    /// </summary>
    public partial class ChartCoveringControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartCoveringControl"/> class.
        /// </summary>
        public ChartCoveringControl()
        {
            InitializeComponent();
        }
    }
}
