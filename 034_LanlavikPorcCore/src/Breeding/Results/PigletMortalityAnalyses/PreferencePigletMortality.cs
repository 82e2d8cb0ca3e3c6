/*
 * Holds up to nine maximum ages, which PigletMortalityAnalysis carries as its piglet group age
 * preferences. MaxAgeGroup1 is a plain int, so it always has a value, 0 if unset. Groups 2 to 9
 * are nullable, so any of them can be left undefined.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    [DataContract]
    public class PreferencePigletMortality
    {
        /// <summary>
        /// DummyKey is marked as the key; nothing in this class reads or sets it.
        /// </summary>
        [DataMember]
        [Key]
        public int DummyKey { get; set; }

        [DataMember]
        public int MaxAgeGroup1 { get; set; }

        [DataMember]
        public int? MaxAgeGroup2 { get; set; }

        [DataMember]
        public int? MaxAgeGroup3 { get; set; }

        [DataMember]
        public int? MaxAgeGroup4 { get; set; }

        [DataMember]
        public int? MaxAgeGroup5 { get; set; }

        [DataMember]
        public int? MaxAgeGroup6 { get; set; }

        [DataMember]
        public int? MaxAgeGroup7 { get; set; }

        [DataMember]
        public int? MaxAgeGroup8 { get; set; }

        [DataMember]
        public int? MaxAgeGroup9 { get; set; }
    }
}
