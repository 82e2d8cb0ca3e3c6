using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Clé d'activation, et licence à réinstaller dans le flux s'il y en a une.
    /// </summary>
    [MessageContract]
    public class GetActivationKeyResponse : StreamResponse
    {
        /// <summary>
        /// Clé d'activation.
        /// </summary>
        [MessageHeader]
        public byte[] ActivationKey { get; set; }
    }
}
