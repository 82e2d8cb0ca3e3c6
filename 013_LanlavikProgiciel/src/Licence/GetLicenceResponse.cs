using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Licence installée (flux binaire) et ses données d'utilisation.
    /// </summary>
    [MessageContract]
    public class GetLicenceResponse : StreamResponse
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

        /// <summary>
        /// Volumes utilisés (flux crypté).
        /// </summary>
        [MessageHeader]
        public byte[] UsedVolumes { get; set; }
    }
}
