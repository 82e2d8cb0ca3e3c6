using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// The health analysis chart of the health reason families (xGraphHealthReasonFamilies); the result form shows it and the module prints it,
    /// with the analysis as its data context.
    /// </summary>
    public partial class GraphHealthReasonFamiliesControl : UserControl
    {
        public GraphHealthReasonFamiliesControl()
        {
            InitializeComponent();
        }
    }
}
