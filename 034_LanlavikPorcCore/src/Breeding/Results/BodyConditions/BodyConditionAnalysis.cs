/*
 * Holds the output of a body condition analysis as six lists: four lists of graphs and two lists
 * of summaries. They are grouped by view: distribution, by parity, performance and evolution for
 * the graphs, and classes and evolution for the summaries. The type only carries data, and every
 * list is a data member.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    [DataContract]
    public class BodyConditionAnalysis
    {
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionGraph> DistributionGraphs { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionGraph> ByParityGraphs { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionGraph> PerformanceGraphs { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionGraph> EvolutionGraphs { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionSummary> ClassesSummary { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BodyConditionSummary> EvolutionSummary { get; set; }

        /// <summary>
        /// Every list starts empty, so code that builds an analysis can call Add straight away
        /// without null checks. The data contract serializer does not run this constructor when it
        /// deserializes, so a list missing from the payload comes back null rather than empty.
        /// </summary>
        public BodyConditionAnalysis()
        {
            this.DistributionGraphs = new List<BodyConditionGraph>();
            this.ByParityGraphs = new List<BodyConditionGraph>();
            this.PerformanceGraphs = new List<BodyConditionGraph>();
            this.EvolutionGraphs = new List<BodyConditionGraph>();
            this.ClassesSummary = new List<BodyConditionSummary>();
            this.EvolutionSummary = new List<BodyConditionSummary>();
        }
    }
}
