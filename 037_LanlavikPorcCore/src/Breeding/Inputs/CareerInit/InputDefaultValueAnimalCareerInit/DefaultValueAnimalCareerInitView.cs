using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Breeding.Inputs.CareerInit;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit.InputDefaultValueAnimalCareerInit {
    /// <summary>Template Access UI : DefaultValueAnimalCareerInitView (Component generation type: ComponentActionTypes.InputDataGenerationList)</summary>

    public class DefaultValueAnimalCareerInitView : EntityViewBase<DefaultValueAnimalCareerInit>{
        #region "Properties Definition"
        /// <summary>
        /// Identify AdditionalNoYear property
        /// </summary>
        public static readonly ViewValueProperty<DefaultValueAnimalCareerInitView, System.Nullable<int>> AdditionalNoYearProperty = new ViewValueProperty<DefaultValueAnimalCareerInitView, System.Nullable<int>>("AdditionalNoYear");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView> DefaultValueAnimalCareerInitViewInstance = new EntityInstanceProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.Guid>>("BreedId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>>("BirthDate");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>>("EntryDate");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.Guid>> BirthThirdIdProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.Guid>>("BirthThirdId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.Guid>> CoveringTypeIdProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.Guid>>("CoveringTypeId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<int>> LivebornNumberProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<int>>("LivebornNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, string> AdditionalNoCountryCodeProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, string>("AdditionalNoCountryCode");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, string> AdditionalNoFirstFieldProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, string>("AdditionalNoFirstField");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, string> AdditionalNoSecondFieldProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, string>("AdditionalNoSecondField");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>> IsRegisterNoInAdditionalNoProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>>("IsRegisterNoInAdditionalNo");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>> IsInputFarrowingDateProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>>("IsInputFarrowingDate");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>> IsInputStillbornNumberProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>>("IsInputStillbornNumber");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>> IsInputWeaningDateProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>>("IsInputWeaningDate");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, Lanlavik.Porc.Core.Breeding.Preferences.AdoptedRemovedDeadInputMode> AdoptedRemovedDeadInputModeProperty = new EntityValueProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, Lanlavik.Porc.Core.Breeding.Preferences.AdoptedRemovedDeadInputMode>("AdoptedRemovedDeadInputMode");

        #endregion

        #region "Initialize View"

        static DefaultValueAnimalCareerInitView() {
            Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<int>>(LivebornNumberProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);

            DefaultValueAnimalCareerInitViewInstance.Initialized += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView>>(DefaultValueAnimalCareerInitViewInstance_Initialized);
            DefaultValueAnimalCareerInitViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView>>(DefaultValueAnimalCareerInitViewInstance_Validating);
            LookupAdoptedRemovedDeadInputModeModule.LookupEvents[AdoptedRemovedDeadInputModeProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Preferences.AdoptedRemovedDeadInputModeParams>>(AdoptedRemovedDeadInputModeLookup_Initialize);
            BirthDateProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>>>(BirthDateProperty_Changing);
            EntryDateProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>>>(EntryDateProperty_Changing);
            AdditionalNoYearProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<int>>>(AdditionalNoYearProperty_Changing);
            BirthDateProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>>>(BirthDateProperty_Changed);
            EntryDateProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>>>(EntryDateProperty_Changed);
            BirthThirdIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.Guid>>>(BirthThirdIdProperty_Changed);
            AdditionalNoFirstFieldProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, string>>(AdditionalNoFirstFieldProperty_Changing);
            AdditionalNoYearProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<int>>>(AdditionalNoYearProperty_Changed);
            IsInputFarrowingDateProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>>>(IsInputFarrowingDateProperty_Changed);
            IsRegisterNoInAdditionalNoProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>>>(IsRegisterNoInAdditionalNoProperty_Changed);
            IsInputWeaningDateProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>>>(IsInputWeaningDateProperty_Changed);
        }

        public DefaultValueAnimalCareerInitView() {
            
            AdditionalNoFirstFieldProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
            AdditionalNoSecondFieldProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;

            if (UIContextBase<BreedingPreferenceContext>.DefaultContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.France) {
                AdditionalNoFirstFieldProperty.MaxLength = 5;
                AdditionalNoFirstFieldProperty.FilterChar = Constants.AdditionalNoAuthorizedFilterChar;
                AdditionalNoFirstFieldProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.RemoveInvalid;
            } else if (UIContextBase<BreedingPreferenceContext>.DefaultContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.EuropeumIdentification) {
                AdditionalNoFirstFieldProperty.MaxLength = 10;
                AdditionalNoSecondFieldProperty.MaxLength = 10;
                AdditionalNoFirstFieldProperty.FilterChar = Constants.AdditionalNoAuthorizedFilterChar;
                AdditionalNoSecondFieldProperty.FilterChar = Constants.AdditionalNoAuthorizedFilterChar;
                AdditionalNoFirstFieldProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.RemoveInvalid;
                AdditionalNoSecondFieldProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.RemoveInvalid;
            }
        }
        private static void DefaultValueAnimalCareerInitViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView> e) {
            int value = 0;
            if (!string.IsNullOrEmpty(e.EntityView.AdditionalNoSecondField) && Int32.TryParse(e.EntityView.AdditionalNoSecondField, out value)) {

                e.EntityView.AdditionalNoYear = value;
            }
        }

        private static void AdoptedRemovedDeadInputModeLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Preferences.AdoptedRemovedDeadInputModeParams> e) {
            e.Params.IsInputAllVisible = false;
        }

        private static void DefaultValueAnimalCareerInitViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView> e) {
            BusinessResult result = new BusinessResult();

            var prefLimit = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit;
            if (e.EntityView.BirthDate != null && e.EntityView.EntryDate != null) {
                BusinessResult entryAgeCheck = BreederRule.CheckAgeAtEvent(e.EntityView.BirthDate.Value, Sex.Female, null, e.EntityView.EntryDate.Value, BreedingEventKind.CareerInit, prefLimit);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.EntryDate, entryAgeCheck));
            }
            if (UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.France) {
                if (e.EntityView.UpdatingEntity.BirthDate != null) { 
                    if (e.EntityView.AdditionalNoYear != null && e.EntityView.UpdatingEntity.BirthDate.Value.Year != e.EntityView.AdditionalNoYear) {
                        e.EntityView.CheckBusinessError(() => e.EntityView.AdditionalNoYear, BusinessErrorKindsCore.BirthDateAndYearInvalid, "Core.Breeding.Inputs.Entries.InputDefaultValueBreedingEntryForm.BirthDateAndYearInvalid");
                    }
                }
                if (!string.IsNullOrEmpty(e.EntityView.AdditionalNoFirstField) && Lanlavik.Porc.Core.Thirds.POCountryHelper.GetCountryCode(e.EntityView.AdditionalNoCountryCode) == Lanlavik.Resources.CountryCode.France && !string.IsNullOrEmpty(e.EntityView.AdditionalNoFirstField)) {
                    BusinessResult siteNumberResult = Lanlavik.Porc.Core.Company.CompanyRule.CheckSiteNumberFR(e.EntityView.AdditionalNoFirstField);
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.AdditionalNoFirstField, siteNumberResult));
                }
            }
            e.EntityView.CheckBusinessResult(result);
        }

        #region Property's Changing/Changed Events
        private static void BirthDateProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>> e) {
            if (e.ProposedValue.HasValue) {
                e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckBirthDate(e.ProposedValue.Value, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.BreederEntryAgeMin.GetValueOrDefault(), DateTime.Today));
            }
         
        }

        private static void EntryDateProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>> e) {
            if (e.ProposedValue.HasValue) {
                e.EntityView.CheckBusinessResult(AnimalCareerInitRule.CheckEntryDateLowerThanToday(e.ProposedValue, DateTime.Today));
            }
         
        }

        private static void AdditionalNoFirstFieldProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, string> e) {
            if (!string.IsNullOrEmpty(e.ProposedValue) && Lanlavik.Porc.Core.Thirds.POCountryHelper.GetCountryCode(e.EntityView.AdditionalNoCountryCode) == Lanlavik.Resources.CountryCode.France 
                    && UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.France) {
                if (!string.IsNullOrEmpty(e.ProposedValue)) {
                    e.EntityView.CheckBusinessResult(Lanlavik.Porc.Core.Company.CompanyRule.CheckSiteNumberFR(e.ProposedValue));
                }
            }
        }

        private static void AdditionalNoYearProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<int>> e) {
            e.EntityView.CheckBusinessResult(BreederRule.CheckDefaultValueAdditionalNoYear(e.ProposedValue));
        }

        private static void BirthDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>> e) {
            if (e.CurrentValue.HasValue) {
                if (e.EntityView.EntryDate.HasValue == false) {
                    PreferenceAverageValue pav = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value);
                    if (pav != null) {
                        if (pav.AverageAgeInTheEntry != null) {
                            DateTime entryd = e.CurrentValue.Value.AddDays(pav.AverageAgeInTheEntry.Value);
                            e.EntityView.EntryDate = entryd.IsGreaterThan(DateTime.Today) ? DateTime.Today : entryd;
                        }
                    }
                }
            }
            if (e.CurrentValue.HasValue && UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.France) {
                e.EntityView.AdditionalNoYear = e.CurrentValue.Value.Year;
            }
        }

        private static void EntryDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.DateTime>> e) {
            if (e.CurrentValue.HasValue) {
                if (e.EntityView.BirthDate.HasValue == false) {
                    PreferenceAverageValue pav = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value);
                    if (pav != null) {
                        if (pav.AverageAgeInTheEntry != null) {
                            e.EntityView.BirthDate = e.CurrentValue.Value.AddDays(-pav.AverageAgeInTheEntry.Value);
                        }
                    }

                }
            }
        }

        private static void BirthThirdIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<System.Guid>> e) {
            if (e.CurrentValue.HasValue && UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.France) {
                var th = e.EntityView.Module.InstanceFor<Lanlavik.Porc.Core.Thirds.ThirdDataProvider>().KeyToEntity(e.CurrentValue.Value);
                if (th != null) {
                    e.EntityView.AdditionalNoCountryCode = th.Address.CountryCodeISO.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                    if (!string.IsNullOrEmpty(th.SiteNumber)) {
                        e.EntityView.AdditionalNoFirstField = th.SiteNumber.Substring(2);
                    }
                }
            }
        }

        private static void IsInputFarrowingDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>> e) {
            if (e.CurrentValue != null) {
                if (e.CurrentValue.Value == false) {
                    e.EntityView.IsInputStillbornNumber = false;
                    e.EntityView.IsInputWeaningDate = false;
                }
            }
        }

        private static void AdditionalNoYearProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<int>> e) {
            e.EntityView.BeginEdit();

            if (e.CurrentValue.HasValue) {
                e.EntityView.AdditionalNoSecondField = e.CurrentValue.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
            } else {
                e.EntityView.AdditionalNoSecondField = string.Empty;
            }
        }

        private static void IsInputWeaningDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>> e) {
            if (e.CurrentValue != null) {
                if (e.CurrentValue.Value == true) {
                    if ((e.EntityView.IsInputFarrowingDate != null) == false || e.EntityView.IsInputFarrowingDate.Value == false) {
                        e.EntityView.IsInputFarrowingDate = true;
                    }
                }
            }
        }

        private static void IsRegisterNoInAdditionalNoProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DefaultValueAnimalCareerInit, DefaultValueAnimalCareerInitView, System.Nullable<bool>> e) {
            if (UIContextBase<BreedingPreferenceContext>.DefaultContext.BreedingPreference.PreferenceInputFarm.IdentificationKind == IdentificationKind.EuropeumIdentification) {
                if (e.CurrentValue != null) {
                    if (e.CurrentValue.Value == false) {
                        e.EntityView.AdditionalNoSecondField = string.Empty;
                    }
                }
            }
        }

        #endregion

		#endregion
        #region "Dependencies"
		/// <summary>
        /// Identify AdoptedRemovedDeadInputModeToolTip property
        /// </summary>
        [Lanlavik.Data.DependOn("AdoptedRemovedDeadInputMode")]
        public string AdoptedRemovedDeadInputModeToolTip {
            get {
                return PreferenceInputProductionUnitRule.GetAdoptedRemovedDeadInputModeLongString(this.AdoptedRemovedDeadInputMode);
            }
        }
        #endregion

        #region "Accessors"
		#region Non Mapped Entity's Property

        #region Non Mapped Entity's Property CRUD

		public PreferenceAverageValue PreferenceAverageValue {
			get {
				return Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value);
			}
		} 
		#endregion

        #region Non Mapped Entity's Property Initialization

		public NavigationContext CurrentNavigationContext { get; set; } 
		#endregion

		#endregion

        #region "Properties"
#region AdditionalNoYear
		public System.Nullable<int> AdditionalNoYear {
			get { return GetValue<System.Nullable<int>>(AdditionalNoYearProperty); }
			set {  SetValue<System.Nullable<int>>(AdditionalNoYearProperty, value); }
		}
		#endregion

		#region BreedId
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BreedId {
			get { return GetValue<System.Nullable<System.Guid>>(BreedIdProperty); }
			set {  SetValue<System.Nullable<System.Guid>>(BreedIdProperty, value); }
		}
		#endregion

		#region BirthDate
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> BirthDate {
			get { return GetValue<System.Nullable<System.DateTime>>(BirthDateProperty); }
			set {  SetValue<System.Nullable<System.DateTime>>(BirthDateProperty, value); }
		}
		#endregion

		#region EntryDate
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EntryDate {
			get { return GetValue<System.Nullable<System.DateTime>>(EntryDateProperty); }
			set {  SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value); }
		}
		#endregion

		#region BirthThirdId
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BirthThirdId {
			get { return GetValue<System.Nullable<System.Guid>>(BirthThirdIdProperty); }
			set {  SetValue<System.Nullable<System.Guid>>(BirthThirdIdProperty, value); }
		}
		#endregion

		#region CoveringTypeId
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> CoveringTypeId {
			get { return GetValue<System.Nullable<System.Guid>>(CoveringTypeIdProperty); }
			set {  SetValue<System.Nullable<System.Guid>>(CoveringTypeIdProperty, value); }
		}
		#endregion

		#region LivebornNumber
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> LivebornNumber {
			get { return GetValue<System.Nullable<int>>(LivebornNumberProperty); }
			set {  SetValue<System.Nullable<int>>(LivebornNumberProperty, value); }
		}
		#endregion

		#region AdditionalNoCountryCode
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNoCountryCode {
			get { return GetValue<string>(AdditionalNoCountryCodeProperty); }
			set {  SetValue<string>(AdditionalNoCountryCodeProperty, value); }
		}
		#endregion

		#region AdditionalNoFirstField
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNoFirstField {
			get { return GetValue<string>(AdditionalNoFirstFieldProperty); }
			set {  SetValue<string>(AdditionalNoFirstFieldProperty, value); }
		}
		#endregion

		#region AdditionalNoSecondField
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNoSecondField {
			get { return GetValue<string>(AdditionalNoSecondFieldProperty); }
			set {  SetValue<string>(AdditionalNoSecondFieldProperty, value); }
		}
		#endregion

		#region IsRegisterNoInAdditionalNo
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> IsRegisterNoInAdditionalNo {
			get { return GetValue<System.Nullable<bool>>(IsRegisterNoInAdditionalNoProperty); }
			set {  SetValue<System.Nullable<bool>>(IsRegisterNoInAdditionalNoProperty, value); }
		}
		#endregion

		#region IsInputFarrowingDate
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> IsInputFarrowingDate {
			get { return GetValue<System.Nullable<bool>>(IsInputFarrowingDateProperty); }
			set {  SetValue<System.Nullable<bool>>(IsInputFarrowingDateProperty, value); }
		}
		#endregion

		#region IsInputStillbornNumber
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> IsInputStillbornNumber {
			get { return GetValue<System.Nullable<bool>>(IsInputStillbornNumberProperty); }
			set {  SetValue<System.Nullable<bool>>(IsInputStillbornNumberProperty, value); }
		}
		#endregion

		#region IsInputWeaningDate
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> IsInputWeaningDate {
			get { return GetValue<System.Nullable<bool>>(IsInputWeaningDateProperty); }
			set {  SetValue<System.Nullable<bool>>(IsInputWeaningDateProperty, value); }
		}
		#endregion

		#region AdoptedRemovedDeadInputMode
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.Preferences.AdoptedRemovedDeadInputMode AdoptedRemovedDeadInputMode {
			get { return GetValue<Lanlavik.Porc.Core.Breeding.Preferences.AdoptedRemovedDeadInputMode>(AdoptedRemovedDeadInputModeProperty); }
			set {  SetValue<Lanlavik.Porc.Core.Breeding.Preferences.AdoptedRemovedDeadInputMode>(AdoptedRemovedDeadInputModeProperty, value); }
		}
		#endregion

		#endregion

		#endregion
    }
}
