/*
 * Links a queued task id and status to its export parameter. The status starts as Undefined, and
 * Parameter and Task start null.
 */
using System;
using Lanlavik.Data.Task;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	public class ExportGeneticTask
	{
		public Guid TaskQueueId { get; set; }
		public QueueTaskStatus TaskStatus { get; set; }
		public ExportGeneticTaskParameter Parameter { get; set; }
		public AddTaskInQueueParameters Task { get; set; }

		public ExportGeneticTask()
		{
			TaskStatus = QueueTaskStatus.Undefined;
		}
	}
}
