/*
 * Collects everything read from an import file into one serializable object, with one collection
 * per kind of record. Production units and transfers are kept as lists, and most other records sit
 * in dictionaries keyed by their own index types, alongside the errors found and two counters. The
 * constructor starts every collection empty, so code filling the object can add to any of them
 * without a null check. Every member carries DataMember, so all of them are included when the
 * object goes through DataContractSerializer.
 */
using System;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Structure permettant le transfert des données lue dans un fichier d'import et rangées par type d'objet
    /// </summary>
    [DataContract]
    public class ImportBreedingReadData
    {
        /// <summary>
        /// A list rather than a dictionary, so nothing prevents the same production unit from
        /// appearing twice if it is added twice.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<ImportBreedingProductionUnit> ProductionUnits { get; set; }

        /// <summary>
        /// Keyed by ImportBreedingFarmCodeIndex, as are covering types, culling causes, males,
        /// females, additional numbers and tattooings. A Dictionary holds one value per equal key,
        /// so Add throws on a repeat, while the indexer replaces the earlier value.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed> Breeds { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCoveringType> CoveringTypes { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCullingCause> CullingCauses { get; set; }

        /// <summary>
        /// Keyed by ImportBreedingCrossBreedIndex, whose equality checks only the production unit
        /// and the father and mother codes. Two crossings that differ only in child breed or
        /// tattooing settings therefore compete for one slot.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingCrossBreedIndex, ImportBreedingCrossBreed> CrossBreeds { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> Males { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale> Females { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingAdditionalNo> AdditionalNos { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> ProductionUnitBreeders { get; set; }

        /// <summary>
        /// The only dictionary keyed by a plain Guid rather than an index type, and its values are
        /// bare strings rather than a record type.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<Guid, string> BreederPresenceRanges { get; set; }

        /// <summary>
        /// Like ProductionUnits, a list with no uniqueness rule on its entries.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<ImportBreedingTransfer> Transfers { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingEventIndex, ImportBreedingEvent> Events { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingTattooing> Tattooings { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy> Genealogies { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingProductionUnitCodeIndex, ImportBreedingNursingRobot> NursingRobots { get; set; }

        /// <summary>
        /// Keyed by ImportBreedingArtificialWeaningsIndex, which compares EventDate by day only.
        /// For example, weanings for the same unit and robot at 08:00 and 17:00 on one day map to
        /// one key.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ImportBreedingArtificialWeaningsIndex, ImportBreedingArtificialWeaning> ArtificialWeanings { get; set; }

        /// <summary>
        /// Problems found while reading are gathered here. ImportBreedingReport holds a list of the
        /// same element type.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<ImportBreedingError> Errors { get; set; }

        /// <summary>
        /// Plain counters that the constructor does not touch, so they start at zero.
        /// </summary>
        [DataMember]
        public int BreederWithoutAdditionalNo { get; set; }

        [DataMember]
        public int TattooedWithoutAdditionalNo { get; set; }

        /// <summary>
        /// Constructeur par défaut obligatoire pour le WCF
        /// </summary>
        public ImportBreedingReadData()
        {
            // Every collection member is created here, so none is null after construction; the
            // order of these assignments does not matter.
            ProductionUnits = new List<ImportBreedingProductionUnit>();
            Breeds = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed>();
            CoveringTypes = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCoveringType>();
            CullingCauses = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCullingCause>();
            CrossBreeds = new Dictionary<ImportBreedingCrossBreedIndex, ImportBreedingCrossBreed>();
            Males = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale>();
            Females = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale>();
            AdditionalNos = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingAdditionalNo>();
            ProductionUnitBreeders = new Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder>();
            BreederPresenceRanges = new Dictionary<Guid, string>();
            Transfers = new List<ImportBreedingTransfer>();
            Events = new Dictionary<ImportBreedingEventIndex, ImportBreedingEvent>();
            Tattooings = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingTattooing>();
            Genealogies = new Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy>();
            NursingRobots = new Dictionary<ImportBreedingProductionUnitCodeIndex, ImportBreedingNursingRobot>();
            ArtificialWeanings = new Dictionary<ImportBreedingArtificialWeaningsIndex, ImportBreedingArtificialWeaning>();
            Errors = new List<ImportBreedingError>();
        }

    }
}
