/*
 * Wraps a sow-sheet health treatment entity as an editable view. Its fields are exposed through
 * typed property descriptors. Input rules, lookup filters and change handlers are attached once in
 * the static constructor. Read-only state, input rights and minimum slaughter dates are derived
 * from the current values. Choosing a veterinary product loads the product and its therapeutic
 * class, then copies dose, unit, route, duration, interval and withdrawal values into the view.
 * Changing the treatment kind clears a product whose class no longer fits. Setting a health unit
 * may clear the unit factor. Changing handlers validate a proposed treatment date or medication
 * interval by merging results into the event's BusinessResult. Data providers are reached through
 * the view's Module, and static handlers reach the view through the sender or e.EntityView.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using PropertyKind = Lanlavik.Porc.Core.Common.POPropertyType;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// The descriptor fields are static, so each closed type for T has its own set and its own
    /// static constructor run. Handlers registered there apply to every view of that T.
    /// </summary>
    public class SowSheetHealthTreatmentView<T> : EntityViewBase<T>
        where T : SowSheetHealthTreatment
    {
        #region Properties

        /// <summary>
        /// View-only flag that is not mapped to an entity member. IsReadOnly lists it as a
        /// dependency, which ties the read-only state to this flag.
        /// </summary>
        public static readonly ViewValueProperty<SowSheetHealthTreatmentView<T>, bool> ProductionUnitChangedProperty =
            new ViewValueProperty<SowSheetHealthTreatmentView<T>, bool>("ProductionUnitChanged");

        /// <summary>
        /// Get or Set if the ProductionUnit is changed.
        /// Since that the ProductionUnitId is an InputPropertyDescriptor propertyand is valued at the first initialization
        /// </summary>
        public bool ProductionUnitChanged
        {
            get { return GetValue(ProductionUnitChangedProperty); }
            set { SetValue(ProductionUnitChangedProperty, value); }
        }

        /// <summary>
        /// ReadOnly is faire in the draw method
        /// </summary>
        [DependOnAttribute("ProductionUnitChanged")]
        public override bool IsReadOnly
        {
            // The base read-only state takes precedence. Otherwise an existing row is locked when
            // it belongs to a production unit other than the one in the current navigation
            // context. Example: with the context on unit A, a saved row of unit B is read-only,
            // and a saved row with an empty ProductionUnitId stays editable.
            get
            {
                bool isReadOnlyFrom = base.IsReadOnly;
                if (isReadOnlyFrom == false && this.Module != null)
                {
                    // Rows that are added or being added skip the unit comparison, so new entries
                    // stay editable whatever their unit.
                    if (this.IsAdded == false && this.IsAdding == false)
                    {
                        NavigationDataProvider provider = this.Module.InstanceFor(NavigationDataProvider.Description);
                        // .Value on the nullable ProductionUnitId throws InvalidOperationException
                        // when the navigation context has no production unit. This check therefore
                        // needs one to be selected.
                        Guid globalProductionUnitId = provider.CurrentNavigationContext.ProductionUnitId.Value;

                        isReadOnlyFrom = (GuidHelper.IsNullOrEmpty(this.ProductionUnitId) == false
                                    && GuidHelper.IsEqual(globalProductionUnitId, this.ProductionUnitId) == false);
                    }
                }
                return isReadOnlyFrom;
            }
            set
            {
                // The setter only forwards to the base. The getter can still return true after
                // false is set, when the unit comparison locks the row.
                base.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Calcul de la date d'abattage dès qu'elle est renseignée
        /// Calcul  SlaughterDateMin = TreatmentDate + (WithdrawalPeriod *24) / 24 Résultat number non significatif décimal à arrondir au supérieur
        /// </summary>
        [DependOnAttribute("TreatmentDate")]
        [DependOnAttribute("WithdrawalPeriod")]
        [DependOnAttribute("Duration")]
        public DateTime? SlaughterDateMin
        {
            // Returns null unless both TreatmentDate and Duration are set. WithdrawalPeriod is
            // passed through even when null, so HealthRule decides how a missing period is
            // handled.
            get
            {
                if (this.TreatmentDate != null)
                    if (this.Duration != null)
                        return HealthRule.CalculateSlaughterDateMin(this.WithdrawalPeriod, (DateTime)this.TreatmentDate, (int)this.Duration);
                
                return null;
            }
        }

        /// <summary>
        /// Calcul de la date d'abattage dès qu'elle est renseignée
        /// Calcul  ChineSlaughterDateMin = TreatmentDate + (ChineWithdrawalPeriod *24) / 24
        /// </summary>
        [DependOnAttribute("TreatmentDate")]
        [DependOnAttribute("ChineWithdrawalPeriod")]
        [DependOnAttribute("Duration")]
        public DateTime? ChineSlaughterDateMin
        {
            // Same computation as SlaughterDateMin, fed with ChineWithdrawalPeriod in place of
            // WithdrawalPeriod, so the two dates differ only by their withdrawal period.
            get
            {
                if (this.TreatmentDate != null)
                    if (this.Duration != null)
                        return HealthRule.CalculateSlaughterDateMin(this.ChineWithdrawalPeriod, (DateTime)this.TreatmentDate, (int)this.Duration);

                return null;
            }
        }

        #endregion Properties

        #region Entity properties

        public static readonly EntityInstanceProperty<T, SowSheetHealthTreatmentView<T>> SowSheetHealthTreatmentViewInstance =
            new EntityInstanceProperty<T, SowSheetHealthTreatmentView<T>>();

        /// <summary>
        /// Each descriptor below is keyed by the member name string it is given. The typed
        /// properties further down read and write through GetValue and SetValue with these
        /// descriptors, so change events fire on those accessors.
        /// </summary>
        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid> IdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid>("Id");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, TreatmentKind> KindProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, TreatmentKind>("Kind");

        /// <summary>
        /// Non-nullable, so an unset unit is Guid.Empty rather than null. IsReadOnly uses
        /// GuidHelper.IsNullOrEmpty to treat it as unset.
        /// </summary>
        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid> ProductionUnitIdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid>("ProductionUnitId");

        /// <summary>
        /// Its Changed handler loads the product and fills the dosing and withdrawal fields. Its
        /// lookup filters products by kind and treatment date.
        /// </summary>
        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid?> VeterinaryProductIdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid?>("VeterinaryProductId");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, DateTime?> TreatmentDateProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, DateTime?>("TreatmentDate");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, decimal?> DoseLevelProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, decimal?>("DoseLevel");

        /// <summary>
        /// Its Changed handler can clear UnitFactorId, and UnitFactorRightType reads the same unit
        /// to choose between Input and Read.
        /// </summary>
        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?> HealthUnitIdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?>("HealthUnitId");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?> UnitFactorIdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?>("UnitFactorId");

        /// <summary>
        /// Limited to a positive three-digit integer by the static constructor. A value of 1 can
        /// default MedicationInterval to 0 for non-vaccine kinds.
        /// </summary>
        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?> DurationProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?>("Duration");

        /// <summary>
        /// A proposed non-null value is checked by CheckMedicationInterval unless the kind is
        /// Vaccine.
        /// </summary>
        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?> MedicationIntervalProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?>("MedicationInterval");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, string> AdministrationRouteIdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, string>("AdministrationRouteId");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?> WithdrawalPeriodProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?>("WithdrawalPeriod");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?> ChineWithdrawalPeriodProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, int?>("ChineWithdrawalPeriod");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid?> HealthReasonIdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid?>("HealthReasonId");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid?> OperatorThirdIdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid?>("OperatorThirdId");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid?> PrescriberThirdIdProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, Guid?>("PrescriberThirdId");

        /// <summary>
        /// Length is capped at 20 characters by the static constructor; no other input rule is
        /// attached.
        /// </summary>
        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, string> PrescriptionNoProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, string>("PrescriptionNo");

        public static readonly EntityValueProperty<T, SowSheetHealthTreatmentView<T>, string> CommentProperty =
            new EntityValueProperty<T, SowSheetHealthTreatmentView<T>, string>("Comment");

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public TreatmentKind Kind
        {
            get { return GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        public Guid ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }

        public Guid? VeterinaryProductId
        {
            get { return GetValue(VeterinaryProductIdProperty); }
            set { SetValue(VeterinaryProductIdProperty, value); }
        }

        public DateTime? TreatmentDate
        {
            get { return GetValue(TreatmentDateProperty); }
            set { SetValue(TreatmentDateProperty, value); }
        }

        public decimal? DoseLevel
        {
            get { return GetValue(DoseLevelProperty); }
            set { SetValue(DoseLevelProperty, value); }
        }

        public int? HealthUnitId
        {
            get { return GetValue(HealthUnitIdProperty); }
            set { SetValue(HealthUnitIdProperty, value); }
        }

        public int? UnitFactorId
        {
            get { return GetValue(UnitFactorIdProperty); }
            set { SetValue(UnitFactorIdProperty, value); }
        }

        public int? Duration
        {
            get { return GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        public int? MedicationInterval
        {
            get { return GetValue(MedicationIntervalProperty); }
            set { SetValue(MedicationIntervalProperty, value); }
        }

        public string AdministrationRouteId
        {
            get { return GetValue(AdministrationRouteIdProperty); }
            set { SetValue(AdministrationRouteIdProperty, value); }
        }

        public int? WithdrawalPeriod
        {
            get { return GetValue(WithdrawalPeriodProperty); }
            set { SetValue(WithdrawalPeriodProperty, value); }
        }

        public int? ChineWithdrawalPeriod
        {
            get { return GetValue(ChineWithdrawalPeriodProperty); }
            set { SetValue(ChineWithdrawalPeriodProperty, value); }
        }

        public Guid? HealthReasonId
        {
            get { return GetValue(HealthReasonIdProperty); }
            set { SetValue(HealthReasonIdProperty, value); }
        }

        public Guid? OperatorThirdId
        {
            get { return GetValue(OperatorThirdIdProperty); }
            set { SetValue(OperatorThirdIdProperty, value); }
        }

        public Guid? PrescriberThirdId
        {
            get { return GetValue(PrescriberThirdIdProperty); }
            set { SetValue(PrescriberThirdIdProperty, value); }
        }

        public string PrescriptionNo
        {
            get { return GetValue(PrescriptionNoProperty); }
            set { SetValue(PrescriptionNoProperty, value); }
        }

        public string Comment
        {
            get { return GetValue(CommentProperty); }
            set { SetValue(CommentProperty, value); }
        }

        #endregion Entity properties

        #region Constructors
        /// <summary>
        /// Each cast assumes the descriptor is a ValuePropertyDescriptor with the matching value
        /// type; otherwise the cast throws InvalidCastException when the type is first used. All
        /// handlers are static, so they take the view from sender or from e.EntityView.
        /// </summary>
        static SowSheetHealthTreatmentView()
        {
            // Property validation rule
            ((ValuePropertyDescriptor<T, SowSheetHealthTreatmentView<T>, decimal?>)DoseLevelProperty).SetInputProperty(PropertyKind.DoseLevel);
            ((ValuePropertyDescriptor<T, SowSheetHealthTreatmentView<T>, int?>)DurationProperty).SetInputProperty(PropertyKind.PositiveThreeDigitsIntegerValue);
            ((ValuePropertyDescriptor<T, SowSheetHealthTreatmentView<T>, int?>)MedicationIntervalProperty).SetInputProperty(PropertyKind.PositiveThreeDigitsIntegerValue);
            ((ValuePropertyDescriptor<T, SowSheetHealthTreatmentView<T>, int?>)WithdrawalPeriodProperty).SetInputProperty(PropertyKind.PositiveThreeDigitsIntegerValue);
            ((ValuePropertyDescriptor<T, SowSheetHealthTreatmentView<T>, int?>)ChineWithdrawalPeriodProperty).SetInputProperty(PropertyKind.PositiveThreeDigitsIntegerValue);
            ((ValuePropertyDescriptor<T, SowSheetHealthTreatmentView<T>, string>)CommentProperty).SetInputProperty(PropertyKind.Comment);
            ((ValuePropertyDescriptor<T, SowSheetHealthTreatmentView<T>, string>)PrescriptionNoProperty).MaxLength = 20;
            
            // Property lookup
            LookupHealthReasonModule.LookupEvents[HealthReasonIdProperty].Initialize += HealthReasonLookupInitialize;
            // Operator and prescriber use the same third lookup module but are registered on
            // different descriptors, so each gets its own filter.
            LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += OperatorLookupInitialize;
            LookupThirdModule.LookupEvents[PrescriberThirdIdProperty].Initialize += PrescriberLookupInitialize;
            // These two read the Kind, TreatmentDate and Duration of the view the lookup is
            // raised from, which is its sender.
            LookupVeterinaryProductModule.LookupEvents[VeterinaryProductIdProperty].Initialize += VeterinaryProductLookupInitialize;
            // The interval lookup receives the view's Duration, so the offered intervals follow
            // the number of treatment days.
            LookupMedicationIntervalModule.LookupEvents[MedicationIntervalProperty].Initialize += MedicationIntervalLookupInitialize;

            // Property Changing and Changed
            TreatmentDateProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<T, SowSheetHealthTreatmentView<T>, DateTime?>>(TreatmentDateProperty_Changing);
            // Clears the product and its copied values when the new kind no longer matches the
            // product's therapeutic class.
            KindProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<T, SowSheetHealthTreatmentView<T>, TreatmentKind>>(KindProperty_Changed);
            // Copies the chosen product's defaults into the view. Several of the assignments it
            // makes fire the other handlers registered here.
            VeterinaryProductIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<T, SowSheetHealthTreatmentView<T>, Guid?>>(VeterinaryProductIdProperty_Changed);
            // Defaults MedicationInterval to 0 when Duration becomes 1 outside vaccination.
            DurationProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<T, SowSheetHealthTreatmentView<T>, int?>>(DurationProperty_Changed);
            MedicationIntervalProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<T, SowSheetHealthTreatmentView<T>, int?>>(MedicationIntervalProperty_Changing);
            // Clears UnitFactorId when the newly chosen unit does not allow the factor to be
            // edited.
            HealthUnitIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<T, SowSheetHealthTreatmentView<T>, int?>>(HealthUnitIdProperty_Changed);
        }

        /// <summary>
        /// Initializes a new instance; the lookup handlers are attached once, in the static
        /// constructor.
        /// </summary>
        public SowSheetHealthTreatmentView()
        {
        }

        #endregion

        #region View has changed
        /// <summary>
        /// Evènement VeterinaryProductLookupInitialize, sur la liste des produits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void VeterinaryProductLookupInitialize(object sender, InitializeLookupModuleEventArgs<VeterinaryProductParams> e)
        {
            // Only views of this exact closed type are handled; any other sender leaves the lookup
            // parameters untouched.
            var view = sender as SowSheetHealthTreatmentView<T>;
            if (view == null)
                return;
            // The two flags are set as opposites, so the list shows either vaccines only or
            // non-vaccines only, depending on Kind.
            e.Params.IsVaccine = view.Kind == TreatmentKind.Vaccine;
            e.Params.IsNoVaccine = view.Kind != TreatmentKind.Vaccine;
            e.Params.OnlyVisible = true;
            //Renseigner le paramètre DateOfUse à la date de l'acte
            e.Params.DateOfUse = view.TreatmentDate;
            //pour choisir parmi les produits référents et les produits de l'exploitation
            e.Params.AddRepository = true;
        }

        /// <summary>
        /// Évènement MedicationIntervalLookupInitialize, sur la liste des intervalles de médication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void MedicationIntervalLookupInitialize(object sender, InitializeLookupModuleEventArgs<MedicationIntervalLookupParams> e)
        {
            // As in the product lookup, other senders are ignored and the parameters keep their
            // defaults.
            var view = sender as SowSheetHealthTreatmentView<T>;
            if (view == null)
                return;
            // Duration may be null, in which case the lookup receives no duration.
            e.Params.Duration = view.Duration;
        }

        /// <summary>
        /// Évènement OnInitializeLookup, sur la liste des raisons de l'acte sanitaire
        /// </summary>
        /// <param name="e"></param>
        static void HealthReasonLookupInitialize(object sender, InitializeLookupModuleEventArgs<HealthReasonParams> e)
        {
            // No view data is needed here, so the sender is not read.
            e.Params.OnlyVisible = true;
        }

        /// <summary>
        /// On restreint la recherche aux tiers visibles et des types 'Prescripteur et Opérateur' et 'Opérateur' 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OperatorLookupInitialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // The farm comes from the global navigation context; .Value throws
            // InvalidOperationException when no farm is selected.
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
            e.Params.OnlyVisible = true;
            // Both operator and prescriber types are accepted, so a prescriber can also be picked
            // as operator.
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Operator, ThirdType.Prescriber };
        }

        /// <summary>
        /// On restreint la recherche aux tiers visibles et des types 'Prescripteur et Opérateur' et de fonction 'Vétérinaire'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void PrescriberLookupInitialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Uses the same farm and display settings as the operator lookup, but narrows the list
            // by type and function below.
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
            e.Params.OnlyVisible = true;
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Prescriber };
            // Both the type list and the function list are set, so a third must match each filter
            // to be offered here.
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Veterinary };
        }

        /// <summary>
        /// Il faut un droit en saisie quand il n'existe pas de méthode de calcul entre la quantité produit et l'unité de référence
        /// </summary>
        [DependOnAttribute("HealthUnitId")]
        public RightType UnitFactorRightType
        {
            // Starts at Input and drops to Read only when the unit loads successfully and is
            // marked NoEditable. A missing unit or a failed load keeps Input. This matches the
            // case in which HealthUnitIdProperty_Changed clears UnitFactorId.
            get
            {
                RightType rightType = RightType.Input;

                if (this.HealthUnitId != null)
                {
                    // The unit is loaded again on every read of this property; no value is cached
                    // in the view.
                    BusinessResult<HealthUnit> result = this.Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit((int)this.HealthUnitId);

                    //Check rules
                    if (CheckBusinessResult(result) && result.Value != null)
                    {
                        if (result.Value.InputUnitFactor == HealthInputKind.NoEditable)
                            rightType = RightType.Read;
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Méthode de calcul du produit.
        /// Il faut un droit en lecture sur le bloc intervalle de médication uniquement quand c'est un produit de type vaccin
        /// </summary>
        [DependOnAttribute("VeterinaryProductId")]
        public RightType MedicationIntervalRightType
        {
            // Loads the product, then its therapeutic class. Read is returned only when both loads
            // succeed and the class is a vaccine, matching the product handler, which sets
            // MedicationInterval to null for vaccines.
            get
            {
                RightType rightType = RightType.Input;

                if (this.VeterinaryProductId != null)
                {
                    BusinessResult<VeterinaryProduct> result = this.Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct((Guid)this.VeterinaryProductId);

                    //Check rules
                    if (CheckBusinessResult(result) && result.Value != null)
                    {
                        // Reached only after the product loaded; a failed class load leaves the
                        // right at Input.
                        BusinessResult<TherapeuticClass> resultTherTClass = this.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(result.Value.TherapeuticClassId);
                       
                        // Check rules
                        if (CheckBusinessResult(resultTherTClass) && resultTherTClass.Value != null)
                        {
                            if (resultTherTClass.Value.IsVaccine)
                                rightType = RightType.Read;
                        }
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// Méthode de calcul du produit.
        /// Il faut un droit en lecture sur le bloc du type de programme et du nombre de jours quand c'est un produit de type vaccin
        /// </summary>
        [DependOnAttribute("VeterinaryProductId")]
        public RightType DurationRightType
        {
            // Same product-to-class lookup as MedicationIntervalRightType, with the same result.
            // The Duration block becomes Read for vaccine products, whose Duration the product
            // handler fixes at 1.
            get
            {
                RightType rightType = RightType.Input;

                if (this.VeterinaryProductId != null)
                {
                    BusinessResult<VeterinaryProduct> result = this.Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct((Guid)this.VeterinaryProductId);

                    //Check rules
                    if (CheckBusinessResult(result) && result.Value != null)
                    {
                        BusinessResult<TherapeuticClass> resultTherTClass = this.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(result.Value.TherapeuticClassId);

                        // Check rules
                        if (CheckBusinessResult(resultTherTClass) && resultTherTClass.Value != null)
                        {
                            if (resultTherTClass.Value.IsVaccine)
                                rightType = RightType.Read;
                        }
                    }
                }

                return rightType;
            }
        }

        /// <summary>
        /// TreatmentDateInit
        /// </summary>
        public DateTime TreatmentDateInit
        {
            // DateTime.Today is the local date with its time at midnight, so the value changes
            // only when the day changes.
            get { return DateTime.Today; }
        }

        /// <summary>
        /// TreatmentDateInitFake
        /// </summary>
        private DateTime? _treatmentDateInitFake;

        /// <summary>
        /// TreatmentDateInitFake
        /// </summary>
        public DateTime? TreatmentDateInitFake
        {
            // Returns the stored date when one was set; otherwise today. Setting null makes it
            // fall back to today again.
            get { return _treatmentDateInitFake ?? TreatmentDateInit; }
            set { _treatmentDateInitFake = value; }
        }

        #endregion View has changed

        #region Events & Rules

        /// <summary>
        /// Rule, UnitFactor must be null when HealthUnitId changes and UnitFactor == NoEditable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void HealthUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, SowSheetHealthTreatmentView<T>, int?> e)
        {
            // A null unit leaves UnitFactorId unchanged. Only a successfully loaded unit marked
            // NoEditable clears the factor.
            if(e.CurrentValue != null)
            {
                HealthUnitDataProvider provider = e.EntityView.Module.InstanceFor(HealthUnitDataProvider.Description);
                BusinessResult<HealthUnit> result = provider.GetHealthUnit((int)e.CurrentValue);

                //Check rules
                if (e.EntityView.CheckBusinessResult(result) && result.Value != null)
                {
                    if (result.Value.InputUnitFactor == HealthInputKind.NoEditable)
                        e.EntityView.UnitFactorId = null;
                }
            }
        }

        /// <summary>
        /// Règle de contrôle de l'intervalle de médication, hors vaccination
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void MedicationIntervalProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<T, SowSheetHealthTreatmentView<T>, int?> e)
        {
            // Rule CheckMedicationInterval
            if (e.EntityView.Kind != TreatmentKind.Vaccine && e.ProposedValue != null)
                e.BusinessResult.Merge(VeterinaryProductRule.CheckMedicationInterval(e.EntityView.Kind == TreatmentKind.Vaccine, e.ProposedValue, null));
        }

        /// <summary>
        /// Règle valorisation MedicationInterval = 0 auto si Duration == 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void DurationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, SowSheetHealthTreatmentView<T>, int?> e)
        {
            // Rule MedicationInterval
            if (e.EntityView.Kind != TreatmentKind.Vaccine)
            {
                // A cleared Duration leaves MedicationInterval as it is.
                if (e.CurrentValue != null)
                {
                    // Only a Duration of exactly 1 applies. Example: Duration 1 with no interval
                    // sets the interval to 0. Duration 1 with interval 3 keeps 3. Duration 2
                    // changes nothing.
                    if (e.CurrentValue.Value == 1)
                    {
                        // Setting the interval here fires its Changing check with a proposed value
                        // of 0, because the kind is not Vaccine in this branch.
                        if (e.EntityView.MedicationInterval == null) e.EntityView.MedicationInterval = 0;
                    }
                }
            }
		}

        /// <summary>
        /// Remplir les champs DoseLevel, HealthUnitId, UnitFactorId, AdministrationRouteId, Duration, MedicationInterval, WithdrawalPeriod et ChineWithdrawalPeriod
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void VeterinaryProductIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, SowSheetHealthTreatmentView<T>, Guid?> e)
        {
            // Nothing happens when the value did not change or was cleared. Clearing the product
            // therefore keeps the values copied earlier; KindProperty_Changed clears them itself.
            if (GuidHelper.IsEqual(e.CurrentValue, e.OldValue) == false
                && GuidHelper.IsNullOrEmpty(e.CurrentValue) == false)
            {
                // The product is loaded through the Module's data provider; a failed load reports
                // through CheckBusinessResult and copies nothing.
                BusinessResult<VeterinaryProduct> resultProduct = e.EntityView.Module.InstanceFor(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(e.CurrentValue.Value);

                if (e.EntityView.CheckBusinessResult(resultProduct)
                    && resultProduct.Value != null)
                {
                    // The therapeutic class is needed to tell vaccines apart before any field is
                    // written.
                    BusinessResult<TherapeuticClass> resultThTc = 
                        e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(resultProduct.Value.TherapeuticClassId);

                    // Both loads must succeed before any assignment, so a failure leaves all
                    // fields as they were rather than partly filled.
                    if (e.EntityView.CheckBusinessResult(resultThTc)
                        && resultThTc.Value != null)
                    {
                        e.EntityView.DoseLevel = resultProduct.Value.DoseLevel;
                        e.EntityView.HealthUnitId = resultProduct.Value.HealthUnitId; // déclenche HealthUnitIdProperty_Changed
                        // Assigned after HealthUnitId, so a null that the HealthUnitId handler set
                        // is replaced by the product's own UnitFactorId.
                        e.EntityView.UnitFactorId = resultProduct.Value.UnitFactorId;
                        e.EntityView.AdministrationRouteId = resultProduct.Value.AdministrationRouteId;

                        // Setting Duration fires DurationProperty_Changed first. For a non-vaccine
                        // kind with Duration 1 and no interval, that handler sets the interval to
                        // 0.
                        e.EntityView.Duration = resultThTc.Value.IsVaccine ? 1 : resultProduct.Value.Duration;
                        // Assigned after Duration, so this value replaces any default the Duration
                        // handler set. Example: a non-vaccine product with Duration 1 and no
                        // interval gets 0 and then null again.
                        e.EntityView.MedicationInterval = resultThTc.Value.IsVaccine ? null : resultProduct.Value.MedicationInterval;

                        // Both withdrawal periods are copied as they are, including null, and feed
                        // the two slaughter date properties.
                        e.EntityView.WithdrawalPeriod = resultProduct.Value.WithdrawalPeriod;
                        e.EntityView.ChineWithdrawalPeriod = resultProduct.Value.ChineWithdrawalPeriod;

                        // A reason already entered is kept. The product's reason is used only to
                        // fill an empty one.
                        if (e.EntityView.HealthReasonId == null)
                        {
                            if (resultProduct.Value.HealthReasonId != null)
                            {
                                e.EntityView.HealthReasonId = resultProduct.Value.HealthReasonId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Évènement OnKindChanged qui efface le produit de l'acte sanitaire s'il est incompatible avec le nouveau type d'acte sanitaire
        /// </summary>
        /// <param name="e"></param>
        static void KindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<T, SowSheetHealthTreatmentView<T>, TreatmentKind> e)
        {
            // Runs only when the kind really changed and a product is already selected; otherwise
            // there is nothing to check.
            if (e.CurrentValue != e.OldValue)
            {
                if (GuidHelper.IsNullOrEmpty(e.EntityView.VeterinaryProductId) == false)
                {
                    // Product and class are loaded again to learn whether the selected product is
                    // a vaccine.
                    BusinessResult<VeterinaryProduct> result = e.EntityView.Module.InstanceFor(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct((Guid)e.EntityView.VeterinaryProductId);
                    // Check rules
                    if (e.EntityView.CheckBusinessResult(result) && result.Value != null)
                    {
                        // A failed product or class load leaves the product and its values in
                        // place.
                        BusinessResult<TherapeuticClass> resultTherTClass = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(result.Value.TherapeuticClassId);
                        // Check rules
                        if (e.EntityView.CheckBusinessResult(resultTherTClass) && resultTherTClass.Value != null)
                        {
                            // Le type d'acte sanitaire a été changé en 'Préconisation' ou 'Traitement de masse'
                            // et le type de classe thérapeutique est 'Vaccin'
                            if ((e.CurrentValue == TreatmentKind.Preconisation || e.CurrentValue == TreatmentKind.MassTreatment) && resultTherTClass.Value.IsVaccine
                                // ou le type d'acte sanitaire a été changé en 'Vaccination'
                                // et le type de classe thérapeutique n'est pas 'Vaccin'
                                || e.CurrentValue == TreatmentKind.Vaccine && resultTherTClass.Value.IsVaccine == false)
                            {
                                // On efface le produit de l'acte sanitaire
                                e.EntityView.VeterinaryProductId = null;
                                // The nested product handler does nothing when the product is
                                // cleared, so each value it had copied is reset here one by one.
                                e.EntityView.DoseLevel = null;
                                // Setting a null unit fires HealthUnitIdProperty_Changed, which
                                // returns at once for null.
                                e.EntityView.HealthUnitId = null;
                                e.EntityView.UnitFactorId = null;
                                e.EntityView.AdministrationRouteId = null;
                                // A null Duration is ignored by DurationProperty_Changed, so no
                                // interval default is applied before the interval is cleared.
                                e.EntityView.Duration = null;
                                e.EntityView.MedicationInterval = null;
                                // HealthReasonId, operator, prescriber and the other fields are
                                // not listed here and keep their values.
                                e.EntityView.WithdrawalPeriod = null;
                                e.EntityView.ChineWithdrawalPeriod = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Vérifier la date d'utilisation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void TreatmentDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<T, SowSheetHealthTreatmentView<T>, DateTime?> e)
        {
            // A cleared date is accepted without loading preferences or running the date check.
            if (e.ProposedValue != null)
            {
                // Charge les paramètres d'utilisations
                BusinessResult<PreferenceSpecification> resultSpec = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                // On merge le résultat au résultat fourni à l'appel de cette règle.
                e.BusinessResult.Merge(resultSpec);
                // The date check runs only when the preference tolerances loaded. A failed load
                // adds only its own merged result.
                if (resultSpec.IsSuccess)
                {
                    // La règle CheckCurrentDate est appelée
                    // proposedValue : Date de l'acte sanitaire
                    // HealthTreatmentDateToleranceMax : Valeur du paramètre de délai maximum de saisie des actes sanitaires
                    // HealthTreatmentDateToleranceMaxWarning : Valeur du paramètre de délai maximum de saisie des actes sanitaires avec warning
                    // baseDate : non renseignée
                    BusinessResult result = CheckRule.CheckCurrentDate((DateTime)e.ProposedValue, resultSpec.Value.HealthTreatmentDateToleranceMax, resultSpec.Value.HealthTreatmentDateToleranceMaxWarning, null);
                    // On merge le résultat au résultat fourni à l'appel de cette règle.
                    e.BusinessResult.Merge(result);
                }
            }
        }

        #endregion
    }

}
