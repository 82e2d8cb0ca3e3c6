using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Chart of the collective period result: change of the chosen criterion between the period N-1 and the period N.
    /// </summary>
    public partial class GraphChangeControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphChangeControl"/> class.
        /// </summary>
        public GraphChangeControl()
        {
            InitializeComponent();
        }
    }
}
