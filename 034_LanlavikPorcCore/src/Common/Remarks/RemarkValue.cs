namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System;
    using Lanlavik.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Représentation de la valeur d'une remarque
    /// </summary>
    [DataContract]
    [KnownType(typeof(System.Collections.Generic.List<System.Guid>))]
    [KnownType(typeof(RemarkBooleanListValue))]
    public class RemarkValue
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid RemarkId { get; set; }

        /// <summary>
        /// Valeur
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public object Value { get; set; }

        /// <summary>
        /// Type (Chiffre, Text ou boolean)
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public RemarkKind ValueKind { get; set; }
    }
}
