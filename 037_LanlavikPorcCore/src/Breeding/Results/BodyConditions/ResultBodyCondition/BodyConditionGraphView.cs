using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    public class BodyConditionGraphView : EntityViewBase<BodyConditionGraph>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BodyConditionGraph, BodyConditionGraphView> BodyConditionGraphViewInstance = new EntityInstanceProperty<BodyConditionGraph, BodyConditionGraphView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, BodyConditionKey> BodyConditionKeyProperty = new EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, BodyConditionKey>("BodyConditionKey");
        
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
        public static readonly EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, string> IdProperty = new EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, string>("Id");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Id
        {
            get
            {
                return base.GetValue<string>(IdProperty);
            }
            set
            {
                base.SetValue<string>(IdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, string> XIdProperty = new EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, string>("XId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string XId
        {
            get
            {
                return base.GetValue<string>(XIdProperty);
            }
            set
            {
                base.SetValue<string>(XIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, string> XIdNameProperty = new EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, string>("XIdName");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string XIdName
        {
            get
            {
                return base.GetValue<string>(XIdNameProperty);
            }
            set
            {
                base.SetValue<string>(XIdNameProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, Nullable<decimal>> NumberProperty = new EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, Nullable<decimal>>("Number");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> Number
        {
            get
            {
                return base.GetValue<Nullable<decimal>>(NumberProperty);
            }
            set
            {
                base.SetValue<Nullable<decimal>>(NumberProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, Nullable<decimal>> AverageProperty = new EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, Nullable<decimal>>("Average");
        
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
        public static readonly EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, Nullable<decimal>> RateProperty = new EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, Nullable<decimal>>("Rate");
        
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
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, Nullable<decimal>> TotalProperty = new EntityValueProperty<BodyConditionGraph, BodyConditionGraphView, Nullable<decimal>>("Total");
        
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
    }
}
