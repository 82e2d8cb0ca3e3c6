using System;
using System.CodeDom.Compiler;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatment
{
	public class LogPigletHealthTreatmentView : EntityViewBase<LogPigletHealthTreatment>
	{
		#region PropertyDescription management

        static LogPigletHealthTreatmentView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Decimal>>(DoseLevelProperty, POPropertyType.DoseLevel);
        }

        #region Redefined properties
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityInstanceProperty<Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.LogPigletHealthTreatment, Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatment.LogPigletHealthTreatmentView> LogPigletHealthTreatmentViewInstance = new EntityInstanceProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Guid> IdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Guid Id
	    {
	        get { return this.GetValue(IdProperty); }
	        set
	        {
	            this.SetValue(IdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Guid> SowIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Guid>("SowId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Guid SowId
	    {
	        get { return this.GetValue(SowIdProperty); }
	        set
	        {
	            this.SetValue(SowIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String> RegisterNoProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String>("RegisterNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.String RegisterNo
	    {
	        get { return this.GetValue(RegisterNoProperty); }
	        set
	        {
	            this.SetValue(RegisterNoProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String> AdditionalNoProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String>("AdditionalNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.String AdditionalNo
	    {
	        get { return this.GetValue(AdditionalNoProperty); }
	        set
	        {
	            this.SetValue(AdditionalNoProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String> EarTagNoProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String>("EarTagNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.String EarTagNo
	    {
	        get { return this.GetValue(EarTagNoProperty); }
	        set
	        {
	            this.SetValue(EarTagNoProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.DateTime>> EventDateProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.DateTime>>("EventDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.DateTime> EventDate
	    {
	        get { return this.GetValue(EventDateProperty); }
	        set
	        {
	            this.SetValue(EventDateProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Guid> BreedingEventIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Guid>("BreedingEventId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Guid BreedingEventId
	    {
	        get { return this.GetValue(BreedingEventIdProperty); }
	        set
	        {
	            this.SetValue(BreedingEventIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, Lanlavik.Porc.Core.Breeding.BreedingEventKind> BreedingEventKindProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("BreedingEventKind");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public Lanlavik.Porc.Core.Breeding.BreedingEventKind BreedingEventKind
	    {
	        get { return this.GetValue(BreedingEventKindProperty); }
	        set
	        {
	            this.SetValue(BreedingEventKindProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> BreedingEventNatureProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("BreedingEventNature");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public Lanlavik.Porc.Core.Breeding.BreedingEventNature BreedingEventNature
	    {
	        get { return this.GetValue(BreedingEventNatureProperty); }
	        set
	        {
	            this.SetValue(BreedingEventNatureProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> ParityProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("Parity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> Parity
	    {
	        get { return this.GetValue(ParityProperty); }
	        set
	        {
	            this.SetValue(ParityProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>>("BatchId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Guid> BatchId
	    {
	        get { return this.GetValue(BatchIdProperty); }
	        set
	        {
	            this.SetValue(BatchIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> WeanedAverageAgeProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("WeanedAverageAge");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> WeanedAverageAge
	    {
	        get { return this.GetValue(WeanedAverageAgeProperty); }
	        set
	        {
	            this.SetValue(WeanedAverageAgeProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>>("LocalizationId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Guid> LocalizationId
	    {
	        get { return this.GetValue(LocalizationIdProperty); }
	        set
	        {
	            this.SetValue(LocalizationIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Guid> VeterinaryProductIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Guid>("VeterinaryProductId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Guid VeterinaryProductId
	    {
	        get { return this.GetValue(VeterinaryProductIdProperty); }
	        set
	        {
	            this.SetValue(VeterinaryProductIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.DateTime>> TreatmentDateProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.DateTime>>("TreatmentDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.DateTime> TreatmentDate
	    {
	        get { return this.GetValue(TreatmentDateProperty); }
	        set
	        {
	            this.SetValue(TreatmentDateProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> PigletNumberProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("PigletNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> PigletNumber
	    {
	        get { return this.GetValue(PigletNumberProperty); }
	        set
	        {
	            this.SetValue(PigletNumberProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, Lanlavik.Porc.Core.Health.TreatmentKind> TreatmentKindProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, Lanlavik.Porc.Core.Health.TreatmentKind>("TreatmentKind");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public Lanlavik.Porc.Core.Health.TreatmentKind TreatmentKind
	    {
	        get { return this.GetValue(TreatmentKindProperty); }
	        set
	        {
	            this.SetValue(TreatmentKindProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String> TherapeuticClassIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String>("TherapeuticClassId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.String TherapeuticClassId
	    {
	        get { return this.GetValue(TherapeuticClassIdProperty); }
	        set
	        {
	            this.SetValue(TherapeuticClassIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>> HealthReasonIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>>("HealthReasonId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Guid> HealthReasonId
	    {
	        get { return this.GetValue(HealthReasonIdProperty); }
	        set
	        {
	            this.SetValue(HealthReasonIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Decimal>> DoseLevelProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Decimal>>("DoseLevel");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Decimal> DoseLevel
	    {
	        get { return this.GetValue(DoseLevelProperty); }
	        set
	        {
	            this.SetValue(DoseLevelProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> HealthUnitIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("HealthUnitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> HealthUnitId
	    {
	        get { return this.GetValue(HealthUnitIdProperty); }
	        set
	        {
	            this.SetValue(HealthUnitIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> UnitFactorIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("UnitFactorId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> UnitFactorId
	    {
	        get { return this.GetValue(UnitFactorIdProperty); }
	        set
	        {
	            this.SetValue(UnitFactorIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String> AdministrationRouteIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String>("AdministrationRouteId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.String AdministrationRouteId
	    {
	        get { return this.GetValue(AdministrationRouteIdProperty); }
	        set
	        {
	            this.SetValue(AdministrationRouteIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> DurationProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("Duration");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> Duration
	    {
	        get { return this.GetValue(DurationProperty); }
	        set
	        {
	            this.SetValue(DurationProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> MedicationIntervalProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("MedicationInterval");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> MedicationInterval
	    {
	        get { return this.GetValue(MedicationIntervalProperty); }
	        set
	        {
	            this.SetValue(MedicationIntervalProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> WithdrawalPeriodProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("WithdrawalPeriod");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> WithdrawalPeriod
	    {
	        get { return this.GetValue(WithdrawalPeriodProperty); }
	        set
	        {
	            this.SetValue(WithdrawalPeriodProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>> ChineWithdrawalPeriodProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Int32>>("ChineWithdrawalPeriod");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Int32> ChineWithdrawalPeriod
	    {
	        get { return this.GetValue(ChineWithdrawalPeriodProperty); }
	        set
	        {
	            this.SetValue(ChineWithdrawalPeriodProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, Lanlavik.Porc.Core.Health.TreatmentNature> TreatmentNatureProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, Lanlavik.Porc.Core.Health.TreatmentNature>("TreatmentNature");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public Lanlavik.Porc.Core.Health.TreatmentNature TreatmentNature
	    {
	        get { return this.GetValue(TreatmentNatureProperty); }
	        set
	        {
	            this.SetValue(TreatmentNatureProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>> OperatorThirdIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>>("OperatorThirdId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Guid> OperatorThirdId
	    {
	        get { return this.GetValue(OperatorThirdIdProperty); }
	        set
	        {
	            this.SetValue(OperatorThirdIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String> PrescriptionNoProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String>("PrescriptionNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.String PrescriptionNo
	    {
	        get { return this.GetValue(PrescriptionNoProperty); }
	        set
	        {
	            this.SetValue(PrescriptionNoProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>> PrescriberThirdIdProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.Nullable<System.Guid>>("PrescriberThirdId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.Nullable<System.Guid> PrescriberThirdId
	    {
	        get { return this.GetValue(PrescriberThirdIdProperty); }
	        set
	        {
	            this.SetValue(PrescriberThirdIdProperty, value);
	        }
	    }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String> CommentProperty = new EntityValueProperty<LogPigletHealthTreatment, LogPigletHealthTreatmentView, System.String>("Comment");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	    public System.String Comment
	    {
	        get { return this.GetValue(CommentProperty); }
	        set
	        {
	            this.SetValue(CommentProperty, value);
	        }
	    }
		#endregion
		#endregion

		#region Public methods
        public String RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(this.RegisterNo);
            }
        }

        public String BatchName
        {
            get
            {
                String batchName = string.Empty;

                if (this.BatchId.HasValue)
                {
                    BusinessResult<Batch> message = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id,
                                                                                                  Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value,
                                                                                                  this.BatchId.Value);
                    if (message.IsSuccess && message.Value != null)
                        batchName = message.Value.Name;
                }
                return batchName;
            }
        }

        public VeterinaryProduct VeterinaryProduct
        {
            get
            {
                var veterinaryProduct = new VeterinaryProduct();
                BusinessResult<VeterinaryProduct> msg = Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(VeterinaryProductId);
                CheckBusinessResult(msg);
                if (msg.IsSuccess)
                    veterinaryProduct = msg.Value;
                return veterinaryProduct;
            }
        }

        public String VeterinaryProductName
        {
            get
            {
                return this.VeterinaryProduct.Name;
            }            
        }

        public String VeterinaryProductShortName
        {
            get
            {
                return this.VeterinaryProduct.ShortName;
            }
        }

        public String HealthUnitFactor
        {
            get
            {
                if (!HealthUnitId.HasValue)
                    return string.Empty;
                var msgHealthUnit = Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(HealthUnitId.Value);
                if (this.CheckBusinessResult(msgHealthUnit))
                {
                    if (UnitFactorId != null)
                    {
                        var msgUnitFactor = Module.InstanceFor<UnitFactorDataProvider>(UnitFactorDataProvider.Description).GetUnitFactor(UnitFactorId.Value);
                        if (this.CheckBusinessResult(msgUnitFactor))
                            return ApplicationResources.Instance.GetString("Core.Health.Messages.HealthUnitFactor", msgHealthUnit.Value.Name, msgUnitFactor.Value.Name);
                        else
                            return msgHealthUnit.Value.Name;
                    }
                    else
                        return msgHealthUnit.Value.Name;
                }
                else
                    return string.Empty;
            }
        }

        public DateTime? SlaughterDateMin
        {
            get
            {
                if (!this.Duration.HasValue)
                    return null;
                return HealthRule.CalculateSlaughterDateMin(this.WithdrawalPeriod, this.TreatmentDate.Value, this.Duration.Value);
            }
        }

        public DateTime? ChineSlaughterDateMin
        {
            get
            {
                if (!this.Duration.HasValue)
                    return null;
                return HealthRule.CalculateSlaughterDateMin(this.ChineWithdrawalPeriod, this.TreatmentDate.Value, this.Duration.Value);
            }
        }

        public String TherapeuticClassName
        {
            get
            {
                String res = string.Empty;
                BusinessResult<TherapeuticClass> msg = this.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(this.TherapeuticClassId);
                if (this.CheckBusinessResult(msg))
                {
                    if (msg.Value != null)
                        res = msg.Value.Name;
                }
                return res;
            }
        }

        public String TherapeuticClassShortName
        {
            get
            {
                String res = string.Empty;
                BusinessResult<TherapeuticClass> msg = this.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(this.TherapeuticClassId);
                if (this.CheckBusinessResult(msg))
                {
                    if (msg.Value != null)
                        res = msg.Value.ShortName;
                }
                return res;
            }
        }

        public Boolean TreatmentForAll
        {
            get
            {
                if (this.PigletNumber == null)
                    return true;
                else
                    return false;
            }
        }

        public Int32 PigletAge
        {
            get
            {
                return LogPigletHealthTreatmentRule.GetPigletAge(this.UpdatingEntity);
            }
        }

        public String LocalizationFullPathCode
        {
            get
            {
                String res = string.Empty;
                if (!LocalizationId.IsNullOrEmpty())
                {
                    var msg = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.Value);
                    this.CheckBusinessResult(msg);
                    res = msg.IsSuccess ? msg.Value : string.Empty;
                }
                return res;
            }
        }

        public String HealthReasonFamilyName
        {
            get
            {
                String res = string.Empty;
                if (HealthReasonId.HasValue)
                {
                    BusinessResult<HealthReason> msg = Module.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(HealthReasonId.Value);
                    if (this.CheckBusinessResult(msg))
                    {
                        if (!string.IsNullOrEmpty(msg.Value.HealthReasonFamilyId))
                        {
                            BusinessResult<HealthReasonFamily> msg2 = Module.InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).GetHealthReasonFamily(msg.Value.HealthReasonFamilyId);
                            if (this.CheckBusinessResult(msg2))
                            {
                                res = msg2.Value.Name;
                            }
                        }
                    }
                }
                return res;
            }
        }
        #endregion
    }
}
