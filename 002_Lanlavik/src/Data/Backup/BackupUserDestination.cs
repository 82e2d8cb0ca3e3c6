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
    }
}
