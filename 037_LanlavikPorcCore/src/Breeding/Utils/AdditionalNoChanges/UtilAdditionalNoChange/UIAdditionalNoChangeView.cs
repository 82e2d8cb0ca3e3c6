/*
 * Backs a form for changing a breeder's additional number. The user names the breeder by its
 * register number or by its current additional number, then types a new target number. Static
 * handlers, attached once in the static constructor, react to user edits. The Changing handlers
 * look the breeder up through services, raise business errors, and store the found breeder in
 * SourceBreeder and whether it has a recorded entry source in IsPresent. The Changed handlers then
 * clear or refill the dependent fields, and the target check reads SourceBreeder and IsPresent, so
 * a source field must be set before the target.
 */
namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges.UtilAdditionalNoChange
{
    using Lanlavik.Data;
    using Lanlavik.Data.Query.Internal;
    using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel.Data.PostalAddress;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System.Collections.Generic;
    using BreederRule = Lanlavik.Porc.Core.Breeding.BreederRule;
    using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Windows.Data;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Progiciel.PostalAddress;
    using System;
    using Lanlavik.ComponentModel;
    using Lanlavik.Windows;
    using Lanlavik.ServiceModel;
    
    /// <summary>
    /// Displayable class of <see cref="UIAdditionalNoChange"/> entity.
    /// </summary>
    public class UIAdditionalNoChangeView : EntityViewBase<UIAdditionalNoChange>
    {
        /// <summary>
        /// Description of "UIAdditionalNoChangeView" EntityInstanceProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIAdditionalNoChange, UIAdditionalNoChangeView> UIAdditionalNoChangeViewInstance = new EntityInstanceProperty<UIAdditionalNoChange, UIAdditionalNoChangeView>();
        
        /// <summary>
        /// Description of "RegisterNo" EntityValueProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIAdditionalNoChange, UIAdditionalNoChangeView, string> RegisterNoProperty = new EntityValueProperty<UIAdditionalNoChange, UIAdditionalNoChangeView, string>("RegisterNo");
        
        /// <summary>
        /// Description of "AdditionalNoSource" EntityValueProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIAdditionalNoChange, UIAdditionalNoChangeView, string> AdditionalNoSourceProperty = new EntityValueProperty<UIAdditionalNoChange, UIAdditionalNoChangeView, string>("AdditionalNoSource");
        
        /// <summary>
        /// Description of "AdditionalNoTarget" EntityValueProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIAdditionalNoChange, UIAdditionalNoChangeView, string> AdditionalNoTargetProperty = new EntityValueProperty<UIAdditionalNoChange, UIAdditionalNoChangeView, string>("AdditionalNoTarget");
        
        /// <summary>
        /// Description of "ProductionUnitId" EntityValueProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIAdditionalNoChange, UIAdditionalNoChangeView, Nullable<System.Guid>> ProductionUnitIdProperty = new EntityValueProperty<UIAdditionalNoChange, UIAdditionalNoChangeView, Nullable<System.Guid>>("ProductionUnitId");
        
        /// <summary>
        /// Resolved from the module on every read, with no cached copy, so each lookup uses the
        /// farm and production unit ids of whatever navigation context the provider currently
        /// holds.
        /// </summary>
        private NavigationContext CurrentNavigationContext
        {
            get
            {
                return ((IObjectProvider)(this.Module)).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }
        
        /// <summary>
        /// Breeder source.
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.Breeder SourceBreeder
        {
            // Set only by the RegisterNo and AdditionalNoSource Changing handlers after a
            // successful lookup that passes the source check, and reset to null by the Changed
            // handlers when either field is emptied; while it is null the target handler checks
            // nothing.
            get;
            set;
        }
        
        /// <summary>
        /// True only when the selected breeder has a recorded entry source, which the Changing
        /// handlers have already required to be Supplier; false when no source is recorded or a
        /// source field is emptied. Its negation is passed to BreederRule.CheckAdditionalNo.
        /// </summary>
        public bool IsPresent
        {
            get;
            set;
        }
        
        /// <summary>
        /// Initializes static members of the <see cref="UIAdditionalNoChangeView" /> class.
        /// </summary>
        static UIAdditionalNoChangeView()
        {
            // The source and target additional numbers share the AdditionalNo input kind, while
            // the register number gets its own kind.
            POValuePropertyDescriptorHelper.SetInputProperty(RegisterNoProperty, POPropertyType.RegisterNo);
            POValuePropertyDescriptorHelper.SetInputProperty(AdditionalNoSourceProperty, POPropertyType.AdditionalNo);
            POValuePropertyDescriptorHelper.SetInputProperty(AdditionalNoTargetProperty, POPropertyType.AdditionalNo);

            // Changing handlers see the proposed value and do the lookups and error checks;
            // Changed handlers reset the related fields. The target has no Changed handler, so
            // editing it never clears another field.
            RegisterNoProperty.Changing += RegisterNoProperty_Changing;
            AdditionalNoSourceProperty.Changing += AdditionalNoSourceProperty_Changing;
            AdditionalNoTargetProperty.Changing += AdditionalNoTargetProperty_Changing;

            RegisterNoProperty.Changed += RegisterNoProperty_Changed;
            AdditionalNoSourceProperty.Changed += AdditionalNoSourceProperty_Changed;

            // Whole-view checks run at validation, on top of the per-field checks done while
            // typing.
            UIAdditionalNoChangeViewInstance.Validating += UIAdditionalNoChangeViewInstance_Validating;
        }

        /// <summary>
        /// Edits not flagged as User are ignored. Any user change to the source number makes a
        /// typed target stale, so the target is cleared; emptying the source also drops the
        /// selected breeder and its presence flag.
        /// </summary>
        private static void AdditionalNoSourceProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIAdditionalNoChange, UIAdditionalNoChangeView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.User)
            {
                e.EntityView.AdditionalNoTarget = string.Empty;

                // A non-empty source keeps the SourceBreeder that
                // AdditionalNoSourceProperty_Changing stored for this value.
                if (string.IsNullOrEmpty(e.CurrentValue))
                {
                    e.EntityView.SourceBreeder = null;
                    e.EntityView.IsPresent = false;
                }
            }
        }

        /// <summary>
        /// On a user edit of the register number the target is always cleared. An emptied register
        /// number also clears the source number and the selected breeder, while a non-empty one
        /// copies the breeder's current additional number into the source field.
        /// </summary>
        private static void RegisterNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIAdditionalNoChange, UIAdditionalNoChangeView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.User)
            {
                e.EntityView.AdditionalNoTarget = string.Empty;

                if (string.IsNullOrEmpty(e.CurrentValue))
                {
                    e.EntityView.AdditionalNoSource = string.Empty;
                    e.EntityView.SourceBreeder = null;
                    e.EntityView.IsPresent = false;
                }
                else
                {
                    // Relies on RegisterNoProperty_Changing having stored the breeder found for
                    // this register number. For example, a register number whose breeder carries
                    // additional number X fills AdditionalNoSource with X.
                    e.EntityView.AdditionalNoSource = e.EntityView.SourceBreeder.AdditionalNo;
                }
            }
        }

        /// <summary>
        /// Looks the breeder up by register number within the current production unit. Non-user
        /// edits and blank or whitespace input skip the lookup and leave SourceBreeder as it was. A
        /// missing breeder, or one whose recorded entry source is not Supplier, raises an error and
        /// returns without touching SourceBreeder or IsPresent.
        /// </summary>
        private static void RegisterNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIAdditionalNoChange, UIAdditionalNoChangeView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.User && !string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                BusinessResult<Lanlavik.Porc.Core.Breeding.Breeder> breederresult;

                // ProductionUnitId must have a value here, because reading Value on an empty
                // nullable throws InvalidOperationException.
                breederresult = ServiceProviderHelper<IBreederService>.Instance.LoadBreederRegisterNo(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, e.ProposedValue);

                if (e.EntityView.CheckBusinessResult(breederresult))
                {
                    if (breederresult.Value == null)
                    {
                        e.EntityView.CheckBusinessError(ErrorUtils.RegisterNoNotExist, "Core.Breeding.Utils.AdditionalNoChanges.Errors.RegisterNoNotExist");
                        return;
                    }

                    // Check registerNo source
                    BusinessResult<BreedingEntrySource?> bresult = ServiceProviderHelper<IBreedingEntryService>.Instance.LoadBreedingEntrySource(breederresult.Value.Id);
                    // Only a recorded source other than Supplier is rejected. A Supplier source
                    // passes with IsPresent true; no recorded source also passes, with IsPresent
                    // false.
                    if (bresult.IsSuccess && bresult.Value.HasValue && bresult.Value.Value != BreedingEntrySource.Supplier)
                    {
                        e.EntityView.CheckBusinessError(ErrorUtils.SourceInvalid, "Core.Breeding.Utils.AdditionalNoChanges.Errors.SourceInvalid");
                        return;
                    }

                    e.EntityView.SourceBreeder = breederresult.Value;
                    e.EntityView.IsPresent = bresult.Value.HasValue;
                }
            }
        }

        /// <summary>
        /// Follows the same steps as RegisterNoProperty_Changing, but looks the breeder up by
        /// additional number within the current farm. A failed lookup is not reported through
        /// CheckBusinessResult; it only skips the remaining steps.
        /// </summary>
        private static void AdditionalNoSourceProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIAdditionalNoChange, UIAdditionalNoChangeView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.User && !string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                BusinessResult<Lanlavik.Porc.Core.Breeding.Breeder> breederresult;

                // FarmId must have a value. This lookup is scoped to the farm, whereas the
                // register number lookup uses the production unit.
                breederresult = ServiceProviderHelper<IBreederService>.Instance.LoadBreeder(e.EntityView.CurrentNavigationContext.FarmId.Value, e.ProposedValue);

                if (breederresult.IsSuccess)
                {
                    if (breederresult.Value == null)
                    {
                        e.EntityView.CheckBusinessError(ErrorUtils.AdditionalNoNotExist, "Core.Breeding.Utils.AdditionalNoChanges.Errors.AdditionalNoNotExist");
                        return;
                    }

                    // Check registerNo source
                    BusinessResult<BreedingEntrySource?> bresult = ServiceProviderHelper<IBreedingEntryService>.Instance.LoadBreedingEntrySource(breederresult.Value.Id);
                    if (bresult.IsSuccess && bresult.Value.HasValue && bresult.Value.Value != BreedingEntrySource.Supplier)
                    {
                        e.EntityView.CheckBusinessError(ErrorUtils.SourceInvalid, "Core.Breeding.Utils.AdditionalNoChanges.Errors.SourceInvalid");
                        return;
                    }

                    e.EntityView.SourceBreeder = breederresult.Value;
                    e.EntityView.IsPresent = bresult.Value.HasValue;
                }
            }
        }

        /// <summary>
        /// Checks a typed target additional number against the farm's input preferences and the
        /// selected breeder's birth data. If those rules pass, it rejects the number when a breeder
        /// in the current farm already carries it. Nothing is checked when no breeder is selected
        /// or the country list cannot be loaded.
        /// </summary>
        private static void AdditionalNoTargetProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIAdditionalNoChange, UIAdditionalNoChangeView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.User && !string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                BusinessResult<List<Country>> countriesResult = new BusinessResult<List<Country>>();
                // The list of countries is loaded on every user edit of the target and handed to
                // the rule check.
                countriesResult = e.EntityView.Module.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);

                if (e.EntityView.SourceBreeder != null && e.EntityView.CheckBusinessResult(countriesResult))
                {
                    // The birth site number and country code stay empty when the breeder has no
                    // birth third or the third cannot be resolved; the rule check still receives
                    // the BirthThirdId as is.
                    string siteNumberBirth = "";
                    string countryCodeISO = "";
                    // No check runs until a breeder is selected through the register number or
                    // the source number; selecting one clears this number.
                    if (e.EntityView.SourceBreeder.BirthThirdId.HasValue)
                    {
                        Third thirdBirth = e.EntityView.Module.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).KeyToEntity(e.EntityView.SourceBreeder.BirthThirdId.Value);
                        if (thirdBirth != null)
                        {
                            siteNumberBirth = thirdBirth.SiteNumber;
                            countryCodeISO = thirdBirth.Address.CountryCodeISO;
                        }
                    }

                    // The format and consistency rules live in BreederRule.CheckAdditionalNo. It
                    // receives the farm's identification kind and additional-number input flag
                    // from the default preference context, today's date, the breeder's birth date
                    // and birth third data, and !IsPresent, which is true when the breeder has no
                    // recorded entry source.
                    if (e.EntityView.CheckBusinessResult(BreederRule.CheckAdditionalNo(
                        e.ProposedValue,
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind,
                        countriesResult.Value,
                        DateTime.Today,
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo,
                        e.EntityView.SourceBreeder.BirthDate,
                        e.EntityView.SourceBreeder.BirthThirdId,
                        siteNumberBirth,
                        countryCodeISO,
                        !e.EntityView.IsPresent)))
                    {
                        BusinessResult<Lanlavik.Porc.Core.Breeding.Breeder> breederresult;
                        // Reached only when the rule check passes. If any breeder in the farm
                        // already has the proposed number, it is taken and AdditionalNoExist is
                        // raised, for example when the user types a number that another breeder
                        // already uses.
                        breederresult = ServiceProviderHelper<IBreederService>.Instance.LoadBreeder(e.EntityView.CurrentNavigationContext.FarmId.Value, e.ProposedValue);

                        if (e.EntityView.CheckBusinessResult(breederresult) && breederresult.Value != null)
                        {
                            e.EntityView.CheckBusinessError(ErrorUtils.AdditionalNoExist, "Core.Breeding.Utils.AdditionalNoChanges.Errors.AdditionalNoExist");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Check before validating UIAdditionalNoChangeView.
        /// </summary>
        /// <param name="sender">The UIAdditionalNoChangeView validating.</param>
        /// <param name="e">Event argument to check.</param>
        private static void UIAdditionalNoChangeViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIAdditionalNoChange, UIAdditionalNoChangeView> e)
        {
            // The production unit is read from the navigation context, not from the view's
            // ProductionUnitId property. Each check below runs on its own, so one validation can
            // raise several errors.
            if (!e.EntityView.CurrentNavigationContext.ProductionUnitId.HasValue)
            {
                e.EntityView.CheckBusinessError(ErrorUtils.ProductionUnitEmpty, "Core.Breeding.Utils.AdditionalNoChanges.Errors.ProductionUnitEmpty");
            }

            // At least one of the register number or the source number must identify the breeder.
            if (string.IsNullOrWhiteSpace(e.EntityView.RegisterNo) && string.IsNullOrWhiteSpace(e.EntityView.AdditionalNoSource))
            {
                e.EntityView.CheckBusinessError(ErrorUtils.RegisterNoOrAdditionalNoSourceEmpty, "Core.Breeding.Utils.AdditionalNoChanges.Errors.RegisterNoOrAdditionalNoSourceEmpty");
            }

            // Once either field is filled, a target number is required. When both are empty, only
            // the previous error is raised.
            if (!string.IsNullOrWhiteSpace(e.EntityView.RegisterNo) || !string.IsNullOrWhiteSpace(e.EntityView.AdditionalNoSource))
            {
                if (string.IsNullOrWhiteSpace(e.EntityView.AdditionalNoTarget))
                {
                    e.EntityView.CheckBusinessError(ErrorUtils.AdditionalNoTargetEmpty, "Core.Breeding.Utils.AdditionalNoChanges.Errors.AdditionalNoTargetEmpty");
                }
            }
        }
        
        /// <summary>
        /// Value of "RegisterNo" property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                // Values are stored through the base view, keyed by the static descriptor that the
                // static constructor attaches handlers to.
                return this.GetValue(RegisterNoProperty);
            }
            set
            {
                this.SetValue(RegisterNoProperty, value);
            }
        }
        
        /// <summary>
        /// Value of "AdditionalNoSource" property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNoSource
        {
            get
            {
                // Read by the Validating handler, and assigned by RegisterNoProperty_Changed when
                // a register number is entered or cleared.
                return this.GetValue(AdditionalNoSourceProperty);
            }
            set
            {
                this.SetValue(AdditionalNoSourceProperty, value);
            }
        }
        
        /// <summary>
        /// Value of "AdditionalNoTarget" property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNoTarget
        {
            get
            {
                // Cleared by both Changed handlers after any user edit of a source field, so an
                // earlier target never outlives a change of breeder.
                return this.GetValue(AdditionalNoTargetProperty);
            }
            set
            {
                this.SetValue(AdditionalNoTargetProperty, value);
            }
        }
        
        /// <summary>
        /// Value of "ProductionUnitId" property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Guid> ProductionUnitId
        {
            get
            {
                // Backed by ProductionUnitIdProperty, which is declared with the other descriptors
                // but gets no input kind or handlers in the static constructor.
                return this.GetValue(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue(ProductionUnitIdProperty, value);
            }
        }
    }
}
