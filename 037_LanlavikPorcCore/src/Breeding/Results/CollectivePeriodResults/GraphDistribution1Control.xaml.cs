using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Chart of the collective period result: distribution of the production units on the first chosen criterion.
    /// </summary>
    public partial class GraphDistribution1Control : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphDistribution1Control"/> class.
        /// </summary>
        public GraphDistribution1Control()
        {
            InitializeComponent();
        }
    }
}
