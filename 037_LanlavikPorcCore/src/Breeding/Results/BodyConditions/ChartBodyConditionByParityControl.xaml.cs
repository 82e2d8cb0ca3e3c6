using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Chart of the body condition analysis: the values of the chosen kind and event by parity.
    /// </summary>
    public partial class ChartBodyConditionByParityControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBodyConditionByParityControl"/> class.
        /// </summary>
        public ChartBodyConditionByParityControl()
        {
            InitializeComponent();
        }
    }
}
