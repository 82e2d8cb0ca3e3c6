using System.Runtime.Serialization;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Ce que l'utilisateur fait de la sauvegarde générée.
    /// </summary>
    [DataContract]
    public enum BackupUserDestination
    {
        /// <summary>Aucune gestion par l'utilisateur.</summary>
        [EnumMember]
        NoGestion = 0,
        /// <summary>La sauvegarde part du poste source (poste salarié) pour être reprise ailleurs.</summary>
        [EnumMember]
        Source = 1,
        /// <summary>La sauvegarde arrive sur le poste destination (poste salarié).</summary>
        [EnumMember]
        Destination = 2,
        /// <summary>Sauvegarde intermédiaire d'une copie de domaine, entre deux domaines.</summary>
        [EnumMember]
        Intermittent = 3,
    }
}
