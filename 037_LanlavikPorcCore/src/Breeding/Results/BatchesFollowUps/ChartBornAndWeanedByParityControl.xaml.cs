using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Chart of the batches follow-up: the piglets born and weaned by parity (shown by the form, drawn again for the report's tile).
    /// </summary>
    public partial class ChartBornAndWeanedByParityControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBornAndWeanedByParityControl"/> class.
        /// </summary>
        public ChartBornAndWeanedByParityControl()
        {
            InitializeComponent();
        }
    }
}
