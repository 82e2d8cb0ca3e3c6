using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// The line of a message a receiver is put on.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public enum ReceiverKind
    {
        /// <summary>Main receivers.</summary>
        [EnumMember] To,
        /// <summary>Copy.</summary>
        [EnumMember] CarbonCopy,
        /// <summary>Blind copy.</summary>
        [EnumMember] BlindCarbonCopy,
    }
}
