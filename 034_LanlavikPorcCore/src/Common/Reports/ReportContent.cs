/*
 * Serializable report content record keyed by a Guid, holding a name and its serialized content as
 * a raw byte array. The getter of Data returns the array reference itself, so changes made through
 * it reach the stored content.
 */
using Lanlavik.Data;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Reports
{
    [DataContract]
    public class ReportContent
    {
        /// <summary>
        /// Id
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Nom, souvent model de texte.
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Contenu serializé
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Nécessaire d'avoir un tableau de byte pour mapper/merger le contenu de l'édition")]
        [DataMember]
        public Byte[] Data { get; set; }
    }
}
