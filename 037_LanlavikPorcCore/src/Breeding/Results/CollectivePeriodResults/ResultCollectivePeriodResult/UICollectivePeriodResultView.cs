namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    using Lanlavik.Windows;
    using Lanlavik.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Results;

    public class UICollectivePeriodResultView : EntityViewBase<UICollectivePeriodResult>
    {
        public static readonly ViewValueProperty<UICollectivePeriodResultView, Result> DistributionGraph1CriterionIdProperty = new ViewValueProperty<UICollectivePeriodResultView, Result>("DistributionGraph1CriterionId");

        /// <summary>
        /// Gets or sets DistributionGraph1CriterionId value of UICollectivePeriodResultView instances
        /// </summary>
        public Result DistributionGraph1CriterionId
        {
            get
            {
                return this.GetValue<Result>(DistributionGraph1CriterionIdProperty);
            }
            set
            {
                this.SetValue<Result>(DistributionGraph1CriterionIdProperty, value);
            }
        }

        /// <summary>
        /// Gets DistributionGraph1CriterionLabel of UICollectivePeriodResultView instances
        /// </summary>
        [DependOn("DistributionGraph1CriterionId")]
        public string DistributionGraph1CriterionLabel
        {
            get
            {
                var vCriterion = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.DistributionGraph1CriterionId);
                return ApplicationResources.Instance.GetString(vCriterion.ShortName);
            }
        }

        /// <summary>
        /// Gets DistributionGraph1CriterionName of UICollectivePeriodResultView instances
        /// </summary>
        [DependOn("DistributionGraph1CriterionId")]
        public string DistributionGraph1CriterionName
        {
            get
            {
                var vCriterion = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.DistributionGraph1CriterionId);
                return ApplicationResources.Instance.GetString(vCriterion.Name);
            }
        }

        public static readonly ViewValueProperty<UICollectivePeriodResultView, Result> DistributionGraph2CriterionIdProperty = new ViewValueProperty<UICollectivePeriodResultView, Result>("DistributionGraph2CriterionId");

        /// <summary>
        /// Gets or sets DistributionGraph2CriterionId value of UICollectivePeriodResultView instances
        /// </summary>
        public Result DistributionGraph2CriterionId
        {
            get
            {
                return this.GetValue<Result>(DistributionGraph2CriterionIdProperty);
            }
            set
            {
                this.SetValue<Result>(DistributionGraph2CriterionIdProperty, value);
            }
        }

        /// <summary>
        /// Gets DistributionGraph2CriterionLabel of UICollectivePeriodResultView instances
        /// </summary>
        [DependOn("DistributionGraph2CriterionId")]
        public string DistributionGraph2CriterionLabel
        {
            get
            {
                var vCriterion = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.DistributionGraph2CriterionId);
                return ApplicationResources.Instance.GetString(vCriterion.ShortName);
            }
        }

        /// <summary>
        /// Gets DistributionGraph2CriterionName of UICollectivePeriodResultView instances
        /// </summary>
        [DependOn("DistributionGraph2CriterionId")]
        public string DistributionGraph2CriterionName
        {
            get
            {
                var vCriterion = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.DistributionGraph2CriterionId);
                return ApplicationResources.Instance.GetString(vCriterion.Name);
            }
        }

        public static readonly ViewValueProperty<UICollectivePeriodResultView, Result> ChangeGraph1CriterionIdProperty = new ViewValueProperty<UICollectivePeriodResultView, Result>("ChangeGraph1CriterionId");

        /// <summary>
        /// Gets or sets ChangeGraph1CriterionId value of UICollectivePeriodResultView instances
        /// </summary>
        public Result ChangeGraph1CriterionId
        {
            get
            {
                return this.GetValue<Result>(ChangeGraph1CriterionIdProperty);
            }
            set
            {
                this.SetValue<Result>(ChangeGraph1CriterionIdProperty, value);
            }
        }

        /// <summary>
        /// Gets ChangeGraph1CriterionLabel of UICollectivePeriodResultView instances
        /// </summary>
        [DependOn("ChangeGraph1CriterionId")]
        public string ChangeGraph1CriterionLabel
        {
            get
            {
                var vCriterion = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.ChangeGraph1CriterionId);
                return ApplicationResources.Instance.GetString(vCriterion.ShortName);
            }
        }

        /// <summary>
        /// Gets ChangeGraph1CriterionName of UICollectivePeriodResultView instances
        /// </summary>
        [DependOn("ChangeGraph1CriterionId")]
        public string ChangeGraph1CriterionName
        {
            get
            {
                var vCriterion = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.ChangeGraph1CriterionId);
                return ApplicationResources.Instance.GetString(vCriterion.Name);
            }
        }

        /// <summary>
        /// Provides the instance for UICollectivePeriodResultView
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UICollectivePeriodResult, UICollectivePeriodResultView> UICollectivePeriodResultViewInstance = new EntityInstanceProperty<UICollectivePeriodResult, UICollectivePeriodResultView>();

        /// <summary>
        /// Provides access to Results
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UICollectivePeriodResult, UICollectivePeriodResultView, PeriodResultCriterion, PeriodResultCriterionView> ResultsProperty = new EntityListProperty<UICollectivePeriodResult, UICollectivePeriodResultView, PeriodResultCriterion, PeriodResultCriterionView>("Results");

        /// <summary>
        /// Access to Results list for UICollectivePeriodResultView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<PeriodResultCriterionView> Results
        {
            get
            {
                return this.GetValue<ListView<PeriodResultCriterionView>>(ResultsProperty);
            }
        }

        /// <summary>
        /// Provides access to TotalAverage
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UICollectivePeriodResult, UICollectivePeriodResultView, PeriodResultCriterion, PeriodResultCriterionView> TotalAverageProperty = new EntityReferenceProperty<UICollectivePeriodResult, UICollectivePeriodResultView, PeriodResultCriterion, PeriodResultCriterionView>("TotalAverage");

        /// <summary>
        /// Gets TotalAverage value of UICollectivePeriodResultView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PeriodResultCriterionView TotalAverage
        {
            get
            {
                return this.GetValue<PeriodResultCriterionView>(TotalAverageProperty);
            }
        }

        /// <summary>
        /// Provides access to DistributionGraph1
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UICollectivePeriodResult, UICollectivePeriodResultView, UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView> DistributionGraph1Property = new EntityListProperty<UICollectivePeriodResult, UICollectivePeriodResultView, UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView>("DistributionGraph1");

        /// <summary>
        /// Access to DistributionGraph1 list for UICollectivePeriodResultView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<UICollectivePeriodDistributionGraphView> DistributionGraph1
        {
            get
            {
                return this.GetValue<ListView<UICollectivePeriodDistributionGraphView>>(DistributionGraph1Property);
            }
        }

        /// <summary>
        /// Provides access to DistributionGraph2
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UICollectivePeriodResult, UICollectivePeriodResultView, UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView> DistributionGraph2Property = new EntityListProperty<UICollectivePeriodResult, UICollectivePeriodResultView, UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView>("DistributionGraph2");

        /// <summary>
        /// Access to DistributionGraph2 list for UICollectivePeriodResultView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<UICollectivePeriodDistributionGraphView> DistributionGraph2
        {
            get
            {
                return this.GetValue<ListView<UICollectivePeriodDistributionGraphView>>(DistributionGraph2Property);
            }
        }

        /// <summary>
        /// Provides access to ChangeGraph1
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UICollectivePeriodResult, UICollectivePeriodResultView, UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView> ChangeGraph1Property = new EntityListProperty<UICollectivePeriodResult, UICollectivePeriodResultView, UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView>("ChangeGraph1");

        /// <summary>
        /// Access to ChangeGraph1 list for UICollectivePeriodResultView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<UICollectivePeriodChangeGraphView> ChangeGraph1
        {
            get
            {
                return this.GetValue<ListView<UICollectivePeriodChangeGraphView>>(ChangeGraph1Property);
            }
        }
    }
}
