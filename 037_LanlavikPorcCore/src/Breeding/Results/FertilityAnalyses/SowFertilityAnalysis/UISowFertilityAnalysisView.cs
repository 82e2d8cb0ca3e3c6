namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis
{
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// View class for UISowFertilityAnalysis.
    /// </summary>
    public class UISowFertilityAnalysisView : EntityViewBase<UISowFertilityAnalysis>
    {
        /// <summary>
        /// Gets the static FertilityRateEvolutionChartYAxisMinProperty property.
        /// </summary>
        public static readonly ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int> FertilityRateEvolutionChartYAxisMinProperty = new ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int>("FertilityRateEvolutionChartYAxisMin");

        /// <summary>
        /// Gets the static FertilityRateEvolutionChartYAxisMaxProperty property.
        /// </summary>
        public static readonly ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int> FertilityRateEvolutionChartYAxisMaxProperty = new ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int>("FertilityRateEvolutionChartYAxisMax");

        /// <summary>
        /// Gets the static NotFertilizingCoveringNextEventChartYAxisMinProperty property.
        /// </summary>
        public static readonly ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int> NotFertilizingCoveringNextEventChartYAxisMinProperty = new ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int>("NotFertilizingCoveringNextEventChartYAxisMin");

        /// <summary>
        /// Gets the static NotFertilizingCoveringNextEventChartYAxisMaxProperty property.
        /// </summary>
        public static readonly ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int> NotFertilizingCoveringNextEventChartYAxisMaxProperty = new ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int>("NotFertilizingCoveringNextEventChartYAxisMax");

        /// <summary>
        /// Gets the static CoveringNumberEvolutionChartYAxisMinProperty property.
        /// </summary>
        public static readonly ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int> CoveringNumberEvolutionChartYAxisMinProperty = new ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int>("CoveringNumberEvolutionChartYAxisMin");

        /// <summary>
        /// Gets the static CoveringNumberEvolutionChartYAxisMaxProperty property.
        /// </summary>
        public static readonly ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int> CoveringNumberEvolutionChartYAxisMaxProperty = new ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int>("CoveringNumberEvolutionChartYAxisMax");

        /// <summary>
        /// Gets the static CoveringPerformancesChartYAxisMinProperty property.
        /// </summary>
        public static readonly ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int> CoveringPerformancesChartYAxisMinProperty = new ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int>("CoveringPerformancesChartYAxisMin");

        /// <summary>
        /// Gets the static CoveringPerformancesChartYAxisMaxProperty property.
        /// </summary>
        public static readonly ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int> CoveringPerformancesChartYAxisMaxProperty = new ViewBase<UISowFertilityAnalysis>.ViewValueProperty<UISowFertilityAnalysisView, int>("CoveringPerformancesChartYAxisMax");

        /// <summary>
        /// Gets the static UISowFertilityAnalysisViewInstance property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView> UISowFertilityAnalysisViewInstance = new EntityInstanceProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView>();

        /// <summary>
        /// Gets the static FilterProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView> FilterProperty = new EntityReferenceProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView>("Filter");

        /// <summary>
        /// Gets the static IntervalsProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, Lanlavik.Porc.Core.Common.DateTimeInterval, DateTimeIntervalView> IntervalsProperty = new EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, Lanlavik.Porc.Core.Common.DateTimeInterval, DateTimeIntervalView>("Intervals");

        /// <summary>
        /// Gets the static BatchesProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, Lanlavik.Porc.Core.Breeding.Batches.Batch, BatchView> BatchesProperty = new EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, Lanlavik.Porc.Core.Breeding.Batches.Batch, BatchView>("Batches");

        /// <summary>
        /// Gets the static DetailsProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisDetail, FertilityAnalysisDetailView> DetailsProperty = new EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisDetail, FertilityAnalysisDetailView>("Details");

        /// <summary>
        /// Gets the static CoveringsProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisCovering, FertilityAnalysisCoveringView> CoveringsProperty = new EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisCovering, FertilityAnalysisCoveringView>("Coverings");

        /// <summary>
        /// Gets the static FertilityRateEvolutionChartProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisChart, FertilityAnalysisChartView> FertilityRateEvolutionChartProperty = new EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisChart, FertilityAnalysisChartView>("FertilityRateEvolutionChart");

        /// <summary>
        /// Gets the static NotFertilizingCoveringNextEventChartProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisChart, FertilityAnalysisChartView> NotFertilizingCoveringNextEventChartProperty = new EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisChart, FertilityAnalysisChartView>("NotFertilizingCoveringNextEventChart");

        /// <summary>
        /// Gets the static CoveringNumberEvolutionChartProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisChart, FertilityAnalysisChartView> CoveringNumberEvolutionChartProperty = new EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisChart, FertilityAnalysisChartView>("CoveringNumberEvolutionChart");

        /// <summary>
        /// Gets the static CoveringPerformancesChartProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisChart, FertilityAnalysisChartView> CoveringPerformancesChartProperty = new EntityListProperty<UISowFertilityAnalysis, UISowFertilityAnalysisView, FertilityAnalysisChart, FertilityAnalysisChartView>("CoveringPerformancesChart");

        /// <summary>
        /// Gets or sets the FertilityRateEvolutionChartYAxisMin value.
        /// </summary>
        public int FertilityRateEvolutionChartYAxisMin
        {
            get
            {
                return this.GetValue<int>(FertilityRateEvolutionChartYAxisMinProperty);
            }

            set
            {
                this.SetValue<int>(FertilityRateEvolutionChartYAxisMinProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FertilityRateEvolutionChartYAxisMax value.
        /// </summary>
        public int FertilityRateEvolutionChartYAxisMax
        {
            get
            {
                return this.GetValue<int>(FertilityRateEvolutionChartYAxisMaxProperty);
            }

            set
            {
                this.SetValue<int>(FertilityRateEvolutionChartYAxisMaxProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the NotFertilizingCoveringNextEventChartYAxisMin value.
        /// </summary>
        public int NotFertilizingCoveringNextEventChartYAxisMin
        {
            get
            {
                return this.GetValue<int>(NotFertilizingCoveringNextEventChartYAxisMinProperty);
            }

            set
            {
                this.SetValue<int>(NotFertilizingCoveringNextEventChartYAxisMinProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the NotFertilizingCoveringNextEventChartYAxisMax value.
        /// </summary>
        public int NotFertilizingCoveringNextEventChartYAxisMax
        {
            get
            {
                return this.GetValue<int>(NotFertilizingCoveringNextEventChartYAxisMaxProperty);
            }

            set
            {
                this.SetValue<int>(NotFertilizingCoveringNextEventChartYAxisMaxProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the CoveringNumberEvolutionChartYAxisMin value.
        /// </summary>
        public int CoveringNumberEvolutionChartYAxisMin
        {
            get
            {
                return this.GetValue<int>(CoveringNumberEvolutionChartYAxisMinProperty);
            }

            set
            {
                this.SetValue<int>(CoveringNumberEvolutionChartYAxisMinProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the CoveringNumberEvolutionChartYAxisMax value.
        /// </summary>
        public int CoveringNumberEvolutionChartYAxisMax
        {
            get
            {
                return this.GetValue<int>(CoveringNumberEvolutionChartYAxisMaxProperty);
            }

            set
            {
                this.SetValue<int>(CoveringNumberEvolutionChartYAxisMaxProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the CoveringPerformancesChartYAxisMin value.
        /// </summary>
        public int CoveringPerformancesChartYAxisMin
        {
            get
            {
                return this.GetValue<int>(CoveringPerformancesChartYAxisMinProperty);
            }

            set
            {
                this.SetValue<int>(CoveringPerformancesChartYAxisMinProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the CoveringPerformancesChartYAxisMax value.
        /// </summary>
        public int CoveringPerformancesChartYAxisMax
        {
            get
            {
                return this.GetValue<int>(CoveringPerformancesChartYAxisMaxProperty);
            }

            set
            {
                this.SetValue<int>(CoveringPerformancesChartYAxisMaxProperty, value);
            }
        }

        /// <summary>
        /// Gets the Filter value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FilterSowFertilityAnalysisView Filter
        {
            get
            {
                return this.GetValue<FilterSowFertilityAnalysisView>(FilterProperty);
            }
        }

        /// <summary>
        /// Gets the Intervals value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<DateTimeIntervalView> Intervals
        {
            get
            {
                return this.GetValue<ListView<DateTimeIntervalView>>(IntervalsProperty);
            }
        }

        /// <summary>
        /// Gets the Batches value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<BatchView> Batches
        {
            get
            {
                return this.GetValue<ListView<BatchView>>(BatchesProperty);
            }
        }

        /// <summary>
        /// Gets the Details value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FertilityAnalysisDetailView> Details
        {
            get
            {
                return this.GetValue<ListView<FertilityAnalysisDetailView>>(DetailsProperty);
            }
        }

        /// <summary>
        /// Gets the Coverings value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FertilityAnalysisCoveringView> Coverings
        {
            get
            {
                return this.GetValue<ListView<FertilityAnalysisCoveringView>>(CoveringsProperty);
            }
        }

        /// <summary>
        /// Gets the FertilityRateEvolutionChart value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FertilityAnalysisChartView> FertilityRateEvolutionChart
        {
            get
            {
                return this.GetValue<ListView<FertilityAnalysisChartView>>(FertilityRateEvolutionChartProperty);
            }
        }

        /// <summary>
        /// Gets the NotFertilizingCoveringNextEventChart value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FertilityAnalysisChartView> NotFertilizingCoveringNextEventChart
        {
            get
            {
                return this.GetValue<ListView<FertilityAnalysisChartView>>(NotFertilizingCoveringNextEventChartProperty);
            }
        }

        /// <summary>
        /// Gets the CoveringNumberEvolutionChart value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FertilityAnalysisChartView> CoveringNumberEvolutionChart
        {
            get
            {
                return this.GetValue<ListView<FertilityAnalysisChartView>>(CoveringNumberEvolutionChartProperty);
            }
        }

        /// <summary>
        /// Gets the CoveringPerformancesChart value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FertilityAnalysisChartView> CoveringPerformancesChart
        {
            get
            {
                return this.GetValue<ListView<FertilityAnalysisChartView>>(CoveringPerformancesChartProperty);
            }
        }
    }
}
