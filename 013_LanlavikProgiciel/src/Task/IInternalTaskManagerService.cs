namespace Lanlavik.Progiciel.Task
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.TaskScheduling;

    /// <summary>
    /// Interface InternalTaskManagerService
    /// </summary>
    internal interface IInternalTaskManagerService
    {
        #region Methods

        /// <summary>
        /// Récupérer l'identifiant SettingChild
        /// </summary>
        /// <param name="domainId">Domaine Id</param>
        /// <param name="scheduledTaskId">ScheduledTask Id</param>
        /// <returns>Identifiant SettingChild</returns>
        BusinessResult<Guid?> GetScheduledTaskSettingChild(int domainId, Guid scheduledTaskId);

        /// <summary>
        /// Récupérer ScheduledTaskId
        /// </summary>
        /// <param name="domainId">Domaine Id</param>
        /// <param name="queueTaskId">Identifiant de la file</param>
        /// <returns>BusinessResult de type Guid</returns>
        BusinessResult<Guid> GetScheduledTaskId(int domainId, Guid queueTaskId);

        /// <summary>
        /// Mettre à jour ScheduledTask
        /// </summary>
        /// <param name="scheduledTask">ScheduledTask</param>
        /// <returns>Résultat de l'opération</returns>
        BusinessResult UpdateScheduledTask(ScheduledTask scheduledTask);

        /// <summary>
        /// Supprimer ScheduledTask
        /// </summary>
        /// <param name="domainId">Domaine Id</param>
        /// <param name="scheduledTaskId">Identifiant ScheduledTask</param>
        /// <returns>Résultat de l'opération</returns>
        BusinessResult DeleteScheduledTask(int domainId, Guid scheduledTaskId);
        #endregion
    }
}
