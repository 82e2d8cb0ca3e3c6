using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// A message model: a labelled title and content (text or HTML) a new message starts from.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public class MessageModel
    {
        /// <summary>Gets or sets the id.</summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Gets or sets the label.</summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>Gets or sets the title given to the message.</summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>Gets or sets the content given to the message.</summary>
        [DataMember]
        public string Content { get; set; }

        /// <summary>Gets or sets whether the content is HTML.</summary>
        [DataMember]
        public bool IsHtml { get; set; }

        /// <summary>Gets or sets whether the model is the one proposed first.</summary>
        [DataMember]
        public bool IsDefault { get; set; }
    }
}
