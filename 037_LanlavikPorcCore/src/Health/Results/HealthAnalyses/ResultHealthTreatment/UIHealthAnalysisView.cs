using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
    /// <summary>
    /// Represents a UIHealthAnalysisView.
    /// </summary>
    /// <seealso cref="Lanlavik.Windows.Data.EntityViewBase&lt;Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment.UIHealthAnalysis&gt;" />
    public partial class UIHealthAnalysisView : EntityViewBase<UIHealthAnalysis>
    {
    }
}
