using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    public class BodyConditionValueView : EntityViewBase<BodyConditionValue>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BodyConditionValue, BodyConditionValueView> BodyConditionValueViewInstance = new EntityInstanceProperty<BodyConditionValue, BodyConditionValueView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionValue, BodyConditionValueView, BodyConditionKey> BodyConditionKeyProperty = new EntityValueProperty<BodyConditionValue, BodyConditionValueView, BodyConditionKey>("BodyConditionKey");
        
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
        public static readonly EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<System.DateTime>> EventDateProperty = new EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<System.DateTime>>("EventDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> EventDate
        {
            get
            {
                return base.GetValue<Nullable<System.DateTime>>(EventDateProperty);
            }
            set
            {
                base.SetValue<Nullable<System.DateTime>>(EventDateProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<decimal>> ValueProperty = new EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<decimal>>("Value");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> Value
        {
            get
            {
                return base.GetValue<Nullable<decimal>>(ValueProperty);
            }
            set
            {
                base.SetValue<Nullable<decimal>>(ValueProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<int>> ParityProperty = new EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<int>>("Parity");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> Parity
        {
            get
            {
                return base.GetValue<Nullable<int>>(ParityProperty);
            }
            set
            {
                base.SetValue<Nullable<int>>(ParityProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<System.Guid>>("BatchId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Guid> BatchId
        {
            get
            {
                return base.GetValue<Nullable<System.Guid>>(BatchIdProperty);
            }
            set
            {
                base.SetValue<Nullable<System.Guid>>(BatchIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<bool>> IsIncludeProperty = new EntityValueProperty<BodyConditionValue, BodyConditionValueView, Nullable<bool>>("IsInclude");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<bool> IsInclude
        {
            get
            {
                return base.GetValue<Nullable<bool>>(IsIncludeProperty);
            }
            set
            {
                base.SetValue<Nullable<bool>>(IsIncludeProperty, value);
            }
        }
    }
}
