/*
 * Describes the serialized shape of breeding preferences. BreedingPreference is the data-contract
 * root: it holds one farm-level input object, one limit object, and Guid-keyed dictionaries of
 * averages, production-unit inputs, target alerts and batch-management settings. The nested value
 * classes have only auto-properties and no logic. Each property is tagged with a Preference
 * attribute that names the matching Preference member. Values move in and out only through
 * property access and serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    /// With [DataContract] on the class, DataContractSerializer writes only the members marked
    /// [DataMember].
    /// </summary>
    [DataContract]
    public class BreedingPreference
    {
        /// <summary>
        /// The CA2227 suppression keeps a public setter so the whole dictionary can be replaced,
        /// for example by the serializer. A BreedingPreference created with new leaves every
        /// dictionary and object property null until it is set.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, PreferenceAverageValue> PreferenceAverageValues { get; set; }

        /// <summary>
        /// A single PreferenceLimit that is not keyed by Guid, unlike the dictionaries around it.
        /// </summary>
        [DataMember]
        public PreferenceLimit PreferenceLimit { get; set; }

        [DataMember]
        public PreferenceInputFarm PreferenceInputFarm { get; set; }

        /// <summary>
        /// Each Guid key holds one setting. Dictionary's Add throws on a repeated key, while the
        /// indexer overwrites the existing entry.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, PreferenceInputProductionUnit> PreferenceInputProductionUnits { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, PreferenceTargetAlert> PreferenceTargetAlerts { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, PreferenceBatchesManagement> PreferenceBatchesManagements { get; set; }
    }

    /// <summary>
    /// Every average is nullable, so a key can have some values set and others absent. Most are
    /// int?, but the two weaning intervals and the weaning weight are decimal? so they keep
    /// fractions.
    /// </summary>
    public class PreferenceAverageValue
    {
        [DataMember]
        [Preference(Preference.CoveringFarrowingAverageValue)]
        public int? CoveringFarrowingAverageValue { get; set; }

        [DataMember]
        [Preference(Preference.AverageAgeInTheEntry)]
        public int? AverageAgeInTheEntry { get; set; }

        [DataMember]
        [Preference(Preference.AverageAgeInTheWeaning)]
        public int? AverageAgeInTheWeaning { get; set; }

        [DataMember]
        [Preference(Preference.EntryCoveringIntervalAverageValue)]
        public int? EntryCoveringIntervalAverageValue { get; set; }
        [DataMember]
        [Preference(Preference.CoveringCoveringIntervalAverageValue)]
        public int? CoveringCoveringIntervalAverageValue { get; set; }
        [DataMember]
        [Preference(Preference.CoveringUltrasonIntervalAverageValue)]
        public int? CoveringUltrasonIntervalAverageValue { get; set; }
        [DataMember]
        [Preference(Preference.DoubtfulUltrasonUltrasonIntervalAverageValue)]
        public int? DoubtfulUltrasonUltrasonIntervalAverageValue { get; set; }
        [DataMember]
        [Preference(Preference.Weaning1stCoveringIntervalAverageValue)]
        public decimal? Weaning1stCoveringIntervalAverageValue { get; set; }
        [DataMember]
        [Preference(Preference.WeaningFertCoveringIntervalAverageValue)]
        public decimal? WeaningFertCoveringIntervalAverageValue { get; set; }
        [DataMember]
        [Preference(Preference.PregnancyDurationForEstimatedWFSICalculation)]
        public int? PregnancyDurationForEstimatedWFSICalculation { get; set; }
        [DataMember]
        [Preference(Preference.AverageWeightInTheWeaning)]
        public decimal? AverageWeightInTheWeaning { get; set; }
    }

    /// <summary>
    /// These switches are not nullable. An unset instance reads false for every flag and the zero
    /// value of IdentificationKind.
    /// </summary>
    public class PreferenceInputFarm
    {
        [DataMember]
        [Preference(Preference.IsInputAdditionalNo)]
        public bool IsInputAdditionalNo { get; set; }

        [DataMember]
        [Preference(Preference.IdentificationKind)]
        public IdentificationKind IdentificationKind { get; set; }

        [DataMember]
        [Preference(Preference.IsInputOriginNo)]
        public bool IsInputOriginNo { get; set; }

        [DataMember]
        [Preference(Preference.IsInputTransfer)]
        public bool IsInputTransfer { get; set; }

        [DataMember]
        [Preference(Preference.IsInputSpecificNo)]
        public bool IsInputSpecificNo { get; set; }
    }
}
