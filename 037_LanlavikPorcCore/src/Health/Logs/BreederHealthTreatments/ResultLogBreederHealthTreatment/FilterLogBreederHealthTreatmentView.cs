using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Logs;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

using LookupLocalizationModule = Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<
                        Lanlavik.Porc.Core.Common.Localizations.LookupHierarchicalLocalizationModule,
                        Lanlavik.Porc.Core.Common.Localizations.Localization,
                        Lanlavik.Porc.Core.Common.Localizations.InputLocalization.LocalizationView,
                        System.Guid,
                        Lanlavik.Porc.Core.Common.Localizations.HierarchicalLocalizationParams,
                        Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Common.Localizations.HierarchicalLocalizationParams>>;

using LookupHealthReasonModuleBase = Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<
                        Lanlavik.Porc.Core.Health.Lists.LookupHealthReasonModule,
                        Lanlavik.Porc.Core.Health.Lists.HealthReason,
                        Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Health.Lists.HealthReason>,
                        System.Guid,
                        Lanlavik.Porc.Core.Health.Lists.HealthReasonParams,
                        Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Health.Lists.HealthReasonParams>>;

using LookupBatchModuleBase = Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<
                        Lanlavik.Porc.Core.Breeding.Batches.LookupBatchModule,
                        Lanlavik.Porc.Core.Breeding.Batches.Batch,
                        Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Batches.Batch>,
                        System.Guid,
                        Lanlavik.Porc.Core.Breeding.Batches.BatchParams,
                        Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Batches.BatchParams>>;

using LookupSowsGroupModuleBase = Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<
                        Lanlavik.Porc.Core.Breeding.SowsGroups.LookupSowsGroupModule,
                        Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroup,
                        Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroup>,
                        System.Guid,
                        Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams,
                        Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams>>;



namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment
{
    public class FilterLogBreederHealthTreatmentView : EntityViewBase<FilterLogBreederHealthTreatment>
	{
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView> FilterLogBreederHealthTreatmentViewInstance;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid> ProductionUnitIdProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Nullable<System.DateTime>> DateFromProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Nullable<System.DateTime>> DateToProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid> HealthReasonIdsProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, Core.Health.TreatmentKind> TreatmentKindsProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, Core.Health.TreatmentNature> TreatmentNaturesProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid> VeterinaryProductIdsProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, string> RegisterNoProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, Core.Breeding.Sex> SexesProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid> BatchIdsProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid> SowsGroupIdsProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid> LocalizationIdsProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, string> TherapeuticClasseIdsProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, string> HealthReasonFamilyIdsProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Nullable<bool>> OnlyWithoutHealthReasonFamilyProperty;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Nullable<bool>> ToCullProperty;
		
		static FilterLogBreederHealthTreatmentView()
		{
			FilterLogBreederHealthTreatmentViewInstance = new EntityInstanceProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView>();
			ProductionUnitIdProperty = new EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid>("ProductionUnitId");
			DateFromProperty = new EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Nullable<System.DateTime>>("DateFrom");
			DateToProperty = new EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Nullable<System.DateTime>>("DateTo");
			HealthReasonIdsProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid>("HealthReasonIds");
			TreatmentKindsProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, Core.Health.TreatmentKind>("TreatmentKinds");
			TreatmentNaturesProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, Core.Health.TreatmentNature>("TreatmentNatures");
			VeterinaryProductIdsProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid>("VeterinaryProductIds");
			RegisterNoProperty = new EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, string>("RegisterNo");
			SexesProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, Core.Breeding.Sex>("Sexes");
			BatchIdsProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid>("BatchIds");
			SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid>("SowsGroupIds");
			LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Guid>("LocalizationIds");
			TherapeuticClasseIdsProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, string>("TherapeuticClasseIds");
			HealthReasonFamilyIdsProperty = new EntityListPrimitiveProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, string>("HealthReasonFamilyIds");
			OnlyWithoutHealthReasonFamilyProperty = new EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Nullable<bool>>("OnlyWithoutHealthReasonFamily");
			ToCullProperty = new EntityValueProperty<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, System.Nullable<bool>>("ToCull");

            LookupHealthReasonModuleBase.LookupEvents[HealthReasonIdsProperty].Initialize += HealthReasonLookup_Initialize;
            // Attached once for the type; each handler runs on the filter view that raised the event.
            LookupBatchModuleBase.LookupEvents[BatchIdsProperty].Initialize += OnBatchIdsLookup_Initialize;
            LookupLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += OnLocalizationLookup_Initialize;
            LookupSowsGroupModuleBase.LookupEvents[SowsGroupIdsProperty].Initialize += OnSowsGroupIdsLookup_Initialize;
        }

        private static void HealthReasonLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HealthReasonParams> e)
        {
            e.Params.OnlyVisible = true;
        }

        private static void OnBatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            ((FilterLogBreederHealthTreatmentView)sender).BatchIdsLookup_Initialize(sender, e);
        }

        private static void OnLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            ((FilterLogBreederHealthTreatmentView)sender).LocalizationLookup_Initialize(sender, e);
        }

        private static void OnSowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            ((FilterLogBreederHealthTreatmentView)sender).SowsGroupIdsLookup_Initialize(sender, e);
        }

        #region Initialize

        private void BatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId;

            if (e.CurrentTrigger == InitializeTrigger.OnFirstAccess)
            {
                e.Params.Batches = new List<Batch>();

                var topResult = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchLog(UserContext.Current.Specification.Id, e.Params.ProductionUnitId, DateFrom ?? DateTime.MinValue, DateTo ?? DateTime.MinValue);

                if (CheckBusinessResult(topResult) && topResult.Value != null)
                {
                    e.Params.Batches = new List<Batch>(topResult.Value.Count);

                    e.Params.Batches = topResult.Value;

                    return;
                }

                e.Params.Batches = new List<Batch>();
            }
        }

        private void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType>
                                 {
                                     SubStageType.Batch
                                 };
        }

        private void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
            e.Params.ProductionUnitId = ProductionUnitId;
        }


        #endregion
        #region Properties

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Guid>(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DateFromProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DateFromProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateTo
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DateToProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DateToProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> HealthReasonIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(HealthReasonIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(HealthReasonIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<Core.Health.TreatmentKind> TreatmentKinds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<Core.Health.TreatmentKind>>(TreatmentKindsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<Core.Health.TreatmentKind>>(TreatmentKindsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<Core.Health.TreatmentNature> TreatmentNatures
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<Core.Health.TreatmentNature>>(TreatmentNaturesProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<Core.Health.TreatmentNature>>(TreatmentNaturesProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> VeterinaryProductIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(VeterinaryProductIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(VeterinaryProductIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return this.GetValue<string>(RegisterNoProperty);
            }
            set
            {
                this.SetValue<string>(RegisterNoProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<Core.Breeding.Sex> Sexes
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<Core.Breeding.Sex>>(SexesProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<Core.Breeding.Sex>>(SexesProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BatchIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(BatchIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(BatchIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(LocalizationIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(LocalizationIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<string> TherapeuticClasseIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<string>>(TherapeuticClasseIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<string>>(TherapeuticClasseIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<string> HealthReasonFamilyIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<string>>(HealthReasonFamilyIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<string>>(HealthReasonFamilyIdsProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> OnlyWithoutHealthReasonFamily
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(OnlyWithoutHealthReasonFamilyProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(OnlyWithoutHealthReasonFamilyProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ToCull
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ToCullProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ToCullProperty, value);
            }
        }
		#endregion
	}
}
