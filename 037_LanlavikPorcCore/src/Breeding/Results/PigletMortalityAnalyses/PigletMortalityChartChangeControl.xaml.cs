using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Chart of the piglet mortality analysis: the change of the deaths over the periods or batches.
    /// </summary>
    public partial class ChartChangeControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartChangeControl"/> class.
        /// </summary>
        public ChartChangeControl()
        {
            InitializeComponent();
        }
    }
}
