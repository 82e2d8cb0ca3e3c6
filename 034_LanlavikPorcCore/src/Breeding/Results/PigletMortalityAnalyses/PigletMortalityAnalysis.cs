/*
 * Gathers the inputs and outputs of a piglet mortality analysis: the filter, the age-group
 * preferences, five breakdowns as PigletMortalityAnalysisDetail lists, and a list of
 * PigletMortalityAnalysisResult. The constructor creates every list empty, so code building the
 * analysis can add to the lists at once. Filter and PigletGroupAgePreferences are not created and
 * stay null until assigned. Every member is a DataMember, so the whole object is serialized as one
 * unit.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    [DataContract]
    public class PigletMortalityAnalysis
    {
        [DataMember]
        public FilterPigletMortalityAnalysis Filter { get; set; }

        /// <summary>
        /// Holds the age bounds from PreferencePigletMortality; nothing in this class applies them
        /// to the lists below.
        /// </summary>
        [DataMember]
        public PreferencePigletMortality PigletGroupAgePreferences { get; set; }

        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PigletMortalityAnalysisDetail> PigletMortalityDistribution { get; set; }

        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PigletMortalityAnalysisDetail> PigletMortalityChange { get; set; }

        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PigletMortalityAnalysisDetail> PigletMortalityChangeLiveborn { get; set; }

        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PigletMortalityAnalysisDetail> PigletMortalityAgeDistribution { get; set; }

        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PigletMortalityAnalysisDetail> PigletMortalityParityDistribution { get; set; }

        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<PigletMortalityAnalysisResult> PigletMortalityAnalysisResults { get; set; }

        public PigletMortalityAnalysis()
        {
            PigletMortalityDistribution = new List<PigletMortalityAnalysisDetail>();
            PigletMortalityChange = new List<PigletMortalityAnalysisDetail>();
            PigletMortalityChangeLiveborn = new List<PigletMortalityAnalysisDetail>();
            PigletMortalityAgeDistribution = new List<PigletMortalityAnalysisDetail>();
            PigletMortalityParityDistribution = new List<PigletMortalityAnalysisDetail>();
            PigletMortalityAnalysisResults = new List<PigletMortalityAnalysisResult>();
        }
    }
}
