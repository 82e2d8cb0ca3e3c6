using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntryCovering
{
    /// <summary>
    /// Represents a <see cref="BreedingCovering"/> entity view
    /// </summary>
    public class BreedingCoveringView 
        : EntityViewBase<BreedingCovering>
    {
        #region properties

        #region Property descriptors

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingCovering, BreedingCoveringView> BreedingCoveringViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid> IdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid> SowIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BatchIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, DateTime?> CoveringDateProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> CoveringTypeIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarId1Property;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarId2Property;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarId3Property;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarId4Property;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> ThirdIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, int?> ParityProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, DayMoment?> DayMomentProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> LocalizationIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, bool?> IsRealProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BreedingCovering, BreedingCoveringView, Guid> SowsGroupIdsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingCovering, BreedingCoveringView, RemarkValues, RemarkValuesView> RemarkValuesProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarBreedIdProperty;

        #endregion

        /// <summary>
        /// Initializes the property descriptors of the <see cref="BreedingCoveringView"/> class
        /// </summary>
        static BreedingCoveringView()
        {
            BreedingCoveringViewInstance = new EntityInstanceProperty<BreedingCovering, BreedingCoveringView>();
            IdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid>("Id");
            SowIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid>("SowId");
            BatchIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BatchId");
            CoveringDateProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, DateTime?>("CoveringDate");
            CoveringTypeIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("CoveringTypeId");
            BoarId1Property = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarId1");
            BoarId2Property = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarId2");
            BoarId3Property = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarId3");
            BoarId4Property = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarId4");
            ThirdIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("ThirdId");
            ParityProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, int?>("Parity");
            DayMomentProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, DayMoment?>("DayMoment");
            LocalizationIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("LocalizationId");
            IsRealProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, bool?>("IsReal");
            SowsGroupIdsProperty = new EntityListPrimitiveProperty<BreedingCovering, BreedingCoveringView, Guid>("SowsGroupIds");
            RemarkValuesProperty = new EntityReferenceProperty<BreedingCovering, BreedingCoveringView, RemarkValues, RemarkValuesView>("RemarkValues");
            BoarBreedIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarBreedId");

            CoveringDateProperty.Changed += CoveringDateProperty_Changed;
            CoveringDateProperty.Changing += CoveringDateProperty_Changing;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BreedingCoveringView"/> class
        /// </summary>
        public BreedingCoveringView()
        {
            LookupBoarCoveringBeforeEntryModule.LookupEvents[BoarId1Property].Initialize += BoarLookup_Initialize;
            LookupBoarCoveringBeforeEntryModule.LookupEvents[BoarId2Property].Initialize += BoarLookup_Initialize;
            LookupBoarCoveringBeforeEntryModule.LookupEvents[BoarId3Property].Initialize += BoarLookup_Initialize;
            LookupBoarCoveringBeforeEntryModule.LookupEvents[BoarId4Property].Initialize += BoarLookup_Initialize;

            LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += BatchLookup_Initialize;
            LookupBreedModule.LookupEvents[BoarBreedIdProperty].Initialize += BoarBreedLookup_Initialize;

            BoarId1Property.Changed += BoarIdProperty_Changed;
            BoarId2Property.Changed += BoarIdProperty_Changed;
            BoarId3Property.Changed += BoarIdProperty_Changed;
            BoarId4Property.Changed += BoarIdProperty_Changed;
        }

        #region Navigation context

        /// <summary>
        /// Gets the current navigation context
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get { return this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }
        #endregion

        #region Lookup events

        /// <summary>
        /// Batch lookup Initialize event
        /// </summary>
        /// <param name="sender">The source</param>
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs"/> used to event</param>
        private void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e)
        {
            #region Entity properties
            e.Params.Id = Id;
            #endregion

            #region Navigation context
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId ?? Guid.Empty;
            #endregion

            #region Other properties
            e.Params.Kind = BreedingEventKind.BoarEntry;
            e.Params.BatchId = this.BatchId;
            e.Params.CoveringDate = this.CoveringDate;
            e.Params.FarrowingDate = null;
            e.Params.WeaningDate = null;
            e.Params.PreviousBatchId = null;
            #endregion
        }

        /// <summary>
        /// Boar lookup Initialize event
        /// </summary>
        /// <param name="sender">The source</param>
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs"/> used to event</param>
        private void BoarLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarLookupParams> e)
        {
            CoveringTypeBoarOrigin? topBoarOrigin = null;
            if (this.CoveringTypeId.HasValue)
            {
                var coveringType = this.Module.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType(this.CoveringTypeId.Value);
                if (coveringType.IsSuccess &&
                    coveringType.Value != null)
                {
                    topBoarOrigin = coveringType.Value.BoarOrigin;
                }
            }
            LookupBoarModule.InitializeFilterParam(CurrentNavigationContext.ProductionUnitId.Value, e.Params, topBoarOrigin, this.CoveringDate);
        }

        private static void BoarIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingCovering, BreedingCoveringView, Guid?> e)
        {
            if (e.EntityView.BoarId1.HasValue || e.EntityView.BoarId2.HasValue || e.EntityView.BoarId3.HasValue || e.EntityView.BoarId4.HasValue)
            {
                e.EntityView.BoarBreedId = null;
            }
        }

        /// <summary>
        /// Boar breed lookup Initialize event
        /// </summary>
        /// <param name="sender">The source</param>
        /// <param name="e">The <see cref="InitializeLookupModuleEventArgs"/> used to event</param>
        private static void BoarBreedLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedParam> e)
        {
            e.Params.OnlyVisible = true;
        }

        /// <summary>
        /// Occurs when CoveringDate is changing.
        /// Validates the given date
        /// </summary>
        private static void CoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingCovering, BreedingCoveringView, DateTime?> e)
        {
            var validationDate = e.ProposedValue;
            
            if (validationDate.HasValue)
            {
                BusinessResult validationResult = new BusinessResult();
                BusinessResult<PreferenceSpecification> preferenceResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                
                if (preferenceResult.IsSuccess)
                {
                    validationResult.Merge(preferenceResult);
                    validationResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceResult.Value.CoveringDateToleranceMax, preferenceResult.Value.CoveringDateToleranceMaxWarning, null));
                }
                e.EntityView.CheckBusinessResult(validationResult);
            }
        }

        /// <summary>
        /// Occurs when CoveringDate has changed.
        /// Sets the default batch if none is set
        /// </summary>
        private static void CoveringDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingCovering, BreedingCoveringView, DateTime?> e)
        {
	    	if (e.CurrentValue == null)
            {
                e.EntityView.BatchId = null;
                return;
            }

            var preferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
            if (preferenceContext.GetPreferenceBatchesManagement(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.ManagementDisabled)
            {
                var dataProvider = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description);
                   
                BusinessResult<Guid?> findBatchResult = new BusinessResult<Guid?> { Value = null };
                var findBatchParam = new BatchBreedingEventParams
                {
                    Id = e.EntityView.Id,
                    Kind = BreedingEventKind.BoarEntry,
                    Nature = BreedingEventNature.BoarEntry,
                    BatchId = e.EntityView.BatchId,
                    CoveringDate = e.CurrentValue,
                    FarrowingDate = null,
                    WeaningDate = null,
                    PreviousBatchId = null
                };

                findBatchResult = dataProvider.GetDefaultBatch(UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId ?? Guid.Empty, findBatchParam);

                if (findBatchResult.IsSuccess && findBatchResult.Value != null)
                {
                    e.EntityView.BatchId = findBatchResult.Value;
                }
                else if (findBatchResult.HasViolations(BusinessErrorKindsCore.NotAccessibleBatch))
                {
                    e.EntityView.BatchId = null;
                }
            }
            else
            {
                e.EntityView.BatchId = null;
            }
        }
        #endregion

        #region Batch methods

        /// <summary>
        /// Gets the right type from covering date
        /// </summary>
        /// <remarks>
        /// Protéger les batchId si CoveringDate != null
        /// </remarks>
        [DependOn("CoveringDate")]
        public RightType BatchRightType
        {
            get
            {
                if (this.CoveringDate.HasValue)
                {
                    return RightType.ReadOnly;
                }
                return RightType.Enabled;
            }
        }

        #endregion

        #region Entity properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid SowId
        {
            get { return GetValue<Guid>(SowIdProperty); }
            set { SetValue<Guid>(SowIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return GetValue<Guid?>(BatchIdProperty); }
            set { SetValue<Guid?>(BatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringDate
        {
            get { return GetValue<DateTime?>(CoveringDateProperty); }
            set { SetValue<DateTime?>(CoveringDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CoveringTypeId
        {
            get { return GetValue<Guid?>(CoveringTypeIdProperty); }
            set { SetValue<Guid?>(CoveringTypeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId1
        {
            get { return GetValue<Guid?>(BoarId1Property); }
            set { SetValue<Guid?>(BoarId1Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId2
        {
            get { return GetValue<Guid?>(BoarId2Property); }
            set { SetValue<Guid?>(BoarId2Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId3
        {
            get { return GetValue<Guid?>(BoarId3Property); }
            set { SetValue<Guid?>(BoarId3Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId4
        {
            get { return GetValue<Guid?>(BoarId4Property); }
            set { SetValue<Guid?>(BoarId4Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? ThirdId
        {
            get { return GetValue<Guid?>(ThirdIdProperty); }
            set { SetValue<Guid?>(ThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DayMoment? DayMoment
        {
            get { return GetValue<DayMoment?>(DayMomentProperty); }
            set { SetValue<DayMoment?>(DayMomentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get { return GetValue<Guid?>(LocalizationIdProperty); }
            set { SetValue<Guid?>(LocalizationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsReal
        {
            get { return GetValue<bool?>(IsRealProperty); }
            set { SetValue<bool?>(IsRealProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView RemarkValues
        {
            get { return GetValue<RemarkValuesView>(RemarkValuesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarBreedId
        {
            get { return GetValue<Guid?>(BoarBreedIdProperty); }
            set { SetValue<Guid?>(BoarBreedIdProperty, value); }
        }

        #endregion

        #endregion
    }
}
