using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Chart of the collective period result: distribution of the production units on the second chosen criterion.
    /// </summary>
    public partial class GraphDistribution2Control : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphDistribution2Control"/> class.
        /// </summary>
        public GraphDistribution2Control()
        {
            InitializeComponent();
        }
    }
}
