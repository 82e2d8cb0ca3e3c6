using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Administration;
using System.Globalization;
namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis
{
	public class CoveringAnalysisDetailView : EntityViewBase<CoveringAnalysisDetail>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView> CoveringAnalysisDetailViewInstance = new EntityInstanceProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Guid> BreederIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Guid>("BreederId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Guid> ProductionUnitIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Guid>("ProductionUnitId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.String> RegisterNoProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.String>("RegisterNo");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.String> AdditionalNoProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.String>("AdditionalNo");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> BreedIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("BreedId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>> CoveringParityProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>>("CoveringParity");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>> FirstCoveringDateProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>>("FirstCoveringDate");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>> IntervalWeaningFirstCoveringProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>>("IntervalWeaningFirstCovering");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>> PreviousCoveringDateProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>>("PreviousCoveringDate");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment>> PreviousCoveringMomentProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment>>("PreviousCoveringMoment");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>> PreviousCoveringNoProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>>("PreviousCoveringNo");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringTypeIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringTypeId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringBatchIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringBatchId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringBoarId1Property = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringBoarId1");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringBoarId2Property = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringBoarId2");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringBoarId3Property = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringBoarId3");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringBoarId4Property = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringBoarId4");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringLocalizationIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringLocalizationId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> PreviousCoveringOperatorThirdIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("PreviousCoveringOperatorThirdId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Guid> CoveringIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Guid>("CoveringId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>> CoveringDateProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>>("CoveringDate");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.String> PreviousCoveringIntervalListProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.String>("PreviousCoveringIntervalList");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValues, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValues, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("RemarkValues");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Boolean>> IsCoveringOnCoveringProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Boolean>>("IsCoveringOnCovering");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Boolean>> IsCoveringInPeriodProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Boolean>>("IsCoveringInPeriod");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>> QualifiedCoveringProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>>("QualifiedCovering");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>> FertilizingCoveringProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>>("FertilizingCovering");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>> NextCoveringDateProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>>("NextCoveringDate");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>> NextEventKindProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("NextEventKind");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>> NextEventNatureProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("NextEventNature");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>> NextEventDateProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.DateTime>>("NextEventDate");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment>> DayMomentProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment>>("DayMoment");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>> CoveringNoProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Int32>>("CoveringNo");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> CoveringTypeIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("CoveringTypeId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> CoveringBatchIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("CoveringBatchId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> CoveringBoarId1Property = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("CoveringBoarId1");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> CoveringBoarId2Property = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("CoveringBoarId2");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> CoveringBoarId3Property = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("CoveringBoarId3");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> CoveringBoarId4Property = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("CoveringBoarId4");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> CoveringLocalizationIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("CoveringLocalizationId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>> CoveringOperatorThirdIdProperty = new EntityValueProperty<CoveringAnalysisDetail, CoveringAnalysisDetailView, global::System.Nullable<global::System.Guid>>("CoveringOperatorThirdId");
		 
		public string RegisterNoForSort
		{
			get
			{
				return BreederRule.RegisterNoForSort(this.RegisterNo);
			}
		}
		public string PreviousCoveringDayOfWeek
		{
			get
			{
				if (!this.PreviousCoveringDate.HasValue)
					return string.Empty;

				return this.PreviousCoveringDate.Value.ToString("dddd", CultureInfo.CurrentUICulture);
			}
		}
		public string PreviousCoveringBatchName
		{
			get
			{
				string name = string.Empty;
				if (this.PreviousCoveringBatchId.HasValue)
				{
					var res = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.ProductionUnitId, this.PreviousCoveringBatchId.Value);
					if (res.IsSuccess && res.Value != null)
					{
						name = res.Value.Name;
					}
				}

				return name;
			}
		}

		public int? CoveringReturnInterval
		{
			get
			{
				if (!this.CoveringDate.HasValue || !this.PreviousCoveringDate.HasValue)
					return null;

				return (this.CoveringDate.Value - this.PreviousCoveringDate.GetValueOrDefault()).Days;
			}
		}

		public string CoveringReturn1Interval
		{
			get
			{
				var arr = (this.PreviousCoveringIntervalList ?? string.Empty).Split(';');
				if (arr.Length == 0)
					return string.Empty;

				return arr[0];
			}
		}

		public string CoveringReturn2Interval
		{
			get
			{
				var arr = (this.PreviousCoveringIntervalList ?? string.Empty).Split(';');
				if (arr.Length <= 1)
					return string.Empty;

				return arr[1];
			}
		}

		public string CoveringReturn3Interval
		{
			get
			{
				var arr = (this.PreviousCoveringIntervalList ?? string.Empty).Split(';');
				if (arr.Length <= 2)
					return string.Empty;

				return arr[2];
			}
		}

		public string CoveringReturn4Interval
		{
			get
			{
				var arr = (this.PreviousCoveringIntervalList ?? string.Empty).Split(';');
				if (arr.Length <= 3)
					return string.Empty;

				return arr[3];
			}
		}
		public string NextEventLabel
		{
			get
			{
				if (this.NextEventKind.HasValue)
				{
					if (this.NextEventKind == BreedingEventKind.Diagnostic)
					{
						return BreederRule.GetLastEventKindLabel(DateTime.MinValue, null, null, null, this.NextEventDate, this.NextEventNature);
					}
					else
					{
						return BreederRule.GetLastEventKindLabel(DateTime.MinValue, this.NextEventDate, this.NextEventKind, this.NextEventNature, null, null);
					}
				}

				return string.Empty;
			}
		}
		
		static CoveringAnalysisDetailView() {
			Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.Porc.Core.Company.LookupProductionUnitModule, Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Company.ProductionUnit>, System.Guid, Lanlavik.Porc.Core.Company.ProductionUnitParams, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Company.ProductionUnitParams>>.LookupEvents[(Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)CoveringAnalysisDetailView.ProductionUnitIdProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams>>(LookupProductionUnitModule_Initialize);
			Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.Porc.Core.Thirds.LookupThirdModule, Lanlavik.Porc.Core.Thirds.Third, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Thirds.Third>, System.Guid, Lanlavik.Porc.Core.Thirds.ThirdParam, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Thirds.ThirdParam>>.LookupEvents[(Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)CoveringAnalysisDetailView.CoveringOperatorThirdIdProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam>>(OperatorThirdLookupInitialize);

			Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.Porc.Core.Breeding.Boars.Results.LookupBoarResultModule, Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultIdentity, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultIdentity>, System.Guid, Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams>>.LookupEvents[(Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)CoveringAnalysisDetailView.CoveringBoarId1Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams>>(BoarLookupInitialize);

			Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.Porc.Core.Breeding.Boars.Results.LookupBoarResultModule, Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultIdentity, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultIdentity>, System.Guid, Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams>>.LookupEvents[(Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)CoveringAnalysisDetailView.CoveringBoarId2Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams>>(BoarLookupInitialize);

			Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.Porc.Core.Breeding.Boars.Results.LookupBoarResultModule, Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultIdentity, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultIdentity>, System.Guid, Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams>>.LookupEvents[(Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)CoveringAnalysisDetailView.CoveringBoarId3Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams>>(BoarLookupInitialize);

			Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.Porc.Core.Breeding.Boars.Results.LookupBoarResultModule, Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultIdentity, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultIdentity>, System.Guid, Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams>>.LookupEvents[(Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)CoveringAnalysisDetailView.CoveringBoarId4Property].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResultParams>>(BoarLookupInitialize);
		}

		private static void LookupProductionUnitModule_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
		{
			e.Params.OnlySiteNumber = true;
		}
 
		public CoveringAnalysisDetailView()
		{
		}

		private static void BoarLookupInitialize(object sender, InitializeLookupModuleEventArgs<BoarResultParams> e)
		{
			// The lookup is raised with the detail row it is bound to as sender.
			var view = sender as CoveringAnalysisDetailView;
			if (view == null)
				return;
			e.Params.ProductionUnitIds = new List<Guid>() { view.ProductionUnitId };
		}

		private static void OperatorThirdLookupInitialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Thirds.ThirdParam> e)
		{
			var view = sender as CoveringAnalysisDetailView;
			if (view == null)
				return;
			e.Params.FarmId = view.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
			e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.ProductionSite, ThirdType.Worker };
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
		}

		public string LocalizationFullPathCode
		{
			get
			{
				string path = string.Empty;
				if (!this.PreviousCoveringLocalizationId.IsNullOrEmpty())
				{
					var res = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.PreviousCoveringLocalizationId.GetValueOrDefault(), null);
					this.CheckBusinessResult(res);
					path = res.IsSuccess ? res.Value : string.Empty;
				}
				return path;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid BreederId
		{
			get
			{
				return this.GetValue<global::System.Guid>(BreederIdProperty);
			}
			set
			{
				this.SetValue<global::System.Guid>(BreederIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid ProductionUnitId
		{
			get
			{
				return this.GetValue<global::System.Guid>(ProductionUnitIdProperty);
			}
			set
			{
				this.SetValue<global::System.Guid>(ProductionUnitIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String RegisterNo
		{
			get
			{
				return this.GetValue<global::System.String>(RegisterNoProperty);
			}
			set
			{
				this.SetValue<global::System.String>(RegisterNoProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String AdditionalNo
		{
			get
			{
				return this.GetValue<global::System.String>(AdditionalNoProperty);
			}
			set
			{
				this.SetValue<global::System.String>(AdditionalNoProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> BreedId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(BreedIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(BreedIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> CoveringParity
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Int32>>(CoveringParityProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Int32>>(CoveringParityProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> FirstCoveringDate
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.DateTime>>(FirstCoveringDateProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.DateTime>>(FirstCoveringDateProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> IntervalWeaningFirstCovering
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Int32>>(IntervalWeaningFirstCoveringProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Int32>>(IntervalWeaningFirstCoveringProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> PreviousCoveringDate
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.DateTime>>(PreviousCoveringDateProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.DateTime>>(PreviousCoveringDateProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment> PreviousCoveringMoment
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment>>(PreviousCoveringMomentProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment>>(PreviousCoveringMomentProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> PreviousCoveringNo
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Int32>>(PreviousCoveringNoProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Int32>>(PreviousCoveringNoProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringTypeId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringTypeIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringTypeIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringBatchId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBatchIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBatchIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringBoarId1
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBoarId1Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBoarId1Property, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringBoarId2
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBoarId2Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBoarId2Property, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringBoarId3
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBoarId3Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBoarId3Property, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringBoarId4
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBoarId4Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringBoarId4Property, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringLocalizationId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringLocalizationIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringLocalizationIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> PreviousCoveringOperatorThirdId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringOperatorThirdIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(PreviousCoveringOperatorThirdIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid CoveringId
		{
			get
			{
				return this.GetValue<global::System.Guid>(CoveringIdProperty);
			}
			set
			{
				this.SetValue<global::System.Guid>(CoveringIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> CoveringDate
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.DateTime>>(CoveringDateProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.DateTime>>(CoveringDateProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String PreviousCoveringIntervalList
		{
			get
			{
				return this.GetValue<global::System.String>(PreviousCoveringIntervalListProperty);
			}
			set
			{
				this.SetValue<global::System.String>(PreviousCoveringIntervalListProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
		{
			get
			{
				return this.GetValue<global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(RemarkValuesProperty);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Boolean> IsCoveringOnCovering
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Boolean>>(IsCoveringOnCoveringProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Boolean>>(IsCoveringOnCoveringProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Boolean> IsCoveringInPeriod
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Boolean>>(IsCoveringInPeriodProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Boolean>>(IsCoveringInPeriodProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> QualifiedCovering
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Int32>>(QualifiedCoveringProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Int32>>(QualifiedCoveringProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> FertilizingCovering
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Int32>>(FertilizingCoveringProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Int32>>(FertilizingCoveringProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> NextCoveringDate
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.DateTime>>(NextCoveringDateProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.DateTime>>(NextCoveringDateProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind> NextEventKind
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(NextEventKindProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(NextEventKindProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature> NextEventNature
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(NextEventNatureProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(NextEventNatureProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> NextEventDate
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.DateTime>>(NextEventDateProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.DateTime>>(NextEventDateProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment> DayMoment
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment>>(DayMomentProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Common.DayMoment>>(DayMomentProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> CoveringNo
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Int32>>(CoveringNoProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Int32>>(CoveringNoProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> CoveringTypeId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(CoveringTypeIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(CoveringTypeIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> CoveringBatchId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(CoveringBatchIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(CoveringBatchIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> CoveringBoarId1
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(CoveringBoarId1Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(CoveringBoarId1Property, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> CoveringBoarId2
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(CoveringBoarId2Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(CoveringBoarId2Property, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> CoveringBoarId3
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(CoveringBoarId3Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(CoveringBoarId3Property, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> CoveringBoarId4
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(CoveringBoarId4Property);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(CoveringBoarId4Property, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> CoveringLocalizationId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(CoveringLocalizationIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(CoveringLocalizationIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Guid> CoveringOperatorThirdId
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Guid>>(CoveringOperatorThirdIdProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Guid>>(CoveringOperatorThirdIdProperty, value);
			}
		}
	}
}
