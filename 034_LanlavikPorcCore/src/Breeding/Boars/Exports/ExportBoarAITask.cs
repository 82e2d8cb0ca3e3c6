using Lanlavik.Data.Task;
using Lanlavik.ServiceModel.Errors;
using Lanlavik.ServiceModel.Errors.Parameters;
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Company.Tasks;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    /// <summary>
    /// Tracks one queued export; status starts at Unknown until the queue reports it.
    /// </summary>
    public class ExportBoarAITask
    {
        public Guid TaskQueueId { get; set; }
        public QueueTaskStatus TaskStatus { get; set; }
        public ExportBoarAITaskParameter Parameter { get; set; }
        public AddTaskInQueueParameters Task { get; set; }

        public ExportBoarAITask()
        {
            TaskStatus = QueueTaskStatus.Unknown;
        }
    }
}
