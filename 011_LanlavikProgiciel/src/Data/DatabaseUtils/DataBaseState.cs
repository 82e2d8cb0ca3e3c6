namespace Lanlavik.Progiciel.Data.DatabaseUtils
{
    /// <summary>
    /// Etat d'une base sur son instance, tel que SqlHelper.CheckBaseState le rend (valeurs de sys.databases.state ; NotFound : aucune base de ce nom).
    /// </summary>
    public enum DataBaseState
    {
        /// <summary>Aucune base de ce nom sur l'instance.</summary>
        NotFound = -1,

        /// <summary>En ligne.</summary>
        Online = 0,

        /// <summary>En cours de restauration.</summary>
        Restoring = 1,

        /// <summary>En cours de récupération.</summary>
        Recovering = 2,

        /// <summary>Récupération en attente (fichier manquant ou inaccessible).</summary>
        RecoveryPending = 3,

        /// <summary>Suspecte.</summary>
        Suspect = 4,

        /// <summary>En mode urgence.</summary>
        EmergencyMode = 5,

        /// <summary>Hors ligne.</summary>
        Offline = 6,
    }
}
