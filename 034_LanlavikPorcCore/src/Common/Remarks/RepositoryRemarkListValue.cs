namespace Lanlavik.Porc.Core.Common.Remarks
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Représentation d'une valeur de la remarques de type liste d'un dépôt.
    /// </summary>
    [DataContract]
    public class RepositoryRemarkListValue
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryRemarkListValue"/>.
        /// </summary>
        public RepositoryRemarkListValue()
        {
            // RemarkKey starts as the default key value, so an unset link to the parent remark is
            // indistinguishable from the default key. Deserialised instances skip this constructor
            // and take the value from the message.
            this.RemarkKey = new RepositoryConceptEntityKey();
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de la valeur.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit la clé du dépôt de remarque.
        /// </summary>
        [DataMember]
        public RepositoryConceptEntityKey RemarkKey { get; set; }

        /// <summary>
        /// Obtient ou dédinit la valeur de la remarque.
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Obtient ou définit le rang de la valeur.
        /// </summary>
        [DataMember]
        public int Sort { get; set; }
    }
}
