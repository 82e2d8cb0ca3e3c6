/*
 * Database server counters numbered implicitly 0 to 5, with Buffercachehitratio as the default.
 * Units differ: a percentage, a page count, memory in kilobytes, seconds and a request count.
 */
using System.ComponentModel;

namespace Lanlavik.Diagnostics
{
    public enum PerformanceSqlServerCounter
    {
        #region Général
        [Description("Pourcentage de pages trouvées dans le pool de mémoires tampons sans devoir effectuer de lecture à partir du disque.")]
        Buffercachehitratio,
        [Description("Nombre de pages dans le pool de mémoires tampons (bases de données, libres et occultées incluses).")]
        Totalpages,
        /// <summary>
        /// The two KB members, 2 and 4, pair current memory against target memory; 6000 over 8000
        /// means 75 percent of the target is in use.
        /// </summary>
        [Description("Quantité totale de mémoire dynamique consommée actuellement par le serveur.")]
        TotalServerMemoryKB,
        [Description("Durée pendant laquelle une page résidera dans le pool de mémoires tampons sans références (en secondes).")]
        Pagelifeexpectancy,
        [Description("Quantité totale de mémoire dynamique que le serveur souhaite consommer.")]
        TargetServerMemoryKB,
        [Description("Nombre de requêtes de lots SQL reçues par le serveur")]
        BatchRequests
        #endregion
    }
}
