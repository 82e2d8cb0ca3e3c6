namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Représente un protocole sanitaire
    /// </summary>
    [DataContract]
    public class HealthProtocol
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="HealthProtocol"/>.
        /// </summary>
        public HealthProtocol()
        {
            // The lists start out empty rather than null, so code that uses a protocol built here
            // can add to or loop over them without a null check. A message that omits these
            // members still fills them through the deserializer, because DataContractSerializer
            // does not run this constructor.
            this.ProtocolVeterinaryProducts = new List<HealthProtocolVeterinaryProduct>();
            // The same applies here: an empty ParityList is not null. Whether an empty list means
            // "all parities" or "none" is decided by the code that reads it, not here.
            this.ParityList = new List<HealthProtocolParity>();
        }

        #endregion Constructeur

        #region Propriétés

        /// <summary>
        /// Assesseurs Id
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Assesseurs Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Assesseurs ShortName
        /// </summary>
        [DataMember]
        public string ShortName { get; set; }

        /// <summary>
        /// Assesseurs IsVaccine
        /// </summary>
        [DataMember]
        public bool IsVaccine { get; set; }

        /// <summary>
        /// Assesseurs HealthReasonId
        /// </summary>
        [DataMember]
        public Guid? HealthReasonId { get; set; }

        /// <summary>
        /// Assesseurs Population
        /// </summary>
        [DataMember]
        public HealthProtocolPopulation Population { get; set; }

        /// <summary>
        /// Assesseurs ParityList
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<HealthProtocolParity> ParityList { get; set; }

        /// <summary>
        /// Assesseurs TreatmentDay
        /// </summary>
        [DataMember]
        public HealthProtocolTreatmentDay? TreatmentDay { get; set; }

        /// <summary>
        /// Assesseurs IsBatchTreatment
        /// </summary>
        [DataMember]
        public bool IsBatchTreatment { get; set; }

        /// <summary>
        /// Assesseurs PrescriberThirdId
        /// </summary>
        [DataMember]
        public Guid? PrescriberThirdId { get; set; }

        /// <summary>
        /// Assesseurs PrescriptionNo
        /// </summary>
        [DataMember]
        public string PrescriptionNo { get; set; }

        /// <summary>
        /// Assesseurs Comment
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Assesseurs Visible
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Assesseurs SaveDate
        /// </summary>
        [DataMember]
        public DateTime SaveDate { get; set; }

        /// <summary>
        /// Gets ou sets ProtocolVeterinaryProducts
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<HealthProtocolVeterinaryProduct> ProtocolVeterinaryProducts { get; set; }
        #endregion Propriétés
    }
}
