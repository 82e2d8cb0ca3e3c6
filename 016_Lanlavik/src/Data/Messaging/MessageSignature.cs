using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Signature de message.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class MessageSignature : TextOrHtmlContentElement
    {
    }
}
