using Lanlavik.Data.Task;
using System;

namespace Lanlavik.Porc.Core.Health.Exports
{
	/// <summary>
	/// Classe contenant les informations d'une tâche d'export.
	/// </summary>
	public class ExportHealthTask
	{
		/// <summary>
		/// Identifiant de la tâche dans la file d'attente.
		/// </summary>
		public Guid TaskQueueId { get; set; }

		/// <summary>
		/// Statut de la tâche.
		/// </summary>
		public QueueTaskStatus TaskStatus { get; set; }

		/// <summary>
		/// Paramètre de l'impression.
		/// </summary>
		public ExportHealthTaskParameter Parameter { get; set; }

		/// <summary>
		/// Tâche à ajouter ou existante.
		/// </summary>
		public AddTaskInQueueParameters Task { get; set; }

		/// <summary>
		/// Constructeur.
		/// </summary>
		public ExportHealthTask()
		{
			// Sets the status explicitly to the enum's default (its zero value), which is also
			// what an unset field would hold. A new task therefore starts in whatever state that
			// zero value stands for.
			TaskStatus = default(QueueTaskStatus);
		}
	}
}
