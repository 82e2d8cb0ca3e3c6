/*
 * A data contract message whose recipient lists and attachment list are never null when read. Each
 * getter recreates an empty collection when its field is null. The DataContractSerializer builds
 * objects without running field initializers, so a member absent from the data would otherwise
 * stay null. The private setters let deserialization assign the lists, while callers can only fill
 * them.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Message à envoyer : objet, contenu texte et/ou HTML, expéditeur, destinataires et pièces jointes.
    /// </summary>
    [DataContract]
    public class Message : TextOrHtmlContentElement
    {
        private ReceiverCollection _to = new ReceiverCollection();
        private ReceiverCollection _carbonCopy = new ReceiverCollection();
        private ReceiverCollection _blindCarbonCopy = new ReceiverCollection();
        private Collection<MessageAttachment> _attachment = new Collection<MessageAttachment>();

        public Message()
        {
        }

        public Message(Sender sender)
        {
            Sender = sender;
        }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public Sender Sender { get; set; }

        [DataMember]
        public ReceiverCollection To
        {
            // MessageHelper.Validate reads To.Count, CarbonCopy.Count and BlindCarbonCopy.Count
            // with no null check and relies on this.
            get { return _to ?? (_to = new ReceiverCollection()); }
            private set { _to = value; }
        }

        [DataMember]
        public ReceiverCollection CarbonCopy
        {
            get { return _carbonCopy ?? (_carbonCopy = new ReceiverCollection()); }
            private set { _carbonCopy = value; }
        }

        [DataMember]
        public ReceiverCollection BlindCarbonCopy
        {
            get { return _blindCarbonCopy ?? (_blindCarbonCopy = new ReceiverCollection()); }
            private set { _blindCarbonCopy = value; }
        }

        [DataMember]
        public Collection<MessageAttachment> Attachment
        {
            get { return _attachment ?? (_attachment = new Collection<MessageAttachment>()); }
            private set { _attachment = value; }
        }
    }
}
