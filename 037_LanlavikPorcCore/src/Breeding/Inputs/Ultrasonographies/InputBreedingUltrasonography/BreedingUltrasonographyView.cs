#region

using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company.Navigations;
using UIContext = Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext;
#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonography
{
    /// <summary>
    /// Provides a view over the <see cref="BreedingUltrasonography"/> entity.
    /// </summary>
    public class BreedingUltrasonographyView : EntityViewBase<BreedingUltrasonography>
    {
        #region Navigation

        public NavigationContext CurrentNavigationContext
        {
            get
            {
                IObjectProvider context = this.Module as IObjectProvider;

                return context.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        #endregion

        public static readonly ViewValueProperty<BreedingUltrasonographyView, bool> BreedingPreferenceContextChangedProperty =
        new ViewValueProperty<BreedingUltrasonographyView, bool>("BreedingPreferenceContextChanged");

        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        #region EntityInstanceProperty

        /// <summary>
        /// Property description with "<see cref="BreedingUltrasonographyView"/>" as "<see cref="IEntityProperty.EntityViewsScope">EntityViewsScope</see>".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingUltrasonography, BreedingUltrasonographyView> BreedingUltrasonographyViewInstance = new EntityInstanceProperty<BreedingUltrasonography, BreedingUltrasonographyView>();

        #endregion EntityInstanceProperty

        #region EntityValueProperty

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.Id">Id</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, Guid> IdProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, Guid>("Id");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.BreederId">BreederId</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, Guid> BreederIdProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, Guid>("BreederId");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.UltrasonographyDate">UltrasonographyDate</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<DateTime>> UltrasonographyDateProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<DateTime>>("UltrasonographyDate");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.UltrasonographyResult">UltrasonographyResult</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> UltrasonographyResultProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("UltrasonographyResult");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.OperatorThirdId">OperatorThirdId</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<Guid>> OperatorThirdIdProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<Guid>>("OperatorThirdId");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.SowsGroupIds">SowsGroupIds</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BreedingUltrasonography, BreedingUltrasonographyView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<BreedingUltrasonography, BreedingUltrasonographyView, Guid>("SowsGroupIds");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.ToCull">ToCull</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<bool>> ToCullProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<bool>>("ToCull");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.BatchId">BatchId</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<Guid>> BatchIdProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<Guid>>("BatchId");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.PreviousEventDate">PreviousEventDate</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<DateTime>> PreviousEventDateProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<DateTime>>("PreviousEventDate");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.PreviousEventKind">PreviousEventKind</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<BreedingEventKind>> PreviousEventKindProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<BreedingEventKind>>("PreviousEventKind");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.LocalizationId">LocalizationId</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<Guid>> LocalizationIdProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<Guid>>("LocalizationId");

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.Parity">Parity</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<int>> ParityProperty = new EntityValueProperty<BreedingUltrasonography, BreedingUltrasonographyView, System.Nullable<int>>("Parity");

        #endregion EntityValueProperty

        public static readonly ViewValueProperty<BreedingUltrasonographyView, int> UltrasonographyTotalProperty = new ViewValueProperty<BreedingUltrasonographyView, int>("UltrasonographyTotal");
        private DateTime? _ultrasonographyDateInitFake;

        public int UltrasonographyTotal
        {
            get
            {
                return GetValue(UltrasonographyTotalProperty);
            }
            set
            {
                SetValue(UltrasonographyTotalProperty, value);
            }
        }

        #region EntityReferenceProperty

        /// <summary>
        /// Property description of <see cref="BreedingUltrasonography.RemarkValues">RemarkValues</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingUltrasonography, BreedingUltrasonographyView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<BreedingUltrasonography, BreedingUltrasonographyView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("RemarkValues");

        #endregion EntityReferenceProperty

        #region LookupEvents



        static BreedingUltrasonographyView()
        {

            BreederIdProperty.Changing += BreederIdProperty_Changing;
            UltrasonographyDateProperty.Changing += UltrasonographyDateProperty_Changing;
            BreederIdProperty.Changed += BreederIdProperty_Changed;

            BreedingUltrasonographyViewInstance.Initialized += BreedingUltrasonographyViewInstance_Initialized;

            LookupBreedingEventNatureModule.LookupEvents[UltrasonographyResultProperty].Initialize += UltrasonographyResultLookup_Initialize;

            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;

        }

        public BreedingUltrasonographyView()
        {
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdProperty].Initialize += InputLocalizationLookup_Initialize;
        }

        private static void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        private void InputLocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.SelectionMaturing };
        }

        private static void UltrasonographyResultLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedingEventNatureParams> e)
        {
            e.Params.Kind = BreedingEventKind.Control;
            e.Params.WithoutNoneValue = true;
        }

        #endregion LookupEvents

        #region Valueinit events

        private static void BreedingUltrasonographyViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BreedingUltrasonography, BreedingUltrasonographyView> e)
        {
            e.EntityView.UltrasonographyTotal = 1;
        }

        #endregion Valueinit events

        #region changing changed

        private static void BreederIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingUltrasonography, BreedingUltrasonographyView, Guid> e)
        {
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                BusinessResult businessResult = new BusinessResult();

                BusinessResult<PreferenceSpecification> resultPreferenceSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(
                    PreferenceDataProvider.Description).LoadPreferenceSpecification();

                businessResult.Merge(resultPreferenceSpecification);

                if (businessResult.IsSuccess)
                {
                    UltrasonographySow sow = e.EntityView.Module.InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).LoadSow(e.ProposedValue);

                    e.EntityView.CheckBusinessResult(BreedingUltrasonographyRule.CheckUltrasonographyNumber(e.EntityView.Id, sow.UltrasonographyNumber, sow.LastEventLastParityId, sow.LastCoveringDate.Value));
                    e.EntityView.CheckBusinessResult(BreedingUltrasonographyRule.CheckIsUltrasonographyAllreadyInput(e.EntityView.Id, sow.LastEventLastParityId, sow.LastEventLastParityKind, sow.LastEventLastParityNature));
                }

                e.EntityView.CheckBusinessResult(businessResult);
            }
        }

        private static void BreederIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingUltrasonography, BreedingUltrasonographyView, Guid> e)
        {
            if (e.CurrentValue.IsNullOrEmpty())
            {
                return;
            }
           
            e.EntityView.ToCull = e.EntityView.Sow.ToCull;
       

            UltrasonographySow sow = e.EntityView.Module.InstanceFor<UltrasonographySowDataProvider>(
                UltrasonographySowDataProvider.Description).LoadSow(e.CurrentValue);
            e.EntityView.SetValueWithoutEdit(PreviousEventDateProperty, sow.LastEventDate);
            e.EntityView.SetValueWithoutEdit(PreviousEventKindProperty, sow.LastEventKind);
            e.EntityView.SetValueWithoutEdit(ParityProperty, sow.LastEventLastParityParity);
        }

        private static void UltrasonographyDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingUltrasonography, BreedingUltrasonographyView, DateTime?> e)
        {
            BusinessResult<PreferenceSpecification> resultPreferenceSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(
                    PreferenceDataProvider.Description).LoadPreferenceSpecification();

            if (e.EntityView.CheckBusinessResult(resultPreferenceSpecification))
            {
                if (e.ProposedValue.HasValue)
                {
                    e.EntityView.CheckBusinessResult(CheckRule.CheckCurrentDate(e.ProposedValue.Value,
                    resultPreferenceSpecification.Value.UltrasonographyDateToleranceMax,
                    resultPreferenceSpecification.Value.UltrasonographyDateToleranceMaxWarning));
                }

                if (!e.EntityView.BreederId.IsNullOrEmpty())
                {
                    e.EntityView.CheckBusinessResult(BreedingUltrasonographyRule.CheckUltrasonographyDate(e.ProposedValue));
                }

                if (e.ProposedValue.HasValue && e.EntityView.Sow != null)
                {
                    e.EntityView.CheckBusinessResult(BreedingUltrasonographyRule.CheckCoveringUltrasonographyInterval(e.ProposedValue,
                    e.EntityView.Sow.LastCoveringDate.Value,
                    UIContext.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMin,
                    UIContext.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMax));
                }
            }
        }
        #endregion changing changed

        #region Dependant Properties

        #region Sow

        /// <summary>
        /// Retourne la truie
        /// </summary>
        public UltrasonographySow Sow
        {
            get
            {
                if (BreederId.IsNullOrEmpty())
                {
                    return null;
                }

                return Module.InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).LoadSow(BreederId);
            }
        }

        #endregion Sow

        #region IsEnabledRegisterNoRightType

        [DependOn("IsAdding"), DependOn("IsAdded")]
        public RightType IsEnabledRegisterNoRightType
        {
            get
            {
                if (IsAdding || IsAdded)
                {
                    return RightType.Full;
                }
                else
                {
                    return RightType.Check;
                }
            }
        }

        #endregion IsEnabledRegisterNoRightType

        #region LastEventLabel

        [DependOn("BreederId")]
        public string LastEventLabel
        {
            get
            {
                string result = string.Empty;

                if (Sow != null)
                {
                    result = SowRule.GetLastEventLabel(Sow.EntryParity.GetValueOrDefault(0),
                        !DateHelper.IsEqualTo(Sow.LastCoveringDate, DateTime.MinValue), Sow.EntryDate,
                        Sow.LastEventLastParityKind, Sow.LastEventLastParityNature, Sow.LastEventLastParityDate,
                        Sow.LastEventLastParityParity, Sow.OutputDate);
                }

                return result;
            }
        }

        #endregion LastEventLabel

        #region SowBatchId

        /// <summary>
        /// Retourne l'identifiant du lot de la truie.
        /// </summary>
        [DependOn("BreederId"), DependOn("IsAdding"), DependOn("IsAdded")]
        public Guid SowBatchId
        {
            get
            {
                Guid batchId = new Guid();

                if (IsAdding || IsAdded)
                {
                    if (Sow == null || Sow.LastEventLastParityBatchId.IsNullOrEmpty())
                    {
                        return batchId;
                    }


                    return Sow.LastEventLastParityBatchId.Value;
                }
                else
                {
                    if (!BatchId.IsNullOrEmpty())
                    {
                        return BatchId.Value;
                    }

                    if (Sow == null || Sow.LastEventLastParityBatchId.IsNullOrEmpty())
                    {
                        return batchId;
                    }

                    return Sow.LastEventLastParityBatchId.Value;
                }
            }
        }
        #endregion SowBatchId

        #region Localization

        /// <summary>
        /// Gets the localization.
        /// </summary>
        [DependOn("LocalizationId")]
        public Localization Localization
        {
            get
            {
                if (LocalizationId.IsNullOrEmpty())
                {
                    return null;
                }

                BusinessResult<Localization> localization = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(LocalizationId.Value);

                if (localization.IsSuccess)
                {
                    return localization.Value;
                }

                return null;
            }
        }

        #endregion Localization

        #region IsLastEventVisibleRightType

        /// <summary>
        /// Determines whether [is last event visible right type].
        /// </summary>
        [DependOn("BreederId")]
        public RightType IsLastEventVisibleRightType
        {
            get
            {
                if (!IsAdding && !IsAdded)
                {
                    return RightType.Invisible;
                }
                else
                {
                    return RightType.Check;
                }

            }
        }
        #endregion IsLastEventVisibleRightType

        #region IsReadOnly
        public override bool IsReadOnly
        {
            get
            {
                bool isReadOnly = base.IsReadOnly;

                if (!isReadOnly && Module != null)
                {
                    if (Module.States.IsActive(InputBreedingUltrasonographyModule.PreLoadState))
                    {
                        isReadOnly = false;
                    }
                    else if (IsAdding || IsAdded || IsModifying || IsModified)
                    {
                        isReadOnly = false;
                    }
                    else
                    {
                        if (BreederId.IsNullOrEmpty())
                        {
                            return false;
                        }
                        var sow = Module.InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).LoadSow(BreederId);

                        if (sow != null)
                        {
                            if (sow.OutputDate.HasValue || !sow.LastEventId.IsEqual(Entity.Id))
                            {
                                return true;
                            }
                            return false;

                        }
                        return false;
                    }
                }

                return isReadOnly;
            }
            set
            {
                base.IsReadOnly = value;
            }
        }
        #endregion IsReadOnly

        /// <summary>
        /// Date d'initialisation de la date d'échographie théorique
        /// </summary>
        public DateTime? UltrasonographyDateInitFake
        {
            get
            {
                if (this._ultrasonographyDateInitFake == null)
                {
                    return UltrasonographyDateInit;
                }

                return this._ultrasonographyDateInitFake;
            }
            set
            {
                this._ultrasonographyDateInitFake = value;
            }
        }

        [DependOn("BreederId")]
        public DateTime? UltrasonographyDateInit
        {
            get
            {
                if (Sow != null)
                {
                    return BreedingUltrasonographyRule.GetProjectedUltrasonographyDate(Sow.EntryDate, Sow.EntryNature, Sow.LastCoveringDate.Value,
                                                                                       Sow.LastEventKind, UIContext.DefaultContext.GetPreferenceAverageValue(
                                                                                            CurrentNavigationContext.ProductionUnitId.Value).CoveringUltrasonIntervalAverageValue.Value);
                }
                return null;
            }
        }

        [DependOn("BreederId")]
        public string RegisterNoForSort
        {
            get
            {
                UltrasonographySow sow = Sow;
                return sow == null ? string.Empty : BreederRule.RegisterNoForSort(sow.RegisterNo);
            }
        }

        #endregion Dependant Properties

        #region EntityProperties

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.Id">Id</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.BreederId">BreederId</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreederId
        {
            get { return GetValue(BreederIdProperty); }
            set { SetValue(BreederIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.UltrasonographyDate">UltrasonographyDate</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<DateTime> UltrasonographyDate
        {
            get { return GetValue(UltrasonographyDateProperty); }
            set { SetValue(UltrasonographyDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.UltrasonographyResult">UltrasonographyResult</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.BreedingEventNature UltrasonographyResult
        {
            get { return GetValue(UltrasonographyResultProperty); }
            set { SetValue(UltrasonographyResultProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.OperatorThirdId">OperatorThirdId</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Guid> OperatorThirdId
        {
            get { return GetValue(OperatorThirdIdProperty); }
            set { SetValue(OperatorThirdIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.SowsGroupIds">SowsGroupIds</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue(SowsGroupIdsProperty); }
            set { SetValue(SowsGroupIdsProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.ToCull">ToCull</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ToCull
        {
            get { return GetValue(ToCullProperty); }
            set { SetValue(ToCullProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.BatchId">BatchId</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Guid> BatchId
        {
            get { return GetValue(BatchIdProperty); }
            set { SetValue(BatchIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.PreviousEventDate">PreviousEventDate</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<DateTime> PreviousEventDate
        {
            get { return GetValue(PreviousEventDateProperty); }
            set { SetValue(PreviousEventDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.PreviousEventKind">PreviousEventKind</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventKind> PreviousEventKind
        {
            get { return GetValue(PreviousEventKindProperty); }
            set { SetValue(PreviousEventKindProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.LocalizationId">LocalizationId</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Guid> LocalizationId
        {
            get { return GetValue(LocalizationIdProperty); }
            set { SetValue(LocalizationIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets <see cref="BreedingUltrasonography.Parity">Parity</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get { return GetValue(ParityProperty); }
            set { SetValue(ParityProperty, value); }
        }

        /// <summary>
        /// Gets <see cref="BreedingUltrasonography.RemarkValues">RemarkValues</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
        {
            get { return GetValue(RemarkValuesProperty); }
        }

        #endregion EntityProperties
    }
}
