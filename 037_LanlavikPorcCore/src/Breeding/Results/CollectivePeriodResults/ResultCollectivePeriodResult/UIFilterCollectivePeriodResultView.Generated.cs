namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    public partial class UIFilterCollectivePeriodResultView : EntityViewBase<UIFilterCollectivePeriodResult>
    {

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView> UIFilterCollectivePeriodResultViewInstance = new EntityInstanceProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsSelectPeriod
        {
            get
            {
                return this.GetValue(IsSelectPeriodProperty);
            }
            set
            {
                this.SetValue(IsSelectPeriodProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<bool>> IsSelectPeriodProperty = new EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<bool>>("IsSelectPeriod");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<CollectivePeriodResultKind> Kind
        {
            get
            {
                return this.GetValue(KindProperty);
            }
            set
            {
                this.SetValue(KindProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<CollectivePeriodResultKind>> KindProperty = new EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<CollectivePeriodResultKind>>("Kind");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SelectPeriodId
        {
            get
            {
                return this.GetValue(SelectPeriodIdProperty);
            }
            set
            {
                this.SetValue(SelectPeriodIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, string> SelectPeriodIdProperty = new EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, string>("SelectPeriodId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> PeriodDateFrom
        {
            get
            {
                return this.GetValue(PeriodDateFromProperty);
            }
            set
            {
                this.SetValue(PeriodDateFromProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<System.DateTime>> PeriodDateFromProperty = new EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<System.DateTime>>("PeriodDateFrom");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> PeriodDateTo
        {
            get
            {
                return this.GetValue(PeriodDateToProperty);
            }
            set
            {
                this.SetValue(PeriodDateToProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<System.DateTime>> PeriodDateToProperty = new EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<System.DateTime>>("PeriodDateTo");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsSelectDate
        {
            get
            {
                return this.GetValue(IsSelectDateProperty);
            }
            set
            {
                this.SetValue(IsSelectDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<bool>> IsSelectDateProperty = new EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<bool>>("IsSelectDate");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get
            {
                return this.GetValue(DateFromProperty);
            }
            set
            {
                this.SetValue(DateFromProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<System.DateTime>> DateFromProperty = new EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<System.DateTime>>("DateFrom");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateTo
        {
            get
            {
                return this.GetValue(DateToProperty);
            }
            set
            {
                this.SetValue(DateToProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<System.DateTime>> DateToProperty = new EntityValueProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Nullable<System.DateTime>>("DateTo");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> ProductionUnitIds
        {
            get
            {
                return this.GetValue(ProductionUnitIdsProperty);
            }
            set
            {
                this.SetValue(ProductionUnitIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Guid> ProductionUnitIdsProperty = new EntityListPrimitiveProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, System.Guid>("ProductionUnitIds");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowFilterCollectivePeriodResultView SowFilter
        {
            get
            {
                return this.GetValue(SowFilterProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, SowFilterCollectivePeriodResult, SowFilterCollectivePeriodResultView> SowFilterProperty = new EntityReferenceProperty<UIFilterCollectivePeriodResult, UIFilterCollectivePeriodResultView, SowFilterCollectivePeriodResult, SowFilterCollectivePeriodResultView>("SowFilter");
    }
}
