using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.Task;
using Lanlavik.Progiciel.Windows.Task;
using Lanlavik.Security.Cryptography;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The task launcher of a workstation (014): the due task handed by the task manager is launched, and a launch
    /// that fails sets the task in error in the domain that its token names (TaskHelper's calls of the service).
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class TaskLauncherTests
    {
        /// <summary>The task manager of one farm (domain 7): one due task, the calls received.</summary>
        public sealed class OneFarmTaskManager : TaskManagerService, ITaskManagerService
        {
            internal static QueueTask DueTask;
            internal static readonly List<string> Calls = new List<string>();

            BusinessResult<IEnumerable<QueueTask>> ITaskManagerService.GetQueueTasksToExecute(GetQueueTasksToExecuteParameters parameter)
            {
                return new BusinessResult<IEnumerable<QueueTask>> { Value = new[] { DueTask } };
            }

            BusinessResult<DomainLocation> ITaskManagerService.ValideTokenAndGetDomain(Token token, out Guid taskId)
            {
                taskId = Guid.Empty;
                Calls.Add("domain of " + token.QueueId);
                return new BusinessResult<DomainLocation> { Value = new DomainLocation { Id = 7 } };
            }

            BusinessResult<ScheduledTaskSetting> ITaskManagerService.GetAssociatedScheduledTask(int domainId, Guid queueId)
            {
                Calls.Add("scheduled task of " + domainId + "/" + queueId);
                return new BusinessResult<ScheduledTaskSetting>();
            }

            BusinessResult ITaskManagerService.UpdateQueueTaskStatus(Guid queueTaskId, QueueTaskStatus status)
            {
                Calls.Add(queueTaskId + " " + status);
                return new BusinessResult();
            }

            BusinessResult ITaskManagerService.UpdateTasksTreatmentReport(IEnumerable<Guid> queueTaskIds, string reportComment, TreatmentState treatmentState, Connect connect)
            {
                Calls.Add(queueTaskIds.Single() + " report " + treatmentState);
                return new BusinessResult();
            }
        }

        [Fact]
        public void ADueTaskWhoseProgramCannotStartIsSetInErrorInTheDomainOfItsToken()
        {
            var task = new QueueTask { Id = Guid.NewGuid(), LaunchingCommand = "/nonexistent/Task.exe", Token = SymetricCryptography.EncryptString("UserId=" + Guid.NewGuid() + ";ClientId=C1") };
            OneFarmTaskManager.DueTask = task;
            OneFarmTaskManager.Calls.Clear();
            using (new PorcServices(typeof(OneFarmTaskManager)))
            {
                // A tick of the workstation's launcher (TaskLauncherTimerManager): the due tasks, each launched.
                foreach (QueueTask due in TaskLauncherManager.ExecuteQueueTasks(new GetQueueTasksToExecuteParameters { OwnerId = Guid.NewGuid(), AuthorizeCount = 1 }))
                {
                    TaskLauncher.ExecuteQueueTask(due);
                }
            }

            string domain = "domain of " + task.Id;
            Assert.Equal(new[] { domain, "scheduled task of 7/" + task.Id, domain, task.Id + " " + QueueTaskStatus.Error, task.Id + " report " + TreatmentState.Failed }, OneFarmTaskManager.Calls);
        }

        [Fact]
        public void TheDomainOfATaskTokenIsAskedThroughTheWcfContract()
        {
            // The token travels as a data contract: the call reaches the transport (nothing listens there).
            ITaskManagerService service = new ChannelFactory<ITaskManagerService>(new BasicHttpBinding(), "http://localhost:1/Lanlavik.Progiciel.Task.ITaskManagerService.svc").CreateChannel();
            Guid taskId;

            Assert.Throws<EndpointNotFoundException>(() => service.ValideTokenAndGetDomain(new Token(SymetricCryptography.EncryptString("QueueId=" + Guid.NewGuid())), out taskId));
        }
    }
}
