using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// The health analysis chart of the treatment analysis (xGraphTreatmentAnalysis); the result form shows it and the module prints it,
    /// with the analysis as its data context.
    /// </summary>
    public partial class GraphTreatmentAnalysisControl : UserControl
    {
        public GraphTreatmentAnalysisControl()
        {
            InitializeComponent();
        }
    }
}
