using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// A file attached to a message.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public class MessageAttachment
    {
        /// <summary>Gets or sets the label shown (the file name).</summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>Gets or sets the path of the file.</summary>
        [DataMember]
        public string Path { get; set; }
    }
}
