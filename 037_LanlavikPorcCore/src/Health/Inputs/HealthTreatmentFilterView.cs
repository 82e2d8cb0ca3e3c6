using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq.Expressions;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Health.Lists;
namespace Lanlavik.Porc.Core.Health.Inputs
{
    /// <summary/>
    public class HealthTreatmentFilterView
        : EntityViewBase<HealthTreatmentFilter>
    {
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<HealthTreatmentFilter, HealthTreatmentFilterView> HealthTreatmentFilterViewInstance = new EntityInstanceProperty<HealthTreatmentFilter, HealthTreatmentFilterView>();
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.DateTime>> DateFromProperty = new EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.DateTime>>("DateFrom");
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.DateTime>> DateToProperty = new EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.DateTime>>("DateTo");
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.Guid>>("BatchId");
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.Guid>> HealthReasonIdProperty = new EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.Guid>>("HealthReasonId");
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.Guid>> VeterinaryProductIdProperty = new EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.Guid>>("VeterinaryProductId");
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, string> RegisterNoProperty = new EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, string>("RegisterNo");
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.DateTime>> TodayProperty = new EntityValueProperty<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.DateTime>>("Today");

        [DependOn(nameof(DateFrom))]
        [DependOn(nameof(DateTo))]
        [DependOn(nameof(BatchId))]
        [DependOn(nameof(HealthReasonId))]
        [DependOn(nameof(VeterinaryProductId))]
        [DependOn(nameof(RegisterNo))]
        public bool IsEmpty => DateFrom == null && DateTo == null && BatchId == null && HealthReasonId == null && VeterinaryProductId == null && RegisterNo == null;

        public HealthTreatmentFilterView()
        {
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += BatchResultLookupInitialize;
            LookupHealthReasonModule.LookupEvents[HealthReasonIdProperty].Initialize += HealthReasonLookupInitialize;
            LookupVeterinaryProductModule.LookupEvents[VeterinaryProductIdProperty].Initialize += VeterinaryProductLookupInitialize;
        }

        private void VeterinaryProductLookupInitialize(object sender, InitializeLookupModuleEventArgs<VeterinaryProductParams> e)
        {
            e.Params.AddRepository = false;
            e.Params.IsNoVaccine = true;
            e.Params.IsVaccine = true;
            e.Params.OnlyVisible = true;
        }

        private void HealthReasonLookupInitialize(object sender, InitializeLookupModuleEventArgs<HealthReasonParams> e)
        {
            e.Params.OnlyVisible = true;
        }

        private void BatchResultLookupInitialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ProductionUnitId = Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }

        static HealthTreatmentFilterView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(RegisterNoProperty, POPropertyType.RegisterNo);
            DateFromProperty.Changed += DateFromProperty_Changed;
            DateToProperty.Changed += DateToProperty_Changed;
            BatchIdProperty.Changed += BatchIdProperty_Changed;
            HealthTreatmentFilterViewInstance.Validating += HealthTreatmentFilterViewInstance_Validating;
        }
        
        private static void DateFromProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.DateTime>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.BatchId = null;
            }
        }
        
        private static void DateToProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.DateTime>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.BatchId = null;
            }
        }
        
        private static void BatchIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthTreatmentFilter, HealthTreatmentFilterView, System.Nullable<System.Guid>> e)
        {
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
            }
        }
        
        private static void HealthTreatmentFilterViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<HealthTreatmentFilter, HealthTreatmentFilterView> e)
        {
            if (e.EntityView.DateTo.IsLessThan(e.EntityView.DateFrom))
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Health.Inputs.FilterHealthTreatmentControl.InvalidDateTo");
            }
        }

        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get
            {
                return GetValue(DateFromProperty);
            }
            set
            {
                SetValue(DateFromProperty, value);
            }
        }
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateTo
        {
            get
            {
                return GetValue(DateToProperty);
            }
            set
            {
                SetValue(DateToProperty, value);
            }
        }
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return GetValue(BatchIdProperty);
            }
            set
            {
                SetValue(BatchIdProperty, value);
            }
        }
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> HealthReasonId
        {
            get
            {
                return GetValue(HealthReasonIdProperty);
            }
            set
            {
                SetValue(HealthReasonIdProperty, value);
            }
        }
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> VeterinaryProductId
        {
            get
            {
                return GetValue(VeterinaryProductIdProperty);
            }
            set
            {
                SetValue(VeterinaryProductIdProperty, value);
            }
        }
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return GetValue(RegisterNoProperty);
            }
            set
            {
                SetValue(RegisterNoProperty, value);
            }
        }
        
        /// <summary/>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> Today
        {
            get
            {
                return GetValue(TodayProperty);
            }
            set
            {
                SetValue(TodayProperty, value);
            }
        }

    }
}
