using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Chart of the body condition analysis: the values of the chosen kind at each event, by month or batch.
    /// </summary>
    public partial class ChartBodyConditionEvolutionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBodyConditionEvolutionControl"/> class.
        /// </summary>
        public ChartBodyConditionEvolutionControl()
        {
            InitializeComponent();
        }
    }
}
