#region Usings

#region System

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

#endregion

#region IndiTooz

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets;
using Lanlavik.Porc.Core.Common;

#endregion

#region Project

using System.Collections;

#endregion

#endregion

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
	#region ViewGroupDescription

	public partial class FilterBreedingReportSowToFarrowView : EntityViewBase<FilterBreedingReportSowToFarrow>
	{
		/// <summary>
		/// Avec un View, permet de traiter les événements des propriétés portées par l'entité
		/// </summary>
		public FilterBreedingReportSowToFarrowView()
		{
			IsBatchSelectedProperty.Changed += IsBatchSelectedProperty_Changed;
			IsWeekSelectedProperty.Changed += IsWeekSelectedProperty_Changed;
			IsPeriodSelectedProperty.Changed += IsPeriodSelectedProperty_Changed;
			DateFromProperty.Changing += DateFromProperty_Changing;
			ExcludedDelayProperty.Changed += ExcludedDelayProperty_Changed;
			CoveringFarrowingValueFromProperty.SetInputProperty(POPropertyType.PositiveThreeDigitsIntegerValue);
			FreeLineNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			DelayExceedingToProperty.SetInputProperty(POPropertyType.PositiveThreeDigitsIntegerValue);

			LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
			LookupWorkSheetBatchModule.LookupEvents[BatchIdsProperty].Initialize += BatchIdsLookup_Initialize;
			LookupWorkSheetWeekModule.LookupEvents[WeekIdsProperty].Initialize += WeekIdsLoookup_Initialize;

			// Appelé une fois la vérification des règles simples effectuée (Binding et DataAnnotation)
			FilterBreedingReportSowToFarrowViewInstance.Validating += FilterBreedingReportSowToFarrowViewInstance_Validating;
		}

		private void WeekIdsLoookup_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
		{
			List<BreedingReportSowToFarrow> sowsToFarrow =
						Module.InstanceFor(BreedingReportSowToFarrowDataProvider.Description).LoadSowsToFarrow();

			if (sowsToFarrow.Any())
			{
				List<IWorkSheetWeek> workSheetWeeks = new List<IWorkSheetWeek>();
				workSheetWeeks.AddRange(BreedingReportSowToFarrowRule.SowsInFilterForList(sowsToFarrow, UpdatingEntity, DateTime.Today));

				e.Params.WorkSheetWeeks = WorkSheetRule.InitLookupWorkSheetWeek(workSheetWeeks, ClientContext.Current.InstalledLicence.Country).ToList();
				e.Params.ProductionUnitId = UpdatingEntity.ProductionUnitId;
			}
		}

		private void BatchIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
		{
			PreferenceAverageValue preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(UpdatingEntity.ProductionUnitId);
			PreferenceBatchesManagement preferenceBatchesManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(UpdatingEntity.ProductionUnitId);
			List<BreedingReportSowToFarrow> sowsToFarrow =
						 Module.InstanceFor(BreedingReportSowToFarrowDataProvider.Description).LoadSowsToFarrow();

			if (sowsToFarrow.Any())
			{
				foreach (BreedingReportSowToFarrow sow in sowsToFarrow)
				{
					sow.ExpectedDate = sow.CoveringDate.Value.AddDays((double)preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
					sow.ExpectedBatchId = sow.CoveringBatchId;

					if (!GuidHelper.IsNullOrEmpty(sow.ExpectedBatchId))
					{
						BusinessResult<Lanlavik.Porc.Core.Breeding.Batches.Batch> result =
								Module.InstanceFor(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, UpdatingEntity.ProductionUnitId, sow.ExpectedBatchId.Value);
						if (result.IsSuccess && result.Value != null)
						{
							sow.ExpectedBatchName = result.Value.Name;
							sow.ExpectedBatchDate = BatchRule.GetFarrowingDate(BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), result.Value.EventDate);
						}
					}
				}

				List<IWorkSheetBatch> workSheetBatches = new List<IWorkSheetBatch>();
				workSheetBatches.AddRange(BreedingReportSowToFarrowRule.SowsInFilterForList(sowsToFarrow, UpdatingEntity, DateTime.Today));

				e.Params.WorkSheetBatches = WorkSheetRule.InitLookupWorkSheetBatch(workSheetBatches).ToList();
				e.Params.ProductionUnitId = UpdatingEntity.ProductionUnitId;
			}
		}
		
		private void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
		{
			e.Params.IsActive = true;
		}

		private void FilterBreedingReportSowToFarrowViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView> e)
		{
			CheckBusinessResult(BreedingReportSowToFarrowRule.Check(e.EntityView.UpdatingEntity));
		}

		private void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?> e)
		{
			if (e.CurrentValue.GetValueOrDefault())
			{
				e.EntityView.IsWeekSelected = false;
				e.EntityView.WeekIds.Clear();
				e.EntityView.IsPeriodSelected = false;
				e.EntityView.DateFrom = null;
				e.EntityView.DateTo = null;
				e.EntityView.CoveringFarrowingValueFrom = null;
			}
			else
			{
				e.EntityView.BatchIds.Clear();
			}
		}

		private void IsWeekSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?> e)
		{
			if (e.CurrentValue.GetValueOrDefault())
			{
				e.EntityView.IsBatchSelected = false;
				e.EntityView.BatchIds.Clear();
				e.EntityView.IsPeriodSelected = false;
				e.EntityView.DateFrom = null;
				e.EntityView.DateTo = null;
				e.EntityView.CoveringFarrowingValueFrom = null;
			}
			else
			{
				e.EntityView.WeekIds.Clear();
			}
		}

		private void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?> e)
		{
			if (e.CurrentValue.GetValueOrDefault())
			{
				e.EntityView.IsBatchSelected = false;
				e.EntityView.BatchIds.Clear();
				e.EntityView.IsWeekSelected = false;
				e.EntityView.WeekIds.Clear();
				e.EntityView.DateFrom = DateTime.Today;
				e.EntityView.DateTo = DateTime.Today.AddDays(7).AddMilliseconds(-1) ;
			}
			else
			{
				e.EntityView.DateFrom = null;
				e.EntityView.DateTo = null;
				e.EntityView.CoveringFarrowingValueFrom = null;
			}
		}

		private void DateFromProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, DateTime?> e)
		{
			e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
		}

		private void ExcludedDelayProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?> e)
		{
			if (e.CurrentValue.GetValueOrDefault())
			{
				e.EntityView.DelayExceedingTo = 0;
			}
			else
			{
				e.EntityView.DelayExceedingTo = null;
			}
		}
	}

	#endregion

	#region FilterBreedingReportSowToFarrowView

#pragma warning disable 0436
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public partial class FilterBreedingReportSowToFarrowView : EntityViewBase<FilterBreedingReportSowToFarrow>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView> FilterBreedingReportSowToFarrowViewInstance = new EntityInstanceProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, Guid>("ProductionUnitId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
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

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?> IsBatchSelectedProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?>("IsBatchSelected");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsBatchSelected
		{
			get
			{
				return GetValue(IsBatchSelectedProperty);
			}
			set
			{
				SetValue(IsBatchSelectedProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, Guid>("BatchIds");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> BatchIds
		{
			get
			{
				return GetValue(BatchIdsProperty);
			}
			set
			{
				SetValue(BatchIdsProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?> IsWeekSelectedProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?>("IsWeekSelected");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsWeekSelected
		{
			get
			{
				return GetValue(IsWeekSelectedProperty);
			}
			set
			{
				SetValue(IsWeekSelectedProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, string> WeekIdsProperty = new EntityListPrimitiveProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, string>("WeekIds");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<string> WeekIds
		{
			get
			{
				return GetValue(WeekIdsProperty);
			}
			set
			{
				SetValue(WeekIdsProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?> IsPeriodSelectedProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?>("IsPeriodSelected");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsPeriodSelected
		{
			get
			{
				return GetValue(IsPeriodSelectedProperty);
			}
			set
			{
				SetValue(IsPeriodSelectedProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, DateTime?> DateFromProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, DateTime?>("DateFrom");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? DateFrom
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

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, DateTime?> DateToProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, DateTime?>("DateTo");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? DateTo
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

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, int?> CoveringFarrowingValueFromProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, int?>("CoveringFarrowingValueFrom");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? CoveringFarrowingValueFrom
		{
			get
			{
				return GetValue(CoveringFarrowingValueFromProperty);
			}
			set
			{
				SetValue(CoveringFarrowingValueFromProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, Guid>("SowsGroupIds");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> SowsGroupIds
		{
			get
			{
				return GetValue(SowsGroupIdsProperty);
			}
			set
			{
				SetValue(SowsGroupIdsProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, Guid>("LocalizationIds");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> LocalizationIds
		{
			get
			{
				return GetValue(LocalizationIdsProperty);
			}
			set
			{
				SetValue(LocalizationIdsProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, int?> FreeLineNumberProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, int?>("FreeLineNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? FreeLineNumber
		{
			get
			{
				return GetValue(FreeLineNumberProperty);
			}
			set
			{
				SetValue(FreeLineNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?> ExcludedDelayProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, bool?>("ExcludedDelay");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ExcludedDelay
		{
			get
			{
				return GetValue(ExcludedDelayProperty);
			}
			set
			{
				SetValue(ExcludedDelayProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, int?> DelayExceedingToProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, int?>("DelayExceedingTo");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? DelayExceedingTo
		{
			get
			{
				return GetValue(DelayExceedingToProperty);
			}
			set
			{
				SetValue(DelayExceedingToProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, string> CountryCodeProperty = new EntityValueProperty<FilterBreedingReportSowToFarrow, FilterBreedingReportSowToFarrowView, string>("CountryCode");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string CountryCode
		{
			get
			{
				return GetValue(CountryCodeProperty);
			}
			set
			{
				SetValue(CountryCodeProperty, value);
			}
		}
	}
#pragma warning restore 0436
		#endregion
}
