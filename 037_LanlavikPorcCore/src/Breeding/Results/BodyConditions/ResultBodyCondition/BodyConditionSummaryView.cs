using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    public class BodyConditionSummaryView : EntityViewBase<BodyConditionSummary>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BodyConditionSummary, BodyConditionSummaryView> BodyConditionSummaryViewInstance = new EntityInstanceProperty<BodyConditionSummary, BodyConditionSummaryView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, BodyConditionKey> BodyConditionKeyProperty = new EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, BodyConditionKey>("BodyConditionKey");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BodyConditionKey BodyConditionKey
        {
            get
            {
                return base.GetValue<BodyConditionKey>(BodyConditionKeyProperty);
            }
            set
            {
                base.SetValue<BodyConditionKey>(BodyConditionKeyProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<int>> GroupProperty = new EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<int>>("Group");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> Group
        {
            get
            {
                return base.GetValue<Nullable<int>>(GroupProperty);
            }
            set
            {
                base.SetValue<Nullable<int>>(GroupProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, string> NameProperty = new EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, string>("Name");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return base.GetValue<string>(NameProperty);
            }
            set
            {
                base.SetValue<string>(NameProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<int>> NumberProperty = new EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<int>>("Number");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> Number
        {
            get
            {
                return base.GetValue<Nullable<int>>(NumberProperty);
            }
            set
            {
                base.SetValue<Nullable<int>>(NumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<decimal>> AverageProperty = new EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<decimal>>("Average");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> Average
        {
            get
            {
                return base.GetValue<Nullable<decimal>>(AverageProperty);
            }
            set
            {
                base.SetValue<Nullable<decimal>>(AverageProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<decimal>> TotalProperty = new EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<decimal>>("Total");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> Total
        {
            get
            {
                return base.GetValue<Nullable<decimal>>(TotalProperty);
            }
            set
            {
                base.SetValue<Nullable<decimal>>(TotalProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<decimal>> RateProperty = new EntityValueProperty<BodyConditionSummary, BodyConditionSummaryView, Nullable<decimal>>("Rate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> Rate
        {
            get
            {
                return base.GetValue<Nullable<decimal>>(RateProperty);
            }
            set
            {
                base.SetValue<Nullable<decimal>>(RateProperty, value);
            }
        }
    }
}
