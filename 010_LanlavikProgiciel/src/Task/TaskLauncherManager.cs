/*
 * Fetches the queue tasks to execute from the task manager service and returns them, or an empty
 * list when the call throws. Tracing is switched off around the call, and a failure is traced only
 * when its exception type differs from the previous failure's.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Task
{
	/// <summary>
	/// Gestionnaire central du TaskLauncher
	/// </summary>
	public class TaskLauncherManager
	{
        /// <summary>
        /// Type of the last exception caught; reset to null after a successful call.
        /// </summary>
        private static Type _lastExceptionType = null;

        /// <summary>
        /// cstor privé pour éviter à la classe d'être instancié
        /// </summary>
		private TaskLauncherManager()
		{
		}

        #region IProcessorService membres

        /// <summary>
        /// Execution des taches de fonds de calcul serveur
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static IEnumerable<QueueTask> ExecuteQueueTasks(GetQueueTasksToExecuteParameters execParams)
        {
            BusinessResult<IEnumerable<QueueTask>> br = new BusinessResult<IEnumerable<QueueTask>>();
            // Returned as is if the service call throws.
            br.Value = new List<QueueTask>();
            Trace.IsEnabled = false;
            try
            {
                br = ServiceProviderHelper<ITaskManagerService>.Instance.GetQueueTasksToExecute(execParams);
                _lastExceptionType = null;
            }
            catch (System.Exception ex)
            {
                // For example, two consecutive failures of the same type write one warning, and
                // the second is skipped.
                if (_lastExceptionType == null || _lastExceptionType != ex.GetType())
                {
                    _lastExceptionType = ex.GetType();
                    // Tracing is off for the call, so it is turned on to write this warning.
                    Trace.IsEnabled = true;
                    Trace.Write(ex, TraceLevel.Warning);
                }
            }
            finally
            {
                Trace.IsEnabled = true;
            }
            return br.Value;
        }

        #endregion
 
	}
}
