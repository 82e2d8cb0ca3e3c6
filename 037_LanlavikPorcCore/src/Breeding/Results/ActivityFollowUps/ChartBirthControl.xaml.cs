using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Chart of the activity follow-up: the farrowings of each period.
    /// </summary>
    public partial class ChartBirthControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBirthControl"/> class.
        /// </summary>
        public ChartBirthControl()
        {
            InitializeComponent();
        }
    }
}
