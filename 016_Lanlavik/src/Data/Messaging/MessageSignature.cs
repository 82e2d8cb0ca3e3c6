using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Signature de message.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class MessageSignature : TextOrHtmlContentElement
    {
        [System.Runtime.Serialization.DataMember]
        public Guid Id { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Label { get; set; }

        /// <summary>Signature ajoutée d'office aux nouveaux messages.</summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsDefault { get; set; }
    }
}
