using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Lanlavik;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Windows;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturn
{
    /// <summary>
    /// Presentation of the entity WorkSheetBreedingHeatReturn.
    /// </summary>
    public class WorkSheetBreedingHeatReturnView
        : EntityViewBase<WorkSheetBreedingHeatReturn>
    {
        #region Computed properties
        public FilterWorkSheetBreedingHeatReturnModule FilterModule
        {
            get
            {
                return Module.InstanceFor<FilterWorkSheetBreedingHeatReturnModule>(
                    FilterWorkSheetBreedingHeatReturnModule.Description);
            }
        }

        public static string ReportEmptyColumn
        {
            get { return null; }
        }

        public static bool ReportEmptyCheckBoxColumn
        {
            get { return false; }
        }

        public string LastEventKindDisplay
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(SowId))
                {
                    return BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventDate, LastEventKind,
                        LastEventNature, OutputDate, null);
                }
                return string.Empty;
            }
        }

        public DateTime? LastEventDateDisplay
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(SowId))
                {
                    return BreederRule.GetLastEventDate(EntryDate.Value, LastEventDate, OutputDate);
                }
                return null;
            }
        }

        public string LastEventParityDisplay
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(SowId))
                {
                    return SowRule.GetParityLabel(EntryParity.GetValueOrDefault(0), LastEventParity, true);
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

        public string RegisterNoForSort
        {
            get { return BreederRule.RegisterNoForSort(RegisterNo); }
        }

        public string CoveringDateDay
        {
            get
            {
                if (CoveringDate.HasValue)
                {
                    return CoveringDate.Value.ToString("dddd", CultureInfo.CurrentCulture.DateTimeFormat);
                }
                return string.Empty;
            }
        }

        public string Boar1
        {
            get { return Boars.Count < 1 ? null : Boars[0]; }
        }

        public string Boar2
        {
            get { return Boars.Count < 2 ? null : Boars[1]; }
        }

        public string Boar3
        {
            get { return Boars.Count < 3 ? null : Boars[2]; }
        }

        public string Boar4
        {
            get { return Boars.Count < 4 ? null : Boars[3]; }
        }

        public string ExpectedWeekNo
        {
            get
            {
                if (!string.IsNullOrEmpty(ExpectedWeekId) && ExpectedWeekId.Length >= 5)
                {
                    return ExpectedWeekId.Substring(4);
                }
                return string.Empty;
            }
        }

        public int? CoveringFarrowingValue
        {
            get
            {
                if (CoveringDate.HasValue)
                {
                    var filter = FilterModule.CurrentEntity;
                    if (filter.IsBatchSelected)
                    {
                        return DateTime.Today.Subtract(CoveringDate.Value).Days;
                    }
                    if (filter.IsWeekSelected && ExpectedDate.HasValue)
                    {
                        DateTime firstDayOfWeek = PODateHelper.GetFirstDayOfWeek(ExpectedDate.Value,
                            ClientContext.Current.InstalledLicence.Country);
                        return firstDayOfWeek.Subtract(CoveringDate.Value).Days;
                    }
                    if (filter.IsPeriodSelected && filter.DateFrom.HasValue)
                    {
                        return filter.DateFrom.Value.Subtract(CoveringDate.Value).Days;
                    }
                }
                return null;
            }
        }

        public string LocalizationFullPathCode
        {
            get { return GetFullPathCode(LocalizationId); }
        }

        public string CoveringLocalizationFullPathCode
        {
            get { return GetFullPathCode(CoveringLocalizationId); }
        }

        private string GetFullPathCode(Guid? localizationId)
        {
            string fullPathCode = string.Empty;
            if (!GuidHelper.IsNullOrEmpty(localizationId))
            {
                var result = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                    .GetFullPathCode(localizationId.GetValueOrDefault(), null);
                CheckBusinessResult(result);
                fullPathCode = result.IsSuccess ? result.Value : string.Empty;
            }
            return fullPathCode;
        }
        #endregion

        #region Public properties
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView>
            WorkSheetBreedingHeatReturnViewInstance
                = new EntityInstanceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>
            ProductionUnitIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>(
                    "ProductionUnitId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>
            SowIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>(
                    "SowId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid SowId
        {
            get { return GetValue(SowIdProperty); }
            set { SetValue(SowIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>
            RegisterNoProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>(
                    "RegisterNo");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get { return GetValue(RegisterNoProperty); }
            set { SetValue(RegisterNoProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>
            AdditionalNoProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>(
                    "AdditionalNo");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return GetValue(AdditionalNoProperty); }
            set { SetValue(AdditionalNoProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>
            BreedCodeProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>(
                    "BreedCode");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BreedCode
        {
            get { return GetValue(BreedCodeProperty); }
            set { SetValue(BreedCodeProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>
            BirthDateProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>(
                    "BirthDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? BirthDate
        {
            get { return GetValue(BirthDateProperty); }
            set { SetValue(BirthDateProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>
            EntryDateProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>(
                    "EntryDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDate
        {
            get { return GetValue(EntryDateProperty); }
            set { SetValue(EntryDateProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>
            EntryParityProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>(
                    "EntryParity");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? EntryParity
        {
            get { return GetValue(EntryParityProperty); }
            set { SetValue(EntryParityProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>
            OutputDateProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>(
                    "OutputDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? OutputDate
        {
            get { return GetValue(OutputDateProperty); }
            set { SetValue(OutputDateProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, BreedingEventKind?>
            LastEventKindProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, BreedingEventKind?>(
                    "LastEventKind");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind? LastEventKind
        {
            get { return GetValue(LastEventKindProperty); }
            set { SetValue(LastEventKindProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, BreedingEventNature?>
            LastEventNatureProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, BreedingEventNature?>(
                    "LastEventNature");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature? LastEventNature
        {
            get { return GetValue(LastEventNatureProperty); }
            set { SetValue(LastEventNatureProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>
            LastEventDateProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>(
                    "LastEventDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? LastEventDate
        {
            get { return GetValue(LastEventDateProperty); }
            set { SetValue(LastEventDateProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>
            LastEventParityProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>(
                    "LastEventParity");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastEventParity
        {
            get { return GetValue(LastEventParityProperty); }
            set { SetValue(LastEventParityProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, bool?>
            ExistCoveringProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, bool?>(
                    "ExistCovering");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExistCovering
        {
            get { return GetValue(ExistCoveringProperty); }
            set { SetValue(ExistCoveringProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>
            CoveringNoProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>(
                    "CoveringNo");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringNo
        {
            get { return GetValue(CoveringNoProperty); }
            set { SetValue(CoveringNoProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>
            CoveringIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>(
                    "CoveringId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid CoveringId
        {
            get { return GetValue(CoveringIdProperty); }
            set { SetValue(CoveringIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>
            CoveringDateProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>(
                    "CoveringDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringDate
        {
            get { return GetValue(CoveringDateProperty); }
            set { SetValue(CoveringDateProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>
            CoveringTypeIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>(
                    "CoveringTypeId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid CoveringTypeId
        {
            get { return GetValue(CoveringTypeIdProperty); }
            set { SetValue(CoveringTypeIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>
            BoarsProperty
                = new EntityListPrimitiveProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>(
                    "Boars");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<string> Boars
        {
            get { return GetValue(BoarsProperty); }
            set { SetValue(BoarsProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>
            CoveringParityProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>(
                    "CoveringParity");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringParity
        {
            get { return GetValue(CoveringParityProperty); }
            set { SetValue(CoveringParityProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>
            CoveringBatchIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>(
                    "CoveringBatchId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CoveringBatchId
        {
            get { return GetValue(CoveringBatchIdProperty); }
            set { SetValue(CoveringBatchIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DayMoment?>
            CoveringDayMomentProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DayMoment?>(
                    "CoveringDayMoment");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DayMoment? CoveringDayMoment
        {
            get { return GetValue(CoveringDayMomentProperty); }
            set { SetValue(CoveringDayMomentProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, RemarkValues, RemarkValuesView>
            CoveringRemarkValuesProperty
                = new EntityReferenceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, RemarkValues, RemarkValuesView>(
                    "CoveringRemarkValues");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView CoveringRemarkValues
        {
            get { return GetValue(CoveringRemarkValuesProperty); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>
            FarrowingIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>(
                    "FarrowingId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FarrowingId
        {
            get { return GetValue(FarrowingIdProperty); }
            set { SetValue(FarrowingIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, RemarkValues, RemarkValuesView>
            FarrowingRemarkValuesProperty
                = new EntityReferenceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, RemarkValues, RemarkValuesView>(
                    "FarrowingRemarkValues");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView FarrowingRemarkValues
        {
            get { return GetValue(FarrowingRemarkValuesProperty); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>
            SowsGroupIdsProperty
                = new EntityListPrimitiveProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid>(
                    "SowsGroupIds");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue(SowsGroupIdsProperty); }
            set { SetValue(SowsGroupIdsProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>
            LocalizationIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>(
                    "LocalizationId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get { return GetValue(LocalizationIdProperty); }
            set { SetValue(LocalizationIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>
            CoveringLocalizationIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>(
                    "CoveringLocalizationId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CoveringLocalizationId
        {
            get { return GetValue(CoveringLocalizationIdProperty); }
            set { SetValue(CoveringLocalizationIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, bool?>
            ToCullProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, bool?>(
                    "ToCull");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ToCull
        {
            get { return GetValue(ToCullProperty); }
            set { SetValue(ToCullProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>
            ExpectedDateProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>(
                    "ExpectedDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? ExpectedDate
        {
            get { return GetValue(ExpectedDateProperty); }
            set { SetValue(ExpectedDateProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>
            ExpectedBatchIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, Guid?>(
                    "ExpectedBatchId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? ExpectedBatchId
        {
            get { return GetValue(ExpectedBatchIdProperty); }
            set { SetValue(ExpectedBatchIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>
            ExpectedBatchNameProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>(
                    "ExpectedBatchName");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ExpectedBatchName
        {
            get { return GetValue(ExpectedBatchNameProperty); }
            set { SetValue(ExpectedBatchNameProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>
            ExpectedBatchDateProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, DateTime?>(
                    "ExpectedBatchDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? ExpectedBatchDate
        {
            get { return GetValue(ExpectedBatchDateProperty); }
            set { SetValue(ExpectedBatchDateProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>
            ExpectedWeekIdProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, string>(
                    "ExpectedWeekId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ExpectedWeekId
        {
            get { return GetValue(ExpectedWeekIdProperty); }
            set { SetValue(ExpectedWeekIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, SowCareerResultCriterion, SowCareerResultCriterionView>
            SowCareerCriterionProperty
                = new EntityReferenceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, SowCareerResultCriterion, SowCareerResultCriterionView>(
                    "SowCareerCriterion");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultCriterionView SowCareerCriterion
        {
            get { return GetValue(SowCareerCriterionProperty); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, SowCareerResultCriterion, SowCareerResultCriterionView>
            SowLitterCriterionProperty
                = new EntityReferenceProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, SowCareerResultCriterion, SowCareerResultCriterionView>(
                    "SowLitterCriterion");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultCriterionView SowLitterCriterion
        {
            get { return GetValue(SowLitterCriterionProperty); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>
            SortFreeLineProperty
                = new EntityValueProperty<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, int?>(
                    "SortFreeLine");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SortFreeLine
        {
            get { return GetValue(SortFreeLineProperty); }
            set { SetValue(SortFreeLineProperty, value); }
        }
        #endregion
    }
}
