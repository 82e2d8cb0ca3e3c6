using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    /// Per-site limits and warning thresholds used when breeding events are entered. Most of them
    /// are nullable, and null means the limit is not set. Intervals and ages are in days. Warning
    /// variants flag a value for checking, unlike the plain min/max.
    /// </summary>
    [DataContract]
    public class PreferenceLimit
    {
        #region Ultrason checking days interval (min and max)
        /// <summary>
        /// Days from covering to ultrasound check. With a min of 20 and a max of 40, a check on day
        /// 30 after covering falls inside the range.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringUltrasonIntervalMin)]
        public int? CoveringUltrasonIntervalMin { get; set; }

        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringUltrasonIntervalMax)]
        public int? CoveringUltrasonIntervalMax { get; set; }
        #endregion
        #region Days interval between abortion and a new parity
        /// <summary>
        /// Minimum days from an abortion before a new parity may start.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringAbortionNewParityIntervalMin)]
        public int? CoveringAbortionNewParityIntervalMin { get; set; }
        #endregion
        #region Days interval between abortion to adopt a litter and another covering
        /// <summary>
        /// Minimum days from an abortion, for a sow adopting a litter, before another covering.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringAbortionForAdoptionIntervalMin)]
        public int? CoveringAbortionForAdoptionIntervalMin { get; set; }
        #endregion

        #region Days interval between covering and farrowing (min, max and warnings)
        /// <summary>
        /// Minimum days between covering and farrowing
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringFarrowingIntervalMin)]
        public int? CoveringFarrowingIntervalMin { get; set; }
        /// <summary>
        /// Maximum days between covering and farrowing
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringFarrowingIntervalMax)]
        public int? CoveringFarrowingIntervalMax { get; set; }
        /// <summary>
        /// Minimum days between covering and farrowing in warning mode
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringFarrowingIntervalMinWarning)]
        public int? CoveringFarrowingIntervalMinWarning { get; set; }
        /// <summary>
        /// Maximum days between covering and farrowing in warning mode
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringFarrowingIntervalMaxWarning)]
        public int? CoveringFarrowingIntervalMaxWarning { get; set; }
        #endregion

        #region Days interval between 2 coverings (max warning)
        ///<summary>
        /// Maximum days between 2 coverings in warning mode
        ///</summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BetweenTwoCoveringsIntervalMaxWarning)]
        public int? BetweenTwoCoveringsIntervalMaxWarning { get; set; }
        #endregion

        #region Days interval between Event covering and sow used for covering(max)
        ///<summary>
        /// Maximum days between covering event and sow used for covering
        ///</summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.EventCoveringIntervalMax)]
        public int? EventCoveringIntervalMax { get; set; }
        #endregion
        #region Days interval between 2 coverings (min max)
        /// <summary>
        /// Minimum days between 2 coverings
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BetweenTwoCoveringsIntervalMin)]
        public int? BetweenTwoCoveringsIntervalMin { get; set; }
        /// <summary>
        /// Maximum days between 2 coverings 
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BetweenTwoCoveringsIntervalMax)]
        public int? BetweenTwoCoveringsIntervalMax { get; set; }
        #endregion
        #region Days interval between 2 farrowings (min and max warnings)
        /// <summary>
        /// Minimum days between 2 farrowings
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BetweenTwoFarrowingsIntervalMin)]
        public int? BetweenTwoFarrowingsIntervalMin { get; set; }
        /// <summary>
        /// Maximum days between 2 farrowings in warning mode
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BetweenTwoFarrowingsIntervalMaxWarning)]
        public int? BetweenTwoFarrowingsIntervalMaxWarning { get; set; }
        #endregion

        #region Days interval between covering and Abortion(max)
        ///<summary>
        /// Maximum days between covering and Abortion
        ///</summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringAbortionIntervalMax)]
        public int? CoveringAbortionIntervalMax { get; set; }
        #endregion

        #region Number of days after covering for an uncertain farrowing
        /// <summary>
        /// Minimum days since covering sow is considered pregnant
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.NumberOfDaysToSowConsideredPregnantMin)]
        public int? NumberOfDaysToSowConsideredPregnantMin { get; set; }
        #endregion
        #region Lactation duration (max)
        ///<summary>
        /// Maximum lactation duration in days
        ///</summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.LactationDurationMax)]
        public int? LactationDurationMax { get; set; }
        #endregion
        #region Days interval between covering and Abortion(min)
        ///<summary>
        /// Minimum days between covering and Abortion (min)
        ///</summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringAbortionIntervalMin)]
        public int? CoveringAbortionIntervalMin { get; set; }
        #endregion

        #region Number of cycles (min and max)

        /// <summary>
        /// Warning in case of too many cycles
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CyclesMaxNumber)]
        public int? CyclesMaxNumber { get; set; }

        #endregion

        #region Farrowing (min-max)
        /// <summary>
        /// Maximum number of total born plus mummified
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.TotalBornAndMummifiedNumberMax)]
        public int? TotalBornAndMummifiedNumberMax { get; set; }

        #endregion

        #region Warnings (values to verify)

        #region Vivants
        /// <summary>
        /// maximum number of bornalive
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.LivebornNumberMaxWarning)]
        public int? LivebornNumberMaxWarning { get; set; }
        #endregion

        #region Mortnés

        /// <summary>
        /// Warning threshold for the stillborn count of a farrowing. Null means no warning is set.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.StillbornNumberMaxWarning)]
        public int? StillbornNumberMaxWarning { get; set; }
        #endregion

        #region Adopted or removed

        /// <summary>
        /// Maximum value of the number of litters (exchanged between sows) 
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.AdoptedOrRemovedNumberMax)]
        public int? AdoptedOrRemovedNumberMax { get; set; }

        #endregion

        #region Weaned

        /// <summary>
        /// Hard upper limit on the number weaned. WeanedByMaxNumberWarning below holds the separate
        /// warning threshold.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.WeanedByMaxNumber)]
        public int? WeanedByMaxNumber { get; set; }

        /// <summary>
        /// Warning threshold for the number weaned. It is kept separate from the hard limit above.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.WeanedByMaxNumberWarning)]
        public int? WeanedByMaxNumberWarning { get; set; }

        #endregion

        #endregion

        #region Tattooing Values
        /// <summary>
        /// Max number of coverings by parity
        ///</summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CoveringsByParityMaxNumber)]
        public int CoveringsByParityMaxNumber { get; set; }
        /// <summary>
        /// Minimum number of pairs of teats in tattooing
        ///</summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.TattooingTeatsNumberMin)]
        public int TattooingTeatsNumberMin { get; set; }
        /// <summary>
        /// Maximum number of pairs of teats in tattooing
        ///</summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.TattooingTeatsNumberMax)]
        public int TattooingTeatsNumberMax { get; set; } 
        #endregion

        #region Breeder
        /// <summary>
        /// Minimum age in days, when creating sow (or siren) for calculating entry date when birthdate is not given
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BreederEntryAgeMin)]
        public int? BreederEntryAgeMin { get; set; }
        /// <summary>
        /// Maximum age in days when a breeder is created, the counterpart of BreederEntryAgeMin.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BreederEntryAgeMax)]
        public int? BreederEntryAgeMax { get; set; }
        /// <summary>
        /// Minimum age in days, when creating gilt for calculating first covering date when entry date is not given
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.GiltFirstCoveringAgeMin)]
        public int? GiltFirstCoveringAgeMin { get; set; }

        /// <summary>
        /// Minimum age in days, when creating siren  for calculating first covering date when entry date is not given
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BoarFirstCoveringAgeMin)]
        public int? BoarFirstCoveringAgeMin { get; set; }

        /// <summary>
        /// Minimum age in days for first farrowing
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.FirstFarrowingAgeMin)]
        public int? FirstFarrowingAgeMin { get; set; }
        /// <summary>
        /// Maximum age in days for first farrowing
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.FirstFarrowingAgeMax)]
        public int? FirstFarrowingAgeMax { get; set; }
        #endregion
        #region Piglets
        /// <summary>
        /// Maximum age in days for Weaning
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.WeaningPigletsAgeMax)]
        public int? WeaningPigletsAgeMax { get; set; }
        #endregion
        #region Age for the field delivery
        /// <summary>
        /// Unlike most limits, this is a non-nullable int and is declared with the extra false
        /// argument to Preference. With no stored value it reads 0, not null, so 0 is
        /// indistinguishable from unset.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.DeliveryAgeMin, false)]
        public int DeliveryAgeMin { get; set; }
        /// <summary>
        /// Non-nullable like DeliveryAgeMin and declared with the same false argument. A missing
        /// value reads 0.
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.DeliveryAgeMax, false)]
        public int DeliveryAgeMax { get; set; }

        #endregion
        #region Weights
        /// <summary>
        /// Minimum weight for gilt at entry
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.GiltEntryWeightMin)]
        public int? GiltEntryWeightMin { get; set; }
        /// <summary>
        /// Maximum weight for gilt at entry
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.GiltEntryWeightMax)]
        public int? GiltEntryWeightMax { get; set; }
        /// <summary>
        /// Minimum weight for Boar at entry
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BoarEntryWeightMin)]
        public int? BoarEntryWeightMin { get; set; }
        /// <summary>
        /// Maximum weight for Boar at entry
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.BoarEntryWeightMax)]
        public int? BoarEntryWeightMax { get; set; }

        /// <summary>
        /// Minimum weight for weighing sow at culling
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CullSowWeightMin)]
        public int? CullSowWeightMin { get; set; }
        /// <summary>
        /// Maximum weight for weighing sow at culling
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CullSowWeightMax)]
        public int? CullSowWeightMax { get; set; }
        /// <summary>
        /// Minimum weight for weighing Boar at culling
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CullBoarWeightMin)]
        public int? CullBoarWeightMin { get; set; }
        /// <summary>
        /// Maximum weight for weighing Boar at culling
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.CullBoarWeightMax)]
        public int? CullBoarWeightMax { get; set; }

        /// <summary>
        /// Maximum weight for farrowing bornalive
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.LivebornWeightMax)]
        public decimal? LivebornWeightMax { get; set; }
        /// <summary>
        /// Minimum weight for farrowing bornalive only 
        /// for farrowing in warning mode
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.LivebornWeightMinWarning)]
        public decimal? LivebornWeightMinWarning { get; set; }
        /// <summary>
        /// Maximum weight for farrowing bornalive only 
        /// for farrowing in warning mode
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.LivebornWeightMaxWarning)]
        public decimal? LivebornWeightMaxWarning { get; set; }

        /// <summary>
        /// Maximum weight for weaned piglets
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.WeanedWeightMax)]
        public decimal? WeanedWeightMax { get; set; }
        /// <summary>
        /// Minimum weight for weaned piglets warning mode
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.WeanedWeightMinWarning)]
        public decimal? WeanedWeightMinWarning { get; set; }
        /// <summary>
        /// Maximum weight for weaned piglets warning mode
        /// </summary>
        [DataMember]
        [Preference(Lanlavik.Porc.Core.Common.Preference.WeanedWeightMaxWarning)]
        public decimal? WeanedWeightMaxWarning { get; set; }
        #endregion
    }
}
