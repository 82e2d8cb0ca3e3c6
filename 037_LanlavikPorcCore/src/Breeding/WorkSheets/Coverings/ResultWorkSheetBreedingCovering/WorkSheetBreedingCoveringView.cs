namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Lanlavik.Porc.Core.Common.Remarks;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public class WorkSheetBreedingCoveringView : EntityViewBase<WorkSheetBreedingCovering>
	{
		public static string ReportEmptyColumn { get { return null; } }

		#region detail view

		public string LastEventKindDisplay
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SowId))
					return BreederRule.GetLastEventKindLabel(EntryDate.Value, this.LastEventDate, this.LastEventKind, this.LastEventNature, this.OutputDate);
				return string.Empty;
			}
		}

		public DateTime? LastEventDateDisplay
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SowId))
					return BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventDate, this.OutputDate);
				return null;
			}
		}

		public string LastEventParityDisplay
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SowId))
					return SowRule.GetParityLabel(EntryParity.GetValueOrDefault(0), LastEventParity, ExistCovering.GetValueOrDefault(false));
				return string.Empty;
			}
		}

		#endregion

		#region views

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView> WorkSheetBreedingCoveringViewInstance = new EntityInstanceProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView>() ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid> SowIdProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid>("SowId") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string> RegisterNoProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string>("RegisterNo") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string> AdditionalNoProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string>("AdditionalNo") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string> BreedCodeProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string>("BreedCode") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> BirthDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("BirthDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> EntryDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("EntryDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature> EntryNatureProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>("EntryNature") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, int?> EntryParityProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, int?>("EntryParity") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> OutputDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("OutputDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.BreedingEventKind?> LastEventKindProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.BreedingEventKind?>("LastEventKind") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature?> LastEventNatureProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature?>("LastEventNature") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> LastEventDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("LastEventDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, int?> LastEventParityProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, int?>("LastEventParity") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid?> LastCoveringIdProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid?>("LastCoveringId") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> LastCoveringDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("LastCoveringDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, RemarkValues, RemarkValuesView> CoveringRemarkValuesProperty = new EntityReferenceProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, RemarkValues, RemarkValuesView>("CoveringRemarkValues") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, bool?> ExistCoveringProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, bool?>("ExistCovering") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, int?> CoveringNoProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, int?>("CoveringNo") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> HeatDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("HeatDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, bool?> ToCullProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, bool?>("ToCull") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid>("SowsGroupIds") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid?> LocalizationIdProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid?>("LocalizationId") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> ExpectedDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("ExpectedDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid?> ExpectedBatchIdProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, Guid?>("ExpectedBatchId") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string> ExpectedBatchNameProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string>("ExpectedBatchName") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> ExpectedBatchDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("ExpectedBatchDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?> ExpectedBatchCoveringDateProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, DateTime?>("ExpectedBatchCoveringDate") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string> ExpectedWeekIdProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, string>("ExpectedWeekId") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView>("SowCareerCriterion") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView> SowLitterCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, global::Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, SowCareerResultCriterionView>("SowLitterCriterion") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, int?> SortFreeLineProperty = new EntityValueProperty<WorkSheetBreedingCovering, WorkSheetBreedingCoveringView, int?>("SortFreeLine") ;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid SowId
		{
			get { return GetValue<Guid>(SowIdProperty); }
			set { SetValue<Guid>(SowIdProperty, value); }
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
		public string BreedCode
		{
			get { return GetValue<string>(BreedCodeProperty); }
			set { SetValue<string>(BreedCodeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? BirthDate
		{
			get { return GetValue<DateTime?>(BirthDateProperty); }
			set { SetValue<DateTime?>(BirthDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? EntryDate
		{
			get { return GetValue<DateTime?>(EntryDateProperty); }
			set { SetValue<DateTime?>(EntryDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.BreedingEventNature EntryNature
		{
			get { return GetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EntryNatureProperty); }
			set { SetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EntryNatureProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? EntryParity
		{
			get { return GetValue<int?>(EntryParityProperty); }
			set { SetValue<int?>(EntryParityProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? OutputDate
		{
			get { return GetValue<DateTime?>(OutputDateProperty); }
			set { SetValue<DateTime?>(OutputDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.BreedingEventKind? LastEventKind
		{
			get { return GetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind?>(LastEventKindProperty); }
			set { SetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind?>(LastEventKindProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.BreedingEventNature? LastEventNature
		{
			get { return GetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature?>(LastEventNatureProperty); }
			set { SetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature?>(LastEventNatureProperty, value); }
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
		public Guid? LastCoveringId
		{
			get { return GetValue<Guid?>(LastCoveringIdProperty); }
			set { SetValue<Guid?>(LastCoveringIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? LastCoveringDate
		{
			get { return GetValue<DateTime?>(LastCoveringDateProperty); }
			set { SetValue<DateTime?>(LastCoveringDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkValuesView CoveringRemarkValues
		{
			get { return GetValue<RemarkValuesView>(CoveringRemarkValuesProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ExistCovering
		{
			get { return GetValue<bool?>(ExistCoveringProperty); }
			set { SetValue<bool?>(ExistCoveringProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? CoveringNo
		{
			get { return GetValue<int?>(CoveringNoProperty); }
			set { SetValue<int?>(CoveringNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? HeatDate
		{
			get { return GetValue<DateTime?>(HeatDateProperty); }
			set { SetValue<DateTime?>(HeatDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ToCull
		{
			get { return GetValue<bool?>(ToCullProperty); }
			set { SetValue<bool?>(ToCullProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<Guid> SowsGroupIds
		{
			get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
			set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? LocalizationId
		{
			get { return GetValue<Guid?>(LocalizationIdProperty); }
			set { SetValue<Guid?>(LocalizationIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? ExpectedDate
		{
			get { return GetValue<DateTime?>(ExpectedDateProperty); }
			set { SetValue<DateTime?>(ExpectedDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? ExpectedBatchId
		{
			get { return GetValue<Guid?>(ExpectedBatchIdProperty); }
			set { SetValue<Guid?>(ExpectedBatchIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ExpectedBatchName
		{
			get { return GetValue<string>(ExpectedBatchNameProperty); }
			set { SetValue<string>(ExpectedBatchNameProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? ExpectedBatchDate
		{
			get { return GetValue<DateTime?>(ExpectedBatchDateProperty); }
			set { SetValue<DateTime?>(ExpectedBatchDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? ExpectedBatchCoveringDate
		{
			get { return GetValue<DateTime?>(ExpectedBatchCoveringDateProperty); }
			set { SetValue<DateTime?>(ExpectedBatchCoveringDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ExpectedWeekId
		{
			get { return GetValue<string>(ExpectedWeekIdProperty); }
			set { SetValue<string>(ExpectedWeekIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public SowCareerResultCriterionView SowCareerCriterion
		{
			get { return GetValue<SowCareerResultCriterionView>(SowCareerCriterionProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public SowCareerResultCriterionView SowLitterCriterion
		{
			get { return GetValue<SowCareerResultCriterionView>(SowLitterCriterionProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? SortFreeLine
		{
			get { return GetValue<int?>(SortFreeLineProperty); }
			set { SetValue<int?>(SortFreeLineProperty, value); }
		}

		public int? NextCoveringNo
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SowId))
				{
					int newParity = SowRule.CalculateNewParity(this.EntryParity.GetValueOrDefault(), this.LastEventKind, this.LastEventNature, this.LastEventDate, this.LastEventParity, BreedingEventKind.Covering, this.LastCoveringDate, Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(0));
					return newParity == this.LastEventParity.GetValueOrDefault() ? this.CoveringNo.GetValueOrDefault() + 1 : 1;
				}
				return null;
			}
		}

		#endregion


		/// <summary>
		/// Champ utilisé pour le tri
		/// </summary>
		public int? ParityForSort
		{
			get
			{
				return (!GuidHelper.IsNullOrEmpty(SowId) ? SowRule.GetParityForSort(EntryParity, LastEventParity, ExistCovering) : null);
			}
		}

		public string RegisterNoForSort
		{
			get
			{
				return BreederRule.RegisterNoForSort(this.RegisterNo);
			}
		}
		public string ExpectedWeekNo
		{
			get
			{
				return !string.IsNullOrEmpty(ExpectedWeekId) && ExpectedWeekId.Length >= 5
					? ExpectedWeekId.Substring(4)
					: string.Empty;
			}
		}

		public string LocalizationFullPathCode
		{
			get
			{
				string result = string.Empty;
				if (!GuidHelper.IsNullOrEmpty(LocalizationId))
				{
					BusinessResult<string> business = this.Module.InstanceFor<Lanlavik.Porc.Core.Common.Localizations.LocalizationDataProvider>(Lanlavik.Porc.Core.Common.Localizations.LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.GetValueOrDefault());
					this.CheckBusinessResult(business);
					result = business.IsSuccess ? business.Value : string.Empty;
				}
				return result;
			}
		}
	}
}
