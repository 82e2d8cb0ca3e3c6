using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;

    /// <summary>
    /// Informations relatives à un individu
    /// </summary>
    [DataContract]
    public class HealthTreatmentBreeder
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="HealthTreatmentBreeder"/>.
        /// </summary>
        public HealthTreatmentBreeder()
        {
            // These defaults apply only when the object is built in code. Every member from "B"
            // onward uses EmitDefaultValue = false, and DataContractSerializer skips the
            // constructor when reading. A received instance can therefore have null
            // LactationPeriods, BreederRangePresence or SowsGroupIds, even though the value
            // documentation for SowsGroupIds says "or empty collection".
            this.LactationPeriods = new List<LactationPeriod>();
            // BreederRangePresence starts as an instance rather than null, so a sender always has
            // one to serialize. A receiver still gets null if the sender set it to null.
            this.BreederRangePresence = new BreederRangePresence();
            this.SowsGroupIds = new List<Guid>();
        }

        #endregion Constructeur

        /// <summary>
        /// Assesseurs Id
        /// </summary>
        [DataMember(Name = "A")]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Assesseurs AdditionalNo
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Assesseurs RegisterNo
        /// </summary>
        [DataMember(Name = "C")]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Assesseurs EarTagNo
        /// </summary>
        [DataMember(Name = "D")]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Assesseurs Sex
        /// </summary>
        [DataMember(Name = "E")]
        public Sex Sex { get; set; }

        /// <summary>
        /// Assesseurs EntryDate
        /// </summary>
        [DataMember(Name = "F")]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Assesseurs EntryParity
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public int? EntryParity { get; set; }

        /// <summary>
        /// Assesseurs OutputDate
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Assesseurs BreederRangePresence
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public BreederRangePresence BreederRangePresence { get; set; }

        /// <summary>
        /// Assesseurs OutputNature
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public BreedingEventNature? OutputNature { get; set; }

        /// <summary>
        /// Assesseurs HasCovering
        /// </summary>
        [DataMember(Name = "K", EmitDefaultValue = false)]
        public bool HasCovering { get; set; }

        /// <summary>
        /// Assesseurs PregnancyDuration
        /// </summary>
        [DataMember(Name = "K2", EmitDefaultValue = false)]
        public int? PregnancyDuration { get; set; }

        /// <summary>
        /// Assesseurs LastEventLastParityKind
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventLastParityKind { get; set; }

        /// <summary>
        /// Assesseurs LastEventLastParityNature
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventLastParityNature { get; set; }

        /// <summary>
        /// Assesseurs LastEventLastParityDate
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = false)]
        public DateTime? LastEventLastParityDate { get; set; }

        /// <summary>
        /// Assesseurs LastEventLastParityParity
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)]
        public int? LastEventLastParityParity { get; set; }

        /// <summary>
        /// Assesseurs LastEventLastParityBatchId
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public Guid? LastEventLastParityBatchId { get; set; }

        /// <summary>
        /// Assesseurs LactationPeriods
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<LactationPeriod> LactationPeriods { get; set; }

        /// <summary>
        /// The one-letter member names "A" to "X" plus "K2" shorten the serialized payload. Both
        /// ends match members by these names, so renaming or reusing a letter breaks the contract.
        /// A new member needs a new name that is not already taken.
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        public GiltStatus? GiltStatus { get; set; }

        /// <summary>
        /// Emplacement du major non dansla liste des emplacements(lot ou par bande)
        /// </summary>
        /// <value>Emplacement ou null</value>
        [DataMember(Name = "S", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        #region Informations Lot

        /// <summary>
        /// Cochee si a reformer
        /// </summary>
        [DataMember(Name = "T", EmitDefaultValue = false)]
        public bool ToCull { get; set; }

        /// <summary>
        /// Gets ou sets BreedId
        /// </summary>
        [DataMember(Name = "U", EmitDefaultValue = false)]
        public Guid? BreedId { get; set; }
        #endregion Informations Lot

        #region Information detail animal

        /// <summary>
        /// Gets ou sets SpecificNo
        /// </summary>
        [DataMember(Name = "V", EmitDefaultValue = false)]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Gets ou sets Nom
        /// </summary>
        [DataMember(Name = "W", EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Liste des parcs des truies
        /// </summary>
        /// <value>liste d'id de parcs ou collection vide</value>
        [DataMember(Name = "X", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }
        #endregion Information detail animal
    }
}
