using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
	public class UIBodyConditionAnalysisView : EntityViewBase<UIBodyConditionAnalysis>
	{
		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool> TotalChangedProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool>("TotalChanged");


		public bool TotalChanged
		{
			get { return this.GetValue<bool>(TotalChangedProperty); }
			set { this.SetValue(TotalChangedProperty, value); }
		}

		#region generated code
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView> UIBodyConditionAnalysisViewInstance = new EntityInstanceProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetail, BodyConditionDetailView> DetailsProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetail, BodyConditionDetailView>("Details");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView> AverageParityCriterionProperty = new EntityReferenceProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView>("AverageParityCriterion");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView> AverageCareerCriterionProperty = new EntityReferenceProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView>("AverageCareerCriterion");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionValue, BodyConditionValueView> AverageBodyConditionsProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionValue, BodyConditionValueView>("AverageBodyConditions");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, decimal?[]> AverageBodyConditionGainLossProperty = new EntityValueProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, decimal?[]>("AverageBodyConditionGainLoss");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView> AnalysisClassesSummaryProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionClassesSummary, UIBodyConditionClassesSummaryView>("AnalysisClassesSummary");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView> AnalysisEvolutionSummaryProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView>("AnalysisEvolutionSummary");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> DistributionGraphsProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("DistributionGraphs");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> ByParityGraphsProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("ByParityGraphs");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> PerformanceGraphsProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("PerformanceGraphs");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> EvolutionGraphEntrysProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("EvolutionGraphEntrys");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> EvolutionGraphCoveringsProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("EvolutionGraphCoverings");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> EvolutionGraphEarlyPregnanciesProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("EvolutionGraphEarlyPregnancies");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> EvolutionGraphPregnanciesProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("EvolutionGraphPregnancies");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> EvolutionGraphFarrowingsProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("EvolutionGraphFarrowings");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView> EvolutionGraphWeaningsProperty = new EntityListProperty<UIBodyConditionAnalysis, UIBodyConditionAnalysisView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph, BodyConditionGraphView>("EvolutionGraphWeanings");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionDetailView> Details
		{
			get { return this.GetValue<ListView<BodyConditionDetailView>>(DetailsProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public SowCareerResultCriterionView AverageParityCriterion
		{
			get { return this.GetValue<SowCareerResultCriterionView>(AverageParityCriterionProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public SowCareerResultCriterionView AverageCareerCriterion
		{
			get { return this.GetValue<SowCareerResultCriterionView>(AverageCareerCriterionProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionValueView> AverageBodyConditions
		{
			get { return this.GetValue<ListView<BodyConditionValueView>>(AverageBodyConditionsProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal?[] AverageBodyConditionGainLoss
		{
			get { return this.GetValue<decimal?[]>(AverageBodyConditionGainLossProperty); }
			set { this.SetValue<decimal?[]>(AverageBodyConditionGainLossProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<UIBodyConditionClassesSummaryView> AnalysisClassesSummary
		{
			get { return this.GetValue<ListView<UIBodyConditionClassesSummaryView>>(AnalysisClassesSummaryProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<UIBodyConditionEvolutionSummaryView> AnalysisEvolutionSummary
		{
			get { return this.GetValue<ListView<UIBodyConditionEvolutionSummaryView>>(AnalysisEvolutionSummaryProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> DistributionGraphs
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(DistributionGraphsProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> ByParityGraphs
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(ByParityGraphsProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> PerformanceGraphs
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(PerformanceGraphsProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> EvolutionGraphEntrys
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(EvolutionGraphEntrysProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> EvolutionGraphCoverings
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(EvolutionGraphCoveringsProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> EvolutionGraphEarlyPregnancies
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(EvolutionGraphEarlyPregnanciesProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> EvolutionGraphPregnancies
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(EvolutionGraphPregnanciesProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> EvolutionGraphFarrowings
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(EvolutionGraphFarrowingsProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BodyConditionGraphView> EvolutionGraphWeanings
		{
			get { return this.GetValue<ListView<BodyConditionGraphView>>(EvolutionGraphWeaningsProperty); }
		}
		#endregion

		[DependOn("TotalChanged")]
		public decimal? AverageBackfatThicknessEntryValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.BackfatThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Entry); } }
		[DependOn("TotalChanged")]
		public decimal? AverageMuscleThicknessEntryValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.MuscleThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Entry); } }
		[DependOn("TotalChanged")]
		public decimal? AverageNoteEntryValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Note, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Entry); } }
		[DependOn("TotalChanged")]
		public decimal? AverageWeightEntryValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Weight, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Entry); } }

		[DependOn("TotalChanged")]
		public decimal? AverageBackfatThicknessCoveringValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.BackfatThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Service); } }
		[DependOn("TotalChanged")]
		public decimal? AverageMuscleThicknessCoveringValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.MuscleThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Service); } }
		[DependOn("TotalChanged")]
		public decimal? AverageNoteCoveringValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Note, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Service); } }
		[DependOn("TotalChanged")]
		public decimal? AverageWeightCoveringValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Weight, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Service); } }

		[DependOn("TotalChanged")]
		public decimal? AverageBackfatThicknessEarlyPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.BackfatThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.EarlyPregnancy); } }

		[DependOn("TotalChanged")]
		public decimal? AverageMuscleThicknessEarlyPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.MuscleThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.EarlyPregnancy); } }

		[DependOn("TotalChanged")]
		public decimal? AverageNoteEarlyPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Note, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.EarlyPregnancy); } }

		[DependOn("TotalChanged")]
		public decimal? AverageWeightEarlyPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Weight, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.EarlyPregnancy); } }

		[DependOn("TotalChanged")]
		public decimal? AverageBackfatThicknessPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.BackfatThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Pregnancy); } }

		[DependOn("TotalChanged")]
		public decimal? AverageMuscleThicknessPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.MuscleThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Pregnancy); } }

		[DependOn("TotalChanged")]
		public decimal? AverageNotePregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Note, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Pregnancy); } }

		[DependOn("TotalChanged")]
		public decimal? AverageWeightPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Weight, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Pregnancy); } }

		[DependOn("TotalChanged")]
		public decimal? AverageBackfatThicknessFarrowingValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.BackfatThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Farrowing); } }

		[DependOn("TotalChanged")]
		public decimal? AverageMuscleThicknessFarrowingValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.MuscleThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Farrowing); } }

		[DependOn("TotalChanged")]
		public decimal? AverageNoteFarrowingValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Note, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Farrowing); } }

		[DependOn("TotalChanged")]
		public decimal? AverageWeightFarrowingValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Weight, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Farrowing); } }

		[DependOn("TotalChanged")]
		public decimal? AverageBackfatThicknessWeaningValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.BackfatThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Weaning); } }

		[DependOn("TotalChanged")]
		public decimal? AverageMuscleThicknessWeaningValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.MuscleThickness, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Weaning); } }

		[DependOn("TotalChanged")]
		public decimal? AverageNoteWeaningValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Note, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Weaning); } }

		[DependOn("TotalChanged")]
		public decimal? AverageWeightWeaningValue { get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKind.Weight, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionEvent.Weaning); } }


		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionDistributionClassXAxisLegendProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionDistributionClassXAxisLegend");

		public string ChartBodyConditionDistributionClassXAxisLegend
		{
			get { return this.GetValue<string>(ChartBodyConditionDistributionClassXAxisLegendProperty); }
			set { this.SetValue(ChartBodyConditionDistributionClassXAxisLegendProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionByParitySerie1AxisYMaxScaleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionByParitySerie1AxisYMaxScale");

		public int ChartBodyConditionByParitySerie1AxisYMaxScale
		{
			get { return this.GetValue<int>(ChartBodyConditionByParitySerie1AxisYMaxScaleProperty); }
			set { this.SetValue(ChartBodyConditionByParitySerie1AxisYMaxScaleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionByParitySerie2AxisYMaxScaleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionByParitySerie2AxisYMaxScale");

		public int ChartBodyConditionByParitySerie2AxisYMaxScale
		{
			get { return this.GetValue<int>(ChartBodyConditionByParitySerie2AxisYMaxScaleProperty); }
			set { this.SetValue(ChartBodyConditionByParitySerie2AxisYMaxScaleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionByParitySerie2AxisYIntervalProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionByParitySerie2AxisYInterval");

		public int ChartBodyConditionByParitySerie2AxisYInterval
		{
			get { return this.GetValue<int>(ChartBodyConditionByParitySerie2AxisYIntervalProperty); }
			set { this.SetValue(ChartBodyConditionByParitySerie2AxisYIntervalProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionByParitySerie2YAxisLegendProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionByParitySerie2YAxisLegend");

		public string ChartBodyConditionByParitySerie2YAxisLegend
		{
			get { return this.GetValue<string>(ChartBodyConditionByParitySerie2YAxisLegendProperty); }
			set { this.SetValue(ChartBodyConditionByParitySerie2YAxisLegendProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionPerformanceXAxisLegendProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionPerformanceXAxisLegend");

		public string ChartBodyConditionPerformanceXAxisLegend
		{
			get { return this.GetValue<string>(ChartBodyConditionPerformanceXAxisLegendProperty); }
			set { this.SetValue(ChartBodyConditionPerformanceXAxisLegendProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionPerformanceAxeY2TitleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionPerformanceAxeY2Title");

		public string ChartBodyConditionPerformanceAxeY2Title
		{
			get { return this.GetValue<string>(ChartBodyConditionPerformanceAxeY2TitleProperty); }
			set { this.SetValue(ChartBodyConditionPerformanceAxeY2TitleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionPerformanceSerie1AxisYMinScaleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionPerformanceSerie1AxisYMinScale");

		public int ChartBodyConditionPerformanceSerie1AxisYMinScale
		{
			get { return this.GetValue<int>(ChartBodyConditionPerformanceSerie1AxisYMinScaleProperty); }
			set { this.SetValue(ChartBodyConditionPerformanceSerie1AxisYMinScaleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionPerformanceSerie1AxisYMaxScaleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionPerformanceSerie1AxisYMaxScale");

		public int ChartBodyConditionPerformanceSerie1AxisYMaxScale
		{
			get { return this.GetValue<int>(ChartBodyConditionPerformanceSerie1AxisYMaxScaleProperty); }
			set { this.SetValue(ChartBodyConditionPerformanceSerie1AxisYMaxScaleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionPerformanceSerie2AxisYMaxScaleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionPerformanceSerie2AxisYMaxScale");

		public int ChartBodyConditionPerformanceSerie2AxisYMaxScale
		{
			get { return this.GetValue<int>(ChartBodyConditionPerformanceSerie2AxisYMaxScaleProperty); }
			set { this.SetValue(ChartBodyConditionPerformanceSerie2AxisYMaxScaleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionPerformanceSerie2AxisYIntervalProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionPerformanceSerie2AxisYInterval");

		public int ChartBodyConditionPerformanceSerie2AxisYInterval
		{
			get { return this.GetValue<int>(ChartBodyConditionPerformanceSerie2AxisYIntervalProperty); }
			set { this.SetValue(ChartBodyConditionPerformanceSerie2AxisYIntervalProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool> ChartBodyConditionEvolutionSerie1EnabledProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool>("ChartBodyConditionEvolutionSerie1Enabled");

		public bool ChartBodyConditionEvolutionSerie1Enabled
		{
			get { return this.GetValue<bool>(ChartBodyConditionEvolutionSerie1EnabledProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie1EnabledProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool> ChartBodyConditionEvolutionSerie2EnabledProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool>("ChartBodyConditionEvolutionSerie2Enabled");

		public bool ChartBodyConditionEvolutionSerie2Enabled
		{
			get { return this.GetValue<bool>(ChartBodyConditionEvolutionSerie2EnabledProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie2EnabledProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool> ChartBodyConditionEvolutionSerie3EnabledProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool>("ChartBodyConditionEvolutionSerie3Enabled");

		public bool ChartBodyConditionEvolutionSerie3Enabled
		{
			get { return this.GetValue<bool>(ChartBodyConditionEvolutionSerie3EnabledProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie3EnabledProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool> ChartBodyConditionEvolutionSerie4EnabledProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool>("ChartBodyConditionEvolutionSerie4Enabled");

		public bool ChartBodyConditionEvolutionSerie4Enabled
		{
			get { return this.GetValue<bool>(ChartBodyConditionEvolutionSerie4EnabledProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie4EnabledProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool> ChartBodyConditionEvolutionSerie5EnabledProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool>("ChartBodyConditionEvolutionSerie5Enabled");

		public bool ChartBodyConditionEvolutionSerie5Enabled
		{
			get { return this.GetValue<bool>(ChartBodyConditionEvolutionSerie5EnabledProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie5EnabledProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool> ChartBodyConditionEvolutionSerie6EnabledProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, bool>("ChartBodyConditionEvolutionSerie6Enabled");

		public bool ChartBodyConditionEvolutionSerie6Enabled
		{
			get { return this.GetValue<bool>(ChartBodyConditionEvolutionSerie6EnabledProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie6EnabledProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionEvolutionChartXAxisTitleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionEvolutionChartXAxisTitle");

		public string ChartBodyConditionEvolutionChartXAxisTitle
		{
			get { return this.GetValue<string>(ChartBodyConditionEvolutionChartXAxisTitleProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionChartXAxisTitleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionEvolutionAxisYMinScaleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionEvolutionAxisYMinScale");

		public int ChartBodyConditionEvolutionAxisYMinScale
		{
			get { return this.GetValue<int>(ChartBodyConditionEvolutionAxisYMinScaleProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionAxisYMinScaleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionEvolutionAxisYMaxScaleProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionEvolutionAxisYMaxScale");

		public int ChartBodyConditionEvolutionAxisYMaxScale
		{
			get { return this.GetValue<int>(ChartBodyConditionEvolutionAxisYMaxScaleProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionAxisYMaxScaleProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int> ChartBodyConditionAxisYIntervalProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, int>("ChartBodyConditionAxisYInterval");

		public int ChartBodyConditionAxisYInterval
		{
			get { return this.GetValue<int>(ChartBodyConditionAxisYIntervalProperty); }
			set { this.SetValue(ChartBodyConditionAxisYIntervalProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> BodyConditionEvolutionChartYAxisLegendProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("BodyConditionEvolutionChartYAxisLegend");

		public string BodyConditionEvolutionChartYAxisLegend
		{
			get { return this.GetValue<string>(BodyConditionEvolutionChartYAxisLegendProperty); }
			set { this.SetValue(BodyConditionEvolutionChartYAxisLegendProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionEvolutionSerie1LegendTextProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionEvolutionSerie1LegendText");

		public string ChartBodyConditionEvolutionSerie1LegendText
		{
			get { return this.GetValue<string>(ChartBodyConditionEvolutionSerie1LegendTextProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie1LegendTextProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionEvolutionSerie2LegendTextProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionEvolutionSerie2LegendText");

		public string ChartBodyConditionEvolutionSerie2LegendText
		{
			get { return this.GetValue<string>(ChartBodyConditionEvolutionSerie2LegendTextProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie2LegendTextProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionEvolutionSerie3LegendTextProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionEvolutionSerie3LegendText");

		public string ChartBodyConditionEvolutionSerie3LegendText
		{
			get { return this.GetValue<string>(ChartBodyConditionEvolutionSerie3LegendTextProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie3LegendTextProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionEvolutionSerie4LegendTextProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionEvolutionSerie4LegendText");

		public string ChartBodyConditionEvolutionSerie4LegendText
		{
			get { return this.GetValue<string>(ChartBodyConditionEvolutionSerie4LegendTextProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie4LegendTextProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionEvolutionSerie5LegendTextProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionEvolutionSerie5LegendText");

		public string ChartBodyConditionEvolutionSerie5LegendText
		{
			get { return this.GetValue<string>(ChartBodyConditionEvolutionSerie5LegendTextProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie5LegendTextProperty, value); }
		}

		public static readonly ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string> ChartBodyConditionEvolutionSerie6LegendTextProperty = new ViewBase<UIBodyConditionAnalysis>.ViewValueProperty<UIBodyConditionAnalysisView, string>("ChartBodyConditionEvolutionSerie6LegendText");

		public string ChartBodyConditionEvolutionSerie6LegendText
		{
			get { return this.GetValue<string>(ChartBodyConditionEvolutionSerie6LegendTextProperty); }
			set { this.SetValue(ChartBodyConditionEvolutionSerie6LegendTextProperty, value); }
		}
	}
}
