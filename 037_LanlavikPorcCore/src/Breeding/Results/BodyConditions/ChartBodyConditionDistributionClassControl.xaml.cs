using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Chart of the body condition analysis: the sows of each class of the chosen kind and event.
    /// </summary>
    public partial class ChartBodyConditionDistributionClassControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBodyConditionDistributionClassControl"/> class.
        /// </summary>
        public ChartBodyConditionDistributionClassControl()
        {
            InitializeComponent();
        }
    }
}
