using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile
{
    using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;
    using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic;
    using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health;

    /// <summary>
    /// Production Unit Data Mobile compound, based on tables and data of the embedded applications.
    /// </summary>
    public class MobileProductionUnitData
    {
        /// <summary>
        /// Getter / Setter of the Version of the SA or PP.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Getter / Setter of the Client Identifier.
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// Getter / Setter of the Domain Identifier.
        /// </summary>
        public int DomainId { get; set; }

        /// <summary>
        /// Getter / Setter of the data set label.
        /// </summary>
        public string DataSetLabel { get; set; }

        /// <summary>
        /// Getter / Setter of the username to use for connection.
        /// </summary>
        public string Logon { get; set; }

        /// <summary>
        /// Getter / Setter of the password to use for connection.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Getter / Setter of the synchronization date and time.
        /// </summary>
        public DateTime SynchronizationDateTime { get; set; }

        /// <summary>
        /// Getter / Setter of the production units list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileProductionUnit> ProductionUnits { get; set; }

        /// <summary>
        /// Getter / Setter of the livestocks list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileLivestock> Livestocks { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding events list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingEvent> BreedingEvents { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding covering list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingCovering> BreedingCoverings { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding covering boar list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingCoveringBoar> BreedingCoveringBoars { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding abortion list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingAbortion> BreedingAbortions { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding farrowing list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingFarrowing> BreedingFarrowings { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding weaning list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingWeaning> BreedingWeanings { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding adoptive weaning list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingAdoptiveWeaning> BreedingAdoptiveWeanings { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding output list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingOutput> BreedingOutputs { get; set; }
        
        /// <summary>
        /// Getter / Setter of the breeding event piglet mortality values list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingEventPigletMortalityValue> BreedingEventPigletMortalityValues { get; set; }

        /// <summary>
        /// Getter / Setter of the breeding event remark values list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingEventRemarkValue> BreedingEventRemarkValues { get; set; }

        /// <summary>
        /// Getter / Setter of the health treatments list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileBreedingHealthTreatment> BreedingHealthTreatments { get; set; }

        /// <summary>
        /// Constructor of the MobileProductionUnitData class.
        /// </summary>
        public MobileProductionUnitData()
        {
            // Every list starts empty rather than null, so code that reads a freshly built
            // instance can enumerate or add without null checks. Because the setters are public,
            // any list can still be replaced later, including with null.
            ProductionUnits = new List<MobileProductionUnit>();
            Livestocks = new List<MobileLivestock>();
            // Farrowing, weaning, output and covering records refer to an event through
            // BreedingEventId. These lists are independent, so nothing here keeps them consistent
            // with BreedingEvents.
            BreedingEvents = new List<MobileBreedingEvent>();
            BreedingCoverings = new List<MobileBreedingCovering>();
            BreedingCoveringBoars = new List<MobileBreedingCoveringBoar>();
            BreedingAbortions = new List<MobileBreedingAbortion>();
            // Holds the same MobileBreedingFarrowing type the server sends in SendToMobile. Its
            // nullable counts (Mummified, Kept) may come back as null.
            BreedingFarrowings = new List<MobileBreedingFarrowing>();
            BreedingWeanings = new List<MobileBreedingWeaning>();
            BreedingAdoptiveWeanings = new List<MobileBreedingAdoptiveWeaning>();
            BreedingOutputs = new List<MobileBreedingOutput>();
            // Piglet mortality details and remark values are separate flat lists rather than being
            // nested under their event, so each entry must carry its own keys.
            BreedingEventPigletMortalityValues = new List<MobileBreedingEventPigletMortalityValue>();
            BreedingEventRemarkValues = new List<MobileBreedingEventRemarkValue>();
            BreedingHealthTreatments = new List<MobileBreedingHealthTreatment>();
            BreedingHealthTreatments = new List<MobileBreedingHealthTreatment>();
            // Tattooings and TattooingRemarkValues are declared after the constructor but are
            // still initialized here. Any list property added to this class needs a matching line
            // in this constructor, or it stays null on new instances.
            Tattooings = new List<MobileTattooing>();
            // Remark values point to a tattooing through TattooingId. MobileTattooing.Id is
            // nullable, so a remark can only be linked to a tattooing whose Id is set.
            TattooingRemarkValues = new List<MobileTattooingRemarkValue>();
        }

        /// <summary>
        /// Getter / Setter of the tattooing list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileTattooing> Tattooings { get; set; }

        /// <summary>
        /// Getter / Setter of the tattooing remark values list.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<MobileTattooingRemarkValue> TattooingRemarkValues { get; set; }
    }
}
