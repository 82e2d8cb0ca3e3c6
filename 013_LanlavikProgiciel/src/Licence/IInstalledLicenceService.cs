using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Service des licences installées (base de données du domaine) : lecture, installation, mise à jour,
    /// licence interne, identifiant machine et fin de session.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IInstalledLicenceService
    {
        /// <summary>
        /// Obtient la licence installée d'un client pour un domaine et une application.
        /// </summary>
        [OperationContract]
        GetLicenceResponse GetLicence(GetLicenceParameters getLicenceParameters);

        /// <summary>
        /// Installe une licence.
        /// </summary>
        [OperationContract]
        InstallLicenceResponse InstallLicence(InstallLicenceParameters installLicenceParameters);

        /// <summary>
        /// Enregistre les données variables d'une licence (activation, verrouillage, CGU).
        /// </summary>
        [OperationContract]
        UpdateLicenceResponse UpdateLicence(UpdateLicenceParameters updateLicenceParameters);

        /// <summary>
        /// Obtient la licence interne.
        /// </summary>
        [OperationContract]
        GetInternalLicenceResponse GetInternalLicence();

        /// <summary>
        /// Enregistre la licence interne.
        /// </summary>
        [OperationContract]
        ResponseBase SetInternalLicence(StreamParameters parameters);

        /// <summary>
        /// Obtient l'identifiant de la machine du serveur.
        /// </summary>
        [OperationContract]
        Guid GetMachineId(out BusinessResult br);

        /// <summary>
        /// Ferme la session : date de dernière utilisation et contrôle des volumes.
        /// </summary>
        [OperationContract]
        void CloseSession(string clientId, int domainId, string applicationName, out BusinessResult br);
    }
}
