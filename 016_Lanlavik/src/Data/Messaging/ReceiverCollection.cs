using System;
using System.Collections.ObjectModel;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Liste de destinataires.
    /// </summary>
    [Serializable]
    public class ReceiverCollection : Collection<Receiver>
    {
    }
}
