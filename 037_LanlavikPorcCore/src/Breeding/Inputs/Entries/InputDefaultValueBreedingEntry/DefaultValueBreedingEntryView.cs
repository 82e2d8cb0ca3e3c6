using System;
using System.CodeDom.Compiler;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using UIContext = Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputDefaultValueBreedingEntry {

    public class DefaultValueBreedingEntryView : EntityViewBase<DefaultValueBreedingEntry> {

        public static readonly ViewValueProperty<DefaultValueBreedingEntryView, int?> AdditionalNoYearProperty = new ViewValueProperty<DefaultValueBreedingEntryView, int?>("AdditionalNoYear", null, ViewPropertyOptions.AffectsValidation);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView> DefaultValueBreedingEntryViewInstance = new EntityInstanceProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Sex?> SexProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Sex?>("Sex");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?> BreedIdProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?>("BreedId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?> BirthDateProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?>("BirthDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?> EntryDateProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?>("EntryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?> DeliveryDateProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?>("DeliveryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?> BirthThirdIdProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?>("BirthThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?> OriginThirdIdProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?>("OriginThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, decimal?> WeightProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, decimal?>("Weight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string> VoucherNumberProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string>("VoucherNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string> InvoiceNumberProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string>("InvoiceNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string> AdditionalNoCountryCodeProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string>("AdditionalNoCountryCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string> AdditionalNoFirstFieldProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string>("AdditionalNoFirstField");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string> AdditionalNoSecondFieldProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string>("AdditionalNoSecondField");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, bool?> IsRegisterNoInAdditionalNoProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, bool?>("IsRegisterNoInAdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?> LocalizationIdProperty = new EntityValueProperty<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?>("LocalizationId");

        static DefaultValueBreedingEntryView() {
            DefaultValueBreedingEntryViewInstance.Initialized += DefaultValueBreedingEntryViewInstance_Initialized;
            DefaultValueBreedingEntryViewInstance.Validating += OnDefaultValueBreedingEntryViewInstance_Validating;
            BirthDateProperty.Changing += BirthDateProperty_Changing;
            BirthDateProperty.Changed += BirthDateProperty_Changed;
            EntryDateProperty.Changing += EntryDateProperty_Changing;
            DeliveryDateProperty.Changing += DeliveryDateProperty_Changing;
            BirthThirdIdProperty.Changed += BirthThirdIdProperty_Changed;
            AdditionalNoFirstFieldProperty.Changing += AdditionalNoFirstFieldProperty_Changing;
            AdditionalNoYearProperty.Changed += AdditionalNoYearProperty_Changed;
            AdditionalNoYearProperty.Changing += AdditionalNoYearProperty_Changing;
            IsRegisterNoInAdditionalNoProperty.Changed += IsRegisterNoInAdditionalNoProperty_Changed;

            InvoiceNumberProperty.MaxLength = 50;
            VoucherNumberProperty.MaxLength = 50;
            AdditionalNoYearProperty.MaxLength = 4;
        }

        /// <summary>
        /// Defined an access on the value of "AdditionalNoYear".
        /// </summary>
        public int? AdditionalNoYear {
            get { return GetValue(AdditionalNoYearProperty); }
            set { SetValue(AdditionalNoYearProperty, value); }
        }

        /// <summary>
        /// Defined the navigation context of the form.
        /// </summary>
        public Porc.Core.Company.Navigations.NavigationContext CurrentNavigationContext {
            get;
            set;
        }

        public DefaultValueBreedingEntryView() {

            // Manage the CharacterCasing
            AdditionalNoFirstFieldProperty.CharacterCasing = CharacterCasing.Upper;
            AdditionalNoSecondFieldProperty.CharacterCasing = CharacterCasing.Upper;

            if (UIContext.DefaultContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.FR) {
                AdditionalNoFirstFieldProperty.MaxLength = 5;
                AdditionalNoFirstFieldProperty.FilterChar = Common.Constants.AdditionalNoAuthorizedFilterChar;
                AdditionalNoFirstFieldProperty.FilterCharMode = FilterCharMode.ExceptChar;
            } else if (UIContext.DefaultContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.NL) {
                AdditionalNoFirstFieldProperty.MaxLength = 10;
                AdditionalNoSecondFieldProperty.MaxLength = 10;

                AdditionalNoFirstFieldProperty.FilterChar = Common.Constants.AdditionalNoAuthorizedFilterChar;
                AdditionalNoSecondFieldProperty.FilterChar = Common.Constants.AdditionalNoAuthorizedFilterChar;
                AdditionalNoFirstFieldProperty.FilterCharMode = FilterCharMode.ExceptChar;
                AdditionalNoSecondFieldProperty.FilterCharMode = FilterCharMode.ExceptChar;
            }
        }

        #region ValueSync and merge business result

        /// <summary>
        /// Initialize the AdditionalNoYear value from the AdditionalNoSecondField value
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private static void DefaultValueBreedingEntryViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView> e) {
            int additionalNoYear = 0;
            if (!string.IsNullOrEmpty(e.EntityView.AdditionalNoSecondField)) {
                if (int.TryParse(e.EntityView.AdditionalNoSecondField, out additionalNoYear)) {
                    e.EntityView.AdditionalNoYear = additionalNoYear;
                }
            }
        }

        /// <summary>
        /// Apply changes events to the selected BirthDate property
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private static void BirthDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?> e) {
            if (e.ProposedValue != null) {
                var businessResults = new BusinessResult();

                var result = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (result.IsSuccess) {
                    businessResults.Merge(result);

                    businessResults.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, result.Value.BirthDateToleranceMax, result.Value.BirthDateToleranceMaxWarning));
                }
                e.EntityView.CheckBusinessResult(businessResults);
            }
        }

        /// <summary>
        /// Apply changes events to the selected EntryDate property
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private static void EntryDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?> e) {
            if (e.ProposedValue != null) {
                var businessResults = new BusinessResult();

                var result = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (result.IsSuccess) {
                    businessResults.Merge(result);

                    businessResults.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, result.Value.EntryDateToleranceMax, result.Value.EntryDateToleranceMaxWarning));
                }
                e.EntityView.CheckBusinessResult(businessResults);
            }
        }

        /// <summary>
        /// Apply changes events to the selected DeliveryDate property
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private static void DeliveryDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?> e) {
            if (e.ProposedValue != null) {
                var businessResults = new BusinessResult();

                var result = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (result.IsSuccess) {
                    businessResults.Merge(result);

                    businessResults.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, result.Value.DeliveryDateToleranceMax, result.Value.DeliveryDateToleranceMaxWarning));
                }
                e.EntityView.CheckBusinessResult(businessResults);
            }
        }

        /// <summary>
        /// Apply changes events to the selected IsRegisterNoInAdditionalNo property
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private static void IsRegisterNoInAdditionalNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, bool?> e) {
            if (UIContext.DefaultContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.NL) {
                if (e.CurrentValue.HasValue) {
                    if (!e.CurrentValue.Value)
                        e.EntityView.AdditionalNoSecondField = string.Empty;
                }
            }
        }

        #endregion

        // The instance events take no lambda, so the validation goes through a static method that
        // calls it on the view that raised the event.
        private static void OnDefaultValueBreedingEntryViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView> e) {
            e.EntityView.DefaultValueBreedingEntryViewInstance_Validating(sender, e);
        }

        /// <summary>
        /// Call when validating the entity
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private void DefaultValueBreedingEntryViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView> e) {
            var businessResults = new BusinessResult();
            var inputProductionUnit = UIContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
            var limitPreference = UIContext.DefaultContext.PreferenceLimit;

            #region Birth and Entry date
            if (inputProductionUnit.IsInputBirthDate) {
                if (this.BirthDate.HasValue) {
                    if (this.EntryDate.HasValue) {

                        BusinessResult ageRule = null;
                        if (this.Sex.HasValue) {
                            ageRule = BreederRule.CheckAgeAtEvent(this.BirthDate.Value, Sex.Value, null, this.EntryDate.Value, Porc.Core.Breeding.BreedingEventKind.Entry, limitPreference);
                        } else {
                            ageRule = BreederRule.CheckAgeAtEvent(this.BirthDate.Value, Porc.Core.Breeding.Sex.Female, null, this.EntryDate.Value, Porc.Core.Breeding.BreedingEventKind.Entry, limitPreference);
                            ageRule.Merge(BreederRule.CheckAgeAtEvent(this.BirthDate.Value, Porc.Core.Breeding.Sex.Male, null, this.EntryDate.Value, Porc.Core.Breeding.BreedingEventKind.Entry, limitPreference));
                        }

                        businessResults.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => this.EntryDate, ageRule));
                    }
                }
            }
            #endregion

            #region Delivery date and Weight
            if (inputProductionUnit.IsInputDeliveryInformation) {
                var deliveryDateRule1 = BreedingEntryRule.CheckEntryDateDeliveryDate(this.EntryDate, this.DeliveryDate);
                businessResults.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => this.DeliveryDate, deliveryDateRule1));

                var deliveryDateRule2 = BreedingEntryRule.CheckDeliveryDate(this.DeliveryDate, this.VoucherNumber, (PreferenceInputProductionUnit)inputProductionUnit);
                businessResults.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => this.DeliveryDate, deliveryDateRule2));
            }

            if (inputProductionUnit.IsInputBreederWeight) {
                var weightRule = BreedingEntryRule.CheckEntryWeight(this.Weight, this.Sex, limitPreference);
                businessResults.Merge(POBusinessResultHelper.MergeViolationsOnProperty<decimal?>(() => this.Weight, weightRule));
            }

            #endregion

            #region additional no

            if (UIContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.FR) {
                //Check birthDate is ok relative to additional no year
                if (e.EntityView.UpdatingEntity.BirthDate.HasValue) {
                    if (e.EntityView.AdditionalNoYear.HasValue) {
                        if (e.EntityView.UpdatingEntity.BirthDate.Value.Year != e.EntityView.AdditionalNoYear) {
                            this.CheckBusinessError(() => e.EntityView.AdditionalNoYear, BusinessErrorKindsCore.BirthDateAndYearInvalid, "Core.Breeding.Inputs.Entries.InputDefaultValueBreedingEntryForm.BirthDateAndYearInvalid");
                        }
                    }
                }

                //FR site number
                if (!string.IsNullOrEmpty(e.EntityView.AdditionalNoFirstField)) {
                    if (Porc.Core.Thirds.POCountryHelper.GetCountryCode(e.EntityView.AdditionalNoCountryCode) == Resources.CountryCode.FR) {
                        if (!string.IsNullOrEmpty(e.EntityView.AdditionalNoFirstField)) {
                            var checkSiteNumberFRResult = Company.CompanyRule.CheckSiteNumberFR(e.EntityView.AdditionalNoFirstField);
                            businessResults.Merge(POBusinessResultHelper.MergeViolationsOnProperty<string>(() => e.EntityView.AdditionalNoFirstField, checkSiteNumberFRResult));
                        }
                    }
                }
            }
            #endregion

            e.EntityView.CheckBusinessResult(businessResults);
        }
        #region DependentSync

        /// <summary>
        /// Apply dependents events to the selected AdditionalNoYear property
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private static void AdditionalNoYearProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, int?> e) {
            // Update AdditionalNoSecondField value like AdditionalNoYear
            if (e.CurrentValue.HasValue) {
                e.EntityView.AdditionalNoSecondField = e.CurrentValue.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
            } else {
                e.EntityView.AdditionalNoSecondField = string.Empty;
            }
        }
        #endregion

        #region Validating events

        /// <summary>
        /// Apply validating events to the selected AdditionalNoFirstField property
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private static void AdditionalNoFirstFieldProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, string> e) {
            //Check country
            if (!string.IsNullOrEmpty(e.ProposedValue)) {
                if (Porc.Core.Thirds.POCountryHelper.GetCountryCode(e.EntityView.AdditionalNoCountryCode) == Resources.CountryCode.FR) {
                    if (UIContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.FR) {
                        if (!string.IsNullOrEmpty(e.ProposedValue)) {
                            e.EntityView.CheckBusinessResult(Porc.Core.Company.CompanyRule.CheckSiteNumberFR(e.ProposedValue));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rules the CheckDefaultValueAdditionalNoYear function and call the control CheckBusinessResult
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event args</param>
        private static void AdditionalNoYearProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, int?> e) {
            e.EntityView.CheckBusinessResult(BreederRule.CheckDefaultValueAdditionalNoYear(e.ProposedValue));
        }

        #endregion

        #region Clone value properties

        /// <summary>
        /// If value exists BirthDate value change, update the AdditionalNoYear value
        /// </summary>
        /// <param name="sender"> The sender</param>
        /// <param name="e">The event args</param>
        private static void BirthDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, DateTime?> e) {
            if (e.CurrentValue.HasValue && UIContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.FR) {
                e.EntityView.AdditionalNoYear = e.CurrentValue.Value.Year;
            }
        }

        /// <summary>
        /// Change the CountryCode and SiteNumber fields with the Third related
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private static void BirthThirdIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView, Guid?> e) {
            // Charger le tiers pour récupérer ses informations
            if (e.CurrentValue.HasValue && UIContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.FR) {
                var third = e.EntityView.Module.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).KeyToEntity(e.CurrentValue.Value);

                // Vérifier tiers
                if (third != null) {
                    // Récupérer les informations
                    e.EntityView.AdditionalNoCountryCode = third.Address.CountryCodeISO.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                    if (!string.IsNullOrEmpty(third.SiteNumber))
                        e.EntityView.AdditionalNoFirstField = third.SiteNumber.Substring(2);
                }
            }
        }

        #endregion

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Sex? Sex {
            get { return GetValue(SexProperty); }
            set { SetValue(SexProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedId {
            get { return GetValue(BreedIdProperty); }
            set { SetValue(BreedIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? BirthDate {
            get { return GetValue(BirthDateProperty); }
            set { SetValue(BirthDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDate {
            get { return GetValue(EntryDateProperty); }
            set { SetValue(EntryDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DeliveryDate {
            get { return GetValue(DeliveryDateProperty); }
            set { SetValue(DeliveryDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BirthThirdId {
            get { return GetValue(BirthThirdIdProperty); }
            set { SetValue(BirthThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? OriginThirdId {
            get { return GetValue(OriginThirdIdProperty); }
            set { SetValue(OriginThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Weight {
            get { return GetValue(WeightProperty); }
            set { SetValue(WeightProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VoucherNumber {
            get { return GetValue(VoucherNumberProperty); }
            set { SetValue(VoucherNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string InvoiceNumber {
            get { return GetValue(InvoiceNumberProperty); }
            set { SetValue(InvoiceNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNoCountryCode {
            get { return GetValue(AdditionalNoCountryCodeProperty); }
            set { SetValue(AdditionalNoCountryCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNoFirstField {
            get { return GetValue(AdditionalNoFirstFieldProperty); }
            set { SetValue(AdditionalNoFirstFieldProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNoSecondField {
            get { return GetValue(AdditionalNoSecondFieldProperty); }
            set { SetValue(AdditionalNoSecondFieldProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsRegisterNoInAdditionalNo {
            get { return GetValue(IsRegisterNoInAdditionalNoProperty); }
            set { SetValue(IsRegisterNoInAdditionalNoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId {
            get { return GetValue(LocalizationIdProperty); }
            set { SetValue(LocalizationIdProperty, value); }
        }
    }
}
