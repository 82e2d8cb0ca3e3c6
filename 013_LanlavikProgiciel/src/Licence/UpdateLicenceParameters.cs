using System;
using System.ServiceModel;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Données variables d'une licence à enregistrer.
    /// </summary>
    [MessageContract]
    public class UpdateLicenceParameters : ParametersBase
    {
        /// <summary>
        /// Identifiant client.
        /// </summary>
        [MessageHeader]
        public string ClientId { get; set; }

        /// <summary>
        /// Identifiant du domaine.
        /// </summary>
        [MessageHeader]
        public int DomainId { get; set; }

        /// <summary>
        /// Nom de l'application.
        /// </summary>
        [MessageHeader]
        public string ApplicationName { get; set; }

        /// <summary>
        /// Dernière activation.
        /// </summary>
        [MessageHeader]
        public Activation LastActivation { get; set; }

        /// <summary>
        /// Date de verrouillage, codée (DateEncoding).
        /// </summary>
        [MessageHeader]
        public Guid LockingDate { get; set; }

        /// <summary>
        /// Raison du verrouillage.
        /// </summary>
        [MessageHeader]
        public string LockingReason { get; set; }

        /// <summary>
        /// Date limite d'activation, codée (DateEncoding).
        /// </summary>
        [MessageHeader]
        public Guid ActivationExpirationDate { get; set; }

        /// <summary>
        /// Conditions d'utilisation acceptées.
        /// </summary>
        [MessageHeader]
        public bool AcceptedTermsOfUse { get; set; }
    }
}
