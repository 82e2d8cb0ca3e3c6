/*
 * Serializable cockpit summary holding dates, counters, criteria, charts, weekly work rows and one
 * last-input record per kind of entry. Only the properties marked DataMember are serialized. A new
 * instance starts with its three lists empty and every other reference null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    [DataContract]
    public class Cockpit
    {
        [DataMember]
        public DateTime? LastBreedingEventDate { get; set; }

        [DataMember]
        public Int32 DefaultCockpitChatId { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<CockpitCriterion> CockpitCriterias { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<CockpitChart> CockpitCharts { get; set; }

        /// <summary>
        /// These three plain Int32 delay counts default to 0 when unset, so a 0 cannot be told
        /// apart from a value that was never filled in.
        /// </summary>
        [DataMember]
        public Int32 InputDelayCoveringNumber { get; set; }

        [DataMember]
        public Int32 InputDelayFarrowingNumber { get; set; }

        [DataMember]
        public Int32 InputDelayWeaningNumber { get; set; }

        /// <summary>
        /// These CockpitLastInput references are never created here and stay null until they are
        /// assigned.
        /// </summary>
        [DataMember]
        public CockpitLastInput LastBreedingEntry { get; set; }

        [DataMember]
        public CockpitLastInput LastBreedingCovering { get; set; }

        [DataMember]
        public CockpitLastInput LastBreedingFarrowing { get; set; }

        [DataMember]
        public CockpitLastInput LastBreedingWeaning { get; set; }

        [DataMember]
        public CockpitLastInput LastBreedingOutput { get; set; }

        [DataMember]
        public CockpitLastInput LastMobileSync { get; set; }

        [DataMember]
        public CockpitLastInput LastBreederHealthTreatment { get; set; }

        [DataMember]
        public CockpitLastInput LastPigletHealthTreatment { get; set; }

        [DataMember]
        public CockpitLastInput LastTattooing { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<CockpitWeekWork> CockpitWeeksWorks { get; set; }

        /// <summary>
        /// DataContractSerializer does not run this constructor, so a deserialized instance gets
        /// its lists only from the payload.
        /// </summary>
        public Cockpit()
        {
            // Only the lists are initialized, so callers can add items right after construction
            // without null checks.
            CockpitCriterias = new List<CockpitCriterion>();
            CockpitCharts = new List<CockpitChart>();
            CockpitWeeksWorks = new List<CockpitWeekWork>();
        }
    }
}
