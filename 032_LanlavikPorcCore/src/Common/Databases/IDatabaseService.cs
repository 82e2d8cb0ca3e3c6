using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Service de la base de données Porc : mise à jour de la base (schémas, ressources, données) et migration des
    /// bases vers une nouvelle instance SQL Server.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDatabaseService : IServiceBase
    {
        /// <summary>
        /// Indique si la version de la base est inférieure à celle qu'attend le code.
        /// </summary>
        [OperationContract]
        BusinessResult<bool> IsDatabaseNeedsUpdate();

        /// <summary>
        /// Met à jour la base (en mode utilisateur unique) si elle en a besoin.
        /// </summary>
        [OperationContract]
        BusinessResult UpdateDatabase();

        /// <summary>
        /// Déplace les bases des domaines de l'application des anciennes instances vers la nouvelle.
        /// </summary>
        [OperationContract]
        BusinessResult MoveDataBasesToNewInstance(ApplicationDescription applicationInfo, string[] oldInstances, string newInstance);

        /// <summary>
        /// Tâche planifiée de mise à jour de la base.
        /// </summary>
        [OperationContract]
        void UpdateDatabaseTask(Guid taskId, Guid taskQueueId);
    }
}
