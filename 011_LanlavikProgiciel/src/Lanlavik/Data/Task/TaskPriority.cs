namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Priorité d'une tâche dans la file (enregistrée par sa valeur).
    /// </summary>
    public enum TaskPriority
    {
        /// <summary>Sans priorité.</summary>
        None = 0,

        /// <summary>Basse.</summary>
        Low = 1,

        /// <summary>Normale.</summary>
        Normal = 2,

        /// <summary>Haute.</summary>
        High = 3,
        Min = Low,
    }
}
