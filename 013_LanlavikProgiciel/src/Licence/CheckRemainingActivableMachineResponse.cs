using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Postes encore activables pour une licence.
    /// </summary>
    [MessageContract]
    public class CheckRemainingActivableMachineResponse : ResponseBase
    {
        /// <summary>
        /// La licence peut être activée sur le poste.
        /// </summary>
        [MessageHeader]
        public bool CanActivateLicence { get; set; }

        /// <summary>
        /// L'activation porte sur un nouveau poste.
        /// </summary>
        [MessageHeader]
        public bool IsActivationOnANewMachine { get; set; }

        /// <summary>
        /// L'activation utilisera la tolérance.
        /// </summary>
        [MessageHeader]
        public bool WillUseTolerance { get; set; }

        /// <summary>
        /// Nombre de postes déjà activés.
        /// </summary>
        [MessageHeader]
        public int NumberOfPreviousActivations { get; set; }
    }
}
