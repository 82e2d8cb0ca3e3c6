namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonography
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using PODateHelper = Lanlavik.Porc.Common.PODateHelper;

    using Lanlavik.Data;
    using Lanlavik.Reporting;
    using Lanlavik.ComponentModel;
    using Lanlavik.Progiciel.ServiceModel;

    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Results;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Remarks;

    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class WorkSheetBreedingUltrasonographyView : EntityViewBase<WorkSheetBreedingUltrasonography>
    {
        #region Propriétés statiques de description

        public static string ReportEmptyColumn
        {
            get
            {
                return null;
            }
        }

        public static bool ReportEmptyCheckBoxColumn
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Module de filtre.
        /// </summary>
        public FilterWorkSheetBreedingUltrasonographyModule FilterModule
        {
            get
            {
                return this.Module.InstanceFor<FilterWorkSheetBreedingUltrasonographyModule>(FilterWorkSheetBreedingUltrasonographyModule.Description);
            }
        }

        /// <summary>
        /// Libellé de l'event précédent.
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.SowId))
                {
                    return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventDate, this.LastEventKind, this.LastEventNature, this.OutputDate);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Date de l'event précédent.
        /// </summary>
        public DateTime? LastEventDateDisplay
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.SowId))
                {
                    return BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventDate, this.OutputDate);
                }
                return null;
            }
        }

        /// <summary>
        /// Libellé de la parité de l'event précédent.
        /// </summary>
        public string LastEventParityDisplay
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.SowId))
                {
                    return SowRule.GetParityLabel(this.EntryParity.GetValueOrDefault(), this.LastEventParity, true);
                }
                return string.Empty;
            }
        }

        public int? ParityForSort
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.SowId))
                {
                    return SowRule.GetParityForSort(this.EntryParity, this.LastEventParity, true);
                }
                return null;
            }
        }

        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(RegisterNo);
            }
        }

        /// <summary>
        /// Le libellé du jour de saillie.
        /// </summary>
        public string CoveringDateDay
        {
            get
            {
                return CoveringDate.HasValue ? CoveringDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat) : string.Empty;
            }
        }

        public string Boar1
        {
            get
            {
                if (this.Boars.Count < 1)
                {
                    return null;
                }
                return this.Boars[0];
            }
        }

        public string Boar2
        {
            get
            {
                if (this.Boars.Count < 2)
                {
                    return null;
                }
                return this.Boars[1];
            }
        }

        public string Boar3
        {
            get
            {
                if (this.Boars.Count < 3)
                {
                    return null;
                }
                return this.Boars[2];
            }
        }

        public string Boar4
        {
            get
            {
                if (this.Boars.Count < 4)
                {
                    return null;
                }
                return this.Boars[3];
            }
        }

        /// <summary>
        /// Numéro de la semaine de mise bas prévue.
        /// </summary>
        public string ExpectedWeekNo
        {
            get
            {
                if (!string.IsNullOrEmpty(this.ExpectedWeekId) && this.ExpectedWeekId.Length >= 5)
                {
                    return this.ExpectedWeekId.Substring(4);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Nombre de jours depuis la saillie par rapport au lot, à la semaine ou à la période sélectionnée.
        /// </summary>
        public int? CoveringFarrowingValue
        {
            get
            {
                if (this.FilterModule != null && this.FilterModule.CurrentEntity != null)
                {
                    if (this.CoveringDate.HasValue)
                    {
                        if (this.FilterModule.CurrentEntity.IsBatchSelected)
                        {
                            var today = DateTime.Today;
                            return today.Subtract(this.CoveringDate.Value).Days;
                        }
                        if (this.FilterModule.CurrentEntity.IsWeekSelected)
                        {
                            if (this.ExpectedDate.HasValue)
                            {
                                var firstdayofweek = PODateHelper.GetFirstDayOfWeek(this.ExpectedDate.Value, ClientContext.Current.InstalledLicence.Country);
                                return firstdayofweek.Subtract(this.CoveringDate.Value).Days;
                            }
                        }
                        if (this.FilterModule.CurrentEntity.IsPeriodSelected)
                        {
                            if (this.FilterModule.CurrentEntity.DateFrom.HasValue)
                            {
                                var datefrom = this.FilterModule.CurrentEntity.DateFrom.Value;
                                return datefrom.Subtract(this.CoveringDate.Value).Days;
                            }
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Chemin complet de la localisation actuelle de la truie.
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                var value = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(this.LocalizationId))
                {
                    var result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.GetValueOrDefault(), null);
                    this.CheckBusinessResult(result);
                    value = result.IsSuccess ? result.Value : string.Empty;
                }
                return value;
            }
        }

        /// <summary>
        /// Chemin complet de la localisation de la saillie.
        /// </summary>
        public string CoveringLocalizationFullPathCode
        {
            get
            {
                var value = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(this.CoveringLocalizationId))
                {
                    var result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.CoveringLocalizationId.GetValueOrDefault(), null);
                    this.CheckBusinessResult(result);
                    value = result.IsSuccess ? result.Value : string.Empty;
                }
                return value;
            }
        }

        #endregion

        #region Propriétés générées

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid SowId
        {
            get { return this.GetValue<Guid>(SowIdProperty); }
            set { this.SetValue<Guid>(SowIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get { return this.GetValue<string>(RegisterNoProperty); }
            set { this.SetValue<string>(RegisterNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return this.GetValue<string>(AdditionalNoProperty); }
            set { this.SetValue<string>(AdditionalNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BreedCode
        {
            get { return this.GetValue<string>(BreedCodeProperty); }
            set { this.SetValue<string>(BreedCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? BirthDate
        {
            get { return this.GetValue<DateTime?>(BirthDateProperty); }
            set { this.SetValue<DateTime?>(BirthDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDate
        {
            get { return this.GetValue<DateTime?>(EntryDateProperty); }
            set { this.SetValue<DateTime?>(EntryDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? EntryParity
        {
            get { return this.GetValue<int?>(EntryParityProperty); }
            set { this.SetValue<int?>(EntryParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? OutputDate
        {
            get { return this.GetValue<DateTime?>(OutputDateProperty); }
            set { this.SetValue<DateTime?>(OutputDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind? LastEventKind
        {
            get { return this.GetValue<BreedingEventKind?>(LastEventKindProperty); }
            set { this.SetValue<BreedingEventKind?>(LastEventKindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature? LastEventNature
        {
            get { return this.GetValue<BreedingEventNature?>(LastEventNatureProperty); }
            set { this.SetValue<BreedingEventNature?>(LastEventNatureProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? LastEventDate
        {
            get { return this.GetValue<DateTime?>(LastEventDateProperty); }
            set { this.SetValue<DateTime?>(LastEventDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastEventParity
        {
            get { return this.GetValue<int?>(LastEventParityProperty); }
            set { this.SetValue<int?>(LastEventParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExistCovering
        {
            get { return this.GetValue<bool?>(ExistCoveringProperty); }
            set { this.SetValue<bool?>(ExistCoveringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringNo
        {
            get { return this.GetValue<int?>(CoveringNoProperty); }
            set { this.SetValue<int?>(CoveringNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid CoveringId
        {
            get { return this.GetValue<Guid>(CoveringIdProperty); }
            set { this.SetValue<Guid>(CoveringIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringDate
        {
            get { return this.GetValue<DateTime?>(CoveringDateProperty); }
            set { this.SetValue<DateTime?>(CoveringDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid CoveringTypeId
        {
            get { return this.GetValue<Guid>(CoveringTypeIdProperty); }
            set { this.SetValue<Guid>(CoveringTypeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<string> Boars
        {
            get { return this.GetValue<IList<string>>(BoarsProperty); }
            set { this.SetValue<IList<string>>(BoarsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringParity
        {
            get { return this.GetValue<int?>(CoveringParityProperty); }
            set { this.SetValue<int?>(CoveringParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CoveringBatchId
        {
            get { return this.GetValue<Guid?>(CoveringBatchIdProperty); }
            set { this.SetValue<Guid?>(CoveringBatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DayMoment? CoveringDayMoment
        {
            get { return this.GetValue<DayMoment?>(CoveringDayMomentProperty); }
            set { this.SetValue<DayMoment?>(CoveringDayMomentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView CoveringRemarkValues
        {
            get { return this.GetValue<RemarkValuesView>(CoveringRemarkValuesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FarrowingId
        {
            get { return this.GetValue<Guid?>(FarrowingIdProperty); }
            set { this.SetValue<Guid?>(FarrowingIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView FarrowingRemarkValues
        {
            get { return this.GetValue<RemarkValuesView>(FarrowingRemarkValuesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return this.GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { this.SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get { return this.GetValue<Guid?>(LocalizationIdProperty); }
            set { this.SetValue<Guid?>(LocalizationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CoveringLocalizationId
        {
            get { return this.GetValue<Guid?>(CoveringLocalizationIdProperty); }
            set { this.SetValue<Guid?>(CoveringLocalizationIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ToCull
        {
            get { return this.GetValue<bool?>(ToCullProperty); }
            set { this.SetValue<bool?>(ToCullProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? ExpectedDate
        {
            get { return this.GetValue<DateTime?>(ExpectedDateProperty); }
            set { this.SetValue<DateTime?>(ExpectedDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? ExpectedBatchId
        {
            get { return this.GetValue<Guid?>(ExpectedBatchIdProperty); }
            set { this.SetValue<Guid?>(ExpectedBatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ExpectedBatchName
        {
            get { return this.GetValue<string>(ExpectedBatchNameProperty); }
            set { this.SetValue<string>(ExpectedBatchNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? ExpectedBatchDate
        {
            get { return this.GetValue<DateTime?>(ExpectedBatchDateProperty); }
            set { this.SetValue<DateTime?>(ExpectedBatchDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ExpectedWeekId
        {
            get { return this.GetValue<string>(ExpectedWeekIdProperty); }
            set { this.SetValue<string>(ExpectedWeekIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultCriterionView SowCareerCriterion
        {
            get { return this.GetValue<SowCareerResultCriterionView>(SowCareerCriterionProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowCareerResultCriterionView SowLitterCriterion
        {
            get { return this.GetValue<SowCareerResultCriterionView>(SowLitterCriterionProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SortFreeLine
        {
            get { return this.GetValue<int?>(SortFreeLineProperty); }
            set { this.SetValue<int?>(SortFreeLineProperty, value); }
        }

        #endregion

        #region Descripteurs générés

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView> WorkSheetBreedingUltrasonographyViewInstance = new EntityInstanceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid> SowIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid>("SowId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string> RegisterNoProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string>("RegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string> AdditionalNoProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string>("AdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string> BreedCodeProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string>("BreedCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?> BirthDateProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?>("BirthDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?> EntryDateProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?>("EntryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?> EntryParityProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?>("EntryParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?> OutputDateProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?>("OutputDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, BreedingEventKind?> LastEventKindProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, BreedingEventKind?>("LastEventKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, BreedingEventNature?> LastEventNatureProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, BreedingEventNature?>("LastEventNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?> LastEventDateProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?>("LastEventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?> LastEventParityProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?>("LastEventParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, bool?> ExistCoveringProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, bool?>("ExistCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?> CoveringNoProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?>("CoveringNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid> CoveringIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid>("CoveringId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?> CoveringDateProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?>("CoveringDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid> CoveringTypeIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid>("CoveringTypeId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string> BoarsProperty = new EntityListPrimitiveProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string>("Boars");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?> CoveringParityProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?>("CoveringParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?> CoveringBatchIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?>("CoveringBatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DayMoment?> CoveringDayMomentProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DayMoment?>("CoveringDayMoment");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, RemarkValues, RemarkValuesView> CoveringRemarkValuesProperty = new EntityReferenceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, RemarkValues, RemarkValuesView>("CoveringRemarkValues");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?> FarrowingIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?>("FarrowingId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, RemarkValues, RemarkValuesView> FarrowingRemarkValuesProperty = new EntityReferenceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, RemarkValues, RemarkValuesView>("FarrowingRemarkValues");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid>("SowsGroupIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?> LocalizationIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?>("LocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?> CoveringLocalizationIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?>("CoveringLocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, bool?> ToCullProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, bool?>("ToCull");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?> ExpectedDateProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?>("ExpectedDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?> ExpectedBatchIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, Guid?>("ExpectedBatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string> ExpectedBatchNameProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string>("ExpectedBatchName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?> ExpectedBatchDateProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, DateTime?>("ExpectedBatchDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string> ExpectedWeekIdProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, string>("ExpectedWeekId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, SowCareerResultCriterion, SowCareerResultCriterionView>("SowCareerCriterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, SowCareerResultCriterion, SowCareerResultCriterionView> SowLitterCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, SowCareerResultCriterion, SowCareerResultCriterionView>("SowLitterCriterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?> SortFreeLineProperty = new EntityValueProperty<WorkSheetBreedingUltrasonography, WorkSheetBreedingUltrasonographyView, int?>("SortFreeLine");

        #endregion
    }
}
