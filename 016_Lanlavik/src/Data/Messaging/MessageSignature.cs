using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Signature de message.
    /// </summary>
    public class MessageSignature
    {
    }
}
