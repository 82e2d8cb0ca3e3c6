using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Destinataire d'un message.
    /// </summary>
    public class Receiver
    {
    }
}
