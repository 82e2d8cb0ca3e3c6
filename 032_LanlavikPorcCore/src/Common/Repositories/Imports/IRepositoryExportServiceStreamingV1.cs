using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    /// <summary>
    /// Service d'export en streaming du Back Office Référentiels (service externe, appelé en HTTP simple).
    /// </summary>
    [ServiceContract]
    public interface IRepositoryExportServiceStreamingV1
    {
        /// <summary>
        /// Données de la dernière version déployée d'un référentiel, au format que lit l'import des référentiels.
        /// </summary>
        [OperationContract]
        SimpleStreamResponseV2 LoadLatestRepositoryVersionDeployed(RepositoryExportParametersV1 parameters);
    }
}
