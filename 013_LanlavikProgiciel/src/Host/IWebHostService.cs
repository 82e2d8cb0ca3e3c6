using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Host
{
    /// <summary>
    /// Service d'hébergement local du serveur web.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IWebHostService
    {
        /// <summary>
        /// Monte/Démarre le serveur web
        /// </summary>
        [OperationContract]
        BusinessResult MountWebServerLocally();

        /// <summary>
        /// Démonte/Arrête le serveur web
        /// </summary>
        [OperationContract]
        BusinessResult UnmountWebServerLocally();
    }
}
