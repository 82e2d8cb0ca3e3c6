using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// The health analysis chart of the health reasons (xGraphHealthReasons); the result form shows it and the module prints it,
    /// with the analysis as its data context.
    /// </summary>
    public partial class GraphHealthReasonsControl : UserControl
    {
        public GraphHealthReasonsControl()
        {
            InitializeComponent();
        }
    }
}
