using System.ServiceModel;

namespace Lanlavik.ServiceModel.Activation
{
    /// <summary>
    /// Contract used to open, close and query hosted services by endpoint address; services using
    /// it are excluded from the hosted registry.
    /// </summary>
    [ServiceContract()]
    [StandardFaults]
    public interface IServiceManager : IServiceBase
    { 
        /// <summary>
        /// Activation d'un service avec son adresse
        /// </summary>
        /// <param name="address">Addresse du service (son EndPoint)</param>
        [OperationContract]
        void OpenService(string address);
        
        /// <summary>
        /// Arrêt d'un service avec son adresse
        /// </summary>
        /// <param name="address">Addresse du service (son EndPoint)</param>
        [OperationContract]
        void CloseService(string address);

        /// <summary>
        /// Permet de savoir si le service wcf est actif
        /// </summary>
        [OperationContract]
        bool IsOpenService(string address);
    }
}
