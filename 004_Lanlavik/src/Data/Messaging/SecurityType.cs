using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// The security of the connection to an SMTP server. Names the callers give the same security stand as aliases.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public enum SecurityType
    {
        /// <summary>None.</summary>
        [EnumMember] None,
        /// <summary>None (plain SMTP).</summary>
        ClassicSmtp = None,
        /// <summary>SSL.</summary>
        [EnumMember] Ssl,
        /// <summary>SSL from the start.</summary>
        SecureSmtp = Ssl,
        /// <summary>TLS.</summary>
        [EnumMember] Tls,
        /// <summary>TLS after STARTTLS.</summary>
        SecureStarttls = Tls,
    }
}
