/*
 * Carries what a task run needs: domain location, client and user ids, its own and queue ids, and
 * an execution timeout.
 */
using System;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Data.Task
{
    public class TaskContext
    {
        public DomainLocation DomainLocation { get; set; }

        public string ClienId { get; set; }

        public string UserId { get; set; }

        public Guid Id { get; set; }

        public Guid QueueId { get; set; }

        public int ExecutionTimeout { get; set; }
    }
}
