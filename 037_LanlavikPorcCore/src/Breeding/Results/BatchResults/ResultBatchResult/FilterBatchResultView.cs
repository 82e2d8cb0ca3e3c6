using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using System.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
	/// <summary>
	/// Filter for batch results.
	/// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public class FilterBatchResultView : EntityViewBase<FilterBatchResult>
    {
        /// <summary>
        /// Represents the entity view instance property of FilterBatchResultView.
        /// </summary>
        public static readonly EntityInstanceProperty<FilterBatchResult, FilterBatchResultView> FilterBatchResultViewInstance = new EntityInstanceProperty<FilterBatchResult, FilterBatchResultView>();
    
        /// <summary>
        /// Gets or sets the production unit id.
        /// </summary>
		
        public System.Guid ProductionUnitId
        {
            get
            {
                return GetValue(ProductionUnitIdProperty);
            }
            set
            {
                SetValue(ProductionUnitIdProperty, value);
            }
        }

       /// <summary>
        /// Represents the ProductionUnitId property.
        /// </summary>
		public static readonly EntityValueProperty<FilterBatchResult, FilterBatchResultView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterBatchResult, FilterBatchResultView, System.Guid>("ProductionUnitId");

        /// <summary>
        /// Gets or sets the batch id.
        /// </summary>
		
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

       /// <summary>
        /// Represents the BatchId property.
        /// </summary>
		public static readonly EntityValueProperty<FilterBatchResult, FilterBatchResultView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<FilterBatchResult, FilterBatchResultView, System.Nullable<System.Guid>>("BatchId");

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
		
        public System.Nullable<System.DateTime> StartDate
        {
            get
            {
                return GetValue(StartDateProperty);
            }
            set
            {
                SetValue(StartDateProperty, value);
            }
        }

       /// <summary>
        /// Represents the StartDate property.
        /// </summary>
		public static readonly EntityValueProperty<FilterBatchResult, FilterBatchResultView, System.Nullable<System.DateTime>> StartDateProperty = new EntityValueProperty<FilterBatchResult, FilterBatchResultView, System.Nullable<System.DateTime>>("StartDate");

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
		
        public System.Nullable<System.DateTime> EndDate
        {
            get
            {
                return GetValue(EndDateProperty);
            }
            set
            {
                SetValue(EndDateProperty, value);
            }
        }

       /// <summary>
        /// Represents the EndDate property.
        /// </summary>
		public static readonly EntityValueProperty<FilterBatchResult, FilterBatchResultView, System.Nullable<System.DateTime>> EndDateProperty = new EntityValueProperty<FilterBatchResult, FilterBatchResultView, System.Nullable<System.DateTime>>("EndDate");
		#region Constructors

		/// <summary>
        /// Initialize a new instance of the <see cref="FilterBatchResultView"/> class.
        /// </summary>
        public FilterBatchResultView()
		{
			LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += BatchLookup_Initialize;
		}

        /// <summary>
        /// Static initializations of the <see cref="FilterBatchResultView"/> class.
        /// </summary>
        static FilterBatchResultView()
        {
            ProductionUnitIdProperty.Changed += ProductionUnitIdProperty_Changed;
            FilterBatchResultViewInstance.Validating += FilterBatchResultViewInstance_Validating;
        }
		#endregion
		#region Methods

        /// <summary>
        /// On batch lookup initialization.
        /// </summary>
        private void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId;
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ShowCoveredSow = true;
            e.Params.ShowFarrowingSow = true;
            e.Params.ShowWeanedSow = true;
            e.Params.BatchesManagementMode = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(ProductionUnitId).BatchesManagementMode;
        }

		#region Event handling methods

        /// <summary>
        /// Selects the last ended batch when the production unit is changed and batches are not managed automatically.
        /// </summary>
        private static void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBatchResult, FilterBatchResultView, Guid> e)
        {
            PreferenceBatchesManagement batchesManagementPreference = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(e.CurrentValue);

            //Set the current batch
            if (batchesManagementPreference.BatchesManagementMode != BatchesManagementMode.Automatic)
            {
                BusinessResult<Guid?> lastBatchEnded = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).GetLastBatchEnded(UserContext.Current.Specification.Id, e.CurrentValue);
                if (lastBatchEnded.IsSuccess)
                {
                    e.EntityView.BatchId = lastBatchEnded.Value;
                }
            }
        }

        /// <summary>
        /// Checks if filter's information is complete when the filter is validated.
        /// </summary>
        private static void FilterBatchResultViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterBatchResult, FilterBatchResultView> e)
        {
            var preference = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.ProductionUnitId);
            e.EntityView.CheckBusinessResult(CheckFilter(e.EntityView.UpdatingEntity, preference.BatchesManagementMode));
        }

        #endregion

        private static BusinessResult CheckFilter(FilterBatchResult filter, BatchesManagementMode batchesMode)
        {
            BusinessResult result = new BusinessResult();

            if (batchesMode != BatchesManagementMode.Automatic)
            {
                if (!filter.BatchId.HasValue)
                {
                    result.AddError<Guid?>(() => filter.BatchId, BusinessErrorKindsCore.BatchEmpty, "Core.Breeding.Results.BatchResults.FilterBatchResultControl.BatchEmpty");
                }
            }
            if (batchesMode == BatchesManagementMode.Automatic)
            {
                if (!filter.StartDate.HasValue)
                {
                    result.AddError<DateTime?>(() => filter.StartDate, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Breeding.Results.BatchResults.FilterBatchResultControl.StartDateEmpty");
                }
                if (!filter.EndDate.HasValue)
                {
                    result.AddError<DateTime?>(() => filter.EndDate, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Breeding.Results.BatchResults.FilterBatchResultControl.EndDateEmpty");
                }

                if (filter.StartDate.HasValue)
                {
                    if (filter.EndDate.HasValue)
                    {
                        if (filter.StartDate.Value.IsGreaterThan(filter.EndDate.Value, DateComparisonType.DateOnly))
                        {
                            result.AddError<DateTime?>(() => filter.EndDate, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Breeding.Results.BatchResults.FilterBatchResultControl.FilterPeriodDateInvalid");
                        }
                    }
                }
            }
            return result;
        }

		#endregion
    }
}
