namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Collection des valeurs d'un concept animal, parc ou porcherie
    /// </summary>
    [DataContract]
    public class RemarkValues
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RemarkValues"/>.
        /// </summary>
        public RemarkValues()
        {
            // DataContractSerializer skips this constructor, so Values can be null after
            // deserialisation. With EmitDefaultValue = false, a null list is left out of the
            // message, while an empty list is still written. The short wire names "A", "B" and "C"
            // are part of the contract, and changing them breaks existing peers.
            this.Values = new List<RemarkValue>();
        }

        /// <summary>
        /// Type du concept
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Type du sous-concept
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Liste des valeurs
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<RemarkValue> Values { get; set; }
    }
}
