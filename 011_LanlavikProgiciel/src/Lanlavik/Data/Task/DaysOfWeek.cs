using System;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Jours de la semaine d'exécution d'une tâche planifiée (combinables).
    /// </summary>
    [Flags]
    public enum DaysOfWeek
    {
        /// <summary>Aucun jour.</summary>
        None = 0,

        /// <summary>Lundi.</summary>
        Monday = 1,

        /// <summary>Mardi.</summary>
        Tuesday = 2,

        /// <summary>Mercredi.</summary>
        Wednesday = 4,

        /// <summary>Jeudi.</summary>
        Thursday = 8,

        /// <summary>Vendredi.</summary>
        Friday = 16,

        /// <summary>Samedi.</summary>
        Saturday = 32,

        /// <summary>Dimanche.</summary>
        Sunday = 64
    }
}
