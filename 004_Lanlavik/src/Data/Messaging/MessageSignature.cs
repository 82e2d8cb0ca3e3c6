using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// A signature added to messages, in text and HTML.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public class MessageSignature
    {
        /// <summary>Gets or sets the id.</summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Gets or sets the label.</summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>Gets or sets whether the signature is added by default.</summary>
        [DataMember]
        public bool IsDefault { get; set; }

        /// <summary>Gets or sets the text content.</summary>
        [DataMember]
        public string ContentText { get; set; }

        /// <summary>Gets or sets the HTML content.</summary>
        [DataMember]
        public string ContentHtml { get; set; }
    }
}
