using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Service relatif à l'export d'élevage.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IExportBreedingService : IServiceBase
    {
        /// <summary>
        /// Charge les unités de production exportables  pour l'utilisateur et/ou le portefeuille passé en paramètre
        /// </summary>
        /// <param name="userId">Id de l'utilisateur dont on souhaite charger les unités de production</param>
        /// <param name="userProfileId">Id du profil utilisateur dont on souhaite charger les unités de production</param>
        /// <param name="farmGroupId">Id du centre de travail. Null si mode mono-site</param>
        /// <param name="farmId">Id de la ferme filtre. Null si non renseigné (load unité de productions de toutes les fermes)</param>
        /// <param name="repositoryExportKey">Clé du repertoire où les fichiers d'export doivent être déposé</param>
        /// <returns>Résultat de l'opération</returns>
        [OperationContract]
        BusinessResult<List<ExportBreedingProductionUnit>> LoadProductionUnits(System.Guid userId, System.Guid userProfileId, System.Guid? farmGroupId, System.Guid? farmId, RepositoryConceptEntityKey repositoryExportKey);

        /// <summary>
        /// Charge les dates d'export pour les unités de production dans le repertoire où les fichiers d'export doivent être déposé 
        /// </summary>
        /// <param name="repositoryExportKey">Clé du repertoire où les fichiers d'export doivent être déposé</param>
        /// <param name="productionUnitIds">Ids des unités de production</param>
        /// <returns>Liste des dates d'export pour les unités de production trouvées dans le répertoire. La valeur est null si une date d'export n'a pas été trouvée lors de l'export sinon la date d'export</returns>
        [OperationContract]
        BusinessResult<Dictionary<Guid, ExportDataHistory>> LoadLastExportDates(RepositoryConceptEntityKey repositoryExportKey, List<Guid> productionUnitIds);

        /// <summary>
        /// Export les données selon la tâche fournie et met à jour les avancements
        /// </summary>
        /// <param name="taskId">L'identifiant de la tâche contenant les renseignements nécessaires pour l'export</param>
        /// <param name="taskQueueId">L'identifiant de la file de tâches</param>
        [OperationContract]
        void ExportDataTask(Guid taskId, Guid taskQueueId);
    }
}
