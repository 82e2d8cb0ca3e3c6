using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// How messages of a messaging account are sent. Names the callers give the same way of sending stand as aliases.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public enum AccountType
    {
        /// <summary>Through an SMTP server.</summary>
        [EnumMember] Smtp,
        /// <summary>Through an SMTP server.</summary>
        MailServer = Smtp,
        /// <summary>Through the mail program (MAPI).</summary>
        [EnumMember] Mapi,
        /// <summary>Through the mail program (MAPI).</summary>
        LanlavikActiveMail = Mapi,
        /// <summary>Through the mail program (MAPI).</summary>
        Outlook = Mapi,
        /// <summary>Through the mail program (MAPI).</summary>
        OfficeMessagingAccount = Mapi,
        /// <summary>Through the default mail program (MAPI).</summary>
        DefaultProgram = Mapi,
        /// <summary>Through the remote messaging service.</summary>
        [EnumMember] RemoteProvider,
    }
}
