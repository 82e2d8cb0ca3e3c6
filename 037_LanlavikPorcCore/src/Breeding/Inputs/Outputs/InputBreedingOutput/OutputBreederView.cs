namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs.InputBreedingOutput
{
    using System;
    using System.Collections.Generic;

    using System.CodeDom.Compiler;

    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Porc.Core.Company.Navigations;
    
    
    public class OutputBreederView : EntityViewBase<OutputBreeder>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<OutputBreeder, OutputBreederView> OutputBreederViewInstance = new EntityInstanceProperty<OutputBreeder, OutputBreederView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, Guid> IdProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, string> AdditionalNoProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, string>("AdditionalNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, string> RegisterNoProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, string>("RegisterNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, Sex> SexProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, Sex>("Sex");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> EntryDateProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("EntryDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventNature> EntryNatureProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventNature>("EntryNature");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> OutputdateProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("Outputdate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, int?> EntryParityProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, int?>("EntryParity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventKind?> LastEventKindProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventKind?>("LastEventKind");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventNature?> LastEventNatureProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventNature?>("LastEventNature");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> LastEventDateProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("LastEventDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, int?> LastEventParityProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, int?>("LastEventParity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, Guid?> LastEventBatchIdProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, Guid?>("LastEventBatchId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<OutputBreeder, OutputBreederView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<OutputBreeder, OutputBreederView, Guid>("SowsGroupIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, bool?> HasCoveringProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, bool?>("HasCovering");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, int?> LivebornNumberProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, int?>("LivebornNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, int?> AdoptedNumberProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, int?>("AdoptedNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, int?> RemovedNumberProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, int?>("RemovedNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, int?> DeadNumberProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, int?>("DeadNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, int?> WeanedByProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, int?>("WeanedBy");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, Guid?> LocalizationIdProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, Guid?>("LocalizationId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventKind?> LastEventLastParityKindProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventKind?>("LastEventLastParityKind");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventNature?> LastEventLastParityNatureProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, BreedingEventNature?>("LastEventLastParityNature");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> LastEventLastParityDateProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("LastEventLastParityDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, int?> LastEventLastParityParityProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, int?>("LastEventLastParityParity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, Guid?> LastEventLastParityBatchIdProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, Guid?>("LastEventLastParityBatchId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, Guid?> FarrowingIdProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, Guid?>("FarrowingId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> FarrowingDateProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("FarrowingDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> LastTreatmentDateProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("LastTreatmentDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> EndLastTreatmentDateProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("EndLastTreatmentDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> SlaughterDateMinProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("SlaughterDateMin");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?> ChineSlaughterDateMinProperty = new EntityValueProperty<OutputBreeder, OutputBreederView, DateTime?>("ChineSlaughterDateMin");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get
            {
                
                return this.GetValue<Guid>(IdProperty);
            }
            set
            {
                
                this.SetValue<Guid>(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                
                return this.GetValue<string>(AdditionalNoProperty);
            }
            set
            {
                
                this.SetValue<string>(AdditionalNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                
                return this.GetValue<string>(RegisterNoProperty);
            }
            set
            {
                
                this.SetValue<string>(RegisterNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Sex Sex
        {
            get
            {
                
                return this.GetValue<Sex>(SexProperty);
            }
            set
            {
                
                this.SetValue<Sex>(SexProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? EntryDate
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(EntryDateProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(EntryDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature EntryNature
        {
            get
            {
                
                return this.GetValue<BreedingEventNature>(EntryNatureProperty);
            }
            set
            {
                
                this.SetValue<BreedingEventNature>(EntryNatureProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? Outputdate
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(OutputdateProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(OutputdateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? EntryParity
        {
            get
            {
                
                return this.GetValue<int?>(EntryParityProperty);
            }
            set
            {
                
                this.SetValue<int?>(EntryParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Breeding.BreedingEventKind? LastEventKind
        {
            get
            {
                
                return this.GetValue<Breeding.BreedingEventKind?>(LastEventKindProperty);
            }
            set
            {
                
                this.SetValue<Breeding.BreedingEventKind?>(LastEventKindProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature? LastEventNature
        {
            get
            {
                
                return this.GetValue<BreedingEventNature?>(LastEventNatureProperty);
            }
            set
            {
                
                this.SetValue<BreedingEventNature?>(LastEventNatureProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? LastEventDate
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(LastEventDateProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(LastEventDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastEventParity
        {
            get
            {
                
                return this.GetValue<int?>(LastEventParityProperty);
            }
            set
            {
                
                this.SetValue<int?>(LastEventParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LastEventBatchId
        {
            get
            {
                
                return this.GetValue<Guid?>(LastEventBatchIdProperty);
            }
            set
            {
                
                this.SetValue<Guid?>(LastEventBatchIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<Guid> SowsGroupIds
        {
            get
            {
                
                return this.GetValue<System.Collections.Generic.IList<Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                
                this.SetValue<System.Collections.Generic.IList<Guid>>(SowsGroupIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? HasCovering
        {
            get
            {
                
                return this.GetValue<bool?>(HasCoveringProperty);
            }
            set
            {
                
                this.SetValue<bool?>(HasCoveringProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LivebornNumber
        {
            get
            {
                
                return this.GetValue<int?>(LivebornNumberProperty);
            }
            set
            {
                
                this.SetValue<int?>(LivebornNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AdoptedNumber
        {
            get
            {
                
                return this.GetValue<int?>(AdoptedNumberProperty);
            }
            set
            {
                
                this.SetValue<int?>(AdoptedNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? RemovedNumber
        {
            get
            {
                
                return this.GetValue<int?>(RemovedNumberProperty);
            }
            set
            {
                
                this.SetValue<int?>(RemovedNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? DeadNumber
        {
            get
            {
                
                return this.GetValue<int?>(DeadNumberProperty);
            }
            set
            {
                
                this.SetValue<int?>(DeadNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? WeanedBy
        {
            get
            {
                
                return this.GetValue<int?>(WeanedByProperty);
            }
            set
            {
                
                this.SetValue<int?>(WeanedByProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get
            {
                
                return this.GetValue<Guid?>(LocalizationIdProperty);
            }
            set
            {
                
                this.SetValue<Guid?>(LocalizationIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind? LastEventLastParityKind
        {
            get
            {
                
                return this.GetValue<BreedingEventKind?>(LastEventLastParityKindProperty);
            }
            set
            {
                
                this.SetValue<BreedingEventKind?>(LastEventLastParityKindProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature? LastEventLastParityNature
        {
            get
            {
                
                return this.GetValue<BreedingEventNature?>(LastEventLastParityNatureProperty);
            }
            set
            {
                
                this.SetValue<BreedingEventNature?>(LastEventLastParityNatureProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? LastEventLastParityDate
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(LastEventLastParityDateProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(LastEventLastParityDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastEventLastParityParity
        {
            get
            {
                
                return this.GetValue<int?>(LastEventLastParityParityProperty);
            }
            set
            {
                
                this.SetValue<int?>(LastEventLastParityParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LastEventLastParityBatchId
        {
            get
            {
                
                return this.GetValue<Guid?>(LastEventLastParityBatchIdProperty);
            }
            set
            {
                
                this.SetValue<Guid?>(LastEventLastParityBatchIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FarrowingId
        {
            get
            {
                
                return this.GetValue<Guid?>(FarrowingIdProperty);
            }
            set
            {
                
                this.SetValue<Guid?>(FarrowingIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? FarrowingDate
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(FarrowingDateProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(FarrowingDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? LastTreatmentDate
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(LastTreatmentDateProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(LastTreatmentDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? EndLastTreatmentDate
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(EndLastTreatmentDateProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(EndLastTreatmentDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? SlaughterDateMin
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(SlaughterDateMinProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(SlaughterDateMinProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? ChineSlaughterDateMin
        {
            get
            {
                
                return this.GetValue<System.DateTime?>(ChineSlaughterDateMinProperty);
            }
            set
            {
                
                this.SetValue<System.DateTime?>(ChineSlaughterDateMinProperty, value);
            }
        }
        
        public OutputBreederView() : 
                base()
        {
               LookupBatchResultModule.LookupEvents[LastEventBatchIdProperty].Initialize += LookupBatchResultModule_Initialize;
        }

        void LookupBatchResultModule_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            var navDp = this.Module.InstanceFor(NavigationDataProvider.Description);

            e.Params.ProductionUnitId = navDp.CurrentNavigationContext.ProductionUnitId.Value;
        }

        public string LastEventKindDisplay
        {
            get
            {
                if (!EntryDate.HasValue)
                    return string.Empty;
                return BreederRule.GetLastEventKindLabel(
                EntryDate.Value,
                this.LastEventLastParityDate,
                this.LastEventLastParityKind,
                this.LastEventLastParityNature,
                null,
                null);
            }
        }

        public string LastEventParityDisplay
        {
            get
            {
                if (this.Sex == Sex.Sow)
                {
                    return SowRule.GetParityLabel(
                   this.EntryParity.GetValueOrDefault(),
                   this.LastEventLastParityParity,
                   this.HasCovering.GetValueOrDefault());
                }
                else
                    return string.Empty;
            }
        }

        public DateTime? LastEventDateDisplay
        {
            get
            {
                if (!EntryDate.HasValue)
                    return null;
                return BreederRule.GetLastEventDate(EntryDate.Value, this.LastEventLastParityDate, null);
            }
        }
    }
    
}
