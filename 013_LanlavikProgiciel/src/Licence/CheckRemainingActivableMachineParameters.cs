using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Demande des postes encore activables pour une licence.
    /// </summary>
    [MessageContract]
    public class CheckRemainingActivableMachineParameters : ParametersBase
    {
        /// <summary>
        /// Numéro de licence.
        /// </summary>
        [MessageHeader]
        public string LicenceId { get; set; }

        /// <summary>
        /// Empreinte du poste.
        /// </summary>
        [MessageHeader]
        public byte[] MachineHash { get; set; }
    }
}
