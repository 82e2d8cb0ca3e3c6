using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Porc.Core.Common.AdvancedFilter;

namespace Lanlavik.Porc.Core.Breeding.Results.Controls
{
    /// <summary>
    /// Vue du filtre de recherche des truies.
    /// </summary>
    public class SowFilterResultView : EntityViewBase<SowFilterResult>
    {
        #region Attributs

        private List<FilterField> _filterFields;
        #endregion

        #region Membres statiques

        #region EntityInstanceProperty

        /// <summary>
        /// Permet de gérer l'instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<SowFilterResult, SowFilterResultView> SowFilterResultViewInstance;
        #endregion

        #region EntityListPrimitiveProperty

        /// <summary>
        /// Permet de gérer la propriété liste UICoreProductionUnitIds.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid> ProductionUnitIdsProperty;
        #endregion

        #region EntityProperty

        /// <summary>
        /// Permet de gérer la propriété UICoreToday.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>> TodayProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreRegisterNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, string> RegisterNoProperty;

        /// <summary>
        /// Permet de gérer la propriété UICorePresence.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, Lanlavik.Porc.Core.Breeding.SowFilterPresence> PresenceProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreBreedIds.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid> BreedIdsProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreBirthThirdIds.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid> BirthThirdIdsProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreOriginThirdIds.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid> OriginThirdIdsProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreMotherAdditionalNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, string> MotherAdditionalNoProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreFatherAdditionalNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, string> FatherAdditionalNoProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreEntryDateMin.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>> EntryDateMinProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreEntryDateMax.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>> EntryDateMaxProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreEventKind.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> EventKindProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreEventDateMin.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>> EventDateMinProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreEventDateMax.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>> EventDateMaxProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreOperatorParity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator>> OperatorParityProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreParity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<int>> ParityProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreParityMax.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<int>> ParityMaxProperty;

        /// <summary>
        /// Permet de gérer la propriété liste UICoreRemarks.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<SowFilterResult, SowFilterResultView, Lanlavik.Data.AdvancedFilter.FilterElement, Lanlavik.Windows.Controls.AdvancedFilter.FilterElementView> RemarksProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreBatchId.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.Guid>> BatchIdProperty;

        /// <summary>
        /// Permet de gérer la propriété liste UICoreLocalizationIds.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid> LocalizationIdsProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreOperatorGroup.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator>> OperatorGroupProperty;

        /// <summary>
        /// Permet de gérer la propriété liste UICoreSowsGroupIds.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid> SowsGroupIdsProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreToCull.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ToCullProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowProductionUnitSingle.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowProductionUnitSingleProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowProductionUnitExtended.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowProductionUnitExtendedProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowRegisterNo.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowRegisterNoProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowParent.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowParentProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowRemarks.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowRemarksProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowEntryDate.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowEntryDateProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowEvent.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowEventProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowParity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowParityProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowBatch.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowBatchProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowLocalization.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowLocalizationProperty;

        /// <summary>
        /// Permet de gérer la propriété UICoreShowToCull.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>> ShowToCullProperty;
        #endregion

        #region ViewValueProperty

        /// <summary>
        /// Permet de gérer la propriété ProductionUnitId.
        /// </summary>
        public static readonly ViewBase<SowFilterResult>.ViewValueProperty<SowFilterResultView, Guid> ProductionUnitIdProperty;

        /// <summary>
        /// Permet d'avoir le mécanisme complet de transfert de préférence.
        /// </summary>
        public static readonly ViewBase<SowFilterResult>.ViewValueProperty<SowFilterResultView, bool> BreedingPreferenceContextChangedProperty;
        #endregion

        #region ViewCommandProperty

        /// <summary>
        /// Permet de gérer la commande RemarkCommand.
        /// </summary>
        public static readonly ViewBase<SowFilterResult>.ViewCommandProperty<SowFilterResultView> RemarkCommandProperty;
        #endregion
        #endregion

        #region Constructeur

        /// <summary>
        /// Permet d'initialiser une nouvelle vue (réservé à la génération de code).
        /// </summary>
        public SowFilterResultView()
        {
        }

        /// <summary>
        /// Inialise des ressources et propriétés statiques.
        /// </summary>
        static SowFilterResultView()
        {
            #region ViewValueProperty

            SowFilterResultView.ProductionUnitIdProperty = new ViewValueProperty<SowFilterResultView, Guid>("ProductionUnitId");
            SowFilterResultView.BreedingPreferenceContextChangedProperty = new ViewValueProperty<SowFilterResultView, bool>("BreedingPreferenceContextChanged");

            #endregion

            #region ViewCommandProperty

            SowFilterResultView.RemarkCommandProperty = new ViewCommandProperty<SowFilterResultView>("RemarkCommand", RemarkCommandProperty_Execute);

            #endregion

            #region Champs statiques

            SowFilterResultView.SowFilterResultViewInstance = new EntityInstanceProperty<SowFilterResult, SowFilterResultView>();
            SowFilterResultView.ProductionUnitIdsProperty = new EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid>("ProductionUnitIds");
            SowFilterResultView.TodayProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>("Today");
            SowFilterResultView.RegisterNoProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, string>("RegisterNo");
            SowFilterResultView.PresenceProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, Lanlavik.Porc.Core.Breeding.SowFilterPresence>("Presence");
            SowFilterResultView.BreedIdsProperty = new EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid>("BreedIds");
            SowFilterResultView.BirthThirdIdsProperty = new EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid>("BirthThirdIds");
            SowFilterResultView.OriginThirdIdsProperty = new EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid>("OriginThirdIds");
            SowFilterResultView.MotherAdditionalNoProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, string>("MotherAdditionalNo");
            SowFilterResultView.FatherAdditionalNoProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, string>("FatherAdditionalNo");
            SowFilterResultView.EntryDateMinProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>("EntryDateMin");
            SowFilterResultView.EntryDateMaxProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>("EntryDateMax");
            SowFilterResultView.EventKindProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("EventKind");
            SowFilterResultView.EventDateMinProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>("EventDateMin");
            SowFilterResultView.EventDateMaxProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>("EventDateMax");
            SowFilterResultView.OperatorParityProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator>>("OperatorParity");
            SowFilterResultView.ParityProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<int>>("Parity");
            SowFilterResultView.ParityMaxProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<int>>("ParityMax");
            SowFilterResultView.RemarksProperty = new EntityListProperty<SowFilterResult, SowFilterResultView, Lanlavik.Data.AdvancedFilter.FilterElement, Lanlavik.Windows.Controls.AdvancedFilter.FilterElementView>("Remarks");
            SowFilterResultView.BatchIdProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<System.Guid>>("BatchId");
            SowFilterResultView.LocalizationIdsProperty = new EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid>("LocalizationIds");
            SowFilterResultView.OperatorGroupProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator>>("OperatorGroup");
            SowFilterResultView.SowsGroupIdsProperty = new EntityListPrimitiveProperty<SowFilterResult, SowFilterResultView, System.Guid>("SowsGroupIds");
            SowFilterResultView.ToCullProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ToCull");
            SowFilterResultView.ShowProductionUnitSingleProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowProductionUnitSingle");
            SowFilterResultView.ShowProductionUnitExtendedProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowProductionUnitExtended");
            SowFilterResultView.ShowRegisterNoProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowRegisterNo");
            SowFilterResultView.ShowParentProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowParent");
            SowFilterResultView.ShowRemarksProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowRemarks");
            SowFilterResultView.ShowEntryDateProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowEntryDate");
            SowFilterResultView.ShowEventProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowEvent");
            SowFilterResultView.ShowParityProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowParity");
            SowFilterResultView.ShowBatchProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowBatch");
            SowFilterResultView.ShowLocalizationProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowLocalization");
            SowFilterResultView.ShowToCullProperty = new EntityValueProperty<SowFilterResult, SowFilterResultView, System.Nullable<bool>>("ShowToCull");

            #endregion

            SowFilterResultView.RegisterNoProperty.SetInputProperty(POPropertyType.RegisterNo);
            SowFilterResultView.FatherAdditionalNoProperty.SetInputProperty(POPropertyType.AdditionalNo);
            SowFilterResultView.MotherAdditionalNoProperty.SetInputProperty(POPropertyType.AdditionalNo);
            SowFilterResultView.ParityProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            SowFilterResultView.ParityMaxProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);

            #region AddHandler

            UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[SowFilterResultView.ProductionUnitIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProductionUnitParams>>(ProductionUnitIdsLookup_Initialize);
            UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[SowFilterResultView.ProductionUnitIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProductionUnitParams>>(ProductionUnitIdsLookup_Initialize);
            UILookupModuleBase<LookupBreedingEventKindModule, EnumEntity<BreedingEventKind>, EnumView<BreedingEventKind>, BreedingEventKind, BreedingEventKindParams, EntityViewBase<BreedingEventKindParams>>.LookupEvents[SowFilterResultView.EventKindProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BreedingEventKindParams>>(EventKindLookup_Initialize);
            UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, Guid, ThirdParam, EntityViewBase<ThirdParam>>.LookupEvents[SowFilterResultView.BirthThirdIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ThirdParam>>(BirthThirdIdsLookup_Initialize);
            UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, Guid, ThirdParam, EntityViewBase<ThirdParam>>.LookupEvents[SowFilterResultView.OriginThirdIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ThirdParam>>(OriginThirdIdsLookup_Initialize);
            UILookupModuleBase<LookupOperatorModule, EnumEntity<CompareOperator>, EnumView<CompareOperator>, CompareOperator, CompareOperatorParams, EntityViewBase<CompareOperatorParams>>.LookupEvents[SowFilterResultView.OperatorParityProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<CompareOperatorParams>>(OperatorParityLookup_Initialize);
            UILookupModuleBase<LookupOperatorModule, EnumEntity<CompareOperator>, EnumView<CompareOperator>, CompareOperator, CompareOperatorParams, EntityViewBase<CompareOperatorParams>>.LookupEvents[SowFilterResultView.OperatorGroupProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<CompareOperatorParams>>(OperatorGroupLookup_Initialize);
            UILookupModuleBase<LookupRemarkListValueModule, RemarkListValue, EntityViewBase<RemarkListValue>, Guid, RemarkListValueParams, EntityViewBase<RemarkListValueParams>>.LookupEvents[FilterView.ValueLookupProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkListValueParams>>(LookupRemarkListValueModule_Initialize);
            UILookupModuleBase<LookupRemarkBooleanListValueModule, EnumEntity<RemarkBooleanListValue>, EnumView<RemarkBooleanListValue>, RemarkBooleanListValue, RemarkBooleanListValueParams, EntityViewBase<RemarkBooleanListValueParams>>.LookupEvents[FilterView.ValueLookupProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RemarkBooleanListValueParams>>(LookupRemarkBooleanListValueModule_Initialize);

            SowFilterResultView.RegisterNoProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, string>>(RegisterNoProperty_Changed);
            SowFilterResultView.FatherAdditionalNoProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, string>>(FatherAdditionalNoProperty_Changed);
            SowFilterResultView.MotherAdditionalNoProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, string>>(MotherAdditionalNoProperty_Changed);
            SowFilterResultView.EntryDateMinProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>>(EntryDateMinProperty_Changed);
            SowFilterResultView.EntryDateMaxProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>>(EntryDateMaxProperty_Changed);
            SowFilterResultView.EventKindProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>>(EventKindProperty_Changed);
            SowFilterResultView.EventDateMinProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>>(EventDateMinProperty_Changed);
            SowFilterResultView.EventDateMaxProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<System.DateTime>>>(EventDateMaxProperty_Changed);
            SowFilterResultView.OperatorParityProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator>>>(OperatorParityProperty_Changed);
            SowFilterResultView.ParityProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<int>>>(ParityProperty_Changed);
            SowFilterResultView.ParityMaxProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<int>>>(ParityMaxProperty_Changed);
            SowFilterResultView.BatchIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<System.Guid>>>(BatchIdProperty_Changed);
            SowFilterResultView.OperatorGroupProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<Lanlavik.Porc.Core.Common.CompareOperator>>>(OperatorGroupProperty_Changed);
            SowFilterResultView.ToCullProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, System.Nullable<bool>>>(ToCullProperty_Changed);
            SowFilterResultView.SowFilterResultViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<SowFilterResult, SowFilterResultView>>(SowFilterResultViewInstance_Validating);

            UILookupModuleBase<LookupBatchResultModule, Batch, Batches.LookupBatchResultBlue.BatchView, Guid, BatchResultParams, EntityViewBase<BatchResultParams>>.LookupEvents[SowFilterResultView.BatchIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<BatchResultParams>>(BatchLookup_Initialize);
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>.LookupEvents[SowFilterResultView.SowsGroupIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(SowsGroupIdsLookup_Initialize);
            UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>.LookupEvents[SowFilterResultView.LocalizationIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(LocalizationLookup_Initialize);

            SowFilterResultView.ProductionUnitIdsProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(ProductionUnitIdsProperty_ItemsChanged);
            SowFilterResultView.ProductionUnitIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, Guid>>(ProductionUnitIdProperty_Changed);
            SowFilterResultView.BreedIdsProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(BreedIdsProperty_ItemsChanged);
            SowFilterResultView.BirthThirdIdsProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(BirthThirdIdsProperty_ItemsChanged);
            SowFilterResultView.OriginThirdIdsProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(OriginThirdIdsProperty_ItemsChanged);
            SowFilterResultView.SowsGroupIdsProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(SowsGroupIdsProperty_ItemsChanged);
            SowFilterResultView.LocalizationIdsProperty.ItemsChanged += new EventHandler<PrimitiveItemsChangedEventArgs<Guid>>(LocalizationIdsProperty_ItemsChanged);

            #endregion
        }
        #endregion

        #region Méthodes

        #region Gestion du filtre sur les preferences utilisateurs (choix 1 ou plusieurs ProductionUnits, champs concernés par la preference de Saisie

        /// <summary>
        /// Permet de gérer la propriété UICoreProductionUnitId.
        /// </summary>
        public Guid ProductionUnitId
        {
            get
            {
                if (this.ProductionUnitIds == null || this.ProductionUnitIds.Count == 0)
                    return this.GetValue<Guid>(ProductionUnitIdProperty);
                else
                    return this.ProductionUnitIds[0];
            }
            set 
            {
                this.SetValue<Guid>(ProductionUnitIdProperty, value);
            }
        }

        /// <summary>
        /// Obtient l'infobulle listant les unités de production sélectionnées.
        /// </summary>
        [DependOn("ProductionUnitIds.Count")]
        public string ProductionUnitIdsToolTip
        {
            get
            {
                string info = string.Empty;

                POContext context = NavigationDataProvider.GlobalNavigationContext.POContext;
                foreach (Guid productionUnitId in this.ProductionUnitIds)
                {
                    info += "\u000d\u000a";

                    var result = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, productionUnitId);

                    if (result.IsSuccess && result.Value != null)
                    {
                        info += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", result.Value.SiteNumber, result.Value.Name);
                    }
                    else
                    {
                        info += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
                    }
                }

                return !(info.IsEmpty()) ? info.Substring(2) : null;
            }
        }

        /// <summary>
        /// Permet d'avoir le mécanisme complet de transfert de préférence.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return this.GetValue<bool>(BreedingPreferenceContextChangedProperty); }
            set { this.SetValue<bool>(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Permet de gérer les droits en fonction du contexte.
        /// </summary>
        public RightType ShowProductionUnitIdsRightType
        {
            get
            {
                if (ShowProductionUnitExtended.Value == false)
                {
                    return RightType.Hidden;
                }
                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet de gérer les droits en fonction du contexte.
        /// </summary>
        public RightType ProductionUnitIdsRightType
        {
            get
            {
                if (ShowProductionUnitExtended.Value == false)
                {
                    return RightType.Hidden;
                }
                if (NavigationDataProvider.GlobalNavigationContext.HasManyBreedingProductionUnit == false)
                {
                    return RightType.Hidden;
                }
                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet de gérer les droits en fonction du contexte.
        /// </summary>
        public RightType ShowProductionUnitIdRightType
        {
            get
            {
                if (ShowProductionUnitSingle.Value == false)
                {
                    return RightType.Hidden;
                }
                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet de gérer les droits en fonction du contexte.
        /// </summary>
        public RightType ProductionUnitIdRightType
        {
            get
            {
                if (ShowProductionUnitSingle.Value == false)
                {
                    return RightType.Hidden;
                }
                if( NavigationDataProvider.GlobalNavigationContext.HasManyBreedingProductionUnit == false )
                {
                    return RightType.Hidden;
                }
                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet de determiner si il n'y a qu'une unités prodution.
        /// </summary>
        [DependOn("ProductionUnitIds.Count")]
        public bool OneProductionUnit
        {
            get
            {
                return this.ProductionUnitIds.Count == 1;
            }
        }

        /// <summary>
        /// Permet de savoir si un ou plusieur champs sont en visibilité true.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitIds.Count")]
        [DependOn("ProductionUnitIds")]
        public bool PreferenceInputIdentity
        {
            get { return BreedIdsRightType == RightType.ReadWrite || this.ParentRightType == RightType.ReadWrite || BirthThirdIdsRightType == RightType.ReadWrite || OriginThirdIdsRightType == RightType.ReadWrite || this.ShowRemarks.Value; }
        }

        /// <summary>
        /// Permet de savoir si un ou plusieur champs sont en visibilité true.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitIds.Count")]
        [DependOn("ProductionUnitIds")]
        public bool PreferenceInputSituation
        {
            get 
            {
                if (this.OneProductionUnit)
                {
                    return this.BatchRightType == RightType.ReadWrite || this.LocalizationRightType == RightType.ReadWrite || this.SowsGroupRightType == RightType.ReadWrite || this.SowsGroupRightType == RightType.ExtendedMandatory || this.ShowToCull.Value;

                }
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public static RightType BreedIdsRightType
        {
            get
            {
                BreedingPreferenceContext preferenceContext = BreedingPreferenceContext.DefaultContext;

                IList<PreferenceInputProductionUnit> preferenceInputProductionUnits = preferenceContext.PreferenceInputProductionUnits;

                if (!preferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed))
                {
                    return RightType.Hidden;
                }
                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType ParentRightType
        {
            get
            {
                if (this.ShowParent.Value == false)
                {
                    return RightType.Hidden;
                }

                BreedingPreferenceContext preferenceContext = BreedingPreferenceContext.DefaultContext;

                IList<PreferenceInputProductionUnit> preferenceInputProductionUnits = preferenceContext.PreferenceInputProductionUnits;

                if (!preferenceInputProductionUnits.Any(pipu => pipu.IsInputGenealogy))
                {
                    return RightType.Hidden;
                }

                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("EventKind")]
        public RightType EventMinMaxRightType
        {
            get
            {
                if (this.ShowEvent.Value == false)
                {
                    return RightType.Hidden;
                }

                if (this.IsEvent == false)
                {
                    return RightType.ExtendedMandatory;
                }

                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("OperatorParity")]
        public RightType CompareOperatorParityRightType
        {
            get
            {
                if (this.ShowParity.Value == false)
                {
                    return RightType.Hidden;
                }

                if (this.IsCompareOperatorParity == false)
                {
                    return RightType.ExtendedMandatory;
                }

                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("OperatorParity")]
        public RightType CompareOperatorParityBetweenRightType
        {
            get
            {
                if (this.ShowParity.Value == false)
                {
                    return RightType.Hidden;
                }

                if (this.IsCompareOperatorParityBetween == false)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public static RightType BirthThirdIdsRightType
        {
            get
            {
                BreedingPreferenceContext preferenceContext = BreedingPreferenceContext.DefaultContext;

                IList<PreferenceInputProductionUnit> preferenceInputProductionUnits = preferenceContext.PreferenceInputProductionUnits;

                if (!preferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfBirth))
                {
                    return RightType.Hidden;
                }
                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public static RightType OriginThirdIdsRightType
        {
            get
            {
                BreedingPreferenceContext preferenceContext = BreedingPreferenceContext.DefaultContext;

                IList<PreferenceInputProductionUnit> preferenceInputProductionUnits = preferenceContext.PreferenceInputProductionUnits;

                if (!preferenceInputProductionUnits.Any(pipu => pipu.IsInputStockFarmOfOrigin))
                {
                    return RightType.Hidden;
                }
                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet de savoir si un OUI/NON de localisation est en visibilité true.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitIds.Count")]
        [DependOn("ProductionUnitIds")]
        public bool PreferenceInputLocalization
        {
            get 
            {
                BreedingPreferenceContext preferenceContext = BreedingPreferenceContext.DefaultContext;

                return this.ProductionUnitIds.Count == 1 && preferenceContext.GetPreferenceInputProductionUnit(this.ProductionUnitIds[0]).IsInputLocalization;
            }
        }

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitIds.Count")]
        [DependOn("ProductionUnitIds")]
        public RightType LocalizationRightType
        {
            get
            {
                if (this.ShowLocalization.Value == false || this.PreferenceInputLocalization == false)
                {
                    return RightType.Hidden;
                }
                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet de savoir si un OUI/NON de lot est en visibilité true.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitIds.Count")]
        [DependOn("ProductionUnitIds")]
        public bool PreferenceInputSowGroup
        {
            get 
            {
                BreedingPreferenceContext preferenceContext = BreedingPreferenceContext.DefaultContext;

                return this.ProductionUnitIds.Count == 1 && preferenceContext.GetPreferenceInputProductionUnit(this.ProductionUnitIds[0]).IsInputSowGroup;
            }
        }
        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("OperatorGroup")]
        [DependOn("ProductionUnitIds.Count")]
        public RightType SowsGroupRightType
        {
            get
            {
                if (this.PreferenceInputSowGroup == false)
                {
                        return RightType.Hidden;
                }

                if (this.OperatorGroup == null || this.OperatorGroup.HasValue == false)
                {
                    return RightType.ExtendedMandatory;
                }

                return RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Permet de savoir si un OUI/NON de lot est en visibilité true.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitIds.Count")]
        [DependOn("ProductionUnitIds")]
        public bool PreferenceBatch
        {
            get 
            {
                BreedingPreferenceContext preferenceContext = BreedingPreferenceContext.DefaultContext;

                return this.ProductionUnitIds.Count == 1 && preferenceContext.GetPreferenceBatchesManagement(this.ProductionUnitIds[0]).BatchesManagementMode != BatchesManagementMode.None;
            }
        }

        /// <summary>
        /// Permet  de gérer les droits en fonction du contexte.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitIds.Count")]
        [DependOn("ProductionUnitIds")]
        public RightType BatchRightType
        {
            get
            {
                if (this.ShowBatch.Value == false)
                {
                    return RightType.Hidden;
                }

                if (this.PreferenceBatch == false)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadWrite;
            }
        }

        #region ProductionUnitIds
        /// <summary>
        /// Mise à jour de la configuration des listes.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.Breeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        /// <summary>
        /// Mise à jour de la configuration des listes.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void EventKindLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedingEventKindParams> e)
        {
            List<BreedingEventKind> breedingEventKind = new List<BreedingEventKind>();
            breedingEventKind.Add(BreedingEventKind.ForcePregnancyCheck);
            breedingEventKind.Add(BreedingEventKind.Heat);
            breedingEventKind.Add(BreedingEventKind.Abort);
            breedingEventKind.Add(BreedingEventKind.Farrowing);
            breedingEventKind.Add(BreedingEventKind.Cull);
            breedingEventKind.Add(BreedingEventKind.FalsePregnancy);
            breedingEventKind.Add(BreedingEventKind.Transfer);
            e.Params.Kinds = breedingEventKind;
        }

        /// <summary>
        /// Mise à jour de la configuration des listes.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void OperatorParityLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
        {
            e.Params.Values = new List<CompareOperator>() 
            {
                CompareOperator.Equal, 
                CompareOperator.DifferentFrom, 
                CompareOperator.Between,
                CompareOperator.SuperiorOfEqual, 
                CompareOperator.Superior, 
                CompareOperator.InferiorOfEqual, 
                CompareOperator.Inferior
            };
        }

        /// <summary>
        /// Mise à jour de la configuration des listes.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void OperatorGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
        {
            e.Params.Values = new List<CompareOperator>() 
            {
                CompareOperator.Equal, 
                CompareOperator.DifferentFrom
            };
        }

        /// <summary>
        /// Mise à jour de la configuration des listes.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Farm);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Naissage };
        }


       
		/// <summary>
		/// Mise à jour de la configuration des listes.
		/// </summary>
		/// <param name="sender">L'objet qui a déclenché l'événement.</param>
		/// <param name="e">Les paramètres de l'événement.</param>
		private static void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
			e.Params.ThirdTypes.Add(ThirdType.Farm);
			e.Params.OnlyVisible = true;
			e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Naissage };
		}

        /// <summary>
        /// Mise à jour de la configuration des listes.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            // Le lookup est levé avec pour sender la vue du filtre à laquelle il est lié.
            var view = sender as SowFilterResultView;
            if (view == null || view.ProductionUnitIds.Count != 1)
            {
                return;
            }
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }

        /// <summary>
        /// Mise à jour de la configuration des listes.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            var view = sender as SowFilterResultView;
            e.Params.IsActive = true;

            if (view == null || view.ProductionUnitIds.Count != 1)
            {
                e.Params.ProductionUnitId = null;
                return;
            }
            e.Params.ProductionUnitId = view.ProductionUnitIds[0];
        }

        /// <summary>
        /// Mise à jour de la configuration des listes.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            var view = sender as SowFilterResultView;
            if (view == null || view.ProductionUnitIds.Count != 1)
            {
                return;
            }
            e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.RearingMixedSite };
        }

        /// <summary>
        /// On efface les critères dépendant des unités de production
        /// </summary>
        private static void ProductionUnitIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            // L'événement est levé avec pour sender la vue dont la liste a changé.
            var view = sender as SowFilterResultView;
            if (view != null)
                view.ClearUpDatas();
        }
        private static void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, Guid> e)
        {
            e.EntityView.BeginEdit();
            e.EntityView.ClearUpDatas();
            
            e.EntityView.ProductionUnitIds.Clear();
            e.EntityView.ProductionUnitIds.Add(e.CurrentValue);

            NavigationContext navigationContext = e.EntityView.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            navigationContext.ProductionUnitId = e.CurrentValue;
            e.EntityView.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(navigationContext);
        }

        /// <summary>
        /// Effacement de tous le critères
        /// </summary>
        private void ClearUpDatas()
        {
            this.RegisterNo = string.Empty;
            this.BatchId = null;
            this.SowsGroupIds.Clear();
            this.LocalizationIds.Clear();
        }

        /// <summary>
        /// Mise à jour par rapport au numéro de la truie
        /// </summary>
        private static void RegisterNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.Presence = SowFilterPresence.Any;
                e.EntityView.BreedIds.Clear();
                e.EntityView.FatherAdditionalNo = string.Empty;
                e.EntityView.MotherAdditionalNo = string.Empty;
                e.EntityView.BirthThirdIds.Clear();
                e.EntityView.OriginThirdIds.Clear();
                e.EntityView.EntryDateMin = null;
                e.EntityView.EntryDateMax = null;
                e.EntityView.EventKind = null;
                e.EntityView.EventDateMin = null;
                e.EntityView.EventDateMax = null;
                e.EntityView.OperatorParity = null;
                e.EntityView.Parity = null;
                e.EntityView.ParityMax = null;
                e.EntityView.BatchId = null;
                e.EntityView.LocalizationIds.Clear();
                e.EntityView.SowsGroupIds.Clear();
                e.EntityView.OperatorGroup = null;
                e.EntityView.ToCull = null;
                e.EntityView.RegisterNo = e.CurrentValue;
            }
        }

        private static void BreedIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            var view = sender as SowFilterResultView;
            if (view != null)
                view.RegisterNo = string.Empty;
        }


        /// <summary>
        /// Mise à jour de la vue par rapport au père externe
        /// </summary>
        private static void FatherAdditionalNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport à la mère externe
        /// </summary>
        private static void MotherAdditionalNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport à l'originalité
        /// </summary>
        private static void OriginThirdIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            var view = sender as SowFilterResultView;
            if (view != null)
                view.RegisterNo = string.Empty;
        }

		/// <summary>
		/// Mise à jour de la vue par rapport à la naissance
		/// </summary>
		private static void BirthThirdIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
		{
			var view = sender as SowFilterResultView;
			if (view != null)
				view.RegisterNo = string.Empty;
		}

        /// <summary>
        /// Mise à jour de la vue par rapport à la date d’entrée min
        /// </summary>
        private static void EntryDateMinProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, DateTime?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport à la date d’entrée max
        /// </summary>
        private static void EntryDateMaxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, DateTime?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport au type d’événement
        /// </summary>
        private static void EventKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, BreedingEventKind?> e)
        {
            if (!e.CurrentValue.HasValue)
            {
                e.EntityView.EventDateMin = null;
                e.EntityView.EventDateMax = null;
            }
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }
        /// <summary>
        /// Mise à jour de la vue par rapport à la date d'événement min
        /// </summary>
        private static void EventDateMinProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, DateTime?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport à la date d'événement max
        /// </summary>
        private static void EventDateMaxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, DateTime?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport à la parité min
        /// </summary>
        private static void ParityProperty_Changed
            (object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport à la parité max
        /// </summary>
        private static void ParityMaxProperty_Changed
            (object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }
        /// <summary>
        /// Mise à jour de la vue comparateur de la parité
        /// </summary>
        private static void OperatorParityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, CompareOperator?> e)
        {
            e.EntityView.ParityMax = null;
            if (!e.CurrentValue.HasValue)
            {
                e.EntityView.Parity = null;
            }

            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport au lot sélectionné
        /// </summary>
        private static void BatchIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport a l'opérateur de group
        /// </summary>
        private static void OperatorGroupProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, CompareOperator?> e)
        {
            if (!e.CurrentValue.HasValue)
            {
                e.EntityView.SowsGroupIds.Clear();
            }
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }

        /// <summary>
        /// Mise à jour de la vue par rapport au groupe de vie
        /// </summary>
        private static void SowsGroupIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            var view = sender as SowFilterResultView;
            if (view != null)
                view.RegisterNo = string.Empty;
        }

        /// <summary>
        /// Mise à jour de la vue par rapport à la localisation
        /// </summary>
        private static void LocalizationIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            var view = sender as SowFilterResultView;
            if (view != null)
                view.RegisterNo = string.Empty;
        }

        /// <summary>
        /// Mise à jour de la vue par rapport à la reformable
        /// </summary>
        private static void ToCullProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilterResult, SowFilterResultView, bool?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UI)
            {
                e.EntityView.RegisterNo = string.Empty;
            }
        }
        #endregion


        #region Remarks

        /// <summary>
        /// Propriété AdvancedFilterModule
        /// </summary>
        public AdvancedFilterModule SowRemarksFilterModule
        {
            get { return this.Module.InstanceFor<AdvancedFilterModule>(AdvancedFilterModule.DefaultDescription); }
        }

        /// <summary>
        /// Mise à jour de la configuration des listes de remarques.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void LookupRemarkListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkListValueParams> e)
        {
            FilterView view = sender as FilterView;
            if (view != null)
            {
                e.Params.ConceptKind = RemarkConceptKind.AnimalIndividual;
                e.Params.IsPreviewed = false;
                e.Params.RemarkId = new Guid(view.FilterFieldId);
            }
        }

        /// <summary>
        /// Mise à jour de la configuration des listes de remarques.
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement.</param>
        /// <param name="e">Les paramètres de l'événement.</param>
        private static void LookupRemarkBooleanListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkBooleanListValueParams> e)
        {
            FilterView view = sender as FilterView;
            if (view != null)
            {
                e.Params.IsPreviewed = false;
            }
        }

        /// <summary>
        /// Commandes pour editer les Filtres Remarques.
        /// </summary>
        public ViewCommand RemarkCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(SowFilterResultView.RemarkCommandProperty);
            }
        }

        /// <summary>
        /// Executer la commande pour gérer les filtres Remarques.
        /// </summary>
        /// <param name="e">Informations sur la commande.</param>
        private static void RemarkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SowFilterResultView> e)
        {
            using (AdvancedFilterForm f = new AdvancedFilterForm(e.EntityView.SowRemarksFilterModule))
            {
                List<FilterElement> tempsRemarks = Lanlavik.Data.CloneableManager.DeepCopy<List<FilterElement>>(e.EntityView.UpdatingEntity.Remarks);
                if (f.ShowDialog(tempsRemarks, e.EntityView.FilterFields, true, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowRemarksFilterForm.Title")) == DialogResult.OK)
                {
                    e.EntityView.Remarks.SetValues(tempsRemarks, true);
                }
                // mise à jour du libellé du boutons de sélection des filtres Remarques.
                e.EntityView.RefreshRemarkCommandName();
            }
        }

        /// <summary>
        /// raffraichi RemarkCommandName
        /// </summary>
        public void RefreshRemarkCommandName()
        {
            this.RaisePropertyChanged("RemarksLabel");
            this.RaisePropertyChanged("RemarkCommandName");
        }

        /// <summary>
        /// Obtient le libellé d commande de sélection des remarques
        /// </summary>
        [DependOnUICulture]
        public string RemarkCommandName
        {
            get
            {
                string remarkCommandName = string.Empty;
                if (this.UpdatingEntity.Remarks.IsNullOrEmpty())
                {
                    remarkCommandName = ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.RemarksCommandNameEmpty");
                } 
                else
                {
                    remarkCommandName = ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.RemarksCommandNameNotEmpty", FilterCount(this.UpdatingEntity.Remarks));
                }
                return remarkCommandName;
            }
        }

        private static int FilterCount(List<FilterElement> filters)
        {
                int count = 0;
                foreach (FilterElement element in filters)
                {
                    if (element.Filter != null)
                        count++;
                    else if (element.Group != null)
                        count += FilterCount(element.Group.Filters);
                }
                return count;
        }

        /// <summary>
        /// Obtient la chaine représentant le libellée des remarques (exemple : Remarques non vides    Reformé non égal à Non)
        /// </summary>
        [DependOnUICulture]
        public string RemarksLabel
        {
            get
            {
                return this.Module.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(this.UpdatingEntity.Remarks, this.FilterFields);
            }
        }

        /// <summary>
        /// Obtient la liste des filtres possibles
        /// </summary>
        public List<FilterField> FilterFields
        {
            get
            {
                this._filterFields = new List<FilterField>();
                BusinessResult<IEnumerable<Remark>> remarksResult = this.Module.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(RemarkConceptKind.AnimalIndividual, RemarkSubConceptKind.Animal_Sow);
                if (CheckBusinessResult(remarksResult))
                {
                    this._filterFields = RemarkValueRule.GetFilterFields(remarksResult.Value.ToList(), ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.FilterRemarkChapterName"));
                }
                return this._filterFields;
            }
        }
        #endregion


        #region Propriétés supplémentaires
        /// <summary>
        /// Obtient la valeur indiquant si l'on a renseigné un seul type d'événement ou les trois.
        /// </summary>
        [DependOn("EventKind")]
        public bool IsEvent
        {
            get { return this.EventKind.HasValue; }
        }

        /// <summary>
        /// Obtient la valeur indiquant si l'opérateur est défini.
        /// </summary>
        [DependOn("OperatorParity")]
        public bool IsCompareOperatorParity
        {
            get { return this.OperatorParity.HasValue; }
        }

        /// <summary>
        /// Obtient la valeur indiquant si l'opérateur est défini.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("OperatorGroup")]
        public bool IsCompareOperatorGroup
        {
            get 
            {
                if (this.PreferenceInputSowGroup)
                {
                    return this.OperatorGroup.HasValue;
                }
                return false;
            }
        }

        /// <summary>
        /// Obtient la valeur indiquant si l'opérateur est de type entre.
        /// </summary>
        [DependOn("OperatorParity")]
        public bool IsCompareOperatorParityBetween
        {
            get { return this.OperatorParity == CompareOperator.Between; }
        }

        /// <summary>
        /// Obtient la longueur max de l'attribut BirthNo.
        /// </summary>
        public static int AdditionalNoMaxLength
        {
            get
            {
                return POValuePropertyDescriptorHelper.GetAdditionalNoMaxLength(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind);
            }
        }
        #endregion


        #region Validation
        /// <summary>
        /// Permet de valider les champs de l'instance avant de la sauvegarder.
        /// </summary>
        private static void SowFilterResultViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowFilterResult, SowFilterResultView> e)
        {
            BusinessResult RuleResult = new BusinessResult();

            if (e.EntityView.ProductionUnitIds.Count == 0)
            {
                RuleResult.AddError(() => e.EntityView.ProductionUnitIds, BusinessErrorKindsCore.ProductionUnitEmpty, "Core.Breeding.Results.Controls.Errors.ProductionUnitEmpty");
            }

            #region l'événement et la date sont tous les deux nécéssaires.
            if(e.EntityView.EventKind.HasValue && e.EntityView.EventKind.Value!= BreedingEventKind.Forcing )
                if (!e.EntityView.EventDateMin.HasValue && !e.EntityView.EventDateMax.HasValue)
                    RuleResult.AddError(() => e.EntityView.EventDateMin, BusinessErrorKindsCore.EventDateEmpty, "Core.Breeding.Controls.Errors.EventDateEmpty");
            #endregion

            #region la date min doit être inférieure à la date max
            if (e.EntityView.EntryDateMax.HasValue && DateHelper.IsGreaterThan(e.EntityView.EntryDateMin, e.EntityView.EntryDateMax, DateComparisonType.Date))
                RuleResult.AddError(() => e.EntityView.EntryDateMax, BusinessErrorKindsCore.EndDateStartDateInvalid, "Core.Breeding.Controls.Errors.EndDateStartDateInvalid");
            #endregion

            #region la date min doit être inférieure à la date max
            if (e.EntityView.EventDateMax.HasValue && DateHelper.IsGreaterThan(e.EntityView.EventDateMin, e.EntityView.EventDateMax, DateComparisonType.Date))
                RuleResult.AddError(() => e.EntityView.EventDateMax, BusinessErrorKindsCore.EndDateStartDateInvalid, "Core.Breeding.Controls.Errors.EndDateStartDateInvalid");
            #endregion

            #region Si une parité est renseignée, il faut qu'elle soit saisie
            if (e.EntityView.OperatorParity.HasValue)
            {
                if (!e.EntityView.Parity.HasValue)
                    RuleResult.AddError(() => e.EntityView.Parity, BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Controls.Errors.ParityEmpty");
            }
            #endregion

            #region Si le parité doit être entre, il faut saisir la parité Max
            if(e.EntityView.OperatorParity == CompareOperator.Between)
            {
                if (!e.EntityView.ParityMax.HasValue)
                    RuleResult.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Controls.Errors.ParityEmpty");
            }
            #endregion

            #region La parité Min ne peut pas être supérieure à la parité Max
            if (e.EntityView.OperatorParity == CompareOperator.Between)
            {
                if (e.EntityView.Parity > e.EntityView.ParityMax)
                    RuleResult.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityInvalid, "Core.Breeding.Controls.Errors.ParityInvalid");
            }
            #endregion

            e.EntityView.CheckBusinessResult(RuleResult);
        }
        #endregion

        #endregion

        #region Propriétés générées

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ProductionUnitIds
        {
            get { return this.GetValue<IList<Guid>>(ProductionUnitIdsProperty); }
            set { this.SetValue<IList<Guid>>(ProductionUnitIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? Today
        {
            get { return this.GetValue<DateTime?>(TodayProperty); }
            set { this.SetValue<DateTime?>(TodayProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get { return this.GetValue<string>(RegisterNoProperty); }
            set { this.SetValue<string>(RegisterNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowFilterPresence Presence
        {
            get { return this.GetValue<SowFilterPresence>(PresenceProperty); }
            set { this.SetValue<SowFilterPresence>(PresenceProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BreedIds
        {
            get { return this.GetValue<IList<Guid>>(BreedIdsProperty); }
            set { this.SetValue<IList<Guid>>(BreedIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BirthThirdIds
        {
            get { return this.GetValue<IList<Guid>>(BirthThirdIdsProperty); }
            set { this.SetValue<IList<Guid>>(BirthThirdIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> OriginThirdIds
        {
            get { return this.GetValue<IList<Guid>>(OriginThirdIdsProperty); }
            set { this.SetValue<IList<Guid>>(OriginThirdIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MotherAdditionalNo
        {
            get { return this.GetValue<string>(MotherAdditionalNoProperty); }
            set { this.SetValue<string>(MotherAdditionalNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FatherAdditionalNo
        {
            get { return this.GetValue<string>(FatherAdditionalNoProperty); }
            set { this.SetValue<string>(FatherAdditionalNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDateMin
        {
            get { return this.GetValue<DateTime?>(EntryDateMinProperty); }
            set { this.SetValue<DateTime?>(EntryDateMinProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDateMax
        {
            get { return this.GetValue<DateTime?>(EntryDateMaxProperty); }
            set { this.SetValue<DateTime?>(EntryDateMaxProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind? EventKind
        {
            get { return this.GetValue<BreedingEventKind?>(EventKindProperty); }
            set { this.SetValue<BreedingEventKind?>(EventKindProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EventDateMin
        {
            get { return this.GetValue<DateTime?>(EventDateMinProperty); }
            set { this.SetValue<DateTime?>(EventDateMinProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EventDateMax
        {
            get { return this.GetValue<DateTime?>(EventDateMaxProperty); }
            set { this.SetValue<DateTime?>(EventDateMaxProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CompareOperator? OperatorParity
        {
            get { return this.GetValue<CompareOperator?>(OperatorParityProperty); }
            set { this.SetValue<CompareOperator?>(OperatorParityProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return this.GetValue<int?>(ParityProperty); }
            set { this.SetValue<int?>(ParityProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? ParityMax
        {
            get { return this.GetValue<int?>(ParityMaxProperty); }
            set { this.SetValue<int?>(ParityMaxProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FilterElementView> Remarks
        {
            get { return this.GetValue<ListView<FilterElementView>>(RemarksProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return this.GetValue<Guid?>(BatchIdProperty); }
            set { this.SetValue<Guid?>(BatchIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return this.GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { this.SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CompareOperator? OperatorGroup
        {
            get { return this.GetValue<CompareOperator?>(OperatorGroupProperty); }
            set { this.SetValue<CompareOperator?>(OperatorGroupProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return this.GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { this.SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ToCull
        {
            get { return this.GetValue<bool?>(ToCullProperty); }
            set { this.SetValue<bool?>(ToCullProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowProductionUnitSingle
        {
            get { return this.GetValue<bool?>(ShowProductionUnitSingleProperty); }
            set { this.SetValue<bool?>(ShowProductionUnitSingleProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowProductionUnitExtended
        {
            get { return this.GetValue<bool?>(ShowProductionUnitExtendedProperty); }
            set { this.SetValue<bool?>(ShowProductionUnitExtendedProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowRegisterNo
        {
            get { return this.GetValue<bool?>(ShowRegisterNoProperty); }
            set { this.SetValue<bool?>(ShowRegisterNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowParent
        {
            get { return this.GetValue<bool?>(ShowParentProperty); }
            set { this.SetValue<bool?>(ShowParentProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowRemarks
        {
            get { return this.GetValue<bool?>(ShowRemarksProperty); }
            set { this.SetValue<bool?>(ShowRemarksProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowEntryDate
        {
            get { return this.GetValue<bool?>(ShowEntryDateProperty); }
            set { this.SetValue<bool?>(ShowEntryDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowEvent
        {
            get { return this.GetValue<bool?>(ShowEventProperty); }
            set { this.SetValue<bool?>(ShowEventProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowParity
        {
            get { return this.GetValue<bool?>(ShowParityProperty); }
            set { this.SetValue<bool?>(ShowParityProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowBatch
        {
            get { return this.GetValue<bool?>(ShowBatchProperty); }
            set { this.SetValue<bool?>(ShowBatchProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowLocalization
        {
            get { return this.GetValue<bool?>(ShowLocalizationProperty); }
            set { this.SetValue<bool?>(ShowLocalizationProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ShowToCull
        {
            get { return this.GetValue<bool?>(ShowToCullProperty); }
            set { this.SetValue<bool?>(ShowToCullProperty, value); }
        }
        #endregion
    }
}
