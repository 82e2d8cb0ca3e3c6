using System;
using System.Net.Mail;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.Net;
using Lanlavik.Progiciel.Task;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Windows.Task
{
    /// <summary>
    /// Calls of the task launcher to the task manager service: the domain of a task token, the scheduled task of a
    /// queued task, a task set in error, and the failure e-mail.
    /// </summary>
    public static class TaskHelper
    {
        /// <summary>
        /// Gets the domain of the queued task that an encrypted task token ("QueueId=...;...") names, null when no
        /// domain holds it.
        /// </summary>
        public static DomainLocation GetDomain(string token)
        {
            Guid taskId;
            return ServiceProviderHelper<ITaskManagerService>.Instance.ValideTokenAndGetDomain(new Token(token), out taskId).Value;
        }

        /// <summary>
        /// Gets the scheduled task that added the queued task to the queue, null when none did.
        /// </summary>
        public static ScheduledTaskSetting GetAssociatedScheduledTask(int domainId, Guid queueId, ServiceProvider serviceProvider)
        {
            return serviceProvider.GetService<ITaskManagerService>().GetAssociatedScheduledTask(domainId, queueId).Value;
        }

        /// <summary>
        /// Sets the queued task in error (ownerId: the launcher holding it, <see cref="Guid.Empty"/> for none; the
        /// contract's status change takes no owner).
        /// </summary>
        public static void SetTaskInError(Guid queueId, Guid ownerId, ServiceProvider serviceProvider)
        {
            serviceProvider.GetService<ITaskManagerService>().UpdateQueueTaskStatus(queueId, QueueTaskStatus.Error);
        }

        /// <summary>
        /// Writes the reason of the failure in the treatment report of the queued task, in the failed state.
        /// </summary>
        public static void SetTaskTreatmentReportInError(Guid queueId, string reason, ServiceProvider serviceProvider)
        {
            serviceProvider.GetService<ITaskManagerService>().UpdateTasksTreatmentReport(new[] { queueId }, reason, TreatmentState.Failed, null);
        }

        /// <summary>
        /// Builds the e-mail of a task's state (subject "application - state") to the given addresses.
        /// </summary>
        public static MailMessage BuildEMailMessage(string[] mails, string state, string applicationName)
        {
            MailMessage message = new MailMessage { From = new MailAddress("noreply@mailer.example", applicationName), Subject = applicationName + " - " + state };
            foreach (string mail in mails)
            {
                if (!string.IsNullOrEmpty(mail))
                {
                    message.To.Add(mail);
                }
            }

            return message;
        }

        /// <summary>
        /// Sends the e-mail through the mailer service.
        /// </summary>
        public static void SendEMail(MailMessage mail)
        {
            string errorMessage;
            if (!SendMailFromLanlavikService.SendEMail(mail, out errorMessage))
            {
                Lanlavik.Diagnostics.Trace.WriteLine(errorMessage, Lanlavik.Diagnostics.TraceLevel.Error);
            }
        }
    }
}
