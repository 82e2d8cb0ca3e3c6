using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
	public partial class UIHealthAnalysisView : EntityViewBase<UIHealthAnalysis>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIHealthAnalysis,UIHealthAnalysisView> UIHealthAnalysisViewInstance = new EntityInstanceProperty<UIHealthAnalysis,UIHealthAnalysisView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,TreatmentKindAnalysis,TreatmentKindAnalysisView> TreatmentKindsSelectedPeriodGraphProperty = new EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,TreatmentKindAnalysis,TreatmentKindAnalysisView>("TreatmentKindsSelectedPeriodGraph");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,TreatmentKindAnalysis,TreatmentKindAnalysisView> TreatmentKindsPreviousPeriodGraphProperty = new EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,TreatmentKindAnalysis,TreatmentKindAnalysisView>("TreatmentKindsPreviousPeriodGraph");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,UITherapeuticClassGraph,UITherapeuticClassGraphView> TherapeuticClassesGraphProperty = new EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,UITherapeuticClassGraph,UITherapeuticClassGraphView>("TherapeuticClassesGraph");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,UIHealthReasonFamilyGraph,UIHealthReasonFamilyGraphView> HealthReasonFamiliesGraphProperty = new EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,UIHealthReasonFamilyGraph,UIHealthReasonFamilyGraphView>("HealthReasonFamiliesGraph");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,UIHealthReasonGraph,UIHealthReasonGraphView> HealthReasonsGraphProperty = new EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,UIHealthReasonGraph,UIHealthReasonGraphView>("HealthReasonsGraph");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,UITreatmentAnalysisGraph,UITreatmentAnalysisGraphView> TreatmentAnalysesGraphProperty = new EntityListProperty<UIHealthAnalysis,UIHealthAnalysisView,UITreatmentAnalysisGraph,UITreatmentAnalysisGraphView>("TreatmentAnalysesGraph");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<TreatmentKindAnalysisView> TreatmentKindsSelectedPeriodGraph => GetValue(TreatmentKindsSelectedPeriodGraphProperty);
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<TreatmentKindAnalysisView> TreatmentKindsPreviousPeriodGraph => GetValue(TreatmentKindsPreviousPeriodGraphProperty);
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<UITherapeuticClassGraphView> TherapeuticClassesGraph => GetValue(TherapeuticClassesGraphProperty);
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<UIHealthReasonFamilyGraphView> HealthReasonFamiliesGraph => GetValue(HealthReasonFamiliesGraphProperty);
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<UIHealthReasonGraphView> HealthReasonsGraph => GetValue(HealthReasonsGraphProperty);
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<UITreatmentAnalysisGraphView> TreatmentAnalysesGraph => GetValue(TreatmentAnalysesGraphProperty);
    }
}
