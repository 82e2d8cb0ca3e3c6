namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis
{
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// View class for FertilityAnalysisChart.
    /// </summary>
    public class FertilityAnalysisChartView : EntityViewBase<FertilityAnalysisChart>
    {
        /// <summary>
        /// Gets the static FertilityAnalysisChartViewInstance property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FertilityAnalysisChart, FertilityAnalysisChartView> FertilityAnalysisChartViewInstance = new EntityInstanceProperty<FertilityAnalysisChart, FertilityAnalysisChartView>();

        /// <summary>
        /// Gets the static IdProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<int>> IdProperty = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<int>>("Id");

        /// <summary>
        /// Gets the static IntervalNameProperty property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string> IntervalNameProperty = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string>("IntervalName");

        /// <summary>
        /// Gets the static Serie1Property property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<decimal>> Serie1Property = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<decimal>>("Serie1");

        /// <summary>
        /// Gets the static ToolTipTextSerie1Property property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string> ToolTipTextSerie1Property = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string>("ToolTipTextSerie1");

        /// <summary>
        /// Gets the static Serie2Property property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<decimal>> Serie2Property = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<decimal>>("Serie2");

        /// <summary>
        /// Gets the static ToolTipTextSerie2Property property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string> ToolTipTextSerie2Property = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string>("ToolTipTextSerie2");

        /// <summary>
        /// Gets the static Serie3Property property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<decimal>> Serie3Property = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<decimal>>("Serie3");

        /// <summary>
        /// Gets the static ToolTipTextSerie3Property property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string> ToolTipTextSerie3Property = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string>("ToolTipTextSerie3");

        /// <summary>
        /// Gets the static Serie4Property property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<decimal>> Serie4Property = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, System.Nullable<decimal>>("Serie4");

        /// <summary>
        /// Gets the static ToolTipTextSerie4Property property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string> ToolTipTextSerie4Property = new EntityValueProperty<FertilityAnalysisChart, FertilityAnalysisChartView, string>("ToolTipTextSerie4");

        /// <summary>
        /// Gets or sets the Id value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Id
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(IdProperty);
            }

            set
            {
                this.SetValue<System.Nullable<int>>(IdProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IntervalName value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string IntervalName
        {
            get
            {
                return this.GetValue<string>(IntervalNameProperty);
            }

            set
            {
                this.SetValue<string>(IntervalNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Serie1 value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> Serie1
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(Serie1Property);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(Serie1Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipTextSerie1 value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ToolTipTextSerie1
        {
            get
            {
                return this.GetValue<string>(ToolTipTextSerie1Property);
            }

            set
            {
                this.SetValue<string>(ToolTipTextSerie1Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the Serie2 value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> Serie2
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(Serie2Property);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(Serie2Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipTextSerie2 value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ToolTipTextSerie2
        {
            get
            {
                return this.GetValue<string>(ToolTipTextSerie2Property);
            }

            set
            {
                this.SetValue<string>(ToolTipTextSerie2Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the Serie3 value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> Serie3
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(Serie3Property);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(Serie3Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipTextSerie3 value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ToolTipTextSerie3
        {
            get
            {
                return this.GetValue<string>(ToolTipTextSerie3Property);
            }

            set
            {
                this.SetValue<string>(ToolTipTextSerie3Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the Serie4 value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> Serie4
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(Serie4Property);
            }

            set
            {
                this.SetValue<System.Nullable<decimal>>(Serie4Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipTextSerie4 value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ToolTipTextSerie4
        {
            get
            {
                return this.GetValue<string>(ToolTipTextSerie4Property);
            }

            set
            {
                this.SetValue<string>(ToolTipTextSerie4Property, value);
            }
        }
    }
}
