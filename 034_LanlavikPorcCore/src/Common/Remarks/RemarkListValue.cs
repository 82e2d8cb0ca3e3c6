namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System;
    using Lanlavik.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Représentation d'une valeur de la remarques liste
    /// </summary>
    [DataContract]
    public class RemarkListValue
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Valeurs
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Rang
        /// </summary>
        [DataMember]
        public int Sort { get; set; }

        /// <summary>
        /// Visibilité
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Utilisé en saisie
        /// </summary>
        [DataMember]
        public bool IsUsedAsInput { get; set; }
    }
}
