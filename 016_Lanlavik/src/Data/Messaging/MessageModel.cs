using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Modèle de message.
    /// </summary>
    public class MessageModel
    {
    }
}
