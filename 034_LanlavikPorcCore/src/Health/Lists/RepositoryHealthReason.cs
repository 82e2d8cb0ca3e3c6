namespace Lanlavik.Porc.Core.Health.Lists
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Représente un motif (de traitement) provenant d'un référentiel sanitaires
    /// </summary>
    [DataContract]
    public class RepositoryHealthReason
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryHealthReason"/>.
        /// </summary>
        public RepositoryHealthReason()
        {
            // InnerLinks starts as an empty list for objects built in code. A deserialized
            // instance skips this constructor, so a message without InnerLinks can leave the list
            // null.
            this.InnerLinks = new List<RepositoryConceptEntityKey>();
        }

        #endregion Constructeur

        #region Propriétés

        /// <summary>
        /// Assesseurs Key
        /// </summary>
        [DataMember]
        [Key]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Assesseurs Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Assesseurs Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Assesseurs Comment
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Assesseurs HealthReasonFamilyId
        /// </summary>
        [DataMember]
        public RepositoryConceptEntityKey? HealthReasonFamilyId { get; set; }

        /// <summary>
        /// Assesseurs InnerLinks
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> InnerLinks { get; set; }

        #endregion Propriétés
    }
}
