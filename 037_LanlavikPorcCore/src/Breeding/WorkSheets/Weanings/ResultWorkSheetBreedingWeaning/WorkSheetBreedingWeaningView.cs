using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Reflection;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaning
{
	public class WorkSheetBreedingWeaningView: EntityViewBase<WorkSheetBreedingWeaning>
	{

		//Déclaration des séances permettant d'accèder au point d'entrée
		#region Définition des séances

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView> WorkSheetBreedingWeaningViewInstance = new EntityInstanceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid> SowIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid>("SowId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string> RegisterNoProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string>("RegisterNo");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string> AdditionalNoProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string>("AdditionalNo");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string> BreedCodeProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string>("BreedCode");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?> BirthDateProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?>("BirthDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?> EntryDateProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?>("EntryDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> EntryParityProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("EntryParity");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?> OutputDateProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?>("OutputDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, BreedingEventKind?> LastEventKindProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, BreedingEventKind?>("LastEventKind");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, BreedingEventNature?> LastEventNatureProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, BreedingEventNature?>("LastEventNature");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?> LastEventDateProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?>("LastEventDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> LastEventParityProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("LastEventParity");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid> CoveringIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid>("CoveringId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?> CoveringDateProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?>("CoveringDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid> CoveringBatchIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid>("CoveringBatchId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?> FarrowingBatchIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?>("FarrowingBatchId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?> FarrowingIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?>("FarrowingId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?> FarrowingDateProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?>("FarrowingDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> LivebornNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("LivebornNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> StillbornNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("StillbornNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> MummifiedNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("MummifiedNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> TotalBornNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("TotalBornNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> DeadNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("DeadNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> MaleLivebornNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("MaleLivebornNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> FemaleLivebornNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("FemaleLivebornNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> KeptNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("KeptNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> AdoptedNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("AdoptedNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> RemovedNumberProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("RemovedNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, RemarkValues, RemarkValuesView> FarrowingRemarkValuesProperty = new EntityReferenceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, RemarkValues, RemarkValuesView>("FarrowingRemarkValues");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?> ExpectedDateProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?>("ExpectedDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?> ExpectedBatchIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?>("ExpectedBatchId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string> ExpectedBatchNameProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string>("ExpectedBatchName");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?> ExpectedBatchDateProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, DateTime?>("ExpectedBatchDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string> ExpectedWeekIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, string>("ExpectedWeekId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid>("SowsGroupIds");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?> LocalizationIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?>("LocalizationId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?> FarrowingLocalizationIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?>("FarrowingLocalizationId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?> PreviousWeaningIdProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, Guid?>("PreviousWeaningId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, RemarkValues, RemarkValuesView> WeaningRemarkValuesProperty = new EntityReferenceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, RemarkValues, RemarkValuesView>("WeaningRemarkValues");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, bool?> ToCullProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, bool?>("ToCull");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, SowCareerResultCriterion, SowCareerResultCriterionView>("SowCareerCriterion");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, SowCareerResultCriterion, SowCareerResultCriterionView> SowLitterCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, SowCareerResultCriterion, SowCareerResultCriterionView>("SowLitterCriterion");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> SortFreeLineProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("SortFreeLine");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?> ActualAgeProperty = new EntityValueProperty<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, int?>("ActualAge");
		#endregion

		#region Propriétés

		public static string ReportEmptyColumn
		{
			get
			{
				return null;
			}
		}

		public string LastEventKindDisplay
		{
			get
			{
				//évènement
				if (!GuidHelper.IsNullOrEmpty(SowId))
				{
					return BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventDate, LastEventKind, LastEventNature, OutputDate);
				}

				return string.Empty;

			}
		}

		public DateTime? LastEventDateDisplay
		{
			get
			{
				//Note référence : 7.12.2.9-6 (Date du dernier évènement)
				if (!GuidHelper.IsNullOrEmpty(SowId))
				{
					// Date du dernier évènement
					return BreederRule.GetLastEventDate(EntryDate.Value, LastEventDate, OutputDate);
				}

				return null;
			}
		}

		public string LastEventParityDisplay
		{
			get
			{
				//évènement
				if (!GuidHelper.IsNullOrEmpty(SowId))
				{
					return SowRule.GetParityLabel(EntryParity ?? 0, LastEventParity, true);
				}

				return string.Empty;
			}
		}

		public int? ParityForSort
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SowId))
				{
					return SowRule.GetParityForSort(EntryParity, LastEventParity, true);
				}

				return null;
			}
		}

		/// <summary>
		/// Le champ crRegisterNoForSort contient la même valeur que le champ crRegisterNo, sauf lorsque celui-ci
		/// commence par un caractère non numérique (par exemple par lettre ou \, ou ?). Dans ce cas, un espace ' '  est insérée devant le numéro.
		/// Vu qu'un champ en base SQL ne peut pas commencer par un espace, cela fait que les truies avec un numéro "normal" se trouveront en tête de liste,
		/// et les truies à numéros commençant par une lettre ou un caractère spécial, à la suite.
		/// </summary>
		public string RegisterNoForSort
		{
			get
			{
				//BZ 190162 : Nouveau tri par numéro d'identification
				return BreederRule.RegisterNoForSort(RegisterNo);
			}
		}

		/// <summary>
		/// Retourne le jour de la semaine de ChabreedingEvents.crDate
		/// </summary>
		public string CoveringDateDay
		{
			get
			{
				return (CoveringDate.HasValue)?CoveringDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat):string.Empty;
			}
		}

		/// <summary>
		/// Gets the expected week no.
		/// </summary>
		public string ExpectedWeekNo
		{
			get
			{
                // BZ 68257 on sécurise le calcul du champs au cas où les semaines des la base de données ne sont pas à jour
				return (!string.IsNullOrEmpty(ExpectedWeekId) && ExpectedWeekId.Length >= 5) ? ExpectedWeekId.Substring(4) : string.Empty;	// BZ 71961
			}
		}

		/// <summary>
		/// Localization Full Path Code
		/// </summary>
		public string LocalizationFullPathCode
		{
			get
			{
				string localizationFullPathCode = string.Empty;
				if (!GuidHelper.IsNullOrEmpty(LocalizationId))
				{
					var result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.GetValueOrDefault());
					CheckBusinessResult(result);

					localizationFullPathCode = result.IsSuccess ? result.Value : string.Empty;
				}

				return localizationFullPathCode;
			}
		}

		public string FarrowingLocalizationFullPathCode
		{
			get
			{
				string localizationFullPathCode = string.Empty;
				if (!GuidHelper.IsNullOrEmpty(FarrowingLocalizationId))
				{
					var result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(FarrowingLocalizationId.GetValueOrDefault());
					CheckBusinessResult(result);

					localizationFullPathCode = result.IsSuccess ? result.Value : string.Empty;
				}

				return localizationFullPathCode;
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid SowId
		{
			get
			{
				return GetValue(SowIdProperty);
			}
			set
			{
				SetValue(SowIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get
			{
				return GetValue(RegisterNoProperty);
			}
			set
			{
				SetValue(RegisterNoProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get
			{
				return GetValue(AdditionalNoProperty);
			}
			set
			{
				SetValue(AdditionalNoProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string BreedCode
		{
			get
			{
				return GetValue(BreedCodeProperty);
			}
			set
			{
				SetValue(BreedCodeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? BirthDate
		{
			get
			{
				return GetValue(BirthDateProperty);
			}
			set
			{
				SetValue(BirthDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? EntryDate
		{
			get
			{
				return GetValue(EntryDateProperty);
			}
			set
			{
				SetValue(EntryDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? EntryParity
		{
			get
			{
				return GetValue(EntryParityProperty);
			}
			set
			{
				SetValue(EntryParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? OutputDate
		{
			get
			{
				return GetValue(OutputDateProperty);
			}
			set
			{
				SetValue(OutputDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BreedingEventKind? LastEventKind
		{
			get
			{
				return GetValue(LastEventKindProperty);
			}
			set
			{
				SetValue(LastEventKindProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BreedingEventNature? LastEventNature
		{
			get
			{
				return GetValue(LastEventNatureProperty);
			}
			set
			{
				SetValue(LastEventNatureProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? LastEventDate
		{
			get
			{
				return GetValue(LastEventDateProperty);
			}
			set
			{
				SetValue(LastEventDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? LastEventParity
		{
			get
			{
				return GetValue(LastEventParityProperty);
			}
			set
			{
				SetValue(LastEventParityProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid CoveringId
		{
			get
			{
				return GetValue(CoveringIdProperty);
			}
			set
			{
				SetValue(CoveringIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? CoveringDate
		{
			get
			{
				return GetValue(CoveringDateProperty);
			}
			set
			{
				SetValue(CoveringDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid CoveringBatchId
		{
			get
			{
				return GetValue(CoveringBatchIdProperty);
			}
			set
			{
				SetValue(CoveringBatchIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? FarrowingBatchId
		{
			get
			{
				return GetValue(FarrowingBatchIdProperty);
			}
			set
			{
				SetValue(FarrowingBatchIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? FarrowingId
		{
			get
			{
				return GetValue(FarrowingIdProperty);
			}
			set
			{
				SetValue(FarrowingIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? FarrowingDate
		{
			get
			{
				return GetValue(FarrowingDateProperty);
			}
			set
			{
				SetValue(FarrowingDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? LivebornNumber
		{
			get
			{
				return GetValue(LivebornNumberProperty);
			}
			set
			{
				SetValue(LivebornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? StillbornNumber
		{
			get
			{
				return GetValue(StillbornNumberProperty);
			}
			set
			{
				SetValue(StillbornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? MummifiedNumber
		{
			get
			{
				return GetValue(MummifiedNumberProperty);
			}
			set
			{
				SetValue(MummifiedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? TotalBornNumber
		{
			get
			{
				return GetValue(TotalBornNumberProperty);
			}
			set
			{
				SetValue(TotalBornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? DeadNumber
		{
			get
			{
				return GetValue(DeadNumberProperty);
			}
			set
			{
				SetValue(DeadNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? MaleLivebornNumber
		{
			get
			{
				return GetValue(MaleLivebornNumberProperty);
			}
			set
			{
				SetValue(MaleLivebornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? FemaleLivebornNumber
		{
			get
			{
				return GetValue(FemaleLivebornNumberProperty);
			}
			set
			{
				SetValue(FemaleLivebornNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? KeptNumber
		{
			get
			{
				return GetValue(KeptNumberProperty);
			}
			set
			{
				SetValue(KeptNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? AdoptedNumber
		{
			get
			{
				return GetValue(AdoptedNumberProperty);
			}
			set
			{
				SetValue(AdoptedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? RemovedNumber
		{
			get
			{
				return GetValue(RemovedNumberProperty);
			}
			set
			{
				SetValue(RemovedNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkValuesView FarrowingRemarkValues
		{
			get
			{
				return GetValue(FarrowingRemarkValuesProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? ExpectedDate
		{
			get
			{
				return GetValue(ExpectedDateProperty);
			}
			set
			{
				SetValue(ExpectedDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? ExpectedBatchId
		{
			get
			{
				return GetValue(ExpectedBatchIdProperty);
			}
			set
			{
				SetValue(ExpectedBatchIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ExpectedBatchName
		{
			get
			{
				return GetValue(ExpectedBatchNameProperty);
			}
			set
			{
				SetValue(ExpectedBatchNameProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? ExpectedBatchDate
		{
			get
			{
				return GetValue(ExpectedBatchDateProperty);
			}
			set
			{
				SetValue(ExpectedBatchDateProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ExpectedWeekId
		{
			get
			{
				return GetValue(ExpectedWeekIdProperty);
			}
			set
			{
				SetValue(ExpectedWeekIdProperty, value);
			}
		}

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
		public Guid? LocalizationId
		{
			get
			{
				return GetValue(LocalizationIdProperty);
			}
			set
			{
				SetValue(LocalizationIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? FarrowingLocalizationId
		{
			get
			{
				return GetValue(FarrowingLocalizationIdProperty);
			}
			set
			{
				SetValue(FarrowingLocalizationIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? PreviousWeaningId
		{
			get
			{
				return GetValue(PreviousWeaningIdProperty);
			}
			set
			{
				SetValue(PreviousWeaningIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkValuesView WeaningRemarkValues
		{
			get
			{
				return GetValue(WeaningRemarkValuesProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ToCull
		{
			get
			{
				return GetValue(ToCullProperty);
			}
			set
			{
				SetValue(ToCullProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public SowCareerResultCriterionView SowCareerCriterion
		{
			get
			{
				return GetValue(SowCareerCriterionProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public SowCareerResultCriterionView SowLitterCriterion
		{
			get
			{
				return GetValue(SowLitterCriterionProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? SortFreeLine
		{
			get
			{
				return GetValue(SortFreeLineProperty);
			}
			set
			{
				SetValue(SortFreeLineProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? ActualAge
		{
			get
			{
				return GetValue(ActualAgeProperty);
			}
			set
			{
				SetValue(ActualAgeProperty, value);
			}
		}
		#endregion
	}
}
