using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Porc.Common.Tasks
{
    /// <summary>
    /// Classe d'accès base de données pour les tâches
    /// </summary>
    public static class POTaskDal
    {
        #region Sérialization des paramètres

        /// <summary>
        /// Permet de charger les paramètres d'exécution d'une tâche.
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="taskId">Id de la tâche</param>
        /// <param name="taskQueueId">Id du lot</param>
        public static BusinessResult<string> LoadTaskParameter(int domainId, Guid taskId, Guid taskQueueId)
        {
            BusinessResult<string> result = new BusinessResult<string>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command is created with empty text and the SQL is set right after, before
                // any parameter is bound.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    command.CommandText = @"SELECT Parameter
                                    FROM PO.TaskParameter
                                    WHERE DomainId = @domainId
                                        AND TaskId = @taskId
                                        AND TaskQueueId = @taskQueueId";
                    command.SetParam("domainId", domainId);
                    command.SetParam("taskId", taskId);
                    command.SetParam("taskQueueId", taskQueueId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // If no row matches, Value stays null while IsSuccess stays true, so "no
                        // parameters" cannot be told from an empty stored value by IsSuccess
                        // alone.
                        if (result.IsSuccess && dataReader.Read())
                            result.Value = dataReader.GetStringValue("Parameter");
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Permet de sauvegarder les paramètres d'une tâche sérialisés par domaine et le task queue
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="taskId">Id de la tâche</param>
        /// <param name="taskQueueId">Id du lot</param>
        /// <param name="parameters">Paramètres spécifiques de la tâche sérialisés</param>
        public static BusinessResult SaveTaskParameter(int domainId, Guid taskId, Guid taskQueueId, string parameters)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // This is a plain INSERT, so saving twice for the same domain, task and lot
                    // adds a second row or fails on a key; delete first to replace.
                    command.CommandText = @"INSERT INTO PO.TaskParameter(DomainId, TaskId, TaskQueueId, Parameter)
                                                VALUES (@domainId, @taskId, @taskQueueId, @parameter)";
                    command.SetParam("domainId", domainId);
                    command.SetParam("taskId", taskId);
                    command.SetParam("taskQueueId", taskQueueId);
                    command.SetParam("parameter", parameters);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Permet de supprimer les paramètres sérialisés d'une tâche
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="taskId">Id de la tâche</param>
        /// <param name="taskQueueId">Id du lot</param>
        public static BusinessResult DeleteTaskParameter(int domainId, Guid taskId, Guid taskQueueId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // If nothing matches, no row is deleted and the result is still a success.
                    command.CommandText = @"DELETE PO.TaskParameter
                                            WHERE DomainId = @domainId
                                                AND TaskId = @taskId
                                                AND TaskQueueId = @taskQueueId";
                    command.SetParam("domainId", domainId);
                    command.SetParam("taskId", taskId);
                    command.SetParam("taskQueueId", taskQueueId);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }


        /// <summary>
        /// Retourne si une tâche planifiée existe bien en base de données
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="taskId">Id de la tâche</param>
        /// <param name="scheduledTaskId">Id de la tâche schedulée</param>
        /// <returns></returns>
        internal static BusinessResult<bool> ExistSheduledTask(int domainId, Guid taskId, Guid scheduledTaskId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // This query reads the IP schema, not PO; the domain, task and scheduled task
                    // id must all match.
                    command.CommandText = @"SELECT 1
                                    FROM IP.ScheduledTaskSetting
                                    WHERE DomainId = @domainId
                                        AND TaskId = @taskId
                                        AND Id = @scheduledTaskId";
                    command.SetParam("domainId", domainId);
                    command.SetParam("taskId", taskId);
                    command.SetParam("scheduledTaskId", scheduledTaskId);
                    // Any returned row gives true; no match gives a null scalar and so false.
                    result.Value = (command.ExecuteScalar().CommandResult != null);
                }
                session.Complete();
            }
            return result;
        }
        #endregion




    }

}
