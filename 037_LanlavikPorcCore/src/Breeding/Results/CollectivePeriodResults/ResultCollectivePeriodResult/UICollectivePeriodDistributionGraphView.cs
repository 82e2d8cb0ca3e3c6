namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    using System;

    using Lanlavik.Windows;
    using Lanlavik.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common;

    public class UICollectivePeriodDistributionGraphView : EntityViewBase<UICollectivePeriodDistributionGraph>
    {
        /// <summary>
        /// Provides the instance for UICollectivePeriodDistributionGraphView
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView> UICollectivePeriodDistributionGraphViewInstance = new EntityInstanceProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView>();

        /// <summary>
        /// Provides access to GroupName
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, string> GroupNameProperty = new EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, string>("GroupName");

        /// <summary>
        /// Gets or sets GroupName value of UICollectivePeriodDistributionGraphView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string GroupName
        {
            get
            {
                return this.GetValue<string>(GroupNameProperty);
            }
            set
            {
                this.SetValue<string>(GroupNameProperty, value);
            }
        }

        /// <summary>
        /// Provides access to StartGroup
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, System.Nullable<decimal>> StartGroupProperty = new EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, System.Nullable<decimal>>("StartGroup");

        /// <summary>
        /// Gets or sets StartGroup value of UICollectivePeriodDistributionGraphView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> StartGroup
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(StartGroupProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(StartGroupProperty, value);
            }
        }

        /// <summary>
        /// Provides access to EndGroup
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, System.Nullable<decimal>> EndGroupProperty = new EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, System.Nullable<decimal>>("EndGroup");

        /// <summary>
        /// Gets or sets EndGroup value of UICollectivePeriodDistributionGraphView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> EndGroup
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(EndGroupProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(EndGroupProperty, value);
            }
        }

        /// <summary>
        /// Provides access to ProductionUnitNumber
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, System.Nullable<int>> ProductionUnitNumberProperty = new EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, System.Nullable<int>>("ProductionUnitNumber");

        /// <summary>
        /// Gets or sets ProductionUnitNumber value of UICollectivePeriodDistributionGraphView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ProductionUnitNumber
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(ProductionUnitNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(ProductionUnitNumberProperty, value);
            }
        }

        /// <summary>
        /// Provides access to ProductionUnitRate
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, string> ProductionUnitRateProperty = new EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, string>("ProductionUnitRate");

        /// <summary>
        /// Gets or sets ProductionUnitRate value of UICollectivePeriodDistributionGraphView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ProductionUnitRate
        {
            get
            {
                return this.GetValue<string>(ProductionUnitRateProperty);
            }
            set
            {
                this.SetValue<string>(ProductionUnitRateProperty, value);
            }
        }

        /// <summary>
        /// Provides access to SiteNos
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, string> SiteNosProperty = new EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, string>("SiteNos");

        /// <summary>
        /// Gets or sets SiteNos value of UICollectivePeriodDistributionGraphView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SiteNos
        {
            get
            {
                return this.GetValue<string>(SiteNosProperty);
            }
            set
            {
                this.SetValue<string>(SiteNosProperty, value);
            }
        }

        /// <summary>
        /// Provides access to DistributionGraphToolTipText
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, string> DistributionGraphToolTipTextProperty = new EntityValueProperty<UICollectivePeriodDistributionGraph, UICollectivePeriodDistributionGraphView, string>("DistributionGraphToolTipText");

        /// <summary>
        /// Gets or sets DistributionGraphToolTipText value of UICollectivePeriodDistributionGraphView instances
        /// </summary>
        /// <remarks>Generated code : do not modify</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string DistributionGraphToolTipText
        {
            get
            {
                return this.GetValue<string>(DistributionGraphToolTipTextProperty);
            }
            set
            {
                this.SetValue<string>(DistributionGraphToolTipTextProperty, value);
            }
        }
    }
}
