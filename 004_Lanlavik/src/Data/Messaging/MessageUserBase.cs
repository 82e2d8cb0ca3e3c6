using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// A person a message is sent by or to: identity, mail address and postal and phone details.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    [KnownType(typeof(Receiver))]
    [KnownType(typeof(Sender))]
    public abstract class MessageUserBase
    {
        /// <summary>Gets or sets the id.</summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Gets or sets the first name.</summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>Gets or sets the last name.</summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>Gets or sets the e-mail address.</summary>
        [DataMember]
        public string EMail { get; set; }

        /// <summary>Gets or sets the postal mail address.</summary>
        [DataMember]
        public string Mail { get; set; }

        /// <summary>Gets or sets the postal code.</summary>
        [DataMember]
        public string CityCode { get; set; }

        /// <summary>Gets or sets the city.</summary>
        [DataMember]
        public string CityName { get; set; }

        /// <summary>Gets or sets the country.</summary>
        [DataMember]
        public string Country { get; set; }

        /// <summary>Gets or sets the mobile phone number.</summary>
        [DataMember]
        public string MobileNumber { get; set; }

        /// <summary>Gets or sets the fax number.</summary>
        [DataMember]
        public string CallFax { get; set; }
    }
}
