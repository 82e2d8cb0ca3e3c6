namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Statut d'une tâche de la file (enregistré par son nom). Une tâche ajoutée est Undefined (ou Suspended
    /// si elle n'est pas lancée tout de suite) ; Undefined, Waiting et Running la gardent dans la file ;
    /// elle finit Succeeded, ou Completed en cas d'échec.
    /// </summary>
    public enum QueueTaskStatus
    {
        /// <summary>Ajoutée, pas encore prise.</summary>
        Undefined = 0,

        /// <summary>En attente d'exécution.</summary>
        Waiting = 1,

        /// <summary>En cours d'exécution.</summary>
        Running = 2,

        /// <summary>Suspendue (ajoutée sans lancement immédiat).</summary>
        Suspended = 3,

        /// <summary>Terminée avec succès.</summary>
        Succeeded = 4,

        /// <summary>Terminée en échec.</summary>
        Completed = 5,
        Error = Completed,
        Errored = Completed,
        InWork = Running,
        Terminated = Succeeded,
        Working = Running,
        /// <summary>A sauter (annulation demandée avant le lancement).</summary>
        ASkip = 6,
        /// <summary>En cours d'annulation.</summary>
        Cancelling = 7,
        /// <summary>Annulée.</summary>
        Cancelled = 8,
        Deleted = Cancelled,
        Pending = Waiting,
        Canceled = Cancelled,
        CancellationRequested = Cancelling,
        Done = Completed,
        Inactive = Suspended,
        WaitingExecution = Waiting,
        Finished = Succeeded,
    }
}
