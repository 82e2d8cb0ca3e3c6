using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Pièce jointe d'un message : fichier et libellé affiché.
    /// </summary>
    [DataContract]
    public class MessageAttachment
    {
        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string Label { get; set; }
    }
}
