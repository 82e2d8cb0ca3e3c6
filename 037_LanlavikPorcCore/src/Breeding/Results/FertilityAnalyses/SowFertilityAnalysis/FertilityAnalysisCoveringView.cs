using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis
{
    public class FertilityAnalysisCoveringView : EntityViewBase<FertilityAnalysisCovering>
    {
        private const string GeneratorName = "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator";
        private const string GeneratorVersion = "9.8.12.0";

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityInstanceProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView> FertilityAnalysisCoveringViewInstance;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid> ProductionUnitIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid> SowIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, string> RegisterNoProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, string> AdditionalNoProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> BreedIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> ParityProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid> CoveringIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, DateTime?> CoveringDateProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, DayMoment?> DayMomentProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> CoveringNoProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, bool?> QualifiedCoveringProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, bool?> FertilizingCoveringProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> CoveringTypeIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> BatchIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> CoveringBoarId1Property;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> CoveringBoarId2Property;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> CoveringBoarId3Property;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> CoveringBoarId4Property;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> CoveringLocalizationIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?> CoveringOperatorThirdIdProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityReferenceProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, RemarkValues, RemarkValuesView> RemarkValuesProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> IntervalWeaningFirstCoveringProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, BreedingEventKind?> NextEventKindProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, BreedingEventNature?> NextEventNatureProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, PregnancyState?> PregnancyProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, DateTime?> NextEventDateProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> TotalBornNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> LiveBornNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> StillBornNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> MummifiedNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> AdoptedNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> RemovedNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> DeadNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?> WeaningWeanedByNumberProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, decimal?> LossRateOnTotalBornProperty;
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, decimal?> LossRateOnLiveBornProperty;

        static FertilityAnalysisCoveringView()
        {
            FertilityAnalysisCoveringViewInstance = new EntityInstanceProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView>();
            ProductionUnitIdProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid>("ProductionUnitId");
            SowIdProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid>("SowId");
            RegisterNoProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, string>("RegisterNo");
            AdditionalNoProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, string>("AdditionalNo");
            BreedIdProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("BreedId");
            ParityProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("Parity");
            CoveringIdProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid>("CoveringId");
            CoveringDateProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, DateTime?>("CoveringDate");
            DayMomentProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, DayMoment?>("DayMoment");
            CoveringNoProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("CoveringNo");
            QualifiedCoveringProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, bool?>("QualifiedCovering");
            FertilizingCoveringProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, bool?>("FertilizingCovering");
            CoveringTypeIdProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("CoveringTypeId");
            BatchIdProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("BatchId");
            CoveringBoarId1Property = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("CoveringBoarId1");
            CoveringBoarId2Property = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("CoveringBoarId2");
            CoveringBoarId3Property = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("CoveringBoarId3");
            CoveringBoarId4Property = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("CoveringBoarId4");
            CoveringLocalizationIdProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("CoveringLocalizationId");
            CoveringOperatorThirdIdProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, Guid?>("CoveringOperatorThirdId");
            RemarkValuesProperty = new EntityReferenceProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, RemarkValues, RemarkValuesView>("RemarkValues");
            IntervalWeaningFirstCoveringProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("IntervalWeaningFirstCovering");
            NextEventKindProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, BreedingEventKind?>("NextEventKind");
            NextEventNatureProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, BreedingEventNature?>("NextEventNature");
            PregnancyProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, PregnancyState?>("Pregnancy");
            NextEventDateProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, DateTime?>("NextEventDate");
            TotalBornNumberProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("TotalBornNumber");
            LiveBornNumberProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("LiveBornNumber");
            StillBornNumberProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("StillBornNumber");
            MummifiedNumberProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("MummifiedNumber");
            AdoptedNumberProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("AdoptedNumber");
            RemovedNumberProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("RemovedNumber");
            DeadNumberProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("DeadNumber");
            WeaningWeanedByNumberProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, int?>("WeaningWeanedByNumber");
            LossRateOnTotalBornProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, decimal?>("LossRateOnTotalBorn");
            LossRateOnLiveBornProperty = new EntityValueProperty<FertilityAnalysisCovering, FertilityAnalysisCoveringView, decimal?>("LossRateOnLiveBorn");

            UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[ProductionUnitIdProperty].Initialize
                += new EventHandler<InitializeLookupModuleEventArgs<ProductionUnitParams>>(LookupProductionUnitModule_Initialize);
            UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, Guid, ThirdParam, EntityViewBase<ThirdParam>>.LookupEvents[CoveringOperatorThirdIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ThirdParam>>(OperatorThirdLookupInitialize);
            UILookupModuleBase<LookupBoarResultModule, BoarResultIdentity, EntityViewBase<BoarResultIdentity>, Guid, BoarResultParams, EntityViewBase<BoarResultParams>>.LookupEvents[CoveringBoarId1Property].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BoarResultParams>>(BoarLookupInitialize);
            UILookupModuleBase<LookupBoarResultModule, BoarResultIdentity, EntityViewBase<BoarResultIdentity>, Guid, BoarResultParams, EntityViewBase<BoarResultParams>>.LookupEvents[CoveringBoarId2Property].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BoarResultParams>>(BoarLookupInitialize);
            UILookupModuleBase<LookupBoarResultModule, BoarResultIdentity, EntityViewBase<BoarResultIdentity>, Guid, BoarResultParams, EntityViewBase<BoarResultParams>>.LookupEvents[CoveringBoarId3Property].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BoarResultParams>>(BoarLookupInitialize);
            UILookupModuleBase<LookupBoarResultModule, BoarResultIdentity, EntityViewBase<BoarResultIdentity>, Guid, BoarResultParams, EntityViewBase<BoarResultParams>>.LookupEvents[CoveringBoarId4Property].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BoarResultParams>>(BoarLookupInitialize);
        }

        public FertilityAnalysisCoveringView()
        {
        }

        private static void BoarLookupInitialize(object sender, InitializeLookupModuleEventArgs<BoarResultParams> e)
        {
            // The lookup is raised with the covering row it is bound to as sender.
            var view = sender as FertilityAnalysisCoveringView;
            if (view == null)
                return;
            e.Params.ProductionUnitIds = new List<Guid>() { view.ProductionUnitId };
        }

        private static void OperatorThirdLookupInitialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            var view = sender as FertilityAnalysisCoveringView;
            if (view == null)
                return;
            e.Params.FarmId = view.Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.FarmId ?? Guid.Empty;
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Helper, ThirdType.Employee };
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        /// <summary>
        /// Numéro de reproductrice triable
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(RegisterNo);
            }
        }


        static void LookupProductionUnitModule_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.OnlySiteNumber = true;
        }

        /// <summary>
        /// Label du jour de la saillie (Dimanche, Samedi...)
        /// </summary>
        public string CoveringDayOfWeek
        {
            get
            {
                return CoveringDate.Value.ToString("dddd", CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// Label de la qualification de la saillie 
        /// </summary>
        public FertilityAnalysisQualifiedCovering QualifiedCoveringLabel
        {
            get
            {
                if (!QualifiedCovering.Value)
                {
                    return FertilityAnalysisQualifiedCovering.NotQualified;
                }
                if (FertilizingCovering.Value)
                {
                    return FertilityAnalysisQualifiedCovering.Fertilization;
                }
                return FertilityAnalysisQualifiedCovering.Qualified;
            }
        }

        /// <summary>
        /// Wrapper de la propriété Name dans Batch
        /// </summary>
        public string BatchName
        {
            get
            {
                string name = string.Empty;
                if (BatchId.HasValue)
                {
                    var batchResult = this.Module.InstanceFor(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, ProductionUnitId, BatchId.Value);
                    if (batchResult.IsSuccess && batchResult.Value != null)
                    {
                        name = batchResult.Value.Name;
                    }
                }
                return name;
            }
        }

        /// <summary>
        /// Wrapper du FullPathCode dans Localization
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                string fullPathCode = string.Empty;
                if (!CoveringLocalizationId.IsNullOrEmpty())
                {
                    var LocalizationResult = this.Module.InstanceFor(LocalizationDataProvider.Description).GetFullPathCode(CoveringLocalizationId.Value);
                    this.CheckBusinessResult(LocalizationResult);
                    fullPathCode = LocalizationResult.IsSuccess ? LocalizationResult.Value : string.Empty;
                }
                return fullPathCode;
            }
        }

        /// <summary>
        /// Label du NextEvent
        /// </summary>
        public string NextEventLabel
        {
            get
            {
                if (this.NextEventKind.HasValue)
                {
                    if (this.NextEventKind.Value == BreedingEventKind.Abortment)
                    {
                        return BreederRule.GetLastEventKindLabel(DateTime.MinValue, null, null, null, this.NextEventDate, this.NextEventNature);
                    }
                    return BreederRule.GetLastEventKindLabel(DateTime.MinValue, this.NextEventDate, this.NextEventKind, this.NextEventNature, null, null);
                }
                return string.Empty;
            }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid SowId
        {
            get { return GetValue<Guid>(SowIdProperty); }
            set { SetValue<Guid>(SowIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string RegisterNo
        {
            get { return GetValue<string>(RegisterNoProperty); }
            set { SetValue<string>(RegisterNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string AdditionalNo
        {
            get { return GetValue<string>(AdditionalNoProperty); }
            set { SetValue<string>(AdditionalNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? BreedId
        {
            get { return GetValue<Guid?>(BreedIdProperty); }
            set { SetValue<Guid?>(BreedIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Parity
        {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid CoveringId
        {
            get { return GetValue<Guid>(CoveringIdProperty); }
            set { SetValue<Guid>(CoveringIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? CoveringDate
        {
            get { return GetValue<DateTime?>(CoveringDateProperty); }
            set { SetValue<DateTime?>(CoveringDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DayMoment? DayMoment
        {
            get { return GetValue<DayMoment?>(DayMomentProperty); }
            set { SetValue<DayMoment?>(DayMomentProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? CoveringNo
        {
            get { return GetValue<int?>(CoveringNoProperty); }
            set { SetValue<int?>(CoveringNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? QualifiedCovering
        {
            get { return GetValue<bool?>(QualifiedCoveringProperty); }
            set { SetValue<bool?>(QualifiedCoveringProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? FertilizingCovering
        {
            get { return GetValue<bool?>(FertilizingCoveringProperty); }
            set { SetValue<bool?>(FertilizingCoveringProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? CoveringTypeId
        {
            get { return GetValue<Guid?>(CoveringTypeIdProperty); }
            set { SetValue<Guid?>(CoveringTypeIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? BatchId
        {
            get { return GetValue<Guid?>(BatchIdProperty); }
            set { SetValue<Guid?>(BatchIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? CoveringBoarId1
        {
            get { return GetValue<Guid?>(CoveringBoarId1Property); }
            set { SetValue<Guid?>(CoveringBoarId1Property, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? CoveringBoarId2
        {
            get { return GetValue<Guid?>(CoveringBoarId2Property); }
            set { SetValue<Guid?>(CoveringBoarId2Property, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? CoveringBoarId3
        {
            get { return GetValue<Guid?>(CoveringBoarId3Property); }
            set { SetValue<Guid?>(CoveringBoarId3Property, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? CoveringBoarId4
        {
            get { return GetValue<Guid?>(CoveringBoarId4Property); }
            set { SetValue<Guid?>(CoveringBoarId4Property, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? CoveringLocalizationId
        {
            get { return GetValue<Guid?>(CoveringLocalizationIdProperty); }
            set { SetValue<Guid?>(CoveringLocalizationIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? CoveringOperatorThirdId
        {
            get { return GetValue<Guid?>(CoveringOperatorThirdIdProperty); }
            set { SetValue<Guid?>(CoveringOperatorThirdIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public RemarkValuesView RemarkValues
        {
            get { return GetValue<RemarkValuesView>(RemarkValuesProperty); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? IntervalWeaningFirstCovering
        {
            get { return GetValue<int?>(IntervalWeaningFirstCoveringProperty); }
            set { SetValue<int?>(IntervalWeaningFirstCoveringProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventKind? NextEventKind
        {
            get { return GetValue<BreedingEventKind?>(NextEventKindProperty); }
            set { SetValue<BreedingEventKind?>(NextEventKindProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventNature? NextEventNature
        {
            get { return GetValue<BreedingEventNature?>(NextEventNatureProperty); }
            set { SetValue<BreedingEventNature?>(NextEventNatureProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public PregnancyState? Pregnancy
        {
            get { return GetValue<PregnancyState?>(PregnancyProperty); }
            set { SetValue<PregnancyState?>(PregnancyProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? NextEventDate
        {
            get { return GetValue<DateTime?>(NextEventDateProperty); }
            set { SetValue<DateTime?>(NextEventDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? TotalBornNumber
        {
            get { return GetValue<int?>(TotalBornNumberProperty); }
            set { SetValue<int?>(TotalBornNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? LiveBornNumber
        {
            get { return GetValue<int?>(LiveBornNumberProperty); }
            set { SetValue<int?>(LiveBornNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? StillBornNumber
        {
            get { return GetValue<int?>(StillBornNumberProperty); }
            set { SetValue<int?>(StillBornNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? MummifiedNumber
        {
            get { return GetValue<int?>(MummifiedNumberProperty); }
            set { SetValue<int?>(MummifiedNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? AdoptedNumber
        {
            get { return GetValue<int?>(AdoptedNumberProperty); }
            set { SetValue<int?>(AdoptedNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? RemovedNumber
        {
            get { return GetValue<int?>(RemovedNumberProperty); }
            set { SetValue<int?>(RemovedNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? DeadNumber
        {
            get { return GetValue<int?>(DeadNumberProperty); }
            set { SetValue<int?>(DeadNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? WeaningWeanedByNumber
        {
            get { return GetValue<int?>(WeaningWeanedByNumberProperty); }
            set { SetValue<int?>(WeaningWeanedByNumberProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public decimal? LossRateOnTotalBorn
        {
            get { return GetValue<decimal?>(LossRateOnTotalBornProperty); }
            set { SetValue<decimal?>(LossRateOnTotalBornProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public decimal? LossRateOnLiveBorn
        {
            get { return GetValue<decimal?>(LossRateOnLiveBornProperty); }
            set { SetValue<decimal?>(LossRateOnLiveBornProperty, value); }
        }
    }
}
