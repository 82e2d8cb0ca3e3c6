using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Filter panel of the collective period result form (its fields are bound through FilterCollectivePeriodResultModule).
    /// </summary>
    public partial class FilterCollectivePeriodResultControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterCollectivePeriodResultControl"/> class.
        /// </summary>
        public FilterCollectivePeriodResultControl()
        {
            InitializeComponent();
        }
    }
}
