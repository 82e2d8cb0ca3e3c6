using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Expéditeur d'un message.
    /// </summary>
    [DataContract]
    public class Sender : MessageUserBase
    {
    }
}
