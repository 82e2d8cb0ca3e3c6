using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Message à envoyer (mail).
    /// </summary>
    public class Message
    {
    }
}
