using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Lookups;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
    /// <summary>
    /// Vue de suivi des états corporels
    /// </summary>
    public class BodyConditionDetailView : EntityViewBase<BodyConditionDetail>
    {
        #region Descripteurs

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BodyConditionDetail, BodyConditionDetailView> BodyConditionDetailViewInstance = new EntityInstanceProperty<BodyConditionDetail, BodyConditionDetailView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BodyConditionDetail, BodyConditionDetailView, BodyConditionDetailKey, BodyConditionDetailKeyView> BodyConditionDetailKeyProperty = new EntityReferenceProperty<BodyConditionDetail, BodyConditionDetailView, BodyConditionDetailKey, BodyConditionDetailKeyView>("BodyConditionDetailKey");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid> ProductionUnitIdProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid>("ProductionUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, string> RegisterNoProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, string>("RegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, string> AdditionalNoProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, string>("AdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, string> EarTagNoProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, string>("EarTagNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, string> SpecificNoProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, string>("SpecificNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?> BreedIdProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?>("BreedId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?> BatchIdProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?>("BatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, BreedingEventKind> LastEventKindProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, BreedingEventKind>("LastEventKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, BreedingEventNature> LastEventNatureProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, BreedingEventNature>("LastEventNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?> LastEventDateProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?>("LastEventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, int?> LastEventParityProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, int?>("LastEventParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?> LocalizationIdProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?>("LocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, bool?> ToCullProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, bool?>("ToCull");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?> EntryDateProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?>("EntryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, int?> EntryParityProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, int?>("EntryParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, bool?> HasCoveringProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, bool?>("HasCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?> OutputDateProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?>("OutputDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, BreedingEventNature?> OutputNatureProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, BreedingEventNature?>("OutputNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?> CoveringDateProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?>("CoveringDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?> CoveringLocalizationIdProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?>("CoveringLocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?> FarrowingDateProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?>("FarrowingDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?> FarrowingLocalizationIdProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?>("FarrowingLocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?> WeaningDateProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, DateTime?>("WeaningDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?> WeaningLocalizationIdProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, Guid?>("WeaningLocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, decimal?> NextFertilityRateProperty = new EntityValueProperty<BodyConditionDetail, BodyConditionDetailView, decimal?>("NextFertilityRate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BodyConditionDetail, BodyConditionDetailView, SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView> ParitySemiElaboratedCriterionProperty = new EntityReferenceProperty<BodyConditionDetail, BodyConditionDetailView, SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView>("ParitySemiElaboratedCriterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BodyConditionDetail, BodyConditionDetailView, SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView> NextParitySemiElaboratedCriterionProperty = new EntityReferenceProperty<BodyConditionDetail, BodyConditionDetailView, SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView>("NextParitySemiElaboratedCriterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BodyConditionDetail, BodyConditionDetailView, SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView> CareerSemiElaboratedCriterionProperty = new EntityReferenceProperty<BodyConditionDetail, BodyConditionDetailView, SowCareerResultSemiElaboratedCriterion, SowCareerResultSemiElaboratedCriterionView>("CareerSemiElaboratedCriterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<BodyConditionDetail, BodyConditionDetailView, BodyConditionValue, BodyConditionValueView> ValuesProperty = new EntityListProperty<BodyConditionDetail, BodyConditionDetailView, BodyConditionValue, BodyConditionValueView>("Values");

        #endregion

        #region Critères

        /// <summary>
        /// Critère de parité
        /// </summary>
        public SowCareerResultCriterion ParityCriterion { get; set; }

        /// <summary>
        /// Critère de carrière
        /// </summary>
        public SowCareerResultCriterion CareerCriterion { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Contexte actif de navigation
        /// </summary>
        public NavigationContext CurrentNavigationContext { get { return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; } }

        /// <summary>
        /// Numéro du site de rattachement
        /// </summary>
        public string SiteNumber
        {
            get
            {
                string siteNumber = string.Empty;
                if (!ProductionUnitId.IsNullOrEmpty())
                {
                    var businessResult = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(CurrentNavigationContext.POContext, ProductionUnitId);
                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        siteNumber = businessResult.Value.SiteNumber;
                    }
                }
                return siteNumber;
            }
        }

        /// <summary>
        /// Libellé du dernier événement (Entrée, Sortie, Saillie, Mise bas, Sevrage)
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                return BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventDate, LastEventKind, LastEventNature, OutputDate, OutputNature);
            }
        }

        /// <summary>
        /// Parité du dernier événement (Entrée, Sortie, Saillie, Mise bas, Sevrage)
        /// </summary>
        public string LastEventParityDisplay { get { return (SowRule.GetParityLabel(EntryParity ?? 0, LastEventParity, HasCovering ?? false)); } }

        /// <summary>
        /// Affichage parité
        /// </summary>
        public string ParityDisplay { get { return (Entity.BodyConditionDetailKey.Parity != 0 ? Entity.BodyConditionDetailKey.Parity.ToString(CultureInfo.CurrentCulture) : ApplicationResources.Instance.GetString("Core.Breeding.Animal.Gilt")); } }

        /// <summary>
        /// Parité pour le tri
        /// </summary>
        public int? ParityForSort { get { return Entity.BodyConditionDetailKey.Parity; } }

        /// <summary>
        /// Numéro du sujet
        /// </summary>
        public string RegisterNoForSort { get { return BreederRule.RegisterNoForSort(RegisterNo); } }

        /// <summary>
        /// Date affichée
        /// </summary>
        public DateTime LastEventDateDisplay
        {
            get
            {
                return BreederRule.GetLastEventDate(EntryDate.Value, LastEventDate, OutputDate);
            }
        }

        /// <summary>
        /// Localisation à l'entrée
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                string localizationFullPathCode = string.Empty;
                if (!LocalizationId.IsNullOrEmpty())
                {
                    BusinessResult<string> businessResult = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.Value);
                    CheckBusinessResult(businessResult);
                    localizationFullPathCode = businessResult.IsSuccess ? businessResult.Value : string.Empty;
                }
                return localizationFullPathCode;
            }
        }

        /// <summary>
        /// Localisation lors de la saillie
        /// </summary>
        public string CoveringLocalizationFullPathCode
        {
            get
            {
                string result = string.Empty;
                if (!CoveringLocalizationId.IsNullOrEmpty())
                {
                    var bs = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(CoveringLocalizationId.Value);
                    CheckBusinessResult(bs);
                    result = bs.IsSuccess ? bs.Value : string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Localisation lors de la mise bas
        /// </summary>
        public string FarrowingLocalizationFullPathCode
        {
            get
            {
                string result = string.Empty;
                if (!FarrowingLocalizationId.IsNullOrEmpty())
                {
                    var bs = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(FarrowingLocalizationId.Value);
                    CheckBusinessResult(bs);
                    result = bs.IsSuccess ? bs.Value : string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Localisation au sevrage
        /// </summary>
        public string WeaningLocalizationFullPathCode
        {
            get
            {
                string result = string.Empty;
                if (!WeaningLocalizationId.IsNullOrEmpty())
                {
                    var bs = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(WeaningLocalizationId.Value);
                    CheckBusinessResult(bs);
                    result = bs.IsSuccess ? bs.Value : string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Valeur BE
        /// </summary>
        public decimal? BackfatThicknessEntryValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.BackfatThickness, BodyConditionEvent.Start, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur EMD
        /// </summary>
        public decimal? MuscleThicknessEntryValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.MuscleThickness, BodyConditionEvent.Start, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur note
        /// </summary>
        public decimal? NoteEntryValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Note, BodyConditionEvent.Start, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur poids
        /// </summary>
        public decimal? WeightEntryValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Weight, BodyConditionEvent.Start, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Valeur BE à la saillie
        /// </summary>
        public decimal? BackfatThicknessCoveringValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.BackfatThickness, BodyConditionEvent.Covering, CoveringDate, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Valeur EMD à la saillie
        /// </summary>
        public decimal? MuscleThicknessCoveringValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.MuscleThickness, BodyConditionEvent.Covering, CoveringDate, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Valeur note à la saillie
        /// </summary>
        public decimal? NoteCoveringValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Note, BodyConditionEvent.Covering, CoveringDate, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Valeur poids à la saillie
        /// </summary>
        public decimal? WeightCoveringValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Weight, BodyConditionEvent.Covering, CoveringDate, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Valeur BE gestation précoce
        /// </summary>
        public decimal? BackfatThicknessEarlyPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.BackfatThickness, BodyConditionEvent.EarlyPregnancy, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur EMD gestation précoce
        /// </summary>
        public decimal? MuscleThicknessEarlyPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.MuscleThickness, BodyConditionEvent.EarlyPregnancy, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur note gestation précoce
        /// </summary>
        public decimal? NoteEarlyPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Note, BodyConditionEvent.EarlyPregnancy, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur poids gestation précoce
        /// </summary>
        public decimal? WeightEarlyPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Weight, BodyConditionEvent.EarlyPregnancy, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Valeur BE fin gestation
        /// </summary>
        public decimal? BackfatThicknessPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.BackfatThickness, BodyConditionEvent.Pregnant, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur EMD fin gestation
        /// </summary>
        public decimal? MuscleThicknessPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.MuscleThickness, BodyConditionEvent.Pregnant, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur note fin gestation
        /// </summary>
        public decimal? NotePregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Note, BodyConditionEvent.Pregnant, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur poids fin gestation
        /// </summary>
        public decimal? WeightPregnancyValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Weight, BodyConditionEvent.Pregnant, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Valeur BE fin lactation
        /// </summary>
        public decimal? BackfatThicknessFarrowingValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.BackfatThickness, BodyConditionEvent.Farrowing, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur EMD fin lactation
        /// </summary>
        public decimal? MuscleThicknessFarrowingValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.MuscleThickness, BodyConditionEvent.Farrowing, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur note fin lactation
        /// </summary>
        public decimal? NoteFarrowingValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Note, BodyConditionEvent.Farrowing, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur poids fin lactation
        /// </summary>
        public decimal? WeightFarrowingValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Weight, BodyConditionEvent.Farrowing, null, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Valeur BE lors du sevrage
        /// </summary>
        public decimal? BackfatThicknessWeaningValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.BackfatThickness, BodyConditionEvent.Weaning, WeaningDate, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur EMD lors du sevrage
        /// </summary>
        public decimal? MuscleThicknessWeaningValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.MuscleThickness, BodyConditionEvent.Weaning, WeaningDate, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur note lors du sevrage
        /// </summary>
        public decimal? NoteWeaningValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Note, BodyConditionEvent.Weaning, WeaningDate, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Valeur poids lors du sevrage
        /// </summary>
        public decimal? WeightWeaningValue { get { return BodyConditionRule.GetBodyConditionValue(UpdatingEntity.Values, BodyConditionKind.Weight, BodyConditionEvent.Weaning, WeaningDate, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Gain BE gestante
        /// </summary>
        public decimal? BackfatThicknessPregnancyGainValue { get { return BodyConditionRule.GetBodyConditionPregnancyGain(UpdatingEntity.Values, BodyConditionKind.BackfatThickness, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Perte BE en lactation
        /// </summary>
        public decimal? BackfatThicknessLactationLossValue { get { return BodyConditionRule.GetBodyConditionLactationLoss(UpdatingEntity.Values, BodyConditionKind.BackfatThickness, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Gain EMD gestante
        /// </summary>
        public decimal? MuscleThicknessPregnancyGainValue { get { return BodyConditionRule.GetBodyConditionPregnancyGain(UpdatingEntity.Values, BodyConditionKind.MuscleThickness, UpdatingEntity.BodyConditionDetailKey.Parity); } }
        
        /// <summary>
        /// Perte EMD en lactation
        /// </summary>
        public decimal? MuscleThicknessLactationLossValue { get { return BodyConditionRule.GetBodyConditionLactationLoss(UpdatingEntity.Values, BodyConditionKind.MuscleThickness, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Gain note gestation
        /// </summary>
        public decimal? NotePregnancyGainValue { get { return BodyConditionRule.GetBodyConditionPregnancyGain(UpdatingEntity.Values, BodyConditionKind.Note, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Perte note en lactation
        /// </summary>
        public decimal? NoteLactationLossValue { get { return BodyConditionRule.GetBodyConditionLactationLoss(UpdatingEntity.Values, BodyConditionKind.Note, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Gain poids gestante
        /// </summary>
        public decimal? WeightPregnancyGainValue { get { return BodyConditionRule.GetBodyConditionPregnancyGain(UpdatingEntity.Values, BodyConditionKind.Weight, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        /// <summary>
        /// Perte poids en lactation
        /// </summary>
        public decimal? WeightLactationLossValue { get { return BodyConditionRule.GetBodyConditionLactationLoss(UpdatingEntity.Values, BodyConditionKind.Weight, UpdatingEntity.BodyConditionDetailKey.Parity); } }

        #endregion

        #region Constructors

        static BodyConditionDetailView()
        {
            BodyConditionDetailViewInstance.Initialized += BodyConditionDetailViewInstance_Initialized;
        }

        #endregion

        #region Methods

        public BodyConditionDetailView()
        {
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += LookupBatchResultModule_Initialize;
        }

        /// <summary>
        /// Initialisation du paramétrage de la recherche du Lookup Lots
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LookupBatchResultModule_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId;
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ShowCoveredSow = true;
            e.Params.ShowFarrowingSow = true;
            e.Params.ShowWeanedSow = true;
            e.Params.BatchesManagementMode = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(
                ProductionUnitId).BatchesManagementMode;
        }

        /// <summary>
        /// Initialisation des Critères
        /// </summary>
        static void BodyConditionDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BodyConditionDetail, BodyConditionDetailView> e)
        {
            List<SowCareerResultSemiElaboratedCriterion> criteria = new List<SowCareerResultSemiElaboratedCriterion>();
            if (e.EntityView.Entity.ParitySemiElaboratedCriterion != null)
                criteria.Add(e.EntityView.Entity.ParitySemiElaboratedCriterion);

            if (e.EntityView.Entity.CareerSemiElaboratedCriterion != null)
                criteria.Add(e.EntityView.Entity.CareerSemiElaboratedCriterion);

            if (!criteria.IsNullOrEmpty())
            {
                var dicCriteria =  SowCareerCriterionRule.CalculationCareerResults(criteria);
                if (e.EntityView.Entity.ParitySemiElaboratedCriterion != null)
                    e.EntityView.ParityCriterion = dicCriteria[new SowCareerResultCriterionKey() { BreederId = e.EntityView.Entity.BodyConditionDetailKey.BreederId, Parity = e.EntityView.Entity.ParitySemiElaboratedCriterion.Parity }];
                if (e.EntityView.Entity.CareerSemiElaboratedCriterion != null)
                    e.EntityView.CareerCriterion = dicCriteria[new SowCareerResultCriterionKey() { BreederId = e.EntityView.Entity.BodyConditionDetailKey.BreederId, Parity = e.EntityView.Entity.CareerSemiElaboratedCriterion.Parity }];
            }
        }

        #endregion

        #region Propriétés d'entité

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BodyConditionDetailKeyView BodyConditionDetailKey
        {
            get { return GetValue<BodyConditionDetailKeyView>(BodyConditionDetailKeyProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get { return GetValue<string>(RegisterNoProperty); }
            set { SetValue<string>(RegisterNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return GetValue<string>(AdditionalNoProperty); }
            set { SetValue<string>(AdditionalNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get { return GetValue<string>(EarTagNoProperty); }
            set { SetValue<string>(EarTagNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get { return GetValue<string>(SpecificNoProperty); }
            set { SetValue<string>(SpecificNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedId
        {
            get { return GetValue<Guid?>(BreedIdProperty); }
            set { SetValue<Guid?>(BreedIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return GetValue<Guid?>(BatchIdProperty); }
            set { SetValue<Guid?>(BatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind LastEventKind
        {
            get { return GetValue<BreedingEventKind>(LastEventKindProperty); }
            set { SetValue<BreedingEventKind>(LastEventKindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature LastEventNature
        {
            get { return GetValue<BreedingEventNature>(LastEventNatureProperty); }
            set { SetValue<BreedingEventNature>(LastEventNatureProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? LastEventDate
        {
            get { return GetValue<DateTime?>(LastEventDateProperty); }
            set { SetValue<DateTime?>(LastEventDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastEventParity
        {
            get { return GetValue<int?>(LastEventParityProperty); }
            set { SetValue<int?>(LastEventParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get { return GetValue<Guid?>(LocalizationIdProperty); }
            set { SetValue<Guid?>(LocalizationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ToCull
        {
            get { return GetValue<bool?>(ToCullProperty); }
            set { SetValue<bool?>(ToCullProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDate
        {
            get { return GetValue<DateTime?>(EntryDateProperty); }
            set { SetValue<DateTime?>(EntryDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? EntryParity
        {
            get { return GetValue<int?>(EntryParityProperty); }
            set { SetValue<int?>(EntryParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? HasCovering
        {
            get { return GetValue<bool?>(HasCoveringProperty); }
            set { SetValue<bool?>(HasCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? OutputDate
        {
            get { return GetValue<DateTime?>(OutputDateProperty); }
            set { SetValue<DateTime?>(OutputDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature? OutputNature
        {
            get { return GetValue<BreedingEventNature?>(OutputNatureProperty); }
            set { SetValue<BreedingEventNature?>(OutputNatureProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringDate
        {
            get { return GetValue<DateTime?>(CoveringDateProperty); }
            set { SetValue<DateTime?>(CoveringDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CoveringLocalizationId
        {
            get { return GetValue<Guid?>(CoveringLocalizationIdProperty); }
            set { SetValue<Guid?>(CoveringLocalizationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? FarrowingDate
        {
            get { return GetValue<DateTime?>(FarrowingDateProperty); }
            set { SetValue<DateTime?>(FarrowingDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FarrowingLocalizationId
        {
            get { return GetValue<Guid?>(FarrowingLocalizationIdProperty); }
            set { SetValue<Guid?>(FarrowingLocalizationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? WeaningDate
        {
            get { return GetValue<DateTime?>(WeaningDateProperty); }
            set { SetValue<DateTime?>(WeaningDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? WeaningLocalizationId
        {
            get { return GetValue<Guid?>(WeaningLocalizationIdProperty); }
            set { SetValue<Guid?>(WeaningLocalizationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? NextFertilityRate
        {
            get { return GetValue<decimal?>(NextFertilityRateProperty); }
            set { SetValue<decimal?>(NextFertilityRateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultSemiElaboratedCriterionView ParitySemiElaboratedCriterion
        {
            get { return GetValue<SowCareerResultSemiElaboratedCriterionView>(ParitySemiElaboratedCriterionProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultSemiElaboratedCriterionView NextParitySemiElaboratedCriterion
        {
            get { return GetValue<SowCareerResultSemiElaboratedCriterionView>(NextParitySemiElaboratedCriterionProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultSemiElaboratedCriterionView CareerSemiElaboratedCriterion
        {
            get { return GetValue<SowCareerResultSemiElaboratedCriterionView>(CareerSemiElaboratedCriterionProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<BodyConditionValueView> Values
        {
            get { return GetValue<ListView<BodyConditionValueView>>(ValuesProperty); }
        }

        #endregion
    }
}
