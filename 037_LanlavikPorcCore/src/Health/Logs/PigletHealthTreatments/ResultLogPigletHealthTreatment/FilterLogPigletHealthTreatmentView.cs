// -----------------------------------------------------------------------
// Ce fichier a été généré par l'EntityViewCodeDomGenerator.
// Version d'assembly : 9.8.12.0
// -----------------------------------------------------------------------
namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatment
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
    using Lanlavik.Porc.Core.Health;
    using Lanlavik.Porc.Core.Health.Lists;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Administration;

    /// <summary>
    /// Définit la vue du modèle FilterLogPigletHealthTreatment
    /// </summary>
    public partial class FilterLogPigletHealthTreatmentView : EntityViewBase<FilterLogPigletHealthTreatment>
    {
        /// <summary>
        /// Décrit l'instance de la vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView> FilterLogPigletHealthTreatmentViewInstance = new EntityInstanceProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView>();

        /// <summary>
        /// InputProperty ProductionUnitId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid>("ProductionUnitId");

        /// <summary>
        /// InputProperty DateFrom
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, DateTime?> DateFromProperty = new EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, DateTime?>("DateFrom");

        /// <summary>
        /// InputProperty DateTo
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, DateTime?> DateToProperty = new EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, DateTime?>("DateTo");

        /// <summary>
        /// InputProperty HealthReasonIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid> HealthReasonIdsProperty = new EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid>("HealthReasonIds");

        /// <summary>
        /// InputProperty VeterinaryProductIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid> VeterinaryProductIdsProperty = new EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid>("VeterinaryProductIds");

        /// <summary>
        /// InputProperty RegisterNo
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, String> RegisterNoProperty = new EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, String>("RegisterNo");

        /// <summary>
        /// InputProperty TreatmentKinds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, TreatmentKind> TreatmentKindsProperty = new EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, TreatmentKind>("TreatmentKinds");

        /// <summary>
        /// InputProperty BatchIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid>("BatchIds");

        /// <summary>
        /// InputProperty SowsGroupIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid>("SowsGroupIds");

        /// <summary>
        /// InputProperty LocalizationIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Guid>("LocalizationIds");

        /// <summary>
        /// InputProperty TherapeuticClasseIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, String> TherapeuticClasseIdsProperty = new EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, String>("TherapeuticClasseIds");

        /// <summary>
        /// InputProperty HealthReasonFamilyIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, String> HealthReasonFamilyIdsProperty = new EntityListPrimitiveProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, String>("HealthReasonFamilyIds");

        /// <summary>
        /// InputProperty OnlyWithoutHealthReasonFamily
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Boolean?> OnlyWithoutHealthReasonFamilyProperty = new EntityValueProperty<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, Boolean?>("OnlyWithoutHealthReasonFamily");

        static FilterLogPigletHealthTreatmentView()
        {
            UILookupModuleBase<LookupHealthReasonModule, HealthReason, EntityViewBase<HealthReason>, Guid, HealthReasonParams, EntityViewBase<HealthReasonParams>>.LookupEvents[HealthReasonIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HealthReasonParams>>(HealthReasonLookup_Initialize);
            // Attached once for the type; each handler runs on the filter view that raised the event.
            UILookupModuleBase<LookupBatchModule, Batch, EntityViewBase<Batch>, Guid, BatchParams, EntityViewBase<BatchParams>>.LookupEvents[BatchIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BatchParams>>(OnBatchIdsLookup_Initialize);
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>.LookupEvents[SowsGroupIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(OnSowsGroupIdsLookup_Initialize);
            UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>.LookupEvents[LocalizationIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(OnLocalizationLookup_Initialize);
        }

        private static void OnBatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            ((FilterLogPigletHealthTreatmentView)sender).BatchIdsLookup_Initialize(sender, e);
        }

        private static void OnSowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            ((FilterLogPigletHealthTreatmentView)sender).SowsGroupIdsLookup_Initialize(sender, e);
        }

        private static void OnLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            ((FilterLogPigletHealthTreatmentView)sender).LocalizationLookup_Initialize(sender, e);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateFrom
        {
            get { return GetValue<DateTime?>(DateFromProperty); }
            set { SetValue<DateTime?>(DateFromProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateTo
        {
            get { return GetValue<DateTime?>(DateToProperty); }
            set { SetValue<DateTime?>(DateToProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> HealthReasonIds
        {
            get { return GetValue<IList<Guid>>(HealthReasonIdsProperty); }
            set { SetValue<IList<Guid>>(HealthReasonIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> VeterinaryProductIds
        {
            get { return GetValue<IList<Guid>>(VeterinaryProductIdsProperty); }
            set { SetValue<IList<Guid>>(VeterinaryProductIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String RegisterNo
        {
            get { return GetValue<String>(RegisterNoProperty); }
            set { SetValue<String>(RegisterNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<TreatmentKind> TreatmentKinds
        {
            get { return GetValue<IList<TreatmentKind>>(TreatmentKindsProperty); }
            set { SetValue<IList<TreatmentKind>>(TreatmentKindsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return GetValue<IList<Guid>>(BatchIdsProperty); }
            set { SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<String> TherapeuticClasseIds
        {
            get { return GetValue<IList<String>>(TherapeuticClasseIdsProperty); }
            set { SetValue<IList<String>>(TherapeuticClasseIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<String> HealthReasonFamilyIds
        {
            get { return GetValue<IList<String>>(HealthReasonFamilyIdsProperty); }
            set { SetValue<IList<String>>(HealthReasonFamilyIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Boolean? OnlyWithoutHealthReasonFamily
        {
            get { return GetValue<Boolean?>(OnlyWithoutHealthReasonFamilyProperty); }
            set { SetValue<Boolean?>(OnlyWithoutHealthReasonFamilyProperty, value); }
        }

        private static void HealthReasonLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HealthReasonParams> e)
        {
            e.Params.OnlyVisible = true;
        }

        private void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
			e.Params.ProductionUnitId = this.ProductionUnitId;
			e.Params.SubStageTypes = new List<Lanlavik.Porc.Core.Common.Localizations.SubStageType> { Lanlavik.Porc.Core.Common.Localizations.SubStageType.SowHousingLocalSubstage };
        }

        private void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
			e.Params.IsActive = true;
			e.Params.ProductionUnitId = this.ProductionUnitId;
        }

        private void BatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            e.Params.ProductionUnitId = this.ProductionUnitId;
            if (e.CurrentTrigger == InitializeTrigger.GetList)
            {
                e.Params.Batches = new List<Batch>();
                var businessResult = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description)
                                                .LoadBatchLog(UserContext.Current.Specification.Id, e.Params.ProductionUnitId, this.DateFrom.GetValueOrDefault(), this.DateTo.GetValueOrDefault());
                if (this.CheckBusinessResult(businessResult))
                {
                    if (businessResult.Value != null)
                    {
                        e.Params.Batches = new List<Batch>(businessResult.Value.Count);
                        e.Params.Batches = businessResult.Value;
                    }
                    else
                    {
                        e.Params.Batches = new List<Batch>();
                    }
                }
                else
                {
                    e.Params.Batches = new List<Batch>();
                }
            }
        }
    }
}
