namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Type de tâche asynchrone lancée par le gestionnaire des minuteries de tâches.
    /// </summary>
    public enum AsynchronousTaskKind
    {
        /// <summary>
        /// Tâche standard.
        /// </summary>
        Standard = 0
    }
}
