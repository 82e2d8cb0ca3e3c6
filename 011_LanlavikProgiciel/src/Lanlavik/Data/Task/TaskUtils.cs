using System;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Outils des tâches planifiées.
    /// </summary>
    public static class TaskUtils
    {
        /// <summary>
        /// Valeur dans le masque <see cref="DaysOfWeek"/> d'un jour de la semaine.
        /// </summary>
        public static int ConvertDayOfWeek(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday: return (int)DaysOfWeek.Monday;
                case DayOfWeek.Tuesday: return (int)DaysOfWeek.Tuesday;
                case DayOfWeek.Wednesday: return (int)DaysOfWeek.Wednesday;
                case DayOfWeek.Thursday: return (int)DaysOfWeek.Thursday;
                case DayOfWeek.Friday: return (int)DaysOfWeek.Friday;
                case DayOfWeek.Saturday: return (int)DaysOfWeek.Saturday;
                default: return (int)DaysOfWeek.Sunday;
            }
        }
    }
}
