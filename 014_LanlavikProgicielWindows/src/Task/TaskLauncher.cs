/*
 * Starts each QueueTask as a separate hidden process and tracks it until it exits. State lives in
 * two static dictionaries under one lock: running processes mapped to their QueueTask, and queue
 * ids mapped to their ScheduledTaskSetting. ExecuteQueueTask looks up the scheduled task first,
 * then starts the process and subscribes to Exited. Task_Exited marks a task with a non-zero exit
 * code as in error and sends an email through the registered setting, then drops both entries.
 * Failures in these steps are traced or turned into an error status instead of being rethrown,
 * with the email send as the exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Lanlavik.ComponentModel;
using Lanlavik.Configuration;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Host;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Security.Cryptography;
using Lanlavik.ServiceModel;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Data;
using Trace = Lanlavik.Diagnostics.Trace;

namespace Lanlavik.Progiciel.Windows.Task
{
    /// <summary>
    /// Class in charge of lauching tasks
    /// </summary>
    public abstract class TaskLauncher
    {
        /// <summary>
        /// The collection of process
        /// </summary>
        private static Dictionary<Process, QueueTask> processCollection = new Dictionary<Process, QueueTask>();

        /// <summary>
        /// The collection of scheduledtask
        /// </summary>
        private static Dictionary<Guid,ScheduledTaskSetting> scheduledTaskCollection = new Dictionary<Guid,ScheduledTaskSetting>();

        /// <summary>
        /// Guards both collections, which are used from the launching thread and from Exited callbacks
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Get the count of the process collection 
        /// </summary>
        internal static int ProcessCollectionCount()
        {
            // Counts running processes only; scheduled task entries are not included.
            lock (syncRoot) { return processCollection.Count; }
        }

        /// <summary>
        /// Clear the collection
        /// </summary>
        internal static void ClearCollection()
        {
            // Empties only the process map; scheduledTaskCollection keeps its entries.
            lock (syncRoot) { processCollection.Clear(); }
        }

        /// <summary>
        /// Execute a QueueTask by launching a process. To this process will be add an Exited event to be notified when the process has finished
        /// </summary>
        /// <param name="queueTask">The QueueTask to lauch</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Toutes les erreurs possibles des process ont à prendre : la tâche doit impérativement être mise en erreur.")]
        public static void ExecuteQueueTask(QueueTask queueTask)
        {
            // Must run before the process starts, so the setting is already registered if the
            // process exits quickly and an error email is needed.
            RegisterAssociatedScheduledTask(queueTask);
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = queueTask.LaunchingCommand;
                string tokenDecrypt = SymetricCryptography.DecryptString(queueTask.Token);
                // The queue id is prepended to the decrypted token and the result is encrypted
                // again. For a token that decrypts to "A=1", the child receives the encryption of
                // "QueueId=<id>;A=1".
                tokenDecrypt = "QueueId=" + queueTask.Id.ToString() + ";" + tokenDecrypt;
                // The token is wrapped in single quotes inside the argument string, and the task's
                // own LaunchingParameters are appended after it.
                processStartInfo.Arguments = "/nosplashscreen  /IP.Action.Type=StartupTask /IP.StartupTask.Token='" + SymetricCryptography.EncryptString(tokenDecrypt) + "' " + queueTask.LaunchingParameters;
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process process = Process.Start(processStartInfo);
                // Without EnableRaisingEvents the Exited handler below is never raised, and the
                // task would stay in processCollection.
                process.EnableRaisingEvents = true;
                process.Exited += new EventHandler(Task_Exited);
                // The process is added after Exited is hooked up, under the lock that the callback
                // also takes.
                lock (syncRoot) { processCollection.Add(process, queueTask); }
            }
            catch (Exception ex)
            {
                // Any failure from here, including decryption, process start or the Add, puts the
                // task in error with the exception message as the reason.
                SetErrorStatus(queueTask, ex.Message);
            }
        }

        /// <summary>
        /// Task_Exited Callback. Change the task status in error if the process exit with an exit code. Send also an error email if necessary.
        /// </summary>
        /// <param name="sender">The Process Exited</param>
        /// <param name="e">EventArgs</param>
        private static void Task_Exited(object sender, EventArgs e)
        {
            Process process = sender as Process;
            if (process != null)
            {
                QueueTask queueTask;
                bool found;
                // Only the lookup holds the lock; the status update and the email below run
                // outside it.
                lock (syncRoot) { found = processCollection.TryGetValue(process, out queueTask); }
                if (found)
                {
                    // Read before the exit code test so the name can appear both in the reason and
                    // in the email.
                    string fileName = SafeReadExecutableFileName(process);
                    if (process.ExitCode != 0)
                    {
                        string reason = string.Format(CultureInfo.InvariantCulture, "Process {0} exited with code {1}", fileName, process.ExitCode);
                        SetErrorStatus(queueTask, reason);
                        // Runs before the scheduled task entry is removed below, because
                        // SendErrorEmail reads that entry.
                        SendErrorEmail(queueTask, reason, fileName);
                    }
                    lock (syncRoot)
                    {
                        processCollection.Remove(process);
                        if (scheduledTaskCollection.ContainsKey(queueTask.Id)) scheduledTaskCollection.Remove(queueTask.Id);
                    }
                }
                // Unsubscribes even when the process was not found in the map.
                process.Exited -= new EventHandler(Task_Exited);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Le lanceur de tâche ne doit jamais s'arreter sur des Exceptions. Il faut absolument tout attraper.")]
        private static string SafeReadExecutableFileName(Process process)
        {
            // Returned unchanged if reading StartInfo throws; the exception is only traced.
            string exeFullName = "UNKNOWN";

            try
            {
                exeFullName = process.StartInfo.FileName;
            }
            catch (Exception exAccessDeniedException)
            {
                Trace.Write(exAccessDeniedException);
            }

            return exeFullName;
        }



        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Le lanceur de tâche ne doit jamais s'arreter sur des Exceptions. Il faut absolument tout attraper.")]
        private static void RegisterAssociatedScheduledTask(QueueTask queueTask)
        {
            try
            {
                //recherche de du domaine pour retrouver la scheduled task
                DomainLocation domain = FindDomainLocation(queueTask);

                // When no domain is found, nothing is registered and no error email can be sent
                // for this task.
                if (domain != null)
                {
                    ClientContext clientContext = new ClientContext();
                    clientContext.DomainId = domain.Id;
                    clientContext.DataBaseName = domain.DataBaseName;
                    clientContext.DataSetLabel = domain.DataSetLabel;
                    // A separate ServiceProvider is built for the task's own domain, database and
                    // data set, reusing the current configuration of the global instance.
                    ServiceProvider serviceProvider = new ServiceProvider(ServiceProvider.Instance.CurrentClientConfiguration, ServiceProvider.Instance.CurrentConfigurationType, clientContext);
                    ScheduledTaskSetting sts = TaskHelper.GetAssociatedScheduledTask(domain.Id, queueTask.Id, serviceProvider);
                    // Dictionary.Add throws on a queue id that is already registered; the catch
                    // below traces that and the launch goes on.
                    if (sts != null) lock (syncRoot) { scheduledTaskCollection.Add(queueTask.Id,sts); }
                }
            }
            catch (Exception e) // Impossible de rechercher la scheduledTaskSetting, on continue la tache pour quand même récupérer le rsultat si possible
            {
                Trace.Write(e);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Le lanceur de tâche ne doit jamais s'arreter sur des Exceptions. Il faut absolument tout attraper.")]
        private static void SetErrorStatus(QueueTask queueTask, string reason)
        {
            try
            {
                DomainLocation domain = FindDomainLocation(queueTask);
                if (domain != null)
                {
                    ClientContext clientContext = new ClientContext();
                    clientContext.DomainId = domain.Id;
                    clientContext.DataBaseName = domain.DataBaseName;
                    clientContext.DataSetLabel = domain.DataSetLabel;
                    ServiceProvider serviceProvider = new ServiceProvider(ServiceProvider.Instance.CurrentClientConfiguration, ServiceProvider.Instance.CurrentConfigurationType, clientContext);
                    // The status is updated first, then the treatment report is given the reason
                    // text.
                    TaskHelper.SetTaskInError(queueTask.Id, Guid.Empty, serviceProvider);
                    TaskHelper.SetTaskTreatmentReportInError(queueTask.Id, reason, serviceProvider);


                }
            }
            catch (Exception e)
            {
                Trace.Write(e);
            }
        }

        private static void SendErrorEmail(QueueTask queueTask, string reason, string appName)
        {
            ScheduledTaskSetting sts;
            bool registered;
            lock (syncRoot) { registered = scheduledTaskCollection.TryGetValue(queueTask.Id, out sts); }
            // An email is sent only when a setting was registered for this queue id and its
            // EMailToWhenFailed list is not empty.
            if (registered && sts != null && !EnumerableHelper.IsNullOrEmpty(sts.EMailToWhenFailed))
            {
                // Recipients are semicolon separated; for "a;b", two addresses are passed to
                // BuildEMailMessage.
                string[] mails = sts.EMailToWhenFailed.Split(';');
                var mailMessage = TaskHelper.BuildEMailMessage(mails, "Error", appName);
                // The HTML body holds a title with the setting id, the reason, the setting's
                // ToString text and a line naming the queue id.
                mailMessage.Body = string.Format(CultureInfo.InvariantCulture, "<html><head>{0}{1} - {2}</head><body>{3}</br>{4}</br>{5}</br></body></html>",
                    "Maintenance Task execution - ",
                    " id : " + sts.Id,
                    "Error",
                    reason,
                    sts.ToString(),
                    string.Format(CultureInfo.InvariantCulture, "Crash lors de l’exécution de la tâche de QueueId '{0}' (ExecuteQueueTask).", queueTask.Id));
                mailMessage.IsBodyHtml = true;
                TaskHelper.SendEMail(mailMessage);
            }
        }

        private static DomainLocation FindDomainLocation(QueueTask queueTask)
        {
            // Builds the same "QueueId=<id>;<token>" form that ExecuteQueueTask passes on the
            // command line.
            string tokenDecrypt = SymetricCryptography.DecryptString(queueTask.Token);
            tokenDecrypt = "QueueId=" + queueTask.Id.ToString() + ";" + tokenDecrypt;
            // L'id de la QueueTask est envoyé au serveur d'IdentityProvider afin qu'il retrouve le domaine associé à la queueTask (nécessaire pour retrouver la scheduledTask) 
            tokenDecrypt = SymetricCryptography.EncryptString(tokenDecrypt);
            // The result may be null, and both callers check for that.
            DomainLocation domain = TaskHelper.GetDomain(tokenDecrypt);
            return domain;
        }
    }
}
