/*
 * Per-process and service performance counters, each with a French Description text. The 29
 * members are numbered implicitly from 0 in declaration order, up to 28 for the last one.
 */
using System.ComponentModel;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// There is no None member: the default of this enum is PercentDiskTime, so an unset field
    /// reads as the disk-time counter.
    /// </summary>
    public enum PerformanceProcessusCounter
    {
        #region Disk
        /// <summary>
        /// Members in this region take the values 0 to 4.
        /// </summary>
        [Description("Le % Temps du disque est le pourcentage du temps écoulé passé par le lecteur de disque sélectionné à exécuter des requêtes de lecture ou d'écriture.")]
        PercentDiskTime,
        [Description("La longueur de la file d'attente du disque actuel est le nombre de requêtes en attente du disque au moment où le sondage de performance est effectué.")]
        CurrentDiskQueueLength,
        [Description("Long. moy. de file d'attente du disque est le nombre moyen de demandes de lecture et d'écriture placées en file d'attente pour le disque sélectionné pendant l'intervalle échantillon.")]
        AvgDiskQueueLength,
        [Description("Les écritures disque/s sont le taux d'opérations d'écriture sur le disque.")]
        DiskWritesPersec,
        [Description("Les lectures disque/s sont le taux d'opérations de lecture sur le disque.")]
        DiskReadsPersec,
        #endregion
        #region Général
        /// <summary>
        /// The region markers do not restart numbering, so PageFaultsPersec continues at 5.
        /// </summary>
        [Description("Les défauts de page/s sont le taux de défauts de page générés par les threads s'exécutant dans ce processus. Un défaut de page intervient lorsqu'un processus fait référence à une page de mémoire virtuelle qui ne se trouve pas dans son jeu de pages de travail en mémoire centrale.")]
        PageFaultsPersec,
        [Description("Le jeu de travail est le nombre actuel d'octets qu'il y a dans le jeu de travail de ce processus. Le jeu de pages de travail est le jeu de pages mémoire touchées récemment par les threads de ce processus.")]
        WorkingSet,
        [Description("Le jeu maxi de travail est le nombre maximal d'octets qu'il y a eu dans le jeu de travail de ce processus à un moment donné.")]
        WorkingSetPeak,
        /// <summary>
        /// PercentProcessusTime (8) is a percentage, while ProcessusTime (16) and CpuTime (25)
        /// report time, per their descriptions.
        /// </summary>
        [Description("Le % Temps CPU qu'occupe un processus.")]
        PercentProcessusTime,
        /// <summary>
        /// These disk queue variants sit in this region with values 9 and 10, apart from
        /// AvgDiskQueueLength at 2.
        /// </summary>
        [Description("Long. moy. de file d'attente écriture disque est le nombre moyen de demandes d'écriture placées en file d'attente pour le disque sélectionné pendant l'intervalle échantillon.")]
        AvgDiskWriteQueueLength,
        [Description("Long. moy. de file d'attente lecture disque est le nombre moyen de demandes de lecture placées en file d'attente pour le disque sélectionné pendant l'intervalle échantillon.")]
        AvgDiskReadQueueLength,
        /// <summary>
        /// Compressed bytes (11) over OutputBytes (12) gives the compression ratio the description
        /// names; for example, 300 over 1200 is 0.25.
        /// </summary>
        [Description("Nombre d'octets en sortie après compression. Ce nombre, comparé avec Nb total d'octets en sortie est le taux de compression.")]
        OutputCompressedBytes,
        [Description("Nombre d'octets en sortie")]
        OutputBytes,
        [Description("Taille totale, en octets, de toutes les demandes.")]
        TotalInRequestBytes,
        [Description("Taille totale, en octets, des réponses envoyées à un client. Ne comprend pas les en-têtes de réponse HTTP standard.")]
        TotalOutRequestBytes,
        /// <summary>
        /// RequestSucceeded is a count (15), not a rate.
        /// </summary>
        [Description("Nombre de demandes qui ont été exécutées avec succès.")]
        RequestSucceeded,
        [Description("Le Temps CPU qu'occupe un processus en ms.")]
        ProcessusTime,
        /// <summary>
        /// WebServiceOctetOutXP (17) and WebServiceOctetOutServer (19) share one description, as do
        /// the In pair at 18 and 20, so only the names tell them apart.
        /// </summary>
        [Description("Octets envoyés/sec est la vitesse d'émission des octets de données vers le service Web.")]
        WebServiceOctetOutXP,
        [Description("Octets reçus/sec est la vitesse de réception des octets de données par le service Web.")]
        WebServiceOctetInXP,
        [Description("Octets envoyés/sec est la vitesse d'émission des octets de données vers le service Web.")]
        WebServiceOctetOutServer,
        [Description("Octets reçus/sec est la vitesse de réception des octets de données par le service Web.")]
        WebServiceOctetInServer,
        /// <summary>
        /// The two totals count from service start, per their descriptions, unlike the per-second
        /// rates just above.
        /// </summary>
        [Description("Total d'octets reçus est le nombre d'octets de données qui ont été reçus par le service Web (depuis le démarrage du service).")]
        WebServiceTotalOctetInServer,
        [Description("Nombre total d'octets reçus ou envoyés par le service Web (depuis le démarrage du service).")]
        WebServiceTotalOctetInOutServer,
        [Description("Les octets reçus sont les octets reçus via chaque carte réseau, y compris les caractères de trame.")]
        NetOctetInServer,
        [Description("Les octets envoyés sont les octets envoyés via chaque carte réseau, y compris les caractères de trame.")]
        NetOctetOutServer,
        [Description("temps processeur consomé sur un processeur.")]
        CpuTime,
        /// <summary>
        /// RequestsPerSec is 26 and OctetPrivate is 27.
        /// </summary>
        [Description("Nombre de demandes exécutées par seconde sur une application Asp.net")]
        RequestsPerSec,
        [Description("Les octets privés sont le nombre actuel d'octets que ce processus a alloué et qui ne peuvent pas être partagées avec d'autres processus.")]
        OctetPrivate,
        /// <summary>
        /// PercentProcessorInactivity is 28, the last value. Because values are positional, stored
        /// numbers stay valid only if new members are appended after it.
        /// </summary>
        [Description("% Durée d'inactivité est le pourcentage de temps pendant lequel le processeur est inactif lors de l'intervalle d'échantillonnage")]
        PercentProcessorInactivity
        #endregion
    }
}
