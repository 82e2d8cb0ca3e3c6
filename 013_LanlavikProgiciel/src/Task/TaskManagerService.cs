/*
 * Keeps a task queue in the IP tables of each domain database: it enqueues tasks together with a
 * treatment report, lets a service owner claim pending tasks across compatible databases up to a
 * quota, changes queue statuses and appends the change to the reports, and stores scheduled task
 * settings whose next run date is computed in memory. The claim path runs from
 * GetQueueTasksToExecute: domains are grouped by database, pending rows are counted against the
 * owner's quota, then each compatible database registers the owner, turns due scheduled settings
 * into queue rows and returns candidates, which are claimed by priority and queueing time. Nearly
 * every database step opens a DataAccessInternalSession and calls Complete only while its
 * BusinessResult is still successful. Methods that take a Connect pass it down, so one pass over a
 * database shares one connection, while claims open their own exclusive connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Progiciel.Data;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.ServiceModel;
using Lanlavik.Security.Cryptography;
using Lanlavik.Diagnostics;
using Lanlavik.Data;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.TaskScheduling;
using Lanlavik.Data.Internal;
using static Lanlavik.Progiciel.ToolsDbDescription;

namespace Lanlavik.Progiciel.Task
{
    /// <summary>
    /// Classe centralisant les méthodes de gestion des tâches.
    /// </summary>
    public class TaskManagerService : ServiceBase, ITaskManagerService, IInternalTaskManagerService
    {
        /// <summary>
        /// TaskRunning none
        /// </summary>
        public static readonly int TaskRunning = BusinessErrorKinds.GetNewId(BusinessErrorKinds.ApplicationBase, 1);

        #region AddTaskToQueue

        /// <summary>
        /// Ajout d'un TaskInfo dans la File d'attente des tâches.
        /// </summary>
        /// <param name="addTaskInQueueParameters">Paramètres permettant d'ajouter une tâche</param>
        /// <param name="priority">priorité de la tâche</param>
        /// <param name="launchImmediately">Si true la tâche sera mise à l'état 'A lancer'</param>
        /// <returns>Guid de la tâche ajoutée</returns>
        public BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters, TaskPriority priority, bool launchImmediately)
        {
            // Each public overload builds a default Connect and delegates to the private overload;
            // AddScheduledTasksInQueue calls that same private overload with the connection of the
            // database being processed.
            Connect connect = new Connect();
            return AddTaskInQueue(addTaskInQueueParameters, priority, launchImmediately, connect);
        }

        /// <summary>
        /// Ajout d'une TaskInfo dans la File d'attente des tâches.
        /// </summary>
        /// <param name="addTaskInQueueParameters">Paramètres permettant d'ajouter une tâche</param>
        /// <returns>Guid de la tâche ajoutée</returns>
        public BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters, TaskPriority priority)
        {
            // Leaving out the flag queues the task as ready to launch, the same as passing true.
            Connect connect = new Connect();
            return AddTaskInQueue(addTaskInQueueParameters, priority, true, connect);
        }

        /// <summary>
        /// Ajout d'une TaskInfo dans la File d'attente des tâches.
        /// </summary>
        /// <param name="addTaskInQueueParameters">Paramètres permettant d'ajouter une tâche</param>
        /// <returns>Guid de la tâche ajoutée</returns>
        public BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters)
        {
            // TaskPriority.None is later sent to the stored procedure as its integer value.
            return AddTaskInQueue(addTaskInQueueParameters, TaskPriority.None);
        }

        /// <summary>
        /// Ajout d'une TaskInfo dans la File d'attente des tâches.
        /// </summary>
        /// <param name="addTaskInQueueParameters">Paramètres permettant d'ajouter une tâche</param>
        /// <param name="launchImmediately">Si true la tâche sera mise à l'état 'A lancer'</param>
        /// <returns>Guid de la tâche ajoutée</returns>
        public BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters, bool launchImmediately)
        {
            // Keeps the caller's launch choice but uses TaskPriority.None.
            return AddTaskInQueue(addTaskInQueueParameters, TaskPriority.None, launchImmediately);
        }

        /// <summary>
        /// Ajout d'une TaskInfo dans la File d'attente des tâches.
        /// </summary>
        /// <param name="addTaskInQueueParameters">Paramètres permettant d'ajouter une tâche</param>
        /// <returns>Guid de la tâche ajoutée</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters, TaskPriority priority, bool launchImmediately, Connect connect)
        {
            // Steps, in order: encrypt the token, reject a task that is still pending with the
            // same key, add a Waiting treatment report, then insert the queue row under a new Guid
            // that becomes result.Value. Each step after the duplicate check runs only if every
            // earlier one succeeded, and all of them share one admin session.
            var status = string.Empty;
            var result = new BusinessResult<Guid>();

            if (addTaskInQueueParameters == null)
            {
                throw new ArgumentNullException("addTaskInQueueParameters");
            }

            // Encryptage du token
            addTaskInQueueParameters.Token = SymetricCryptography.EncryptString(addTaskInQueueParameters.Token);

            // The token was encrypted in place on the parameters object just above, so both the
            // duplicate lookup and the insert work on the encrypted form, and the caller's object
            // keeps that encrypted value after the call.
            using (DataAccessInternalSession session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, result, ConnectionAccess.Admin))
            {
                // On vérifie si la tâche n'est pas déjà lancée ou dans la file d'attente
                string sqlCommandText = @"SELECT IP.TaskQueue.StatusId as StatusId
                                            FROM IP.TaskQueue INNER JOIN IP.Task
                                            ON IP.TaskQueue.TaskId = IP.Task.Id
                                            WHERE IP.TaskQueue.TaskId = @TaskId 
                                                  AND IP.Task.TaskGroupId IS NULL
                                                  AND IP.TaskQueue.DomainId = @DomainId 
                                                  AND IP.TaskQueue.Token = @Token 
                                                  AND IP.TaskQueue.LaunchingParameters = @LaunchingParameters";
                ;

                // A duplicate is a row for the same task, domain, encrypted token and launching
                // parameters. The join keeps only tasks with no TaskGroupId, so a task that
                // belongs to a group is never rejected here, however many copies are queued.
                using (DataAccessCommand sqlCommand = session.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@TaskId", addTaskInQueueParameters.TaskId));
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@DomainId", addTaskInQueueParameters.DomainId));
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@LaunchingParameters", addTaskInQueueParameters.LaunchingParameters));
                    // La valeur de token est toujours chiffrée, depuis que l'on boucle sur les tâches gérées par les différentes applications (stratégie par application)
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@Token", addTaskInQueueParameters.Token));

                    using (DataAccessReaderResult sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            status = sqlReader.GetStringValue("StatusId");

                            // Waiting, Undefined and Running count as still pending. Rows in any
                            // other status, such as Suspended or Completed, do not block a new
                            // entry, so a finished task can be queued again with the same key.
                            if (status == QueueTaskStatus.Waiting.ToString() ||
                                status == QueueTaskStatus.Undefined.ToString() ||
                                status == QueueTaskStatus.Running.ToString())
                            {
                                result.AddError(FrameworkBusinessErrorKinds.TaskRef.AlreadyInQueueError, ResourceTypes.Framework, "TaskManager.Errors.AlreadyInQueueError");
                                // A single pending match is enough to refuse, so the loop stops at
                                // the first one.
                                break;
                            }
                        }
                    }
                }

                // Ajout d'un rapport de traitement
                if (result.IsSuccess)
                {
                    // The report is created before the queue row so that its Id and type Id can be
                    // passed to PSTaskQueueAdd; Grouping carries the task Id as text and the user
                    // code comes from the parameters.
                    var treatmentReport = new TreatmentReport
                        {
                            Id = Guid.NewGuid(),
                            DomainId = addTaskInQueueParameters.DomainId,
                            Title = FrameworkResources.Instance.GetStringByLanguage("TaskManager.TaskTreatmentReport.ReportTitle", CultureInfo.CurrentUICulture),
                            StartDate = DateTime.Now,
                            Grouping = addTaskInQueueParameters.TaskId.ToString(),
                            TreatmentState = TreatmentState.Waiting,
                            TreatmentType = new TreatmentType { Id = 8001 },
                            UserCode = addTaskInQueueParameters.TreatmentReportUserCode
                        };

                    // Construction du commentaire
                    var comment = FrameworkResources.Instance.GetStringByLanguage(
                        "TaskManager.TaskTreatmentReport.AddTaskInQueue",
                        CultureInfo.CurrentUICulture,
                        addTaskInQueueParameters.TaskId.ToString()
                    );
                    // Example: a caller comment "nightly" gives the localized AddTaskInQueue text
                    // followed by " (nightly)" and a newline; with a null or empty comment only
                    // the localized text and the newline remain.
                    if (!addTaskInQueueParameters.TreatmentReportComment.IsNullOrEmpty()) comment += string.Format(CultureInfo.InvariantCulture, " ({0})", addTaskInQueueParameters.TreatmentReportComment);
                    comment += Environment.NewLine;

                    // The report stores its comment as a char array, so the built string is
                    // converted here.
                    treatmentReport.Comment = comment.ToCharArray();

                    // The report is added through the same Connect, so it lands in the database
                    // that will hold the queue row; a failure here skips the insert.
                    result.Merge(TreatmentReportAccessor.Add(treatmentReport, connect));
                    if (result.IsSuccess)
                    {
                        using (var addToTaskQueueCommand = session.CreateStoredProcCommand("[IP].[PSTaskQueueAdd]"))
                        {
                            // The queue row Id is generated on the client and is what the caller
                            // gets back to follow or update this entry.
                            result.Value = Guid.NewGuid();
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eId", result.Value));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eTaskId", addTaskInQueueParameters.TaskId));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eDomainId", addTaskInQueueParameters.DomainId));
                            // True stores Undefined, one of the statuses the duplicate check
                            // treats as pending; false stores Suspended, which that check ignores.
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eStatusId", launchImmediately ? QueueTaskStatus.Undefined.ToString() : QueueTaskStatus.Suspended.ToString()));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eOwnerId", addTaskInQueueParameters.OwnerId));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eOwnerInfos", addTaskInQueueParameters.OwnerInfos));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eQueueingTime", DateTime.Now, true));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eLaunchingParameters", addTaskInQueueParameters.LaunchingParameters));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eLaunchingCommand", addTaskInQueueParameters.LaunchingCommand));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eToken", addTaskInQueueParameters.Token));
                            // The priority is sent as its integer value of the TaskPriority enum.
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@ePriority", (int)priority));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eTreatmentReportId", treatmentReport.Id));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eTreatmentReportTypeId", treatmentReport.TreatmentType.Id));
                            addToTaskQueueCommand.Parameters.Add(SqlParameterHelper.GetParameter("@eScheduledTaskSettingId", addTaskInQueueParameters.ScheduledTaskSettingId));
                            using (var r = addToTaskQueueCommand.ExecuteNonQuery())
                            {
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Complete is reached only when the duplicate check, the report and the insert
                    // all succeeded; otherwise the session is disposed without it.
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region GetDataBaseInfos
        /// <summary>
        /// Builds the running application's description, with its version and the minimum and
        /// maximum supported base versions from ConfigDeployment; ServiceApplicationStrategy
        /// compares each database version with it.
        /// </summary>
        private static ApplicationDescription GetApplicationInfo()
        {
            return new ApplicationDescription(ConfigDeployment.ApplicationInformations.ApplicationName, ConfigDeployment.ApplicationInformations.ApplicationPath)
            {
                VersionBaseMin = ConfigDeployment.ApplicationInformations.VersionBaseMin,
                Version = ConfigDeployment.ApplicationInformations.Version,
                VersionBaseMax = ConfigDeployment.ApplicationInformations.VersionBaseMax
            };
        }

        /// <summary>
        /// Sums, over compatible databases, the queue rows that are Waiting or Running and belong
        /// to this owner or to no owner, and returns how many more tasks the owner may take.
        /// Example: AuthorizeCount 5 with 2 and 1 such rows in two databases returns 2; if the
        /// running sum reaches 5 in the first database, 0 is returned and the rest are not queried.
        /// </summary>
        private static BusinessResult<int> GetExecutableTasksCount(IEnumerable<TaskDataBaseInfo> taskDataBaseInfos, ApplicationDescription appliInfo, GetQueueTasksToExecuteParameters parameter)
        {
            int tasksCount = 0;
            BusinessResult<int> result = new BusinessResult<int>();

            foreach (TaskDataBaseInfo dataBaseInfo in taskDataBaseInfos)
            {
                // A database with no version gets an empty version string for the strategy.
                string versionBase = dataBaseInfo.Version != null ? dataBaseInfo.Version.ToString() : String.Empty;
                ServiceApplicationStrategy strategy = new ServiceApplicationStrategy(dataBaseInfo.Version, appliInfo, versionBase);

                // Rows in incompatible databases are not counted against the quota.
                if (strategy.IsBaseCompatible())
                {
                    // A connection per database is opened here and disposed once that database has
                    // been counted.
                    using (Connect connect = new Connect(dataBaseInfo.DataSource, dataBaseInfo.Name, String.Empty, String.Empty))
                    using (DataAccessInternalSession session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, result, ConnectionAccess.Admin))
                    {
                        string sqlCommandText = @"SELECT COUNT(ID)
                                                            FROM IP.TASKQUEUE
                                                            WHERE (IP.TASKQUEUE.STATUSID=@StatusIdWait OR
                                                                IP.TASKQUEUE.STATUSID=@StatusIdRun)
                                                            AND (IP.TaskQueue.OwnerId=@OwnerId Or IP.TaskQueue.OwnerId IS NULL)";

                        using (var getCountTaskQueue = session.CreateSqlCommand(sqlCommandText))
                        {
                            getCountTaskQueue.Parameters.Clear();
                            getCountTaskQueue.Parameters.Add(SqlParameterHelper.GetParameter("@StatusIdWait", QueueTaskStatus.Waiting.ToString()));
                            getCountTaskQueue.Parameters.Add(SqlParameterHelper.GetParameter("@StatusIdRun", QueueTaskStatus.Running.ToString()));
                            // The owner id is compared as a string against OwnerId.
                            getCountTaskQueue.Parameters.Add(SqlParameterHelper.GetParameter("@OwnerId", parameter.OwnerId.ToString()));

                            using (var r = getCountTaskQueue.ExecuteScalar())
                            {
                                // A null scalar adds nothing to the running total.
                                tasksCount += r.CommandResultAsInt.HasValue ? r.CommandResultAsInt.Value : 0;
                            }
                        }

                        if (result.IsSuccess)
                        {
                            session.Complete();
                        }

                        // Si le nombre de tache à léxecution est superieur au nombre de taches à exécuter, on sort
                        if (tasksCount >= parameter.AuthorizeCount)
                        {
                            // The quota is already used up, so this database is the last one
                            // queried and the caller is told that no task may be taken.
                            result.Value = 0;
                            return result;
                        }
                    }
                }
            }
            // Nombre de tache encore executable
            result.Value = parameter.AuthorizeCount - tasksCount;
            return result;
        }

        /// <summary>
        /// Récupération des tâches qui sont dans l'état 'A lancer' sur n'importe quelle base de données.
        /// </summary>
        /// <returns></returns>
        public BusinessResult<IEnumerable<QueueTask>> GetQueueTasksToExecute(GetQueueTasksToExecuteParameters parameter)
        {
            // Value starts as an empty list, so callers get an empty sequence rather than null
            // when no domain or no database is found.
            var mainBr = new BusinessResult<IEnumerable<QueueTask>> { Value = new List<QueueTask>() };

            BusinessResult<IEnumerable<Lanlavik.Progiciel.Data.Domain.DomainContextInformation>> brDomainInfos = GetDomainsList();
            mainBr.Merge(brDomainInfos);

            if (brDomainInfos.IsSuccess && brDomainInfos.Value != null)
            {
                // Domains are grouped by database so each database is visited once, with all of
                // its domain ids.
                IEnumerable<TaskDataBaseInfo> taskDataBaseInfos = GetTaskDataBaseInfos(brDomainInfos.Value);

                if (!taskDataBaseInfos.IsNullOrEmpty())
                {
                    // The overload below starts with an empty list and only swaps it for the
                    // claimed tasks, so the Value copied here is never null.
                    var br = GetQueueTasksToExecute(parameter, taskDataBaseInfos);
                    mainBr.Merge(br);
                    mainBr.Value = br.Value;
                }
            }

            return mainBr;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public BusinessResult<IEnumerable<QueueTask>> GetQueueTasksToExecute(GetQueueTasksToExecuteParameters parameter, IEnumerable<TaskDataBaseInfo> taskDataBaseInfos)
        {
            // Computes the remaining quota first, then walks the compatible databases and claims
            // tasks until the quota is used; errors from each database are merged but do not stop
            // the walk over the others.
            ApplicationDescription appliInfo = GetApplicationInfo();
            var mainBr = new BusinessResult<IEnumerable<QueueTask>> { Value = new List<QueueTask>() };
            int authorizeTaskCount = 0;

            // Récupération du nombre de tache encore executable
            var brgetTasksCount = GetExecutableTasksCount(taskDataBaseInfos, appliInfo, parameter);

            mainBr.Merge(brgetTasksCount);
            // If counting failed, authorizeTaskCount stays 0 and nothing is claimed in this pass.
            if (mainBr.IsSuccess)
            {
                authorizeTaskCount = brgetTasksCount.Value;
            }

            // Si le nombre de taches à executer est supérieur de 0 et que les paramêtres de récupération de tache ne sont pas null
            if ((authorizeTaskCount > 0) && (parameter != null))
            {
                // Both table-valued parameters are built once and reused for every database; a
                // null id list leaves its table without lines.
                var taskTypeIdsParam = new DataAccessTableParameterGuid("@etTaskTypeIds");
                var ownerDomainIdsParam = new DataAccessTableParameterInt("@etOwnerDomainIds");

                if (parameter.TaskTypeIds != null)
                {
                    foreach (Guid taskTypeId in parameter.TaskTypeIds)
                    {
                        taskTypeIdsParam.AddLine(taskTypeId);
                    }
                }
                if (parameter.OwnerDomainIds != null)
                {
                    foreach (int ownerDomainId in parameter.OwnerDomainIds)
                    {
                        ownerDomainIdsParam.AddLine(ownerDomainId);
                    }
                }

                var allQueueTasks = new List<QueueTask>();

                // The compatibility test is repeated here with the same strategy as in the count,
                // so the same databases are visited.
                foreach (TaskDataBaseInfo dataBaseInfo in taskDataBaseInfos)
                {
                    string versionBase = dataBaseInfo.Version != null ? dataBaseInfo.Version.ToString() : String.Empty;
                    ServiceApplicationStrategy strategy = new ServiceApplicationStrategy(dataBaseInfo.Version, appliInfo, versionBase);

                    if (strategy.IsBaseCompatible())
                    {
                        // Candidates of this database are collected in this list and claimed only
                        // after its connection block ends; each claim opens its own connections.
                        var tasksToExecuteInOtherDomains = new List<QueueTaskToExecute>();
                        using (var connect = new Connect(dataBaseInfo.DataSource, dataBaseInfo.Name, String.Empty, String.Empty))
                        {
                            // Order matters: the owner is registered first, then due scheduled
                            // settings are turned into queue rows, then candidates are read, each
                            // only if the previous step succeeded, so scheduled tasks queued now
                            // can be picked up in the same pass.
                            var br = RegisterTaskOwners(parameter, taskTypeIdsParam, ownerDomainIdsParam, connect);

                            if (br.IsSuccess)
                            {
                                // Only this database's domain ids are used, so scheduled settings
                                // of other databases are left to their own iteration.
                                br.Merge(UpdateScheduledTasksQueue(dataBaseInfo.DomainIds, parameter.OwnerId, connect));
                            }

                            if (br.IsSuccess)
                            {
                                // Récupération des tâches d'un domaine
                                var brQueueTask = GetQueueTasksFromDatabase(parameter, taskTypeIdsParam, ownerDomainIdsParam, dataBaseInfo, connect);

                                br.Merge(brQueueTask);
                                if (brQueueTask.IsSuccess)
                                {
                                    tasksToExecuteInOtherDomains.AddRange(brQueueTask.Value);
                                }
                            }

                            // Errors of this database are kept in mainBr, but the loop still moves
                            // on to the next database.
                            mainBr.Merge(br);
                        }

                        // Si nous avons trouvé des tâches à exécuter dans un autre domaine que celui du Service ...
                        if (tasksToExecuteInOtherDomains.Any())
                        {
                            // on les affecte au Service courant et on met à jour leur statut, jusqu'à concurrence du nombre de tâches autorisé.
                            var brTakenTasks = GetAndUpdateAuthorizedQueueTasksToExecute(parameter, tasksToExecuteInOtherDomains, authorizeTaskCount - allQueueTasks.Count);
                            // The limit passed above is the quota minus what earlier databases
                            // already gave. Example: quota 3 with 2 tasks claimed leaves 1 for
                            // this database; a limit of 0 or less makes Take return nothing, so no
                            // claim is tried.
                            if (brTakenTasks.IsSuccess)
                            {
                                allQueueTasks.AddRange(brTakenTasks.Value);
                            }

                            mainBr.Merge(brTakenTasks);
                        }
                    }
                }

                // Value is replaced only when at least one task was claimed, so otherwise the
                // initial empty list is returned.
                if (allQueueTasks.Any())
                {
                    mainBr.Value = allQueueTasks;
                }
            }

            return mainBr;
        }

        /// <summary>
        /// Récupération des base de données où sera exécutée la tâche active (uniquement si base compatible).
        /// </summary>
        /// <returns>TaskInfoListeDB</returns>
        internal static IEnumerable<TaskDataBaseInfo> GetTaskDataBaseInfos(IEnumerable<DomainContextInformation> domainsList)
        {
            // Récupération des bases et domaines associé
            Dictionary<string, TaskDataBaseInfo> dataBases = new Dictionary<string, TaskDataBaseInfo>();
            // Groups domains by database name: the first domain seen for a name creates the entry
            // with a fresh Id, its data source and its version, and every domain with that name
            // adds its DomainId. Domains without a DomainLocation are skipped, and a later domain
            // with the same name but another data source still joins the first entry.
            if (domainsList != null && domainsList.Any())
            {
                foreach (var domainInfo in domainsList)
                {
                    if (domainInfo.DomainLocation != null)
                    {
                        if (!dataBases.ContainsKey(domainInfo.DomainLocation.DataBaseName))
                        {
                            dataBases.Add(domainInfo.DomainLocation.DataBaseName, new TaskDataBaseInfo());
                            dataBases[domainInfo.DomainLocation.DataBaseName].Id = Guid.NewGuid();
                            dataBases[domainInfo.DomainLocation.DataBaseName].Name = domainInfo.DomainLocation.DataBaseName;
                            dataBases[domainInfo.DomainLocation.DataBaseName].DataSource = domainInfo.DomainLocation.DataSource;
                            // new Version throws if VersionBase is null or not a valid version
                            // string, which stops the whole grouping.
                            dataBases[domainInfo.DomainLocation.DataBaseName].Version = new Version(domainInfo.DomainLocation.VersionBase);
                        }
                        dataBases[domainInfo.DomainLocation.DataBaseName].DomainIds.Add(domainInfo.DomainId);
                    }
                }

            }

            // An empty sequence comes back when the domain list is null or empty.
            return dataBases.Values;
        }

        /// <summary>
        /// Sorts candidates by ascending Priority value, then by oldest QueueingTime, keeps the
        /// first authorizeTaskCount and tries to claim each on its own database. Example:
        /// priorities 2, 0, 0 queued at 10:05, 10:01 and 10:03 with a limit of 2 try the two
        /// priority 0 tasks, 10:01 first.
        /// </summary>
        private BusinessResult<List<QueueTask>> GetAndUpdateAuthorizedQueueTasksToExecute(GetQueueTasksToExecuteParameters parameter, List<QueueTaskToExecute> allQueueTasks, int authorizeTaskCount)
        {
            var br = new BusinessResult<List<QueueTask>>();
            br.Value = new List<QueueTask>();

            IEnumerable<QueueTaskToExecute> tasksToExecute = allQueueTasks.OrderBy(x => x.QueueTask.Priority).ThenBy(x => x.QueueTask.QueueingTime).Take(authorizeTaskCount);

            if (tasksToExecute != null && tasksToExecute.Any())
            {
                foreach (var taskToExecute in tasksToExecute)
                {
                    using (var connect = new Connect(taskToExecute.TaskDataBaseInfo.DataSource, taskToExecute.TaskDataBaseInfo.Name, String.Empty, String.Empty))
                    {
                        // A lost claim returns AlreadyRunningError and is skipped without a trace;
                        // any other error is traced. Neither is merged into br, so only claimed
                        // tasks are returned and a failed claim never makes this result fail.
                        var result = TakeQueueTask(taskToExecute, 
                                                   FrameworkResources.Instance.GetStringByLanguage("TaskManager.TaskTreatmentReport.TakenByServiceNT", 
                                                                                                    CultureInfo.CurrentUICulture, 
                                                                                                    parameter.OwnerId.ToString()),
                                                   parameter.OwnerId,
                                                   connect);

                        if (result.IsSuccess)
                        {
                            br.Value.Add(taskToExecute.QueueTask);
                        }
                        else if (IsNotAnAlreadyRunningError(result))
                        {
                            Lanlavik.Diagnostics.Trace.WriteLine(result.GetAllViolationMessages(), TraceLevel.Error);
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// True when there is at least one error and the first one is not AlreadyRunningError; an
        /// empty error list gives false, so nothing is traced.
        /// </summary>
        private static bool IsNotAnAlreadyRunningError(BusinessResult br)
        {
            return br.AllErrors().Count != 0 && 
                !(br.AllErrors().First().ErrorKind == FrameworkBusinessErrorKinds.TaskRef.AlreadyRunningError);
        }

        /// <summary>
        /// Récupération des tâches qui sont dans l'état 'A lancer' sur n'importe quelle base de données.
        /// </summary>
        /// <returns></returns>
        private static BusinessResult<List<QueueTaskToExecute>> GetQueueTasksFromDatabase(GetQueueTasksToExecuteParameters parameter,
                                                                                          DataAccessTableParameterGuid taskTypeIdsParam,
                                                                                          DataAccessTableParameterInt ownerDomainIdsParam,
                                                                                          TaskDataBaseInfo dataBaseInfo, Connect connect)
        {
            // Reads candidate rows from PSTaskQueueGet, filtered by the three statuses, the owner,
            // the exclusive flag and the two id tables, and pairs each row with the database it
            // came from so the claim can reconnect to that database.
            var br = new BusinessResult<List<QueueTaskToExecute>> { Value = new List<QueueTaskToExecute>() };

            using (var session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, br, ConnectionAccess.Admin))
            {
                // Recupération des tache active dans la base du domaine donné et pour la priorité donnée
                using (var getTasksQueue = session.CreateStoredProcCommand("[IP].[PSTaskQueueGet]"))
                {
                    getTasksQueue.Parameters.Clear();
                    getTasksQueue.Parameters.Add(SqlParameterHelper.GetParameter("@eStatusIdWait", QueueTaskStatus.Waiting.ToString()));
                    getTasksQueue.Parameters.Add(SqlParameterHelper.GetParameter("@eStatusIdRun", QueueTaskStatus.Running.ToString()));
                    getTasksQueue.Parameters.Add(SqlParameterHelper.GetParameter("@eStatusIdUndefined", QueueTaskStatus.Undefined.ToString()));
                    getTasksQueue.Parameters.Add(SqlParameterHelper.GetParameter("@eOwnerId", parameter.OwnerId.ToString()));
                    getTasksQueue.Parameters.Add(SqlParameterHelper.GetParameter("@eIsExclusive", parameter.IsExclusive));
                    getTasksQueue.Parameters.Add(taskTypeIdsParam.CreateSqlParameter());
                    getTasksQueue.Parameters.Add(ownerDomainIdsParam.CreateSqlParameter());

                    using (DataAccessReaderResult r = getTasksQueue.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            var queueTask = new QueueTask();

                            queueTask.Id = r.GetGuidValue("Id");
                            // A null priority is read as 0, which sorts first in the ascending
                            // order used when claiming.
                            queueTask.Priority = r.GetNullableValue<short>("Priority") ?? 0;
                            queueTask.LaunchingCommand = r.GetStringValue("LaunchingCommand");
                            queueTask.LaunchingParameters = r.GetStringValue("LaunchingParameters");
                            queueTask.Token = r.GetStringValue("Token");
                            queueTask.QueueingTime = r.GetValue<DateTime>("QueueingTime");

                            var queueTaskToExecute = new QueueTaskToExecute(queueTask, dataBaseInfo);
                            br.Value.Add(queueTaskToExecute);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Runs PSTaskOwnersRegister with the owner's id, name, exclusive flag and the task-type
        /// and owner-domain tables, on the connection of the database about to be read.
        /// </summary>
        private static BusinessResult RegisterTaskOwners(GetQueueTasksToExecuteParameters param, DataAccessTableParameterGuid taskTypeIds, DataAccessTableParameterInt ownerDomainIds, Connect connect)
        {
            var result = new BusinessResult();

            using (var session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, result, ConnectionAccess.Admin))
            {
                using (var command = session.CreateStoredProcCommand("[IP].[PSTaskOwnersRegister]"))
                {
                    command.Parameters.Add(taskTypeIds.CreateSqlParameter());
                    command.Parameters.Add(ownerDomainIds.CreateSqlParameter());
                    command.SetParam("eOwnerName", param.OwnerName);
                    command.SetParam("eIsExclusive", param.IsExclusive);
                    command.SetParam("eOwnerId", param.OwnerId);
                    
                    using (command.ExecuteNonQuery()) { }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds owners from a left join that yields one row per owner and task type. Rows are
        /// ordered by Id, so consecutive rows with the same Id extend the current owner. Example:
        /// rows (A, t1), (A, t2), (B, null) give owner A with t1 and t2 and owner B with none.
        /// </summary>
        public BusinessResult<IEnumerable<TaskOwner>> GetTaskOwners()
        {
            BusinessResult<IEnumerable<TaskOwner>> result = new BusinessResult<IEnumerable<TaskOwner>>();
            List<TaskOwner> taskOwners = new List<TaskOwner>();
            Guid currentId = Guid.Empty;

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                string query = @"
                SELECT Id, OwnerId, OwnerName, OwnerDomainId, IsExclusive, tott.TaskTypeId
                FROM IP.TaskOwners tow
                    LEFT JOIN IP.TaskOwners_TaskType tott ON tott.TaskOwnersId = tow.Id
                ORDER BY Id
                ";

                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        TaskOwner taskOwner = null;
                        while (reader.Read())
                        {
                            Guid newId = reader.GetGuidValue("Id");
                            if (!currentId.IsEqual(newId))
                            {
                                taskOwner = new TaskOwner();
                                taskOwner.Id = newId;
                                taskOwner.OwnerId = reader.GetGuidValue("OwnerId");
                                taskOwner.OwnerName = reader.GetStringValue("OwnerName");
                                taskOwner.OwnerDomainId = reader.GetNullableValue<int>("OwnerDomainId");
                                taskOwner.IsExclusive = reader.GetValue<bool>("IsExclusive");
                                Guid? taskTypeId = reader.GetNullableValue<Guid>("TaskTypeId");
                                if (taskTypeId.HasValue)
                                {
                                    taskOwner.TaskTypeIds.Add(taskTypeId.Value);
                                }
                                taskOwners.Add(taskOwner);
                                currentId = newId;
                            }
                            else
                            {
                                // Same owner as the previous row: only the extra task type is
                                // added; a null type from the left join adds nothing.
                                Guid? taskTypeId = reader.GetNullableValue<Guid>("TaskTypeId");
                                if (taskTypeId.HasValue)
                                {
                                    taskOwner.TaskTypeIds.Add(taskTypeId.Value);
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    // Value is assigned only when the read succeeded, together with Complete.
                    result.Value = taskOwners;
                }
            }

            return result;
        }
        #endregion

        #region ResetTaskOwners

        /// <summary>
        /// Passes the domain id, which may be null, to PSTaskOwnersDelete on the default
        /// connection; nothing is read back.
        /// </summary>
        public BusinessResult ResetTaskOwners(int? domainId)
        {
            var result = new BusinessResult();

            using (var session = new DataAccessInternalSession(result))
            {
                using (var command = session.CreateStoredProcCommand("[IP].[PSTaskOwnersDelete]"))
                {
                    command.SetParam("@eDomainId", domainId);
                    
                    using (command.ExecuteNonQuery()) { }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region UpdateScheduledTasksQueue
        /// <summary>
        /// Turns due scheduled settings into queue rows in three steps, each run only if all
        /// earlier ones succeeded: mark older pending copies as duplicates, enqueue one entry per
        /// setting, then advance each setting's NextExecutionDate. The duplicate check runs before
        /// the insert, so it only sees rows that were already queued.
        /// </summary>
        private BusinessResult UpdateScheduledTasksQueue(IEnumerable<int> domainIds, Guid? ownerId, Connect connect)
        {
            var br = new BusinessResult();

            // Récupération des tâches planifiées à ajouter à la queue
            var scheduledTasksToExecute = GetScheduledTasksToExecute(domainIds, ownerId, connect);
            br.Merge(scheduledTasksToExecute);

            // S'il y a des tâches planifiées à ajouter à la file d'attente
            if (scheduledTasksToExecute.Value.Any())
            {
                // scheduledTasksToExecute.Value starts as an empty list, so Any is safe even when
                // the query failed; the IsSuccess test then stops the steps.
                if (br.IsSuccess)
                {
                    // Vérification de la duplication d'une tâche planifiée dans la file d'attente (Si l'un des BEGIN_DI_TOP est inférieur à HDEBDI)
                    // Si tel est le cas, on supprime l'occurrence la plus récente de la file'attente
                    var br1 = CheckAndUpdateDuplicateScheduledTaskInQueue(scheduledTasksToExecute.Value, connect);
                    br.Merge(br1);
                }

                if (br.IsSuccess)
                {
                    // Ajout des tâches planifiées dans la file d'attente
                    var br2 = AddScheduledTasksInQueue(scheduledTasksToExecute.Value, connect);
                    br.Merge(br2);
                }

                if (br.IsSuccess)
                {
                    // Mettre à jour la date d'exécution des tâches planifiées
                    var br3 = UpdateNextExecutionDate(scheduledTasksToExecute.Value, connect);
                    br.Merge(br3);
                }
            }

            return br;
        }
        #endregion

        #region UpdateQueueTaskStatus

        /// <summary>
        /// Modification d'un statut d'une tâche dans la queue.
        /// </summary>
        /// <param name="queueTaskId">Id de la QueueTask</param>
        /// <param name="status">Statut de la QueueTask</param>
        /// <returns>message d'erreur</returns>
        public BusinessResult UpdateQueueTaskStatus(Guid queueTaskId, QueueTaskStatus status)
        {
            // Création de la liste de ID
            var queueTasksIds = new List<Guid> { queueTaskId };
            // A single id is wrapped in a list so the batch path and its report update are reused.
            return UpdateQueueTasksStatus(queueTasksIds, status);
        }

        /// <summary>
        /// Modification d'un statut de tâches dans la queue.
        /// </summary>
        /// <param name="queueTasksIds">Id des tâche dont il faut modifier l'état</param>
        /// <param name="status">Statut de la QueueTask</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status)
        {
            // Without a cause, the report comment is only the localized status text.
            return UpdateQueueTasksStatus(queueTasksIds, status, null, null, null);
        }

        /// <summary>
        /// Modification d'un statut de tâches dans la queue.
        /// </summary>
        /// <param name="queueTasksIds">Id des tâche dont il faut modifier l'état</param>
        /// <param name="status">Statut de la QueueTask</param>
        /// <param name="updateCause">Cause de la modification</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status, string updateCause)
        {
            // The cause is appended to the report comment after the localized status text.
            return UpdateQueueTasksStatus(queueTasksIds, status, updateCause, null, null);
        }

        /// <summary>
        /// Modification d'un statut de tâches dans la queue.
        /// </summary>
        /// <param name="queueTasksIds">Id des tâche dont il faut modifier l'état</param>
        /// <param name="status">Statut de la QueueTask</param>
        /// <param name="updateCause">Cause de la modification</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status, string updateCause, Connect connect)
        {
            // Passing a Connect lets the update run on that database instead of a default
            // connection.
            return UpdateQueueTasksStatus(queueTasksIds, status, updateCause, null, connect);
        }

        /// <summary>
        /// Updates the queue rows, then maps the queue status to a report state: Succeeded and
        /// Completed map to the states of the same name and every other status keeps Waiting, e.g.
        /// Running leaves the report Waiting. The report is updated only if the status update
        /// succeeded.
        /// </summary>
        private BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status, string cause, Guid? ownerId, Connect connect)
        {
            var br = new BusinessResult();

            br.Merge(UpdateQueueTasksStatus(queueTasksIds, status, ownerId, connect));

            // Mise à jour du rapport de traitement courant
            var state = TreatmentState.Waiting;
            switch (status)
            {
                case QueueTaskStatus.Succeeded:
                    state = TreatmentState.Succeeded;
                    break;
                case QueueTaskStatus.Completed:
                    state = TreatmentState.Completed;
                    break;
            }
            UpdateTasksTreatmentReportIfNeeded(br, queueTasksIds, cause, connect, state, status);
            return br;
        }

        /// <summary>
        /// Modification d'un statut de tâches dans la queue.
        /// </summary>
        /// <param name="queueTasksIds">Id des tâche dont il faut modifier l'état</param>
        /// <param name="status">Statut de la QueueTask</param>
        /// <param name="ownerId">Id du Service concerné</param>
        /// <returns>BusinessResult</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        private static BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status, Guid? ownerId, Connect connect)
        {
            // A null connect falls back to a default Connect; a null or empty id list returns the
            // empty result without touching the database.
            var br = new BusinessResult();

            if (connect == null)
            {
                connect = new Connect();
            }

            if (queueTasksIds != null && queueTasksIds.Any())
            {
                using (DataAccessInternalSession session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, br, ConnectionAccess.Admin))
                {
                    // All ids go into one table-valued parameter so PSTaskQueueUpdate handles them
                    // in a single call.
                    DataAccessTableParameterGuid queueTasksParameter = new DataAccessTableParameterGuid("etQueueTasksIds");
                    foreach (Guid id in queueTasksIds)
                    {
                        queueTasksParameter.AddLine(id);
                    }

                    using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTaskQueueUpdate]"))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eStatusId", status.ToString()));
                        // Every caller in this class passes a null ownerId here, so the procedure
                        // gets a null owner.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eOwnerId", ownerId));
                        command.Parameters.Add(queueTasksParameter.CreateSqlParameter());
                        using (command.ExecuteNonQuery()) { }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Claims the task, then, only if the claim succeeded, appends the cause to its report with
        /// state Waiting. The report update uses the caller's connection, while the claim opens its
        /// own exclusive one.
        /// </summary>
        private BusinessResult TakeQueueTask(QueueTaskToExecute queueTask, string cause, Guid? ownerId, Connect connect)
        {
            var br = new BusinessResult();

            br.Merge(TakeQueueTask(queueTask, ownerId));

            // Mise à jour du rapport de traitement courant
            UpdateTasksTreatmentReportIfNeeded(br, new List<Guid> { queueTask.QueueTask.Id }, cause, connect, TreatmentState.Waiting, QueueTaskStatus.Waiting);

            return br;
        }

        /// <summary>
        /// A claim is a conditional update: the row is set to Waiting only if it is neither Waiting
        /// nor Running at that moment. A row already taken is not touched, zero rows are affected
        /// and AlreadyRunningError is added, which GetAndUpdateAuthorizedQueueTasksToExecute treats
        /// as a lost claim.
        /// </summary>
        private static BusinessResult TakeQueueTask(QueueTaskToExecute queueTask, Guid? ownerId)
        {
            var br = new BusinessResult();

            // The connection is built from the task's own database info with
            // ConnectionType.Exclusive rather than reusing the caller's Connect.
            var connectExclusive = new Connect(queueTask.TaskDataBaseInfo.DataSource, queueTask.TaskDataBaseInfo.Name, String.Empty, String.Empty, ConnectionType.Exclusive);
            var taskId = queueTask.QueueTask.Id;
            using (var session = new DataAccessInternalAdminSession(connectExclusive, TransactionScopeOption.Required, br, ConnectionAccess.Admin))
            {
                var sqlCommandText =
                    @"UPDATE IP.TaskQueue 
                    SET [StatusId]=@eStatusId ";
                // On met a jour queueTask.OwnerId uniquement s'il s'agit d'une tache exclusive
                // Sinon, on cedule la tache a d'autres processus services
                if (ownerId.HasValue)
                {
                    // OwnerId is written only when an owner is given; with null, the row keeps
                    // whatever OwnerId it had.
                    sqlCommandText += ", OwnerId=@eOwnerId";
                }
                sqlCommandText += @" FROM IP.TaskQueue tq WHERE tq.Id=@eQueueTasksId
AND (tq.StatusId<>@StatusIdWait and tq.StatusId<>@StatusIdRun)
                    ";
                using (var updateQueueTaskStatus = session.CreateSqlCommand(sqlCommandText))
                {
                    updateQueueTaskStatus.Parameters.Add(SqlParameterHelper.GetParameter("@eQueueTasksId", taskId));
                    updateQueueTaskStatus.Parameters.Add(SqlParameterHelper.GetParameter("@eStatusId", QueueTaskStatus.Waiting.ToString()));
                    // @eOwnerId is added even when the SQL text does not use it.
                    updateQueueTaskStatus.Parameters.Add(SqlParameterHelper.GetParameter("@eOwnerId", ownerId));
                    updateQueueTaskStatus.Parameters.Add(SqlParameterHelper.GetParameter("@StatusIdWait", QueueTaskStatus.Waiting.ToString()));
                    updateQueueTaskStatus.Parameters.Add(SqlParameterHelper.GetParameter("@StatusIdRun", QueueTaskStatus.Running.ToString()));
                    // CommandResult is read as the number of rows the update changed.
                    using (var cr = updateQueueTaskStatus.ExecuteNonQuery())
                    {
                        // Si la TaskQueue n'a pas été modifiée => mise d'une erreur
                        if (cr.CommandResult == 0)
                            br.AddError(FrameworkBusinessErrorKinds.TaskRef.AlreadyRunningError, ResourceTypes.Framework, "TaskManager.Errors.AlreadyRunningError");
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }
        #endregion

        #region GetQueueTaskStatus

        /// <summary>
        /// Récupération du QueueTaskStatus associé à l'ID donné.
        /// </summary>
        /// <param name="queueTaskId">Id de la QueueTask</param>
        /// <returns>le QueueTaskStatus associé à l'Id donné</returns>
        public BusinessResult<QueueTaskStatus> GetQueueTaskStatus(Guid queueTaskId)
        {
            // Looks up one queue row by Id, passed as its string form, on the default connection.
            var br = new BusinessResult<QueueTaskStatus>();

            using (var session = new DataAccessInternalSession(br))
            {
                string sqlCommandText = @"SELECT IP.TaskQueue.StatusId as StatusId
                                                    FROM IP.TaskQueue
                                                   WHERE IP.TaskQueue.Id = @QueueId";

                using (var getQueueTask = session.CreateSqlCommand(sqlCommandText))
                {
                    getQueueTask.Parameters.Add(SqlParameterHelper.GetParameter("@QueueId", queueTaskId.ToString()));
                    using (DataAccessReaderResult r = getQueueTask.ExecuteReader())
                    {
                        // Enum.Parse throws ArgumentException for a stored value that names no
                        // QueueTaskStatus member, and nothing here catches it.
                        if (r.Read())
                        {
                            // If no row exists, Value keeps the enum's default value. The status is stored by the
                            // name ToString gives it, which may be one of its aliases (Errored for Completed).
                            br.Value = (QueueTaskStatus)Enum.Parse(typeof(QueueTaskStatus), r.GetStringValue("StatusId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;

        }
        #endregion

        #region DeleteQueueTask

        /// <summary>
        /// Supprime la tâches de la queue : base du domaine donné
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="taskId"></param>
        /// <param name="taskQueueId"></param>
        /// <returns>string vide si succès, sinon, message d'erreur</returns>
        public BusinessResult DeleteQueueTask(int domainId, Guid taskId, Guid taskQueueId)
        {
            // Deletion is left to PSTaskQueueDelete with the domain, task and queue ids on the
            // default connection; nothing is read back.
            var br = new BusinessResult();

            using (var session = new DataAccessInternalSession(br))
            {
                using (var command = session.CreateStoredProcCommand("[IP].[PSTaskQueueDelete]"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eDomainId", domainId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eTaskId", taskId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eTaskQueueId", taskQueueId));

                    using (command.ExecuteNonQuery()) { }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        #endregion

        #region ValideTokenAndGetDomain

        /// <summary>
        /// Finds the domain whose database holds the token's queue row: domains are tried in turn,
        /// and the first where the row exists and the database version passes the compatibility
        /// strategy gives the result. Example: with the row only in domain 2, domain 1 leaves
        /// taskId empty and domain 2 sets it and breaks the loop.
        /// </summary>
        public BusinessResult<DomainLocation> ValideTokenAndGetDomain(Token token, out Guid taskId)
        {
            var brResult = new BusinessResult<DomainLocation>();

            var appliInfo = GetApplicationInfo();
            taskId = Guid.Empty;

            // Récupération de tous les domaines
            IEnumerable<DomainContextInformation> domainInfos;

            BusinessResult br;
            domainInfos = new AuthenticationService().GetDomainsList(null, appliInfo, out br);
            brResult.Merge(br);

            // Si il y a des domaines sur lesquels il faut abouter s'authentifier
            foreach (DomainContextInformation domainInfo in domainInfos)
            {
                // Modification de l'établissement courant
                ServiceContext.Current.DomainLocation = domainInfo.DomainLocation;
                // The ambient DomainLocation is switched for each domain tried and stays on the
                // last one visited, which is the matching domain when the loop breaks.
                var connect = new Connect(domainInfo.DomainLocation.DataSource, domainInfo.DomainLocation.DataBaseName, String.Empty, String.Empty);

                // Vérification de la validité du token
                var brToken = IsValidToken(token, connect, domainInfo.DomainId, out taskId);
                brResult.Merge(brToken);
                // Both the whole result so far and the token check must be successful before
                // versions are compared.
                if (brResult.IsSuccess && brToken.Value)
                {
                    // On teste la version de la base du domaine de la tâche par rapport aux versions supportées de ce Service
                    ITaskBaseCompatibilityStrategy strategy;
                    // When the factory yields a provider, it decides compatibility for this domain
                    // and task; otherwise the service's own version window from GetApplicationInfo
                    // is used.
                    ITaskApplicationProvider provider = TaskApplicationProviderFactory.Instance.CreateInstance();
                    if (provider != null)
                    {
                        strategy = new ProviderStrategy(provider, domainInfo.DomainId, taskId, domainInfo.DomainLocation.VersionBase);
                    }
                    else
                    {
                        strategy = new ServiceApplicationStrategy(new Version(domainInfo.DomainLocation.VersionBase), appliInfo, domainInfo.DomainLocation.VersionBase);
                    }
                    if (strategy.IsBaseCompatible())
                    {
                        brResult.Value = domainInfo.DomainLocation;
                        break;
                    }
                    // On an incompatible base, taskId is reset to Guid.Empty, an error is added
                    // and traced, and the loop goes on to the next domain.
                    taskId = Guid.Empty;
                    brResult.AddError(FrameworkBusinessErrorKinds.TaskRef.IncompatibleBaseError, ResourceTypes.Framework, "TaskManager.Errors.IncompatibleBaseError", taskId);
                    Lanlavik.Diagnostics.Trace.WriteLine(brResult.GetAllViolationMessages(), TraceLevel.Error);
                }
            }

            return brResult;
        }

        #endregion

        /// <summary>
        /// Skips the report update when mainBr already failed; otherwise the report result is
        /// merged into mainBr, so a report failure makes the whole operation fail.
        /// </summary>
        private void UpdateTasksTreatmentReportIfNeeded(BusinessResult mainBr, IEnumerable<Guid> queueTasksIds, string cause, Connect connect, TreatmentState state, QueueTaskStatus taskStatus)
        {
            if (mainBr.IsSuccess)
            {
                string msgComment = BuildComment(cause, taskStatus);
                mainBr.Merge(UpdateTasksTreatmentReport(queueTasksIds, msgComment, state, connect));
            }
        }

        /// <summary>
        /// Example: status Completed with cause "timeout" gives the localized status text followed
        /// by " (", the localized Cause label, " : timeout)"; a null or empty cause adds nothing.
        /// </summary>
        private static string BuildComment(string cause, QueueTaskStatus taskStatus)
        {
            // Construction du texte à ajouter au rapport de traitement
            var msgComment = FrameworkResources.Instance.GetStringByLanguage("TaskManager.TaskTreatmentReport.UpdateQueueTaskStatus", CultureInfo.CurrentUICulture, taskStatus);
            if (!cause.IsNullOrEmpty())
            {
                var txtCause = FrameworkResources.Instance.GetStringByLanguage("TaskManager.TaskTreatmentReport.Cause", CultureInfo.CurrentUICulture);
                msgComment += " (" + txtCause + " : " + cause + ")";
            }
            return msgComment;
        }

        #region IsValidToken

        /// <summary>
        /// Value becomes true and taskId is set when a queue row with the token's QueueId exists in
        /// the given domain; if several rows are read, the last one sets taskId. Only the queue id
        /// and the domain are compared.
        /// </summary>
        private static BusinessResult<bool> IsValidToken(Token token, Connect connect, int domainId, out Guid taskId)
        {
            string queueId = token.QueueId.ToString();
            taskId = Guid.Empty;

            var result = new BusinessResult<bool> { Value = false };

            using (DataAccessInternalSession session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, result, ConnectionAccess.Admin))
            {
                // On vérifie si c'est le token et l'id du domaine sont bon
                string sqlCommandText = @"SELECT IP.Task.Id 
                                           FROM  IP.Task, IP.TaskQueue                                                             
                                           WHERE IP.TaskQueue.TaskId = IP.Task.Id 
                                                AND IP.TaskQueue.Id = @QueueId 
                                                AND IP.TaskQueue.DomainId=@DomainId";

                using (DataAccessCommand sqlCommand = session.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.Parameters.Clear();
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@QueueId", queueId));
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("@DomainId", domainId));

                    using (DataAccessReaderResult r = sqlCommand.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            taskId = r.GetGuidValue("Id");
                            result.Value = true;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'authentifier le Service aux règles de sécurité de l'application.
        /// </summary>
        public bool Authenticate()
        {
            // Logs in through the user directory with the fixed tool login and
            // UserDirectoryManager.ToolRootPassword; any violation is traced and gives false.
            BusinessResult businessResult;

            var authenticationInfo = new AuthenticationInfo
            {
                UserLogin = "tools_admin",
                UserPass = UserDirectoryManager.ToolRootPassword
            };

            UserDirectoryManager.DirectoryService.AuthenticateUser(authenticationInfo, out businessResult);
            if (businessResult.HasViolations())
            {
                Lanlavik.Diagnostics.Trace.WriteLine(businessResult.GetAllViolationMessages(), TraceLevel.Error);
                return false;
            }
            return true;
        }


        #region Tasks queue

        /// <summary>
        /// Ajoute une nouvelle TaskDescription.
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public BusinessResult AddTask(TaskDescription task)
        {
            // A null task is ignored and the empty result is returned. The task row is added first
            // and linked to its domain only when DomainId is positive, e.g. DomainId 0 adds the
            // task without a domain link; both calls share one session.
            var br = new BusinessResult();

            if (task != null)
            {
                using (var session = new DataAccessInternalSession(br))
                {
                    using (var command = session.CreateStoredProcCommand("[IP].[PSTaskAdd]"))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eId", task.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eTaskGroupId", task.TaskGroupId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@etaskTypeId", task.TaskTypeId));

                        using (command.ExecuteNonQuery()) { }
                    }
                    if (task.DomainId > 0)
                    {
                        using (var command = session.CreateStoredProcCommand("[IP].[PSAddTaskDomain]"))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter("@eDomainId", task.DomainId));
                            command.Parameters.Add(SqlParameterHelper.GetParameter("@eId", task.Id));

                            using (command.ExecuteNonQuery()) { }
                        }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return br;
        }

        #endregion

        #region Scheduled tasks management

        /// <summary>
        /// Selects settings of the given domains that are enabled, owned by this owner or by
        /// nobody, already begun, and whose NextExecutionDate is set and not later than now. The IF
        /// OBJECT_ID guard makes the batch produce no result set on a database that has no
        /// IP.ScheduledTaskSetting table.
        /// </summary>
        private static BusinessResult<List<ScheduledTaskSetting>> GetScheduledTasksToExecute(IEnumerable<int> domainIds, Guid? ownerId, Connect connect)
        {
            var mainBr = new BusinessResult<List<ScheduledTaskSetting>> { Value = new List<ScheduledTaskSetting>() };

            if (connect == null)
            {
                // Callers in this class pass a Connect, so this exclusive default connection is
                // only a fallback.
                connect = new Connect(ConnectionType.Exclusive);
            }

            DataAccessTableParameterInt domainIdsParam = new DataAccessTableParameterInt("domainIds");
            // With no domain ids the table stays empty, so the inner join matches no setting.
            if (domainIds != null && domainIds.Any())
            {
                foreach (int id in domainIds)
                {
                    domainIdsParam.AddLine(id);
                }
            }

            // Sélection de tâches planifiées à ajouter à la queue pour un domain donné
            string query =
            @"
            --Récupération des taches planifiées

            --Test de l'existence de la table IP.ScheduledTaskSetting pour éviter une plante sur les anciennes versions
            IF OBJECT_ID('IP.ScheduledTaskSetting') IS NOT NULL
            SELECT sts.Id, sts.DomainId, sts.TaskId, sts.OwnerId, sts.OwnerInfos, sts.LaunchingCommand, 
                sts.LaunchingParameters, sts.Token, sts.BeginDate, sts.NextExecutionDate, 
                sts.IsDisabled, sts.MonthsFrequency, sts.DaysOfWeek, sts.Priority, sts.MinDate, sts.MaxDate
            FROM IP.ScheduledTaskSetting sts
                INNER JOIN @domainIds d ON sts.DomainId = d.Value
            WHERE (sts.OwnerId = @ownerId OR sts.OwnerId IS NULL)
                AND sts.BeginDate	<= @currentDate
                AND sts.NextExecutionDate IS NOT NULL
                AND sts.NextExecutionDate <= @currentDate	
                AND sts.IsDisabled = 0
            ";

            using (var session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, mainBr, ConnectionAccess.Admin))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.Parameters.Add(domainIdsParam.CreateSqlParameter());
                    command.SetParam("ownerId", ownerId);
                    command.SetParam("currentDate", DateTime.Now, true);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Tokens stay encrypted here, which is the form the duplicate check
                            // compares with queue rows.
                            var st = CreateScheduledTaskSetting(reader, false);
                            mainBr.Value.Add(st);
                        }
                    }
                }

                if (mainBr.IsSuccess)
                {
                    session.Complete();
                }
            }

            return mainBr;
        }

        /// <summary>
        /// Pending queue rows reported as duplicates are set to Completed with the localized
        /// DuplicatedTask cause, which also moves their reports to state Completed through the
        /// status update path.
        /// </summary>
        private BusinessResult CheckAndUpdateDuplicateScheduledTaskInQueue(List<ScheduledTaskSetting> scheduledTasks, Connect connect)
        {
            var mainBr = new BusinessResult();

            var br1 = GetDuplicatedScheduledTaskInQueue(scheduledTasks, connect);
            mainBr.Merge(br1);

            if (mainBr.IsSuccess && br1.Value.Any())
            {
                mainBr.Merge(UpdateQueueTasksStatus(br1.Value, QueueTaskStatus.Completed, FrameworkResources.Instance.GetStringByLanguage("TaskManager.TaskTreatmentReport.DuplicatedTask", CultureInfo.CurrentUICulture), connect));
            }

            return mainBr;
        }

        private static BusinessResult<List<Guid>> GetDuplicatedScheduledTaskInQueue(List<ScheduledTaskSetting> scheduledTasks, Connect connect)
        {
            var mainBr = new BusinessResult<List<Guid>> { Value = new List<Guid>() };

            using (var session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, mainBr, ConnectionAccess.Admin))
            {
                string query = @"
                --Récupération des tâches déjà présentes dans la file d'attente
                DECLARE @tasks IP.TypeTableTaskForTaskQueueGetDuplicate;                 
                ";

                int index = 0;
                foreach (var st in scheduledTasks)
                {
                    query += string.Format(CultureInfo.InvariantCulture , @"
                    INSERT INTO @tasks (TaskId, DomainId, Token, OwnerId)
                    VALUES (@eTaskId{0}, @eDomainId{0}, @eToken{0}, @eOwnerId{0})
                    ", index);
                    index++;
                }

                query += @"                
                EXEC [IP].[PSTaskQueueGetDuplicate] @eStatusIdUndefined = @eStatusIdUndefined, @eStatusIdWait = @eStatusIdWait, @etTask = @tasks;
                ";

                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("eStatusIdUndefined", QueueTaskStatus.Undefined.ToString());
                    command.SetParam("eStatusIdWait", QueueTaskStatus.Waiting.ToString());

                    // The index is reset so each setting's parameter suffix matches the INSERT
                    // generated for it above; both loops walk the same list in the same order.
                    index = 0;
                    foreach (var st in scheduledTasks)
                    {
                        string suffix = index.ToString(CultureInfo.InvariantCulture);
                        command.SetParam("eTaskId" + suffix, st.TaskId);
                        command.SetParam("eDomainId" + suffix, st.DomainId);
                        // The token is passed still encrypted, the form AddTaskInQueue stores in
                        // queue rows.
                        command.SetParam("eToken" + suffix, st.Token);
                        command.SetParam("eOwnerId" + suffix, st.OwnerId);
                        index++;
                    }

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            mainBr.Value.Add(reader.GetGuidValue("Id"));
                        }
                    }
                }

                if (mainBr.IsSuccess)
                {
                    session.Complete();
                }
            }

            return mainBr;
        }

        /// <summary>
        /// Queues each setting through AddTaskInQueue on the given connection. Errors are merged
        /// but the loop goes on with the next setting.
        /// </summary>
        internal BusinessResult AddScheduledTasksInQueue(List<ScheduledTaskSetting> scheduledTasksToAdd, Connect connect)
        {
            var mainBr = new BusinessResult();

            foreach (var st in scheduledTasksToAdd)
            {
                var task = new AddTaskInQueueParameters
                {
                    DomainId = st.DomainId,
                    TaskId = st.TaskId,
                    ScheduledTaskSettingId = st.Id,
                    OwnerId = st.OwnerId ?? Guid.Empty,
                    OwnerInfos = st.OwnerInfos,
                    LaunchingCommand = st.LaunchingCommand,
                    LaunchingParameters = st.LaunchingParameters,
                    Token = SymetricCryptography.DecryptString(st.Token),
                    Priority = st.Priority,
                    TreatmentReportComment = FrameworkResources.Instance.GetStringByLanguage("TaskManager.TaskTreatmentReport.ScheduledTask", CultureInfo.CurrentUICulture)
                };

                // launchImmediately is true, so scheduled entries are queued as Undefined, ready
                // to be picked up.
                var br = AddTaskInQueue(task, task.Priority, true, connect);
                mainBr.Merge(br);
            }

            return mainBr;
        }

        /// <summary>
        /// Computes each setting's next date in memory, then writes all of them in one batch: a
        /// table variable filled with literal rows, passed to
        /// PSScheduledTaskSettingUpdateNextExecutionDate. Each row holds the domain, the Id in "D"
        /// form and the date as 'yyyy-MM-dd HH:mm:ss.fffffff' text, or null when no further run is
        /// computed.
        /// </summary>
        private static BusinessResult UpdateNextExecutionDate(List<ScheduledTaskSetting> scheduledTasks, Connect connect)
        {
            var mainBr = new BusinessResult();

            var query = @"
            --Récupération des tâches déjà présentes dans la file d'attente
            DECLARE @tasks IP.TypeTableTaskForUpdateNextExecutionDate
            ";

            foreach (var st in scheduledTasks)
            {
                // ComputeNextExecutionDate also moves MinDate and MaxDate on the object, but only
                // NextExecutionDate is written to the batch.
                ComputeNextExecutionDate(st);

                query += string.Format(CultureInfo.InvariantCulture, @"
                    INSERT INTO @tasks (DomainId, ScheduledTaskSettingId, NextExecutionDate)
                    VALUES ({0}, '{1}', {2})
                    ", st.DomainId, st.Id.ToString("D"), st.NextExecutionDate.HasValue ? string.Format(CultureInfo.InvariantCulture, "'{0}'", st.NextExecutionDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture)) : "null");
            }

            using (var session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, mainBr, ConnectionAccess.Admin))
            {
                query += @"                
                EXEC [IP].[PSScheduledTaskSettingUpdateNextExecutionDate] @etTask = @tasks;
                ";

                using (var command = session.CreateSqlCommand(query))
                using (var reader = command.ExecuteNonQuery()) { }

                if (mainBr.IsSuccess)
                {
                    session.Complete();
                }
            }

            return mainBr;
        }

        /// <summary>
        /// Steps, in order: fill and repair the yearly window, possibly restart NextExecutionDate
        /// from BeginDate, roll the window forward past now, then, if the date is still before now,
        /// advance it by months or to the next allowed weekday. A setting with neither frequency
        /// gets null, and GetScheduledTasksToExecute never selects a null date again.
        /// </summary>
        internal static void ComputeNextExecutionDate(ScheduledTaskSetting scheduledTask)
        {
            CorrectTheDatesOfThePeriod(scheduledTask);
            InitializeNextExecutionDate(scheduledTask);
            UpdatePassedPeriod(scheduledTask);

            if (scheduledTask.NextExecutionDate.IsLessThan(DateTime.Now))
            {
                // The month count is tested first, so a setting with both a month count and a
                // weekday mask advances by months; a count of 0 falls through to the weekday test.
                if (scheduledTask.MonthsFrequency != null && scheduledTask.MonthsFrequency > 0)
                {
                    ComputeMonthsFrequency(scheduledTask);
                }
                else if (scheduledTask.DaysOfWeek != null && scheduledTask.DaysOfWeek != DaysOfWeek.None)
                {
                    ComputeDaysOfWeekFrequency(scheduledTask);
                }
                else
                {
                    scheduledTask.NextExecutionDate = null;
                }
            }
        }

        /// <summary>
        /// A missing MinDate becomes 1 January of the current year at 00:00:01 and a missing
        /// MaxDate 31 December at 23:59:59. If MaxDate is still before MinDate, a year is added to
        /// it until it is not, e.g. 1 November to 31 January of one year becomes 1 November to 31
        /// January of the next.
        /// </summary>
        private static void CorrectTheDatesOfThePeriod(ScheduledTaskSetting scheduledTask)
        {
            // Les valeurs ne doivent pas être nulles, on leur donne une valeur par défaut : exécution jusqu'à fin de l'année
            if (scheduledTask.MinDate == default(DateTime))
            {
                scheduledTask.MinDate = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 1);
            }

            if (scheduledTask.MaxDate == default(DateTime))
            {
                scheduledTask.MaxDate = new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            }

            // La date de fin doit être plus grande que la date de début
            while (DateHelper.IsLessThan(scheduledTask.MaxDate, scheduledTask.MinDate))
            {
                scheduledTask.MaxDate = scheduledTask.MaxDate.AddYears(1);
            }
        }

        /// <summary>
        /// NextExecutionDate restarts from BeginDate when BeginDate is now or later, when a monthly
        /// setting has no date yet, or when a weekday setting has no date or one already past.
        /// AddOrUpdateScheduledTaskSetting clears the date first, so any saved setting with a
        /// frequency restarts from BeginDate.
        /// </summary>
        private static void InitializeNextExecutionDate(ScheduledTaskSetting scheduledTask)
        {
            if (IsBeginDateFuture(scheduledTask) || BellaTroMonthlyFrequency(scheduledTask) || BellaTroDailyFrequency(scheduledTask))
            {
                scheduledTask.NextExecutionDate = scheduledTask.BeginDate;
            }
        }

        private static bool IsBeginDateFuture(ScheduledTaskSetting scheduledTask)
        {
            // True when BeginDate is now or later.
            return DateHelper.IsGreaterThanOrEqualTo(scheduledTask.BeginDate, DateTime.Now);
        }

        private static bool BellaTroMonthlyFrequency(ScheduledTaskSetting scheduledTask)
        {
            // True when no date is computed yet and a month count exists, even a count of 0.
            return (scheduledTask.NextExecutionDate == null && scheduledTask.MonthsFrequency != null);
        }

        private static bool BellaTroDailyFrequency(ScheduledTaskSetting scheduledTask)
        {
            // True for a weekday setting whose date is missing or already past.
            return (scheduledTask.NextExecutionDate == null ||
                   DateHelper.IsLessThan(scheduledTask.NextExecutionDate, DateTime.Now))
                   && scheduledTask.DaysOfWeek != null && scheduledTask.DaysOfWeek != DaysOfWeek.None;
        }

        /// <summary>
        /// Shifts the whole window by whole years until MaxDate is not before now, e.g. last year's
        /// 1 January to 31 December becomes this year's.
        /// </summary>
        private static void UpdatePassedPeriod(ScheduledTaskSetting scheduledTask)
        {
            while (DateHelper.IsLessThan(scheduledTask.MaxDate, DateTime.Now))
            {
                scheduledTask.MinDate = scheduledTask.MinDate.AddYears(1);
                scheduledTask.MaxDate = scheduledTask.MaxDate.AddYears(1);
            }
        }

        /// <summary>
        /// Adds MonthsFrequency months until the date is neither before now nor before MinDate.
        /// Example: BeginDate 15 January, frequency 2, now 20 April: 15 March is still past, so the
        /// result is 15 May. AddMonths clamps to the month's last day, so 31 January plus one month
        /// lands on the end of February and later steps keep that day.
        /// </summary>
        private static void ComputeMonthsFrequency(ScheduledTaskSetting scheduledTask)
        {
            while (DateHelper.IsLessThan(scheduledTask.NextExecutionDate, DateTime.Now)
                   || DateHelper.IsLessThan(scheduledTask.NextExecutionDate, scheduledTask.MinDate))
            {
                scheduledTask.NextExecutionDate = scheduledTask.NextExecutionDate.Value.AddMonths((int)scheduledTask.MonthsFrequency);
            }
        }

        /// <summary>
        /// Moves forward one day at a time, keeping the time of day, until the date is not before
        /// now, not before MinDate, and every bit of its ConvertDayOfWeek value is set in the
        /// DaysOfWeek mask. Example: yesterday 08:00 with only today allowed gives today 08:00, or
        /// the same weekday next week if that is already past.
        /// </summary>
        private static void ComputeDaysOfWeekFrequency(ScheduledTaskSetting scheduledTask)
        {
            if (scheduledTask.DaysOfWeek != null && scheduledTask.DaysOfWeek != DaysOfWeek.None)
            {
                // Tant que la prochaine date d'exécution est périmée, n'est pas dans la période d'exécution ou ne tombe pas un jour autorisé
                var diff = TaskUtils.ConvertDayOfWeek(scheduledTask.NextExecutionDate.Value.DayOfWeek);
                while (DateHelper.IsLessThan(scheduledTask.NextExecutionDate, DateTime.Now) 
                       || DateHelper.IsLessThan(scheduledTask.NextExecutionDate, scheduledTask.MinDate)
                       || ((diff & (int)scheduledTask.DaysOfWeek) != diff))
                {
                    // Ajout d'un jour
                    scheduledTask.NextExecutionDate = scheduledTask.NextExecutionDate.Value.AddDays(1);
                    diff = TaskUtils.ConvertDayOfWeek(scheduledTask.NextExecutionDate.Value.DayOfWeek);
                }
            }
        }

        /// <summary>
        /// Chargement des tâches planifiées d'un domaine, filtrées sur l'utilisateur et le client si ceux-ci sont renseignés.
        /// </summary>
        /// <param name="domainId">l'identifiant du domaine</param>
        /// <param name="userId">l'identifiant de l'utilisateur</param>
        /// <param name="clientId">l'identifiant du client</param>
        /// <returns>la liste des tâches planifiées avec leurs adresses mails</returns>
        public BusinessResult<List<ScheduledTaskSetting>> LoadScheduledTaskSettings(int domainId, Guid userId, string clientId)
        {
            // Loads every setting of the domain with tokens decrypted. When a userId and a
            // clientId are given, only settings whose Token, built from the stored encrypted
            // value, has that user and client are kept; mail addresses are then filled for each
            // kept setting.
            var result = new BusinessResult<List<ScheduledTaskSetting>> { Value = new List<ScheduledTaskSetting>() };

            using (var session = new DataAccessInternalSession(result))
            {
                string query = @"                
                SELECT Id, DomainId, TaskId, OwnerId, OwnerInfos, LaunchingParameters, LaunchingCommand, Token, BeginDate, NextExecutionDate, IsDisabled,
                    MonthsFrequency, DaysOfWeek, Priority, MinDate, MaxDate
                FROM IP.ScheduledTaskSetting
                WHERE DomainId = @domainId
                ";

                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("domainId", domainId);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var encryptedToken = reader.GetStringValue("Token");
                            var st = CreateScheduledTaskSetting(reader, true);

                            if (!userId.IsNullOrEmpty() && !string.IsNullOrEmpty(clientId))
                            {
                                var token = new Token(encryptedToken);
                                if (token.UserId.IsEqual(userId) && token.ClientId == clientId)
                                {
                                    result.Value.Add(st);
                                }
                            }
                            else
                            {
                                result.Value.Add(st);
                            }
                        }
                    }
                }

                // Récupération des adresses mails de chaque tâche planifiée
                foreach (var st in result.Value)
                {
                    // Each setting gets its own result, so one failed mail lookup does not stop
                    // the lookups of later settings, but merging it makes the whole load fail and
                    // skips Complete.
                    var mailsResult = new BusinessResult<ScheduledTaskSetting> { Value = st };
                    FillMails(mailsResult);
                    result.Merge(mailsResult);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupération de la tâche enfant d'une ScheduledTask
        /// </summary>
        /// <param name="domainId">l'identifiant du domaine</param>
        /// <param name="scheduledTaskId">l'identifiant de la tâche planifiée</param>
        /// <returns>la réponse avec l'identifiant du fils de la tâche planifiée</returns>
        BusinessResult<Guid?> IInternalTaskManagerService.GetScheduledTaskSettingChild(int domainId, Guid scheduledTaskId)
        {
            // Finds the queue entry linked to the setting in the given domain through
            // IP.TaskQueueScheduledTaskSetting; only the first row read is used and Value stays
            // unset when no link exists.
            var br = new BusinessResult<Guid?>();
            using (var session = new DataAccessInternalSession(br))
            {
                string sqlCommandText = @"
                --Récupération de la tache enfant d'une ScheduledTask
                SELECT IP.TaskQueueScheduledTaskSetting.TaskQueueId as Child
                FROM IP.TaskQueueScheduledTaskSetting 
                WHERE IP.TaskQueueScheduledTaskSetting.ScheduledTaskSettingId = @eScheduledTaskSettingId
                    AND DomainId = @eDomainId
                ";

                using (var cmd = session.CreateSqlCommand(sqlCommandText))
                {
                    cmd.SetParam("@eDomainId", domainId);
                    cmd.SetParam("@eScheduledTaskSettingId", scheduledTaskId);

                    using (DataAccessReaderResult r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            br.Value = r.GetNullableValue<Guid>("Child");
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Récupération de la liste des établissements
        /// </summary>
        /// <returns>la liste des établissements avec leurs décriptions, et le résultat de la méthode</returns>
        public BusinessResult<IEnumerable<DomainContextInformation>> GetDomainsList()
        {
            // Asks AuthenticationService for the domains this application may use; Value is set
            // only when that call left no failure.
            var appliInfo = GetApplicationInfo();

            BusinessResult businessResult = new BusinessResult();
            BusinessResult<IEnumerable<DomainContextInformation>> brGetDomainsList = new BusinessResult<IEnumerable<DomainContextInformation>>();

            IEnumerable<DomainContextInformation> domainInfos = new AuthenticationService().GetDomainsList(null, appliInfo, out businessResult);
            brGetDomainsList.Merge(businessResult);

            if (brGetDomainsList.IsSuccess)
            {
                brGetDomainsList.Value = domainInfos;
            }

            return brGetDomainsList;
        }

        /// <summary>
        /// Lancement de la récupération de l'id d'une scheduledTask au niveau de la base de l'établissement correspondant
        /// </summary>
        /// <param name="queueTaskId">l'identifiant de la task </param>
        /// <param name="domainId">l'identifiant de du domaine</param>
        /// <returns>la réponse au service Maintenance avec l'id de la scheduledTask associée à la queueTaskId et la base du domaine donnée, et le résultat de la méthode</returns>
        BusinessResult<Guid> IInternalTaskManagerService.GetScheduledTaskId(int domainId, Guid queueTaskId)
        {
            // Reverse of the child lookup: finds the setting linked to a queue entry in the
            // domain, with the queue id passed as its string form; only the first row is read.
            BusinessResult<Guid> br = new  BusinessResult<Guid> ();
            using (var session = new DataAccessInternalSession(br))
            {
                string sqlCommandText = @"
                --Récupération de l'Id du ScheduledTaskSetting associé à une QueueTask
                SELECT IP.TaskQueueScheduledTaskSetting.ScheduledTaskSettingId as ScheduledTaskId
                FROM IP.TaskQueueScheduledTaskSetting
                WHERE IP.TaskQueueScheduledTaskSetting.TaskQueueId = @QueueId
                    AND IP.TaskQueueScheduledTaskSetting.DomainId = @eDomainId
                ";

                using (var cmd = session.CreateSqlCommand(sqlCommandText))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@eDomainId", domainId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@QueueId", queueTaskId.ToString()));

                    using (DataAccessReaderResult r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            br.Value = r.GetGuidValue("ScheduledTaskId");
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Récupération de la tâche planifiée associée à une tâche de la file d'attente.
        /// </summary>
        /// <param name="domainId">l'identifiant du domaine</param>
        /// <param name="queueId">l'identifiant de la tâche de la file d'attente</param>
        /// <returns>la tâche planifiée avec ses adresses mails</returns>
        public BusinessResult<ScheduledTaskSetting> GetAssociatedScheduledTask(int domainId, Guid queueId)
        {
            // Joins the link table to fetch the setting behind a queue entry, its token still
            // encrypted, then fills its mail addresses; with no link, Value stays unset and
            // FillMails does nothing.
            var br = new BusinessResult<ScheduledTaskSetting>();
            using (var session = new DataAccessInternalSession(br))
            {
                string sqlCommandText = @"
            --Récupération de la tache planifiée

            SELECT sts.Id, sts.DomainId, sts.TaskId, sts.OwnerId, sts.OwnerInfos, sts.LaunchingCommand, 
                sts.LaunchingParameters, sts.Token, sts.BeginDate, sts.NextExecutionDate, 
                sts.IsDisabled, sts.MonthsFrequency, sts.DaysOfWeek, sts.Priority, sts.MinDate, sts.MaxDate
            FROM IP.ScheduledTaskSetting sts
            INNER JOIN IP.TaskQueueScheduledTaskSetting as link
            ON sts.Id = link.ScheduledTaskSettingId
            WHERE link.TaskQueueId = @QueueId
                AND link.DomainId = @eDomainId
            ";

                using (var cmd = session.CreateSqlCommand(sqlCommandText))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@eDomainId", domainId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@QueueId", queueId.ToString()));

                    using (DataAccessReaderResult r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            br.Value = CreateScheduledTaskSetting(r, false);
                        }
                    }
                }

                FillMails(br);

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Success addresses are looked up first and failure addresses only if that succeeded; each
        /// comes back as one string from the first matching IP.ScheduledTaskMail row.
        /// </summary>
        private static void FillMails(BusinessResult<ScheduledTaskSetting> resultBR)
        {
            if (resultBR.IsSuccess && resultBR.Value != null)
            {
                var successMails = GetSuccessEmailAddresses(resultBR.Value.Id);
                resultBR.Merge(successMails);
                if (successMails.IsSuccess)
                {
                    resultBR.Value.EMailTo = successMails.Value;
                }
            }

            if (resultBR.IsSuccess && resultBR.Value != null)
            {
                var errorMails = GetErrorEmailAddresses(resultBR.Value.Id);
                resultBR.Merge(errorMails);
                if (errorMails.IsSuccess)
                {
                    resultBR.Value.EMailToWhenFailed = errorMails.Value;
                }
            }
        }

        /// <summary>
        /// Maps one reader row to a setting; isTokenDecrypted true decrypts the stored token. Null
        /// MinDate and MaxDate become default(DateTime), which CorrectTheDatesOfThePeriod then
        /// fills with the current year's bounds.
        /// </summary>
        private static ScheduledTaskSetting CreateScheduledTaskSetting(DataAccessReaderResult reader, bool isTokenDecrypted)
        {
            var scheduledTask = new ScheduledTaskSetting();

            scheduledTask.Id = reader.GetGuidValue("Id");
            scheduledTask.DomainId = reader.GetValue<int>("DomainId");
            scheduledTask.TaskId = reader.GetGuidValue("TaskId");
            scheduledTask.OwnerId = reader.GetNullableValue<Guid>("OwnerId");
            scheduledTask.OwnerInfos = reader.GetStringValue("OwnerInfos");
            scheduledTask.LaunchingParameters = reader.GetStringValue("LaunchingParameters");
            scheduledTask.LaunchingCommand = reader.GetStringValue("LaunchingCommand");
            if (isTokenDecrypted)
            {
                scheduledTask.Token = SymetricCryptography.DecryptString(reader.GetStringValue("Token"));
            }
            else
            {
                scheduledTask.Token = reader.GetStringValue("Token");
            }
            scheduledTask.BeginDate = reader.GetValue<DateTime>("BeginDate");
            scheduledTask.NextExecutionDate = reader.GetNullableValue<DateTime>("NextExecutionDate");
            scheduledTask.IsDisabled = reader.GetValue<bool>("IsDisabled");
            scheduledTask.MonthsFrequency = reader.GetNullableValue<short>("MonthsFrequency");
            scheduledTask.DaysOfWeek = reader.GetNullableValue<DaysOfWeek>("DaysOfWeek");
            scheduledTask.Priority = reader.GetValue<TaskPriority>("Priority");
            scheduledTask.MinDate = reader.GetValue("MinDate", default(DateTime));
            scheduledTask.MaxDate = reader.GetValue("MaxDate", default(DateTime));
            return scheduledTask;
        }

        /// <summary>
        /// Adding and updating share AddOrUpdateScheduledTaskSetting and the same
        /// PSScheduledTaskSettingMAJ procedure; the priority argument is stored instead of the
        /// setting's own Priority.
        /// </summary>
        public BusinessResult AddScheduledTaskSetting(ScheduledTaskSetting scheduledTask, TaskPriority priority)
        {
            var result = new BusinessResult();

            AddOrUpdateScheduledTaskSetting(scheduledTask, (int)priority, result);

            return result;
        }

        public BusinessResult UpdateScheduledTaskSetting(ScheduledTaskSetting scheduledTask, TaskPriority priority)
        {
            return UpdateScheduledTaskSetting(scheduledTask, (int)priority);
        }

        private static BusinessResult UpdateScheduledTaskSetting(ScheduledTaskSetting scheduledTask, int priority)
        {
            var result = new BusinessResult();

            AddOrUpdateScheduledTaskSetting(scheduledTask, priority, result);

            return result;
        }

        /// <summary>
        /// Clears and recomputes NextExecutionDate, so the caller's object keeps the new dates.
        /// Then, in one session and each only after the previous succeeded, the token is encrypted
        /// if needed, the setting is saved, and the failure and success mail lists are saved. A
        /// null setting does nothing.
        /// </summary>
        private static void AddOrUpdateScheduledTaskSetting(ScheduledTaskSetting scheduledTask, int priority, BusinessResult resultBR)
        {
            if (scheduledTask != null)
            {
                // Le calcul de la date de prochaine exécution se fait au moment de l'append
                scheduledTask.NextExecutionDate = null;
                ComputeNextExecutionDate(scheduledTask);

                using (var session = new DataAccessInternalSession(resultBR))
                {
                    var tokenBr = ConvertToken(scheduledTask);
                    resultBR.Merge(tokenBr);

                    if (resultBR.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSScheduledTaskSettingMAJ]"))
                        {
                            command.SetParam("@eId", scheduledTask.Id);
                            command.SetParam("@eDomainId", scheduledTask.DomainId);
                            command.SetParam("@eTaskId", scheduledTask.TaskId);
                            command.SetParam("@eOwnerId", scheduledTask.OwnerId);
                            command.SetParam("@eOwnerInfos", scheduledTask.OwnerInfos);
                            command.SetParam("@eLaunchingParameters", scheduledTask.LaunchingParameters);
                            command.SetParam("@eLaunchingCommand", scheduledTask.LaunchingCommand);
                            command.SetParam("@eToken", tokenBr.Value);
                            command.SetParam("@eBeginDate", scheduledTask.BeginDate, true);
                            command.SetParam("@eNextExecutionDate", scheduledTask.NextExecutionDate, true);
                            command.SetParam("@eIsDisabled", scheduledTask.IsDisabled);
                            command.SetParam("@eMonthsFrequency", (scheduledTask.MonthsFrequency == null) ? null : (int?)scheduledTask.MonthsFrequency);
                            // The mask goes through short? before int?, so a null mask stays null
                            // and a set mask is sent as its number.
                            command.SetParam("@eDaysOfWeek", (scheduledTask.DaysOfWeek == null) ? null : (int?)((short?)scheduledTask.DaysOfWeek));
                            command.SetParam("@ePriority", priority);
                            command.SetParam("@eMinDate", scheduledTask.MinDate, true);
                            command.SetParam("@eMaxDate", scheduledTask.MaxDate, true);

                            using (var r = command.ExecuteNonQuery())
                            {
                            }
                        }
                    }

                    // An empty mail string skips the procedure call, so addresses already stored
                    // for that result type are left as they are.
                    if (resultBR.IsSuccess && !string.IsNullOrEmpty(scheduledTask.EMailToWhenFailed))
                    {
                        resultBR.Merge(AddErrorEmailAddresses(scheduledTask.DomainId, scheduledTask.TaskId,
                               scheduledTask.Id, scheduledTask.EMailToWhenFailed));
                    }
                    if (resultBR.IsSuccess && !string.IsNullOrEmpty(scheduledTask.EMailTo))
                    {
                        resultBR.Merge(AddSuccessEmailAddresses(scheduledTask.DomainId, scheduledTask.TaskId,
                               scheduledTask.Id, scheduledTask.EMailTo));
                    }

                    if (resultBR.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// A null token adds NullTokenError, which stops the save in
        /// AddOrUpdateScheduledTaskSetting.
        /// </summary>
        private static BusinessResult<string> ConvertToken(ScheduledTaskSetting scheduledTask)
        {
            var result = new BusinessResult<string>();

            if (scheduledTask.Token != null)
            {
                result.Value = CryptIfNeedded(scheduledTask);
            }
            else
            {
                result.AddError(FrameworkBusinessErrorKinds.TaskRef.NullTokenError, ResourceTypes.Framework, "TaskManager.Errors.NullTokenError");
            }
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static string CryptIfNeedded(ScheduledTaskSetting scheduledTask)
        {
            var returnToken = string.Empty;

            // Est-ce que le token est déjà encrypté ?
            if (scheduledTask.Token.IsBase64String())
            {
                returnToken = scheduledTask.Token;
            }
            else
            {
                returnToken = SymetricCryptography.EncryptString(scheduledTask.Token);
            }

            return returnToken;
        }

        /// <summary>
        /// Suppression d'une tache précédemment créée pour la planification à l'établissement donné.
        /// </summary>
        /// <param name="scheduledTaskId">id de la tache à supprimer</param>
        /// <returns>Message d'erreur.</returns>
        public BusinessResult DeleteScheduledTaskSetting(Guid scheduledTaskId)
        {
            // Deletion is left to PSScheduledTaskSettingDelete with the setting id on the default
            // connection.
            var br = new BusinessResult();

            using (var session = new DataAccessInternalSession(br))
            {
                using (var command = session.CreateStoredProcCommand("[IP].[PSScheduledTaskSettingDelete]"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eScheduledTaskid", scheduledTaskId));

                    using (command.ExecuteNonQuery()) { }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Loads the domain's settings with decrypted tokens, finds the one with this Id, applies
        /// the new BeginDate and saves it again, which recomputes its next run from that date; the
        /// linked maintenance planning is then updated. An unknown Id adds
        /// NoCorrespondingScheduledTaskSettingError.
        /// </summary>
        BusinessResult IInternalTaskManagerService.UpdateScheduledTask(Lanlavik.Progiciel.TaskScheduling.ScheduledTask scheduledTask)
        {
            var br = new BusinessResult();
            using (var session = new DataAccessInternalSession(br))
            {
                var scheduledTasks = LoadScheduledTaskSettings(scheduledTask.DomainId, Guid.Empty, string.Empty);
                br.Merge(scheduledTasks);

                if (br.IsSuccess)
                {
                    var st = scheduledTasks.Value.Find(t => t.Id.IsEqual(scheduledTask.Id));
                    if (st != null)
                    {
                        st.BeginDate = scheduledTask.BeginDate;
                        // Modification de la tache planifiée pour que la prochaîne exécution soit calculée en fonction de la nouvelle date de début
                        br.Merge(UpdateScheduledTaskSetting(st, st.Priority));
                        if (br.IsSuccess)
                        {
                            // Mise à jour de la mission de maintenance de planning associée à la tâche planifiée
                            br.Merge(TaskManagerForMaintenanceAccessor.UpdateAssociatedMaintenancePlanning(st));
                        }
                    }
                    else
                    {
                        br.AddError(FrameworkBusinessErrorKinds.TaskRef.NoCorrespondingScheduledTaskSettingError, ResourceTypes.Framework, "TaskManager.Errors.NoCorrespondingScheduledTaskSettingError");
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        BusinessResult IInternalTaskManagerService.DeleteScheduledTask(int domainId, Guid scheduledTaskId)
        {
            return DeleteScheduledTaskSetting(scheduledTaskId);
        }

        /// <summary>
        /// Success addresses are stored under result type Succeeded and failure addresses under
        /// Completed, the same keys GetSuccessEmailAddresses and GetErrorEmailAddresses read.
        /// </summary>
        internal static BusinessResult AddSuccessEmailAddresses(int domainId, Guid taskId, Guid scheduledTaskId, string emailSuccess)
        {
            return AddEmailAddresses(domainId, taskId, scheduledTaskId, emailSuccess, QueueTaskStatus.Succeeded);
        }

        internal static BusinessResult AddErrorEmailAddresses(int domainId, Guid taskId, Guid scheduledTaskId, string emailError)
        {
            return AddEmailAddresses(domainId, taskId, scheduledTaskId, emailError, QueueTaskStatus.Completed);
        }

        /// <summary>
        /// Stores the whole address string as one value through PsScheduledTaskMailMAJ, keyed by
        /// domain, task, setting and result type name.
        /// </summary>
        private static BusinessResult AddEmailAddresses(int domainId, Guid taskId, Guid scheduledId, string emails, QueueTaskStatus status)
        {
            var result = new BusinessResult();

            using (var session = new DataAccessInternalSession(result))
            {
                using (var command = session.CreateStoredProcCommand("[IP].[PsScheduledTaskMailMAJ]"))
                {
                    command.SetParam("@eDomainId", domainId);
                    command.SetParam("@eTaskId", taskId);
                    command.SetParam("@eScheduledTaskSettingId", scheduledId);
                    command.SetParam("@eResultType", status.ToString());
                    command.SetParam("@eEMail", emails);

                    using (command.ExecuteNonQuery()) { }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        internal static BusinessResult<string> GetSuccessEmailAddresses(Guid id)
        {
            return GetEmailAddresses(id, QueueTaskStatus.Succeeded);
        }

        internal static BusinessResult<string> GetErrorEmailAddresses(Guid id)
        {
            return GetEmailAddresses(id, QueueTaskStatus.Completed);
        }

        /// <summary>
        /// Reads the address string of one setting and result type; only the first row is used and
        /// Value stays unset when none exists.
        /// </summary>
        private static BusinessResult<string> GetEmailAddresses(Guid id, QueueTaskStatus status)
        {
            var resultBR = new BusinessResult<string>();

            using (DataAccessInternalSession session = new DataAccessInternalSession(resultBR))
            {
                string sqlCommandText = @"
                --Récupération des adresse mails associées au ScheduledTaskSetting
                SELECT IP.ScheduledTaskMail.EMail as EMail
                FROM IP.ScheduledTaskMail 
                WHERE IP.ScheduledTaskMail.ScheduledTaskSettingId = @eScheduledTaskSettingId
                    AND IP.ScheduledTaskMail.ResultType = @eResultType
                ";

                using (DataAccessCommand sqlCommand = session.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.SetParam("@eScheduledTaskSettingId", id);
                    sqlCommand.SetParam("@eResultType", status.ToString());

                    using (DataAccessReaderResult sqlReader = sqlCommand.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            resultBR.Value = sqlReader.GetStringValue("EMail");
                        }
                    }
                }

                if (resultBR.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultBR;
        }

        /// <summary>
        /// Saves each setting with its own priority inside one outer session and stops at the first
        /// failure, because AddOrUpdateScheduledTaskSetting writes its errors into br. The
        /// ScheduledTask list and Complete are reached only when every setting was saved.
        /// </summary>
        internal static BusinessResult<IEnumerable<ScheduledTask>> ScheduleTasks(IEnumerable<ScheduledTaskSetting> scheduledTasks)
        {
            var br = new BusinessResult<IEnumerable<ScheduledTask>>();
            var scheduledTaskList = new List<ScheduledTask>();

            using (var session = new DataAccessInternalSession(br))
            {
                foreach (var st in scheduledTasks)
                {
                    AddOrUpdateScheduledTaskSetting(st, (int) st.Priority, br);

                    if (!br.IsSuccess)
                    {
                        break;
                    }

                    scheduledTaskList.Add(CreateScheduledTaskFrom(st));
                }

                if (br.IsSuccess)
                {
                    br.Value = scheduledTaskList;
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Copies the id, domain, task, begin date and both mail lists, and marks the result
        /// Planned.
        /// </summary>
        internal static ScheduledTask CreateScheduledTaskFrom(ScheduledTaskSetting scheduledTaskSetting)
        {
            var scheduledTask = new ScheduledTask();
            scheduledTask.BeginDate = scheduledTaskSetting.BeginDate;
            scheduledTask.DomainId = scheduledTaskSetting.DomainId;
            scheduledTask.EMailTo = scheduledTaskSetting.EMailTo;
            scheduledTask.EMailToWhenFailed = scheduledTaskSetting.EMailToWhenFailed;
            scheduledTask.Id = scheduledTaskSetting.Id;
            scheduledTask.ScheduledTaskStatus = ScheduledTaskStatus.Planned;
            scheduledTask.TaskId = scheduledTaskSetting.TaskId;
            return scheduledTask;
        }

        /// <summary>
        /// renvoi de l'id de la mission de maintenance de planning associé aussi à cette tâche planfiée.
        /// </summary>
        /// <param name="domainId">l'id du domaine de la tâche planifiée</param>
        /// <param name="scheduledTaskSettingId">l'id de la tâche planifiée</param>
        /// <returns>la résultat de la methode avec la proprieté value contenant l'id de la mission de maintenance de planning associé aussi à cette tâche planfiée</returns>
        public BusinessResult<Guid?> GetAssociatedMaintenancePlanningId(int domainId, Guid scheduledTaskSettingId)
        {
            // Delegates the lookup by setting id to TaskManagerForMaintenanceAccessor.
            return TaskManagerForMaintenanceAccessor.GetAssociatedMaintenanceId(scheduledTaskSettingId);
        }

        #endregion Scheduled tasks management

        #region TreatmentReport

        /// <summary>
        /// Adds a newline to the comment and sends it with the new state for all given queue tasks
        /// in one PSTreatementReportUpdateCommentTaskQueue call. EndDate is set to now only for
        /// Unknown, Completed, Succeeded or Failed; for Waiting it is sent as null. Null or empty
        /// ids do nothing.
        /// </summary>
        public BusinessResult UpdateTasksTreatmentReport(IEnumerable<Guid> queueTaskIds, string reportComment, TreatmentState treatmentState, Connect connect)
        {
            var br = new BusinessResult();

            reportComment += Environment.NewLine;
            if (queueTaskIds != null && queueTaskIds.Any())
            {
                if (connect == null) connect = new Connect();

                DataAccessTableParameterGuid taskParam = new DataAccessTableParameterGuid("@evtQueueTasks");
                foreach (Guid queueTaskId in queueTaskIds)
                {
                    taskParam.AddLine(queueTaskId);
                }

                using (var session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, br, ConnectionAccess.Admin))
                {
                    using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatementReportUpdateCommentTaskQueue]"))
                    {
                        command.Parameters.Add(taskParam.CreateSqlParameter());
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eComment", reportComment));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eTreatmentStateId", (int)treatmentState));
                        var endDate = (DateTime?)null;
                        if (treatmentState == TreatmentState.Unknown ||
                            treatmentState == TreatmentState.Completed ||
                            treatmentState == TreatmentState.Succeeded ||
                            treatmentState == TreatmentState.Failed)
                        {
                            endDate = DateTime.Now;
                        }
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eEndDate", endDate));
                        using (command.ExecuteNonQuery()) { }
                    }

                    if (br.IsSuccess) session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Runs on a default connection and reads the report id from the first row returned; Value
        /// stays unset when nothing matches.
        /// </summary>
        public BusinessResult<Guid> GetTaskReportId(Guid queueTaskId)
        {
            var br = new BusinessResult<Guid>();

            // Récupération de l'identifiant de l'exécution d'une tâche en fonction de l'identifiant de la tâche de queue.
            string sqlCommandText = @"SELECT tr.[Id]
                            from [IP].[TreatmentReport] as tr
                            inner join IP.TaskQueue as tq
                            on tr.DomainId = tq.DomainId
                            and tq.Id = @queueTaskId";

            Connect connect = new Connect();
            SqlParameter param = SqlParameterHelper.GetParameter("@queueTaskId", queueTaskId);

            // requête des résultats
            using (var session = new DataAccessInternalSession(connect, TransactionScopeOption.Required, br, ConnectionAccess.Admin))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sqlCommandText))
                {
                    command.Parameters.Add(param);

                    var reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        // The column name comes from IP.TreatmentReport.Id of the statically
                        // imported ToolsDbDescription.
                        br.Value = reader.GetValue<Guid>(IP.TreatmentReport.Id);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        #endregion
    }
}
