using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput
{
    public class WorkSheetBreedingOutputView : EntityViewBase<WorkSheetBreedingOutput>
    {
        #region SousProg

        /// <summary>
        /// Table Colonne du Report.
        /// </summary>
        public static string ReportEmptyColumn
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// CheckBox de la colonne
        /// </summary>
        public static bool ReportEmptyCheckBoxColumn
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Renvoie le libellé du dernier évènement.
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                if (!this.SowId.IsNullOrEmpty())
                    return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventDate, this.LastEventKind, this.LastEventNature);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Renvoie la date du dernier évènement.
        /// </summary>
        public DateTime? LastEventDateDisplay
        {
            get
            {
                if (!this.SowId.IsNullOrEmpty())
                    return BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventDate, null);
                else
                    return null;
            }
        }

        /// <summary>
        /// Renvoie le label de la parité du dernier évènement.
        /// </summary>
        public string LastEventParityDisplay
        {
            get
            {
                if (!this.SowId.IsNullOrEmpty())
                    return Lanlavik.Porc.Core.Breeding.SowRule.GetParityLabel( EntryParity ?? 0, LastEventParity, ExistCovering ?? false);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Renvoie le numérique de la parité du dernier évènement.
        /// </summary>
        public int? ParityForSort
        {
            get
            {
                if (!this.SowId.IsNullOrEmpty())
                    return Lanlavik.Porc.Core.Breeding.SowRule.GetParityForSort(this.EntryParity, this.LastEventParity, this.ExistCovering ?? false);
                else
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
        /// Renvoie la traçabilité de l'emplacement actuel dela truie
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                string pathCode = string.Empty;
                if (!this.LocalizationId.IsNullOrEmpty())
                {
                    //Récupération de l'emplacement
                    BusinessResult<string> result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.Value);
                    this.CheckBusinessResult(result);
                    pathCode = result.IsSuccess ? result.Value : string.Empty;
                }

                return pathCode;
            }
        }

        #endregion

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
        public int? EntryParity
        {
            get { return GetValue<int?>(EntryParityProperty); }
            set { SetValue<int?>(EntryParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind? LastEventKind
        {
            get { return GetValue<BreedingEventKind?>(LastEventKindProperty); }
            set { SetValue<BreedingEventKind?>(LastEventKindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature? LastEventNature
        {
            get { return GetValue<BreedingEventNature?>(LastEventNatureProperty); }
            set { SetValue<BreedingEventNature?>(LastEventNatureProperty, value); }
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
        public Guid? LastEventBatchId
        {
            get { return GetValue<Guid?>(LastEventBatchIdProperty); }
            set { SetValue<Guid?>(LastEventBatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExistCovering
        {
            get { return GetValue<bool?>(ExistCoveringProperty); }
            set { SetValue<bool?>(ExistCoveringProperty, value); }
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
        public int? SortFreeLine
        {
            get { return GetValue<int?>(SortFreeLineProperty); }
            set { SetValue<int?>(SortFreeLineProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? SlaughterDateMin
        {
            get { return GetValue<DateTime?>(SlaughterDateMinProperty); }
            set { SetValue<DateTime?>(SlaughterDateMinProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? ChineSlaughterDateMin
        {
            get { return GetValue<DateTime?>(ChineSlaughterDateMinProperty); }
            set { SetValue<DateTime?>(ChineSlaughterDateMinProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView> WorkSheetBreedingOutputViewInstance = new EntityInstanceProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid> SowIdProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid>("SowId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, string> RegisterNoProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, string>("RegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, string> AdditionalNoProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, string>("AdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, string> BreedCodeProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, string>("BreedCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?> BirthDateProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?>("BirthDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?> EntryDateProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?>("EntryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, int?> EntryParityProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, int?>("EntryParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, BreedingEventKind?> LastEventKindProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, BreedingEventKind?>("LastEventKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, BreedingEventNature?> LastEventNatureProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, BreedingEventNature?>("LastEventNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?> LastEventDateProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?>("LastEventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, int?> LastEventParityProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, int?>("LastEventParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid?> LastEventBatchIdProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid?>("LastEventBatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, bool?> ExistCoveringProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, bool?>("ExistCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid>("SowsGroupIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid?> LocalizationIdProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid?>("LocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, SowCareerResultCriterion, SowCareerResultCriterionView> SowCareerCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, SowCareerResultCriterion, SowCareerResultCriterionView>("SowCareerCriterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, SowCareerResultCriterion, SowCareerResultCriterionView> SowLitterCriterionProperty = new EntityReferenceProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, SowCareerResultCriterion, SowCareerResultCriterionView>("SowLitterCriterion");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid?> ExpectedBatchIdProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, Guid?>("ExpectedBatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, string> ExpectedBatchNameProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, string>("ExpectedBatchName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?> ExpectedBatchDateProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?>("ExpectedBatchDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, int?> SortFreeLineProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, int?>("SortFreeLine");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?> SlaughterDateMinProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?>("SlaughterDateMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?> ChineSlaughterDateMinProperty = new EntityValueProperty<WorkSheetBreedingOutput, WorkSheetBreedingOutputView, DateTime?>("ChineSlaughterDateMin");
    }
}
