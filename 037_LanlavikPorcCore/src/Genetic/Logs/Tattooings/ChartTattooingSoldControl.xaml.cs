using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// The tattooing log's chart of the tattooings by sold (xChartTattooingSold); the result form shows it and the
    /// module prints it, both with the module as its data context.
    /// </summary>
    public partial class ChartTattooingSoldControl : UserControl
    {
        public ChartTattooingSoldControl()
        {
            InitializeComponent();
        }
    }
}
