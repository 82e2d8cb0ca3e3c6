/*
 * Machine-wide performance counters numbered implicitly from 0 in declaration order:
 * AvailableBytes 0, PagesPersec 1, ActiveSessions 2 and TotalSessions 3, with AvailableBytes as
 * the default value.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Diagnostics
{
    public enum PerformanceGlobalCounter
    {
        #region Général OS
        //Conserve la quantité de mémoire base qui est disponible
        [Description("Les octets disponibles correspondent à la taille de la mémoire physique disponible pour les processus s'exécutant sur l'ordinateur, en octets.")]
        AvailableBytes,
        //Conserve le nombre de pagination par seconde
        [Description("Les pages/s sont la vitesse à laquelle les pages sont lues à partir du disque ou écrites sur le disque afin de résoudre des défauts de page matériels.")]
        PagesPersec,
        #endregion

        #region Terminal service
        /// <summary>
        /// Regions only fold code in the editor and numbering runs on, so inserting a member above
        /// shifts these session values.
        /// </summary>
        [Description("Nombre de sessions actives (Service Terminal Server).")]
        ActiveSessions,
        [Description("Nombre total de sessions (Service Terminal Server).")]
        TotalSessions,
        #endregion
    }
}
