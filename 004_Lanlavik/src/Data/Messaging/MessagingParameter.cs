using System;
using System.Runtime.Serialization;
using System.Security;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// A messaging account: how messages are sent (account type, provider, SMTP server and its security, credentials) and whether the message window is shown.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public class MessagingParameter
    {
        /// <summary>Gets or sets the id.</summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Gets or sets how messages are sent.</summary>
        [DataMember]
        public AccountType AccountType { get; set; }

        /// <summary>Gets or sets the id of the messaging provider chosen.</summary>
        [DataMember]
        public Guid MessagingProvider { get; set; }

        /// <summary>Gets or sets the name of the account.</summary>
        [DataMember]
        public string AccountName { get; set; }

        /// <summary>Gets or sets the address messages are sent from.</summary>
        [DataMember]
        public string AccountAddress { get; set; }

        /// <summary>Gets or sets the password of the account (not serialized).</summary>
        [IgnoreDataMember]
        public SecureString AccountPassword { get; set; }

        /// <summary>Gets or sets the address of the SMTP server.</summary>
        [DataMember]
        public string SmtpServerAddress { get; set; }

        /// <summary>Gets or sets the security of the connection.</summary>
        [DataMember]
        public SecurityType SecurityType { get; set; }

        /// <summary>Gets or sets the port of the SMTP server.</summary>
        [DataMember]
        public int ServerPort { get; set; }

        /// <summary>Gets or sets whether the server requires authentication.</summary>
        [DataMember]
        public bool AuthenticationRequired { get; set; }

        /// <summary>Gets or sets the user name given to the server.</summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>Gets or sets the password given to the server (not serialized).</summary>
        [IgnoreDataMember]
        public SecureString UserPassword { get; set; }

        /// <summary>Gets or sets whether the message window is shown before sending.</summary>
        [DataMember]
        public bool DisplayMessagingWindows { get; set; }

        /// <summary>Gets or sets the mail program used.</summary>
        [DataMember]
        public string MessagingClient { get; set; }
    }
}
