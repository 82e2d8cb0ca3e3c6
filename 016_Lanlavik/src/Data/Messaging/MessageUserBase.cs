using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Base des utilisateurs de la messagerie (expéditeur, destinataire) : identité et coordonnées.
    /// </summary>
    [DataContract]
    public class MessageUserBase
    {
        /// <summary>Clef technique.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Nom affiché.</summary>
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string EMail { get; set; }
    }
}
