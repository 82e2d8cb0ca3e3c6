using System;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    /// <summary>
    /// Service relatif à l'export des verrat IA.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IExportBoarAIService : IServiceBase
    {
        /// <summary>
        /// Export les données selon la tâche fournie et met à jour les avancements
        /// </summary>
        /// <param name="taskId">L'identifiant de la tâche contenant les renseignements nécessaires pour l'export</param>
        /// <param name="taskQueueId">L'identifiant de la file de tâches</param>
        [OperationContract]
        void ExportDataTask(Guid taskId, Guid taskQueueId);
    }
}
