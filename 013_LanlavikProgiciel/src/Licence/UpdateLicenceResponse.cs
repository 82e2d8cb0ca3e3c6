using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Résultat de la mise à jour d'une licence.
    /// </summary>
    [MessageContract]
    public class UpdateLicenceResponse : StreamResponse
    {
        /// <summary>
        /// Date de dernière utilisation, codée (DateEncoding).
        /// </summary>
        [MessageHeader]
        public string DateOfLastUse { get; set; }

        /// <summary>
        /// Date du serveur.
        /// </summary>
        [MessageHeader]
        public DateTime SystemDate { get; set; }

        /// <summary>
        /// La licence a été mise à jour.
        /// </summary>
        [MessageHeader]
        public bool Updated { get; set; }
    }
}
