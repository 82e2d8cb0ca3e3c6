namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs.InputBreedingOutput
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
    using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Resources;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using System.Collections.Generic;


    public class BreedingOutputView : EntityViewBase<BreedingOutput>
    {
        public static readonly ViewValueProperty<BreedingOutputView, Boolean> BreedingPreferenceContextChangedProperty = new ViewValueProperty<BreedingOutputView, Boolean>("BreedingPreferenceContextChanged");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingOutput, BreedingOutputView> BreedingOutputViewInstance = new EntityInstanceProperty<BreedingOutput, BreedingOutputView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, Guid> IdProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, Guid?> BreederIdProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, Guid?>("BreederId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, DateTime?> OutputDateProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, DateTime?>("OutputDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, Guid?> CullingCauseIdProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, Guid?>("CullingCauseId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, PregnancyState?> PregnancyStateProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, PregnancyState?>("PregnancyState");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, LeavingMode> LeavingReasonProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, LeavingMode>("LeavingReason");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, SaleReason?> SaleReasonProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, SaleReason?>("SaleReason");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, String> InvoiceNumberProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, String>("InvoiceNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, Guid?> RecipientThirdIdProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, Guid?>("RecipientThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, String> VoucherNumberProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, String>("VoucherNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, Decimal?> SalePriceProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, Decimal?>("SalePrice");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, Decimal?> WeightProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, Decimal?>("Weight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingOutput, BreedingOutputView, BreedingWeaning, BreedingWeaningView> BreedingOutputWeaningProperty = new EntityReferenceProperty<BreedingOutput, BreedingOutputView, BreedingWeaning, BreedingWeaningView>("BreedingOutputWeaning");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingOutput, BreedingOutputView, RemarkValues, RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<BreedingOutput, BreedingOutputView, RemarkValues, RemarkValuesView>("RemarkValues");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingOutput, BreedingOutputView, Boolean?> IsTreatmentToDeleteProperty = new EntityValueProperty<BreedingOutput, BreedingOutputView, Boolean?>("IsTreatmentToDelete");

        public NavigationContext CurrentNavigationContext 
            => ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
        public Boolean BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }
        public Boolean CanShowAutomaticWeaning { get; set; }

        static BreedingOutputView()
        {
            BreedingOutputViewInstance.Initialized += BreedingOutputViewInstance_Initialized;
            BreederIdProperty.Changed += BreederIdProperty_Changed;
            LeavingReasonProperty.Changed += LeavingReasonProperty_Changed;
            CullingCauseIdProperty.Changed += CullingCauseIdProperty_Changed;
            OutputDateProperty.Changed += OutputDateProperty_Changed;
            InitViewProperties();
        }

        public BreedingOutputView()
        {
            UILookupModuleBase<LookupCullingCauseModule, CullingCause, EntityViewBase<CullingCause>, Guid, CullingCauseParam, EntityViewBase<CullingCauseParam>>.LookupEvents[CullingCauseIdProperty].Initialize += CullingCauseLookup_Initialize;
            BreederIdProperty.Changing += BreederIdProperty_Changing;
            OutputDateProperty.Changing += OutputDateProperty_Changing;
        }

        #region partial view properties

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e")]
        private static void BreedingOutputViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BreedingOutput, BreedingOutputView> e)
        {
            e.EntityView.CanShowAutomaticWeaning = true;
        }

        private void BreederIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingOutput, BreedingOutputView, Guid?> e)
        {
            if(e.EntityView.OutputDate.HasValue && !e.ProposedValue.IsNullOrEmpty())
            {
                OutputBreeder breeder = ((IObjectProvider)e.EntityView.Module).InstanceFor<OutputBreederDataProvider>(OutputBreederDataProvider.Description).LoadBreeder(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value,e.ProposedValue.Value);
                BusinessResult businessResult = new BusinessResult();


                // Vérification de la date du traitement par rapport à la réforme.
                if(e.EntityView.OutputDate.HasValue)
                {
                    Boolean isTreatmentToDelete = false;

                    businessResult = CheckSanitaryTreatments(e.EntityView.OutputDate.Value, breeder, out isTreatmentToDelete);

                    // On vérifie la BusinessResult.

                    e.EntityView.CheckBusinessResult(businessResult);

                    if(businessResult.IsSuccess)
                    {
                        e.EntityView.IsTreatmentToDelete = isTreatmentToDelete;
                    }
                }                  
                e.EntityView.CheckBusinessResult(businessResult);
            }
        }

        private void OutputDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingOutput, BreedingOutputView, DateTime?> e)
        {
            if(e.ProposedValue.HasValue && e.EntityView.Breeder != null)
            {           
                Boolean isTreatmentToDelete = false;

                BusinessResult businessResult = CheckSanitaryTreatments(e.ProposedValue.Value, e.EntityView.Breeder, out isTreatmentToDelete);

                // On vérifie la BusinessResult.

                e.EntityView.CheckBusinessResult(businessResult);

                if(businessResult.IsSuccess)
                {
                    e.EntityView.IsTreatmentToDelete = isTreatmentToDelete;
                }
            }
        }

        private BusinessResult CheckSanitaryTreatments(DateTime outputEventDate, OutputBreeder breeder, out Boolean isTreatmentToDelete)
        {
            isTreatmentToDelete = false;

            BusinessResult businessResult = new BusinessResult();

            BusinessResult<PreferenceSpecification> preferenceSpecificationBusinessResult = ((IObjectProvider)Module).InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();

            businessResult.Merge(preferenceSpecificationBusinessResult);

            if (businessResult.IsSuccess)
            {
                // Vérification de la date projetée de l'évènement par rapport à la date du jour.
                businessResult = CheckRule.CheckCurrentDate(outputEventDate,
                            preferenceSpecificationBusinessResult.Value.OutputDateToleranceMax,
                            preferenceSpecificationBusinessResult.Value.OutputDateToleranceMaxWarning);

                if (breeder != null)
                {
                    businessResult.Merge(BreedingOutputRule.CheckOutputDate(outputEventDate, breeder));

                    if (businessResult.IsSuccess)
                    {
                        // Si il y'a un traitement saisie et que la date du traitement est supérieur à la date du mouvement.
                        if (breeder.LastTreatmentDate.HasValue && DateHelper.IsGreaterThan(breeder.LastTreatmentDate, outputEventDate, DateComparisonType.Date))
                        {
                            if (DialogBox.Confirm("Core.Breeding.Inputs.Outputs.Errors.DeleteTreatmentConfirm") == System.Windows.MessageBoxResult.OK)
                            {
                                isTreatmentToDelete = true;
                            }
                            else
                            {
                                businessResult.AddError(BusinessErrorKindsCore.Health.TreatmentDateOutputDateInvalid, "Core.Breeding.Inputs.Outputs.Errors.TreatmentDateOutputDateInvalid", breeder.LastTreatmentDate.Value);
                            }
                        }

                        if (businessResult.IsSuccess)
                        {
                            businessResult.Merge(BreedingOutputRule.CheckTreatmentDate(outputEventDate, breeder.LastTreatmentDate, breeder.EndLastTreatmentDate, breeder.SlaughterDateMin, breeder.ChineSlaughterDateMin));
                        }
                    }
                }
            }
            return businessResult;
        }

        private static void BreederIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingOutput, BreedingOutputView, Guid?> e)
        {
            if (e.EntityView.Breeder != null)
            {
                // Propriétés automatiques.
                e.EntityView.PregnancyState = BreedingOutputRule.GetPregnancyState(e.EntityView.Breeder.LastEventKind ?? 0, e.EntityView.Breeder.LastEventNature ?? 0,e.EntityView.Breeder.Sex);
                
                // Propriétés pré-remplies.
                e.EntityView.BreedingOutputWeaning.BeginEdit();

                e.EntityView.BreedingOutputWeaning.RegisterNo = e.EntityView.Breeder.RegisterNo;

                if(e.EntityView.Breeder.LastEventLastParityBatchId.HasValue)
                {
                    e.EntityView.BreedingOutputWeaning.BatchId = e.EntityView.Breeder.LastEventLastParityBatchId.Value; 
                }
               
                e.EntityView.BreedingOutputWeaning.FarrowingId = e.EntityView.Breeder.FarrowingId;
                e.EntityView.BreedingOutputWeaning.FarrowingDate = e.EntityView.Breeder.FarrowingDate;
                e.EntityView.BreedingOutputWeaning.LivebornNumber = e.EntityView.Breeder.LivebornNumber ?? 0;
                e.EntityView.BreedingOutputWeaning.AdoptedNumber = e.EntityView.Breeder.AdoptedNumber ?? 0;
                e.EntityView.BreedingOutputWeaning.DeadNumber = e.EntityView.Breeder.DeadNumber ?? 0;
                e.EntityView.BreedingOutputWeaning.PartialWeanedByNumber = e.EntityView.Breeder.WeanedBy ?? 0;
                e.EntityView.BreedingOutputWeaning.RemovedNumber = e.EntityView.BreedingOutputWeaning.LivebornNumber + e.EntityView.BreedingOutputWeaning.AdoptedNumber - e.EntityView.BreedingOutputWeaning.DeadNumber - e.EntityView.BreedingOutputWeaning.PartialWeanedByNumber;
                
                e.EntityView.BreedingOutputWeaning.WeanedByNumber = 0;

                // Vérification du sexe de la cause de réforme sélectionnée
                if(!e.EntityView.CullingCauseId.IsNullOrEmpty())
                {
                    CullingCauseDataProvider cullingDataProvider = ((IObjectProvider)e.EntityView.Module).InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description);
                    BusinessResult<CullingCause> cullingCauseResult = cullingDataProvider.LoadCullingCause(e.EntityView.CullingCauseId.Value);          

                    e.EntityView.CheckBusinessResult(cullingCauseResult);

                    if (cullingCauseResult.IsSuccess && cullingCauseResult.Value != null && !BreedingOutputRule.CheckSexCullingCause(cullingCauseResult.Value.IsUsedForSow, cullingCauseResult.Value.IsUsedForBoar, e.EntityView.Breeder.Sex ).IsSuccess)
                    {
                        e.EntityView.CullingCauseId = null;
                    }
                }
            }
        }

        private static void OutputDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingOutput, BreedingOutputView, DateTime?> e)
        {
            if (e.EntityView.BreederId.HasValue && e.EntityView.Breeder != null)
            {
                if (e.EntityView.Breeder.FarrowingDate.HasValue)
                {
                    e.EntityView.BreedingOutputWeaning.BeginEdit();

                    // On vérifie que l'incrémentation de temps n'a pas dépasser l'age max du sevrage.
                    if(e.CurrentValue.HasValue && ((e.CurrentValue.Value.Subtract(e.EntityView.Breeder.FarrowingDate.Value)).Days) > BreedingPreferenceContext.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax)
                    {
                        e.EntityView.BreedingOutputWeaning.AdoptedNumber = 0;
                        e.EntityView.BreedingOutputWeaning.DeadNumber = 0;
                        e.EntityView.BreedingOutputWeaning.RemovedNumber = 0;
                        e.EntityView.BreedingOutputWeaning.WeanedByNumber = 0;
                        e.EntityView.BreedingOutputWeaning.WeaningNature = BreedingEventNature.Dead;             
                        return;
                    }

                    if(e.EntityView.Breeder.LastEventBatchId.HasValue)
                    {
                        e.EntityView.BreedingOutputWeaning.BatchId = e.EntityView.Breeder.LastEventBatchId.Value;
                    }
                   
                    e.EntityView.BreedingOutputWeaning.FarrowingId = e.EntityView.Breeder.FarrowingId;
                    e.EntityView.BreedingOutputWeaning.FarrowingDate = e.EntityView.Breeder.FarrowingDate;
                    e.EntityView.BreedingOutputWeaning.LivebornNumber = e.EntityView.Breeder.LivebornNumber ?? 0;
                    e.EntityView.BreedingOutputWeaning.AdoptedNumber = e.EntityView.Breeder.AdoptedNumber ?? 0;
                    e.EntityView.BreedingOutputWeaning.DeadNumber = e.EntityView.Breeder.DeadNumber ?? 0;
                    e.EntityView.BreedingOutputWeaning.PartialWeanedByNumber = e.EntityView.BreedingOutputWeaning.PartialWeanedByNumber ?? 0;
                    e.EntityView.BreedingOutputWeaning.RemovedNumber = e.EntityView.BreedingOutputWeaning.LivebornNumber + e.EntityView.BreedingOutputWeaning.AdoptedNumber - e.EntityView.BreedingOutputWeaning.DeadNumber - e.EntityView.BreedingOutputWeaning.PartialWeanedByNumber;
                    e.EntityView.BreedingOutputWeaning.WeanedByNumber = 0;
                }
            }
        }

        private static void CullingCauseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingOutput, BreedingOutputView, Guid?> e)
        {
            if (e.CurrentValue.HasValue && e.EntityView.LeavingReason == LeavingMode.Culling)
            {
                BusinessResult<CullingCause> cull = ((IObjectProvider)e.EntityView.Module).InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).LoadCullingCause(e.CurrentValue.GetValueOrDefault());
                if (e.EntityView.CheckBusinessResult(cull))
                {
                    e.EntityView.LeavingReason = cull.Value.Mode;
                }
            }
        }

        private static void LeavingReasonProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingOutput, BreedingOutputView, LeavingMode> e)
        {
            if (e.EntityView.Breeder != null)
            {
                e.EntityView.BreedingOutputWeaning.BeginEdit();

                // Les propriétés du sevrage par défaut et le tableau seront plus à zéro si ce n'est pas le cas.
                if(!(e.CurrentValue == LeavingMode.Death || e.CurrentValue == LeavingMode.Slaughtering))
                {
                    e.EntityView.BreedingOutputWeaning.AdoptedNumber = 0;
                    e.EntityView.BreedingOutputWeaning.DeadNumber = 0;
                    e.EntityView.BreedingOutputWeaning.RemovedNumber = 0;
                    e.EntityView.BreedingOutputWeaning.WeanedByNumber = 0;
                    e.EntityView.BreedingOutputWeaning.WeaningNature = BreedingEventNature.Dead;
                }
                else
                {
                    if (e.EntityView.Breeder.LastEventBatchId.HasValue)
                    {
                        e.EntityView.BreedingOutputWeaning.BatchId = e.EntityView.Breeder.LastEventBatchId.Value;
                    }
                   
                    e.EntityView.BreedingOutputWeaning.FarrowingId = e.EntityView.Breeder.FarrowingId;
                    e.EntityView.BreedingOutputWeaning.FarrowingDate = e.EntityView.Breeder.FarrowingDate;
                    e.EntityView.BreedingOutputWeaning.LivebornNumber = e.EntityView.Breeder.LivebornNumber ?? 0;
                    e.EntityView.BreedingOutputWeaning.AdoptedNumber = e.EntityView.Breeder.AdoptedNumber ?? 0;
                    e.EntityView.BreedingOutputWeaning.DeadNumber = e.EntityView.Breeder.DeadNumber ?? 0;
                    e.EntityView.BreedingOutputWeaning.PartialWeanedByNumber = e.EntityView.Breeder.WeanedBy ?? 0;
                    e.EntityView.BreedingOutputWeaning.RemovedNumber = e.EntityView.BreedingOutputWeaning.LivebornNumber + e.EntityView.BreedingOutputWeaning.AdoptedNumber - e.EntityView.BreedingOutputWeaning.DeadNumber - e.EntityView.BreedingOutputWeaning.PartialWeanedByNumber;                    
                    e.EntityView.BreedingOutputWeaning.WeanedByNumber = 0;
                }
            }

            // Si  SaleReason est vide 
            // --->  si Fr RecordCommercialization sinon recordPrivateSale
            if( e.CurrentValue == LeavingMode.Sale )
            {
                if( e.EntityView.SaleReason == null )
                {
                    e.EntityView.SaleReason = POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country) == CountryCode.France ? Outputs.SaleReason.RecordCommercialization : Outputs.SaleReason.RecordPrivateSale;
                }
            }
            else
            {
                e.EntityView.SaleReason = null;
            }

            if( e.CurrentValue != LeavingMode.Sale &&  e.CurrentValue != LeavingMode.Deplacement)
            {
                e.EntityView.SalePrice = null;
            }
        }

        private void CullingCauseLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CullingCauseParam> e)
        {
            e.Params.IsUsedForSow = true;
            e.Params.IsUsedForBoar = true;

            if (Breeder != null)
            {
               
                e.Params.IsUsedForSow = IsFemale;
                e.Params.IsUsedForBoar = !IsFemale;
            }
        }

        #endregion

        private static void InitViewProperties()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(SalePriceProperty, POPropertyType.Price);
            POValuePropertyDescriptorHelper.SetInputProperty(WeightProperty, POPropertyType.Weight);
            VoucherNumberProperty.MaxLength = 50;
            InvoiceNumberProperty.MaxLength = 50;      
        }
        
        /// <summary>
        /// Obtient le reproducteur lié à la sortie.
        /// </summary>
        /// <value>Le reproducteur lié à la sortie.</value>
        [DependOn("BreederId")]
        public OutputBreeder Breeder
        {
            get
            {
                if (BreederId.IsNullOrEmpty())
                {
                    return null;
                }

                return ((IObjectProvider)Module).InstanceFor<OutputBreederDataProvider>(OutputBreederDataProvider.Description).LoadBreeder(CurrentNavigationContext.ProductionUnitId.Value, (Guid)BreederId);
            }
        }

        /// <summary>
        /// Obtient un booléen indiquant si le Numéro est modifiable.
        /// </summary>
        /// <value><c>true</c> si le Numéro est modifiable; sinon, <c>false</c>.</value>
        [DependOn("IsAdding", "IsAdded")]
        public RightType IsEnabledRegisterNo
        {
            get
            {
                if (IsAdding || IsAdded)
                {
                    return RightType.Active;
                }

                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Obtient un booléen indiquant si la fiche est celle d'une truie.
        /// </summary>
        /// <value><c>true</c> si la fiche est celle d'une truie; sinon, <c>false</c>.</value>
        [DependOn("BreederId")]
        public Boolean IsFemale
        {
            get
            {
                return (Breeder != null && Breeder.Sex == Sex.Female);
            }
        }

        /// <summary>
        /// Obtient le libellé du dernier évènement de la fiche.
        /// </summary>
        /// <value>Le libellé du dernier évènement de la fiche.</value>
        [DependOn("BreederId")]
        public String LastEventLabel
        {
            get
            {
                if (Breeder != null)
                {
                    return (Breeder.Sex == Sex.Female)
                             ? SowRule.GetLastEventLabel(Breeder.EntryParity ?? 0,
                                                         Breeder.HasCovering,
                                                         Breeder.EntryDate,
                                                         Breeder.LastEventLastParityKind,
                                                         Breeder.LastEventLastParityNature,
                                                         Breeder.LastEventLastParityDate,
                                                         Breeder.LastEventLastParityParity,
                                                         Breeder.Outputdate)
                             : ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Outputs.InputBreedingOutputForm.LastEventKindDate",
                                                    EnumHelper.GetResourceString<BreedingEventKind>(Breeder.LastEventKind.HasValue ? Breeder.LastEventKind.Value : BreedingEventKind.Entering),
                                                    Breeder.LastEventDate ?? Breeder.EntryDate);
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Obtient la parité du dernier évènement de la fiche.
        /// </summary>
        /// <value>La parité du dernier évènement de la fiche.</value>
        [DependOn("BreederId")]
        public String LastEventParityDisplay
        {
            get
            {
                if (Breeder != null && (Breeder.Sex == Sex.Female))
                {
                    return SowRule.GetParityLabel(Breeder.EntryParity ?? 0, Breeder.LastEventLastParityParity, Breeder.HasCovering);
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Obtient le dernier type d'évènement de la fiche.
        /// </summary>
        /// <value>Le dernier type d'évènement de la fiche.</value>
        [DependOn("BreederId")]
        public String LastEventKindDisplay
        {
            get
            {
                if (Breeder != null)
                {
                    return BreederRule.GetLastEventKindLabel(Breeder.EntryDate,
                                                             Breeder.LastEventLastParityDate,
                                                             Breeder.LastEventLastParityKind,
                                                             Breeder.LastEventLastParityNature);
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Obtient la date du dernier évènement de la fiche.
        /// </summary>
        /// <value>La date du dernier évènement de la fiche.</value>
        [DependOn("BreederId")]
        public DateTime? LastEventDateDisplay
        {
            get
            {
                if (Breeder != null)
                {
                    return BreederRule.GetLastEventDate(Breeder.EntryDate, Breeder.LastEventLastParityDate);
                }

                return null;
            }
        }

        /// <summary>
        /// Obtient le numéro de fiche pour le tri.
        /// </summary>
        /// <value>Le numéro de fiche pour le tri.</value>
        [DependOn("BreederId")]
        public String RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(Breeder.RegisterNo);
            }
        }

        /// <summary>
        /// Obtient la parité du reproducteur.
        /// </summary>
        /// <value>La parité du reproducteur.</value>
        [DependOn("BreederId")]
        public Int32? ParityForSort
        {
            get
            {
                if(!Lanlavik.GuidHelper.IsNullOrEmpty(BreederId))
                {
                    if (Breeder.Sex != Sex.Male)
                    {
                        return SowRule.GetParityForSort(Breeder.EntryParity, Breeder.LastEventLastParityParity, Breeder.HasCovering);
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Obtient un booléen indiquant si le type de droit 'Le prix de vente est modifiable' est actif.
        /// </summary>
        /// <value><c>true</c> si le type de droit 'Le prix de vente est modifiable' est actif; sinon, <c>false</c>.</value>
        [DependOn("LeavingReason", "BreedingPreferenceContextChanged")]
        public RightType IsEnabledSalePriceRightType
        {
            get
            {
                if(!BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value).IsInputDepartureInformation || 
                    (LeavingReason != LeavingMode.Sale && LeavingReason != LeavingMode.Deplacement))
                {
                    return RightType.Hidden;
                }

                return RightType.Active;
            }
        }

        /// <summary>
        /// Obtient un booléen indiquant si le type de droit 'Le motif de vente est modifiable' est actif.
        /// </summary>
        /// <value><c>true</c> si le type de droit 'Le motif de vente est modifiable' est actif; sinon, <c>false</c>.</value>
        [DependOn("LeavingReason")]
        public RightType IsEnabledSaleReasonRightType
        {
            get
            {
                if (LeavingReason != LeavingMode.Sale)
                {
                    return RightType.Hidden;
                }

                return RightType.Active;
            }
        }

        /// <summary>
        /// Obtient le code complet de la localisation du reproducteur.
        /// </summary>
        /// <value>Le code complet de la localisation.</value>
        [DependOn("BreederId")]
        public String LocalizationFullPathCode
        {
            get 
            {
                String value = String.Empty;

                if( this.Breeder != null && ! GuidHelper.IsNullOrEmpty( this.Breeder.LocalizationId ) )
                {
                    BusinessResult<String> businessResult = ( (IObjectProvider)Module ).InstanceFor<LocalizationDataProvider>( LocalizationDataProvider.Description ).GetFullPathCode(this.Breeder.LocalizationId ?? Guid.Empty );
                    CheckBusinessResult( businessResult );

                    value = businessResult.IsSuccess ? businessResult.Value : String.Empty;
                }

                return value;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreederId
        {
            get { return GetValue(BreederIdProperty); }
            set { SetValue(BreederIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? OutputDate
        {
            get { return GetValue(OutputDateProperty); }
            set { SetValue(OutputDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CullingCauseId
        {
            get { return GetValue(CullingCauseIdProperty); }
            set { SetValue(CullingCauseIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PregnancyState? PregnancyState
        {
            get { return GetValue(PregnancyStateProperty); }
            set { SetValue(PregnancyStateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public LeavingMode LeavingReason
        {
            get { return GetValue(LeavingReasonProperty); }
            set { SetValue(LeavingReasonProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SaleReason? SaleReason
        {
            get { return GetValue(SaleReasonProperty); }
            set { SetValue(SaleReasonProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String InvoiceNumber
        {
            get { return GetValue(InvoiceNumberProperty); }
            set { SetValue(InvoiceNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? RecipientThirdId
        {
            get { return GetValue(RecipientThirdIdProperty); }
            set { SetValue(RecipientThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String VoucherNumber
        {
            get { return GetValue(VoucherNumberProperty); }
            set { SetValue(VoucherNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Decimal? SalePrice
        {
            get { return GetValue(SalePriceProperty); }
            set { SetValue(SalePriceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Decimal? Weight
        {
            get { return GetValue(WeightProperty); }
            set { SetValue(WeightProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingWeaningView BreedingOutputWeaning
        {
            get { return GetValue(BreedingOutputWeaningProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView RemarkValues
        {
            get { return GetValue(RemarkValuesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Boolean? IsTreatmentToDelete
        {
            get { return GetValue(IsTreatmentToDeleteProperty); }
            set { SetValue(IsTreatmentToDeleteProperty, value); }
        }
    }
}
