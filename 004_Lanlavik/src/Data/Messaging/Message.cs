using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// A mail: its sender, its receivers on the three lines, its title, its text and HTML contents and its attachments.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public class Message
    {
        /// <summary>
        /// Initializes a message with no sender.
        /// </summary>
        public Message()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a message from the given sender, with empty receiver lines and no attachment.
        /// </summary>
        public Message(Sender sender)
        {
            Sender = sender;
            To = new ReceiverCollection();
            CarbonCopy = new ReceiverCollection();
            BlindCarbonCopy = new ReceiverCollection();
            Attachment = new Collection<MessageAttachment>();
        }

        /// <summary>Gets or sets the sender.</summary>
        [DataMember]
        public Sender Sender { get; set; }

        /// <summary>Gets or sets the title.</summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>Gets or sets the text content.</summary>
        [DataMember]
        public string ContentText { get; set; }

        /// <summary>Gets or sets the HTML content.</summary>
        [DataMember]
        public string ContentHtml { get; set; }

        /// <summary>Gets or sets the main receivers.</summary>
        [DataMember]
        public ReceiverCollection To { get; set; }

        /// <summary>Gets or sets the receivers in copy.</summary>
        [DataMember]
        public ReceiverCollection CarbonCopy { get; set; }

        /// <summary>Gets or sets the receivers in blind copy.</summary>
        [DataMember]
        public ReceiverCollection BlindCarbonCopy { get; set; }

        /// <summary>Gets or sets the attached files.</summary>
        [DataMember]
        public Collection<MessageAttachment> Attachment { get; set; }
    }
}
