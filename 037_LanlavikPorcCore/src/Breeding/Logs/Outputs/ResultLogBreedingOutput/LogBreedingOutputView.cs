using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using System.Collections.Generic;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Logs.Outputs.ResultLogBreedingOutput;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs.ResultLogBreedingOutput
{
    public class LogBreedingOutputView : EntityViewBase<LogBreedingOutput>
    {
        /// <summary>
        /// Renvoie pour la sortie en cours de traitement, l'âge en mois de l'animal à la date de sortie.
        /// </summary>
        public int? BreedingOutputAge
        {
            get
            {
                if (this.OutputDate != null && this.BirthDate != null)
                {
                    return (int)BreederRule.GetMonthsFromDays(((DateTime)this.OutputDate - (DateTime)this.BirthDate).Days, 0);
                }
                return null;
            }
        }

        /// <summary>
        /// Renvoie l'intervalle  avec le dernier sevrage
        /// </summary>
        public int? IntervalWithLastWeaning
        {
            get
            {
                if (this.BreedingOutputNature == BreedingEventNature.Output)
                {
                    if (this.OutputDate != null && this.LastWeaningDate != null)
                    {
                        return ((TimeSpan)(((DateTime)this.OutputDate) - ((DateTime)this.LastWeaningDate))).Days;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Renvoie la parité à l'entrée, la parité au moment de l'événement sous forme d'un libellé composite sous la forme EntryParity-Parity ou EntryParity-Parity+ dans le cas où la truie est couverte.
        /// </summary>
        public string LastEventParityDisplay
        {
            get
            {
                return (!GuidHelper.IsNullOrEmpty(BreederId) && Sex != Sex.Male) ? SowRule.GetParityLabel(EntryParity.GetValueOrDefault(0), Parity, ExistCovering.GetValueOrDefault(false)) : string.Empty;
            }
        }
        /// <summary>
        /// Renvoie la parité à l'entrée, la parité au moment de l'événement sous forme d'un libellé composite sous la forme EntryParity-Parity pour les tris.
        /// </summary>
        public int? ParityForSort
        {
            get
            {
                return (!GuidHelper.IsNullOrEmpty(BreederId) && Sex != Sex.Male) ? SowRule.GetParityForSort(this.EntryParity, this.Parity, this.ExistCovering) : null;
            }
        }

        /// <summary>
        /// Renvoie l'indentifiant de l'animal en remplace les caractères superflus par rien
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(this.RegisterNo);
            }
        }

        static LogBreedingOutputView()
        {
            LookupProductionUnitModule.LookupEvents[ProductionUnitIdProperty].Initialize += LookupProductionUnitModule_Initialize;
            LookupBreedingEventNatureModule.LookupEvents[BreedingOutputNatureProperty].Initialize += BreedingOutputNaturesLookup_Initialize;
            LookupThirdModule.LookupEvents[RecipientThirdIdProperty].Initialize += RecipientThirdIdsLookup_Initialize;
            LookupCullingCauseModule.LookupEvents[CullingCauseIdProperty].Initialize += CullingCauseIdsLookup_Initialize;
            POValuePropertyDescriptorHelper.SetInputProperty(WeightProperty, POPropertyType.Weight);
        }

        private static void LookupProductionUnitModule_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.OnlySiteNumber = true;
        }

        public LogBreedingOutputView()
        {
        }

        private static void CullingCauseIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CullingCauseParam> e)
        {
            e.Params.DisplayCodeAndName = true;
        }

        private static void BreedingOutputNaturesLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedingEventNatureParams> e)
        {
            e.Params.Kind = BreedingEventKind.Output;
        }

        private static void RecipientThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = ((LogBreedingOutputView)sender).Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdFunctions = new List<ThirdFunction>
            {
                ThirdFunction.Breeding, 
                ThirdFunction.Fattening, 
                ThirdFunction.Producer, 
                ThirdFunction.Slaughterhouse, 
                ThirdFunction.Others
            };
        }

        /// <summary>
        /// Renvoie le nom de la bande
        /// </summary>
        public string BatchName
        {
            get
            {
                string batchName = string.Empty;
                if (this.BatchId != null)
                {
                    BusinessResult<Batch> batch = this.Module.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, this.ProductionUnitId, (Guid)this.BatchId);
                    if (batch.IsSuccess && batch.Value != null)
                    {
                        batchName = batch.Value.Name;
                    }
                }

                return batchName;
            }
        }

        /// <summary>
        /// Renvoie le libellé pour le dernier événement.
        /// </summary>
        public string LastEventKindDisplay
        {
            get { return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventDate, this.LastEventKind, this.LastEventNature, null, null); }
        }

        /// <summary>
        /// Renvoie le motif de sortie
        /// </summary>
        [DependOn("LeavingReason")]
        [DependOn("BreedingOutputNature")]
        [DependOnUICulture]
        public string LeavingReasonDisplay
        {

            get
            {
                if (this.BreedingOutputNature == BreedingEventNature.Output)
                {
                    return EnumHelper.GetResourceString(this.LeavingReason);
                }
                return string.Empty;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityInstanceProperty<LogBreedingOutput, LogBreedingOutputView> LogBreedingOutputViewInstance = new EntityInstanceProperty<LogBreedingOutput, LogBreedingOutputView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Guid> IdProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Guid> BreederIdProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Guid>("BreederId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Guid>("ProductionUnitId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String> RegisterNoProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String>("RegisterNo");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String> AdditionalNoProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String>("AdditionalNo");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String> EarTagNoProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String>("EarTagNo");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String> SpecificNoProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String>("SpecificNo");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, Lanlavik.Porc.Core.Breeding.Sex> SexProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, Lanlavik.Porc.Core.Breeding.Sex>("Sex");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Guid>>("BreedId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>>("BirthDate");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>> OutputDateProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>>("OutputDate");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Int32>> ParityProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Int32>>("Parity");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Guid>> CullingCauseIdProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Guid>>("CullingCauseId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Guid> CullingCauseFamilyIdProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Guid>("CullingCauseFamilyId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, Lanlavik.Porc.Core.Breeding.LeavingMode> LeavingReasonProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, Lanlavik.Porc.Core.Breeding.LeavingMode>("LeavingReason");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<Lanlavik.Porc.Core.Breeding.PregnancyState>> PregnancyStateProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<Lanlavik.Porc.Core.Breeding.PregnancyState>>("PregnancyState");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String> InvoiceNumberProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String>("InvoiceNumber");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String> VoucherNumberProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.String>("VoucherNumber");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<Lanlavik.Porc.Core.Breeding.Inputs.Outputs.SaleReason>> SaleReasonProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<Lanlavik.Porc.Core.Breeding.Inputs.Outputs.SaleReason>>("SaleReason");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Decimal>> SalePriceProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Decimal>>("SalePrice");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Guid>> RecipientThirdIdProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Guid>>("RecipientThirdId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Decimal>> WeightProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Decimal>>("Weight");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Guid>>("BatchId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> BreedingOutputNatureProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("BreedingOutputNature");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>>("EntryDate");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>> LastEventDateProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>>("LastEventDate");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> LastEventKindProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventKind");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventNatureProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventNature");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>> LastWeaningDateProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.DateTime>>("LastWeaningDate");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<LogBreedingOutput, LogBreedingOutputView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<LogBreedingOutput, LogBreedingOutputView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("RemarkValues");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get { return GetValue(BreederIdProperty); }
            set { SetValue(BreederIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String RegisterNo
        {
            get { return GetValue(RegisterNoProperty); }
            set { SetValue(RegisterNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String AdditionalNo
        {
            get { return GetValue(AdditionalNoProperty); }
            set { SetValue(AdditionalNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EarTagNo
        {
            get { return GetValue(EarTagNoProperty); }
            set { SetValue(EarTagNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String SpecificNo
        {
            get { return GetValue(SpecificNoProperty); }
            set { SetValue(SpecificNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Sex Sex
        {
            get { return GetValue(SexProperty); }
            set { SetValue(SexProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BreedId
        {
            get { return GetValue(BreedIdProperty); }
            set { SetValue(BreedIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BirthDate
        {
            get { return GetValue(BirthDateProperty); }
            set { SetValue(BirthDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> OutputDate
        {
            get { return GetValue(OutputDateProperty); }
            set { SetValue(OutputDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Parity
        {
            get { return GetValue(ParityProperty); }
            set { SetValue(ParityProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> CullingCauseId
        {
            get { return GetValue(CullingCauseIdProperty); }
            set { SetValue(CullingCauseIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid CullingCauseFamilyId
        {
            get { return GetValue(CullingCauseFamilyIdProperty); }
            set { SetValue(CullingCauseFamilyIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.LeavingMode LeavingReason
        {
            get { return GetValue(LeavingReasonProperty); }
            set { SetValue(LeavingReasonProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.PregnancyState> PregnancyState
        {
            get { return GetValue(PregnancyStateProperty); }
            set { SetValue(PregnancyStateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String InvoiceNumber
        {
            get { return GetValue(InvoiceNumberProperty); }
            set { SetValue(InvoiceNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String VoucherNumber
        {
            get { return GetValue(VoucherNumberProperty); }
            set { SetValue(VoucherNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.Inputs.Outputs.SaleReason> SaleReason
        {
            get { return GetValue(SaleReasonProperty); }
            set { SetValue(SaleReasonProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> SalePrice
        {
            get { return GetValue(SalePriceProperty); }
            set { SetValue(SalePriceProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> RecipientThirdId
        {
            get { return GetValue(RecipientThirdIdProperty); }
            set { SetValue(RecipientThirdIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> Weight
        {
            get { return GetValue(WeightProperty); }
            set { SetValue(WeightProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get { return GetValue(BatchIdProperty); }
            set { SetValue(BatchIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.BreedingEventNature BreedingOutputNature
        {
            get { return GetValue(BreedingOutputNatureProperty); }
            set { SetValue(BreedingOutputNatureProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EntryDate
        {
            get { return GetValue(EntryDateProperty); }
            set { SetValue(EntryDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventDate
        {
            get { return GetValue(LastEventDateProperty); }
            set { SetValue(LastEventDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventKind
        {
            get { return GetValue(LastEventKindProperty); }
            set { SetValue(LastEventKindProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventNature
        {
            get { return GetValue(LastEventNatureProperty); }
            set { SetValue(LastEventNatureProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastWeaningDate
        {
            get { return GetValue(LastWeaningDateProperty); }
            set { SetValue(LastWeaningDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
        {
            get { return GetValue(RemarkValuesProperty); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Int32>> EntryParityProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Int32>>("EntryParity");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> EntryParity
        {
            get { return GetValue(EntryParityProperty); }
            set { SetValue(EntryParityProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Boolean>> ExistCoveringProperty = new EntityValueProperty<LogBreedingOutput, LogBreedingOutputView, System.Nullable<System.Boolean>>("ExistCovering");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> ExistCovering
        {
            get { return GetValue(ExistCoveringProperty); }
            set { SetValue(ExistCoveringProperty, value); }
        }
    }
}
