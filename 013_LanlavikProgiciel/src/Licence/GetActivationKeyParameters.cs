using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Demande de la clé d'activation d'une clé d'installation.
    /// </summary>
    [MessageContract]
    public class GetActivationKeyParameters : ParametersBase
    {
        /// <summary>
        /// Clé d'installation.
        /// </summary>
        [MessageHeader]
        public byte[] InstallKey { get; set; }
    }
}
