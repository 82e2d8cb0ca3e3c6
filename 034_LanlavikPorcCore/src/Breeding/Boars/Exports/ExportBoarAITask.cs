/*
 * Tracks a queued AI boar export through its queue id, status, export parameter and add-to-queue
 * request.
 */
using Lanlavik.Data.Task;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    public class ExportBoarAITask
    {
        public Guid TaskQueueId { get; set; }
        public QueueTaskStatus TaskStatus { get; set; }
        public ExportBoarAITaskParameter Parameter { get; set; }
        public AddTaskInQueueParameters Task { get; set; }

        /// <summary>
        /// TaskStatus is set to Undefined; the other members stay unset.
        /// </summary>
        public ExportBoarAITask()
        {
            TaskStatus = QueueTaskStatus.Undefined;
        }
    }
}
