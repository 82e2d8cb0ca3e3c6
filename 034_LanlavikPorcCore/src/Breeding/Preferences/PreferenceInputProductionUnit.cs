/*
 * Holds a site's data-entry preferences as data contract members, each tagged with a Preference
 * attribute that names its preference key. Settings backed by enums are stored and serialized as
 * plain ints, and typed wrapper properties without DataMember convert them with
 * EnumHelper.GetValueOfEnum and GetNumericValue. Some pairs of flags share one stored value.
 * Stillborn and total born share a single bool, and male and female liveborn share one nullable
 * bool with three states. Because of this sharing, setting one property of a pair changes what its
 * partner returns.
 */
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    [DataContract]
    public class PreferenceInputProductionUnit
    {
        #region Provide too many birthrates
        /// <summary>
        /// Numeric backing value for RegisterNoCreationMode. This int, not the enum, is what gets
        /// serialized and linked to the preference key, so stored data keeps the number even if the
        /// enum's names change.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.RegisterNoCreationMode)]
        public int RegisterNoCreationModeValue { get; set; }
        /// <summary>
        /// Typed view over RegisterNoCreationModeValue with no storage of its own. It has no
        /// DataMember, so it is left out of serialization and always reflects the int.
        /// </summary>
        public RegisterNoCreationMode RegisterNoCreationMode
        {
            get { return EnumHelper.GetValueOfEnum<RegisterNoCreationMode>(RegisterNoCreationModeValue); }
            set { RegisterNoCreationModeValue = value.GetNumericValue(); }
        }

        /// <summary>
        /// Nullable, unlike most settings here, so a value that was never given stays separate from
        /// zero.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.RegisterNoLength)]
        public int? RegisterNoLength { get; set; }
        #endregion

        #region Birth date
        /// <summary>
        /// Shall we inputting birthdate ?
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputBirthDate)]
        public bool IsInputBirthDate { get; set; }
        #endregion

        #region Born at site (farm of birth)
        /// <summary>
        /// Shall we input StockFarmOfBirth ?
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputStockFarmOfBirth)]
        public bool IsInputStockFarmOfBirth { get; set; }
        #endregion

        #region Source farm
        /// <summary>
        /// Shall we input StockFarmOfOrigin ?
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputStockFarmOfOrigin)]
        public bool IsInputStockFarmOfOrigin { get; set; }

        #endregion

        #region Breed
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputBreed)]
        public bool IsInputBreed { get; set; }

        #endregion

        #region genealogy
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputGenealogy)]
        public bool IsInputGenealogy { get; set; }
        #endregion

        #region Full sow at entry
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputFullSowAtEntry)]
        public bool IsInputFullSowAtEntry { get; set; }
        #endregion

        #region Parity at entry
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputParityAtEntry)]
        public bool IsInputParityAtEntry { get; set; }
        #endregion

        #region Delivery info
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputDeliveryInformation)]
        public bool IsInputDeliveryInformation { get; set; }
        #endregion

        #region Localization in hall
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputLocalization)]
        public bool IsInputLocalization { get; set; }
        #endregion

        #region Sow group
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputSowGroup)]
        public bool IsInputSowGroup { get; set; }
        #endregion

        #region Entry weight
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputBreederWeight)]
        public bool IsInputBreederWeight { get; set; }
        #endregion

        #region Exit info
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputDepartureInformation)]
        public bool IsInputDepartureInformation { get; set; }
        #endregion

        #region Genetic Weaned
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputGeneticWeaned)]
        public bool IsInputGeneticWeaned { get; set; }
        #endregion

        #region Covering event input
        /// <summary>
        /// are we inputing Covering Events/Covering Event is a required element
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputCoveringEvent)]
        public bool IsInputCoveringEvent { get; set; } 
        #endregion
        #region Operator in Events
        /// <summary>
        /// are we inputing the operator of events
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputEventOperator)]
        public bool IsInputEventOperator { get; set; } 
        #endregion

        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsCoveringDateRecalculateFromFarrowingDate)]
        public bool IsCoveringDateRecalculateFromFarrowingDate { get; set; }
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputCoveringMoment)]
        public bool IsInputCoveringMoment { get; set; } 
        #region Heat management
        /// <summary>
        /// Is heat managing available in this site
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputHeatManaging)]
        public bool IsInputHeatManaging { get; set; } 
        #endregion

        #region Farrowing Borns

        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputMummified)]
        public bool IsInputMummified { get; set; }

        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputKept)]
        public bool IsInputKept { get; set; }

        /// <summary>
        /// The only stored value for both the stillborn flag and the total born flag.
        /// IsInputStillborn and IsInputTotalBorn both read and write this field.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputStillborn)]
        public bool IsInputStillbornValue { get; set; }

        /// <summary>
        /// Plain alias of IsInputStillbornValue, kept out of serialization so that only the backing
        /// value is stored.
        /// </summary>
        public bool IsInputStillborn
        {
            get { return IsInputStillbornValue; }
            set { IsInputStillbornValue = value; }
        }

        /// <summary>
        /// Always the inverse of the stillborn flag, so exactly one of the two is true at any time.
        /// For example, setting IsInputTotalBorn to true stores false, and IsInputStillborn then
        /// reads false.
        /// </summary>
        public bool IsInputTotalBorn
        {
            get { return !IsInputStillbornValue; }
            set { IsInputStillbornValue = !value; }
        }

        /// <summary>
        /// Encodes three states in one value. Null means neither male nor female liveborn is input,
        /// true means male and false means female. Because of this encoding, both flags can never
        /// be true together.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputMaleLiveborn)]
        public bool? IsInputMaleLivebornValue { get; set; }
        public bool IsInputMaleLiveborn
        {
            // A null stored value reads as false, meaning male liveborn is not input.
            get { return IsInputMaleLivebornValue != null ? IsInputMaleLivebornValue.Value : false; }
            set
            {
                // Setting true selects male, which also makes IsInputFemaleLiveborn read false.
                // Setting false keeps the value at false if female was already selected. Otherwise
                // it clears to null. For example, if the value is true (male) and false is
                // assigned, the female check fails, so the result is null.
                if (value)
                    IsInputMaleLivebornValue = true;
                else if (IsInputFemaleLiveborn)
                    IsInputMaleLivebornValue = false;
                else
                    IsInputMaleLivebornValue = null;
            }
        }

        public bool IsInputFemaleLiveborn
        {
            // True only when the stored value is exactly false. Null reads as false, the same as
            // for the male flag.
            get { return IsInputMaleLivebornValue != null ? !IsInputMaleLivebornValue.Value : false; }
            set
            {
                // Mirror of the male setter. Setting true stores false, which selects female and
                // clears male. Setting false keeps true if male is selected, and otherwise stores
                // null.
                if (value)
                    IsInputMaleLivebornValue = false;
                else if (IsInputMaleLiveborn)
                    IsInputMaleLivebornValue = true;
                else
                    IsInputMaleLivebornValue = null;
            }
        }

        /// <summary>
        /// Numeric backing value for AdoptedRemovedDeadInputMode. It follows the same
        /// int-plus-wrapper pattern as RegisterNoCreationModeValue.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.AdoptedRemovedDeadInputMode)]
        public int AdoptedRemovedDeadInputModeValue { get; set; }
        public AdoptedRemovedDeadInputMode AdoptedRemovedDeadInputMode
        {
            // Converts the stored int to the enum on every read, and the setter writes the enum's
            // number back. The typed view therefore never holds a separate copy of the value.
            get { return EnumHelper.GetValueOfEnum<AdoptedRemovedDeadInputMode>(AdoptedRemovedDeadInputModeValue); }
            set { AdoptedRemovedDeadInputModeValue = value.GetNumericValue(); }
        }

        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputLivebornWeight)]
        public bool IsInputLivebornWeight { get; set; }

        /// <summary>
        /// Nullable, unlike the other input flags, so this setting can also hold no value at all.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsInputDeadPiglets)]
        public bool? IsInputDeadPiglets { get; set; }

        #endregion

        #region Tattoo EarNotch
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.IsTattooingWithoutCrossBreed)]
        public bool IsTattooingWithoutCrossBreed { get; set; } 
        #endregion

        /// <summary>
        /// Form for tattooing wished
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.InputFormTattooings)]
        public PreferenceInputFormTattooingKind InputFormTattooings { get; set; }

    }
}
