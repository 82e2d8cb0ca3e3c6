using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    /// <summary>
    /// Service d'export du Back Office Référentiels (service externe, appelé en HTTP simple).
    /// </summary>
    [ServiceContract]
    public interface IRepositoryExportServiceV1
    {
        /// <summary>
        /// Identifiants des référentiels dont le Back Office a une version plus récente que celle donnée.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> LoadRepositoriesToUpdate(ExternalContextV1 externalContext, Dictionary<Guid, int> repositories);
    }
}
