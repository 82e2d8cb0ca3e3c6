using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// The receivers of a message on one line (to, copy or blind copy).
    /// </summary>
    [Serializable]
    [CollectionDataContract(Namespace = "http://schemas.lanlavik.com/Data/Messaging")]
    public class ReceiverCollection : Collection<Receiver>
    {
    }
}
