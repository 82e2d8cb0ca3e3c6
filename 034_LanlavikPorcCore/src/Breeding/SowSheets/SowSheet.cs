using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Fiche de truie
    /// </summary>
    [DataContract]
    [KnownType(typeof(SowSheetBreedingEntry))]
    [KnownType(typeof(SowSheetBreedingHeat))]
    [KnownType(typeof(SowSheetBreedingCovering))]
    [KnownType(typeof(SowSheetBreedingUltrasonography))]
    [KnownType(typeof(SowSheetBreedingFarrowing))]
    [KnownType(typeof(SowSheetBreedingWeaning))]
    [KnownType(typeof(SowSheetBreedingAdoptiveWeaning))]
    [KnownType(typeof(SowSheetBreedingAbortion))]
    [KnownType(typeof(SowSheetBreedingOutput))]
    [KnownType(typeof(SowSheetBreedingTransferEntry))]
    [KnownType(typeof(SowSheetBreedingTransferOutput))]
    public class SowSheet
    {
        #region Propriétés
        /// <summary>
        /// L'identifiant de la fiche de truie
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// L'identité de l'élevage hébergeant la truie
        /// </summary>
        [DataMember]
        public SowSheetFarmIdentity FarmIdentity { get; set; }

        /// <summary>
        /// La liste des identités des unités de production par lesquelles la truie est passée
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<SowSheetProductionUnitIdentity> ProductionUnitIdentities { get; set; }

        /// <summary>
        /// La liste des évènements liés à la carrière de la truie
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<SowSheetBreedingEvent> BreedingEvents { get; set; }

        /// <summary>
        /// La liste des traitements appliqués à la truie
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<SowSheetBreederHealthTreatment> BreederHealthTreatments { get; set; }

        /// <summary>
        /// La liste des traitements appliqués à la portée de la truie
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<SowSheetPigletHealthTreatment> PigletHealthTreatments { get; set; }
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SowSheet()
        {
            // Every list starts empty so callers can add events and treatments without a null
            // check. DataContractSerializer does not run this constructor when it deserializes a
            // SowSheet. A list left out of the message therefore arrives as null on the receiving
            // side, not as an empty list.
            this.ProductionUnitIdentities = new List<SowSheetProductionUnitIdentity>();
            this.BreedingEvents = new List<SowSheetBreedingEvent>();
            // Sow treatments and litter treatments stay in separate lists. Both are filled
            // independently of BreedingEvents.
            this.BreederHealthTreatments = new List<SowSheetBreederHealthTreatment>();
            this.PigletHealthTreatments = new List<SowSheetPigletHealthTreatment>();
        }
        #endregion
    }
}
