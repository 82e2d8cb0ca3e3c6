using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.TaskScheduling;
using System;
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Task
{
    /// <summary>
    /// Classe jouant le rôle de Proxy vers le service TaskManager
    /// </summary>
    public static class TaskManagerHelper
    {
        private static ITaskManagerService _taskManagerServiceInstance;

        /// <summary>
        /// Obtient l'instance du service TaskManager.
        /// </summary>
        /// <remarks>Rien à faire, utiliser directement les méthodes statiques de cette même classe</remarks>
        public static ITaskManagerService TaskManagerServiceInstance
        {
            // Created lazily on first access and kept for the process; the check is not locked, so
            // two threads reading it first at the same moment may each build a service and the
            // last one stored wins.
            get
            {
                if (_taskManagerServiceInstance == null)
                {
                    _taskManagerServiceInstance = new TaskManagerService();
                }

                return _taskManagerServiceInstance;
            }

            // Internal setter lets code in this assembly replace the service, for instance with
            // another ITaskManagerService implementation; every static method below then goes
            // through the replacement.
            internal set
            {
                _taskManagerServiceInstance = value;
            }
        }

        /// <summary>
        /// Met à jour l'état d'exécution d'une tache dans la file d'attente
        /// </summary>
        /// <param name="queueTaskId">Tache à mettre à jour</param>
        /// <param name="status">Etat d'exécution à mettre à jour</param>
        /// <returns>Vrai en cas de succès</returns>
        public static BusinessResult UpdateQueueTaskStatus(Guid queueTaskId, QueueTaskStatus status)
        {
            return TaskManagerServiceInstance.UpdateQueueTaskStatus(queueTaskId, status);
        }

        /// <summary>
        /// Met à jour l'état d'exécution d'un tableau de taches dans la file d'attente
        /// </summary>
        /// <param name="queueTasksIds">Tableau de taches dans la file d'attente</param>
        /// <param name="status">Etat d'exécution à mettre à jour</param>
        /// <returns>Vrai si l'appel au service a fonctionné</returns>
        public static BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status)
        {
            return TaskManagerServiceInstance.UpdateQueueTasksStatus(queueTasksIds, status);
        }

        /// <summary>
        /// Met à jour l'état d'exécution d'un tableau de taches dans la file d'attente, avec une cause dans le champs ExecutionDescription
        /// </summary>
        /// <param name="queueTasksIds">Tableau de taches dans la file d'attente</param>
        /// <param name="status">Etat d'exécution à mettre à jour</param>
        /// <param name="updateCause">Cause du changement de status de la ligne de taches, viendra s'enregistrer dans le champs ExecutionDescription</param>
        /// <returns>Vrai en cas de succès</returns>
        public static BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status, string updateCause)
        {
            return TaskManagerServiceInstance.UpdateQueueTasksStatus(queueTasksIds, status, updateCause);
        }

        /// <summary>
        /// Ajoute une tache dans la file d'attente
        /// </summary>
        /// <param name="addTaskInQueueParameters">Paramètres réunis dans une classe qui détermine la tache à ajouter dans la file d'attente</param>
        /// <returns>Identifiant de l'élément ajouté dans la file d'attente</returns>
        public static BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters)
        {
            // Defaults to normal priority and immediate launch.
            return TaskManagerServiceInstance.AddTaskInQueue(addTaskInQueueParameters, TaskPriority.Normal, true);
        }

        /// <summary>
        /// Ajoute une tache dans la file d'attente
        /// </summary>
        /// <param name="addTaskInQueueParameters">Paramètres réunis dans une classe qui détermine la tache à ajouter dans la file d'attente</param>
        /// <param name="priority">Priorité d'execution</param>
        /// <returns>Identifiant de l'élément ajouté dans la file d'attente</returns>
        public static BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters, TaskPriority priority)
        {
            // Launch immediately is kept as the default when only the priority is given.
            return TaskManagerServiceInstance.AddTaskInQueue(addTaskInQueueParameters, priority, true);
        }

        /// <summary>
        /// Ajoute une tache dans la file d'attente
        /// </summary>
        /// <param name="addTaskInQueueParameters">Paramètres réunis dans une classe qui détermine la tache à ajouter dans la file d'attente</param>
        /// <param name="priority">Priorité d'execution</param>
        /// <param name="launchImmediately">Précise si la tâche doit être exécutée dès que possible ou planifiée pour plus tard    </param>
        /// <returns>Identifiant de l'élément ajouté dans la file d'attente</returns>
        public static BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters, TaskPriority priority, bool launchImmediately)
        {
            return TaskManagerServiceInstance.AddTaskInQueue(addTaskInQueueParameters, priority, launchImmediately);
        }

        /// <summary>
        /// Ajoute une tache planifiée
        /// </summary>
        /// <param name="scheduledTask">Données de la tache programmé</param>
        /// <param name="priority">Priorité d'execution</param>
        /// <returns>Indique le succès ou l'échec dû a l'ajout d'une tache programmé et énumère les erreurs le cas échéant</returns>
        public static BusinessResult AddScheduledTaskSetting(ScheduledTaskSetting scheduledTask, TaskPriority priority)
        {
            return TaskManagerServiceInstance.AddScheduledTaskSetting(scheduledTask, priority);
        }

        /// <summary>
        /// Met a jour une tache planifiée
        /// </summary>
        /// <param name="scheduledTask">Données de la tache programmé</param>
        /// <param name="priority">Priorité d'execution</param>
        /// <returns>Indique le succès ou l'échec lors de la mise à jour d'une tache programmé et énumère les erreurs le cas échéant</returns>
        public static BusinessResult UpdateScheduledTaskSetting(ScheduledTaskSetting scheduledTask, TaskPriority priority)
        {
            return TaskManagerServiceInstance.UpdateScheduledTaskSetting(scheduledTask, priority);
        }

        /// <summary>
        /// Supprime une tache planifiée
        /// </summary>
        /// <param name="scheduledTaskId">Identifiant de la tache planifiée à supprimer</param>
        /// <returns>Indique le succès ou l'échec dû a la suppression d'une tache programmé et énumère les erreurs le cas échéant</returns>
        public static BusinessResult DeleteScheduledTaskSetting(Guid scheduledTaskId)
        {
            return TaskManagerServiceInstance.DeleteScheduledTaskSetting(scheduledTaskId);
        }

        /// <summary>Charge les taches programmées pour un domaine et un utilisateur</summary>
        /// <param name="domainId">Identifiant du domaine auquel se rapporte les taches planifiées à charger</param>
        /// <param name="userId">Identifiant de l'utilisateur auquel se rapporte les taches planifiées à charger</param>
        /// <param name="clientId">Identifiant du client métier auquel est associé l'utilisateur</param>
        /// <returns>Liste des taches programmées associé a un domaine et un utilisateur spécifique</returns>
        public static BusinessResult<List<ScheduledTaskSetting>> LoadScheduledTaskSettings(int domainId, Guid userId, string clientId)
        {
            return TaskManagerServiceInstance.LoadScheduledTaskSettings(domainId, userId, clientId);
        }

        /// <summary>
        /// Récupère le status d'une tache dans la file d'attente
        /// </summary>
        /// <param name="queueTaskId">Tache dont il faut récupérer le status</param>
        /// <returns>Status d'execution de la tache récupéré depuis la BDD</returns>
        public static BusinessResult<QueueTaskStatus> GetQueueTaskStatus(Guid queueTaskId)
        {
            return TaskManagerServiceInstance.GetQueueTaskStatus(queueTaskId);
        }

        /// <summary>
        /// Créer une nouvelle tache dans le service task manager.
        /// </summary>
        public static BusinessResult AddTask(TaskDescription task)
        {
            return TaskManagerServiceInstance.AddTask(task);
        }

        /// <summary>
        /// Permet de mettre à jour paramètres de compte-rendu d'un tableau de tâches
        /// <example><![CDATA[
        ///     TaskManagerHelper.UpdateTasksTreatmentReport(
        ///            new[]{
        ///                TaskManagerHelper.AddTaskInQueue(params).Value
        ///            }, "Tâche réalisée avec succès", TreatmentState.OK);
        /// ]]></example>
        /// </summary>
        /// <param name="queueTaskIds">Tableau de tâches à mettre à jour</param>
        /// <param name="comment">Commentaire de la mise à jour</param>
        /// <param name="treatmentState">Statut du traitement</param>
        /// <returns>Vrai en cas de succès</returns>
        public static BusinessResult UpdateTasksTreatmentReport(IEnumerable<Guid> queueTaskIds, string comment, TreatmentState treatmentState)
        {
            // The last argument is always passed as null from this entry point.
            return TaskManagerServiceInstance.UpdateTasksTreatmentReport(queueTaskIds, comment, treatmentState, null);
        }

        /// <summary>
        /// Réinitialise les acquisitions des tâches gérées par le service Task Manager.
        /// </summary>
        /// <param name="domainId">[Optionel] Identifiant de domaine</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult ResetTaskOwners(Int32? domainId = null)
        {
            return TaskManagerServiceInstance.ResetTaskOwners(domainId);
        }

        /// <summary>
        /// Retourne les propriétaires existants de tâche Task Manager.
        /// </summary>
        /// <returns>Liste des propriétaires de tache sous forme de collection de structures TaskOwner.</returns>
        public static BusinessResult<IEnumerable<TaskOwner>> GetTaskOwners()
        {
            return TaskManagerServiceInstance.GetTaskOwners();
        }

        /// <summary>
        /// Execute immédiatement une liste de tâches planifiées définies par leur paramètrage.
        /// </summary>
        /// <param name="scheduledTasks">Collection des paramètrage de tâches planifiées.</param>
        /// <returns>Tâches planifiées chargées completement, <see cref="ScheduledTask.Execute"/> à utiliser.</returns>
        public static BusinessResult<IEnumerable<ScheduledTask>> ScheduleTasks(IEnumerable<ScheduledTaskSetting> scheduledTasks)
        {
            // Unlike the other calls this goes to a static member of TaskManagerService, so a
            // replaced instance is not used here.
            Requires.NotNull(scheduledTasks, "scheduledTasks");
            return TaskManagerService.ScheduleTasks(scheduledTasks);
        }
       
        internal static BusinessResult UpdateScheduledTask(ScheduledTask scheduledTask)
        {
            Requires.NotNull(scheduledTask, "scheduledTask");
            // The cast assumes the current instance also implements IInternalTaskManagerService;
            // an instance set through the internal setter without it makes this throw
            // InvalidCastException.
            return ((IInternalTaskManagerService)TaskManagerServiceInstance).UpdateScheduledTask(scheduledTask);
        }

        internal static BusinessResult DeleteScheduledTask(Int32 domainId, Guid scheduledTaskId)
        {
            // Same cast requirement as UpdateScheduledTask.
            return ((IInternalTaskManagerService)TaskManagerServiceInstance).DeleteScheduledTask(domainId, scheduledTaskId);
        }

        /// <summary>
        /// Ajout d'une tâche planifiée permettant d'ajouter automatiquement une maintenance au planning
        /// </summary>
        public static BusinessResult AddMaintenanceTask(ScheduledTaskSetting scheduledTask)
        {
            Requires.NotNull(scheduledTask, "scheduledTask");
            // Goes straight to the maintenance accessor and does not pass through the service
            // instance.
            return TaskManagerForMaintenanceAccessor.AddMaintenanceTask(scheduledTask);
        }

        /// <summary>
        /// Permet de voir si une maintenance a été attribuée à la tâche.
        /// </summary>
        /// <param name="scheduledTaskId">ScheduledTaskSetting Id pour la récup de la maintenance associée</param>
        /// <returns>Vrai si la lecture a réussi et qu'une maintenance est associée</returns>
        public static Boolean HasMaintenanceTask(Guid scheduledTaskId)
        {
            var maintenanceGuid = TaskManagerForMaintenanceAccessor.GetAssociatedMaintenanceId(scheduledTaskId);

            // A failed read is reported as false, the same as having no maintenance, so callers
            // cannot tell the two apart.
            if (maintenanceGuid.IsSuccess && maintenanceGuid.Value != null)
            {
                // An empty Guid stored in the link is treated as no maintenance.
                return !maintenanceGuid.Value.Value.IsEqual(Guid.Empty);
            }

            return false;
        }

        /// <summary>
        /// Retourne la file d'attente associée à la tâche planifiée précisée.
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="scheduledTaskId">Identifiant de la tâche planifiée à vérifier</param>
        internal static BusinessResult<Guid?> GetAssociatedQueueTask(Int32 domainId, Guid scheduledTaskId)
        {
            // Same cast requirement as UpdateScheduledTask; a null value means no queue entry is
            // linked.
            return ((IInternalTaskManagerService)TaskManagerServiceInstance).GetScheduledTaskSettingChild(domainId, scheduledTaskId);
        }

        /// <summary>
        /// Permet de obtenir une tache planifié a travers l'objet queue
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="queueId">Identifiant de l'élément de la file d'attente</param>
        /// <returns>Tache planifié</returns>
        internal static BusinessResult<ScheduledTaskSetting> GetAssociatedScheduledTask(Int32 domainId, Guid queueId)
        {
            return TaskManagerServiceInstance.GetAssociatedScheduledTask(domainId, queueId);
        }


    }
}
