using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Liste de destinataires.
    /// </summary>
    public class ReceiverCollection
    {
    }
}
