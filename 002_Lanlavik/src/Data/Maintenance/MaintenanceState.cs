using System.Runtime.Serialization;

namespace Lanlavik.Data.Maintenance
{
    /// <summary>
    /// Etat d'une maintenance planifiée (valeur stockée en base).
    /// </summary>
    [DataContract]
    public enum MaintenanceState
    {
        [EnumMember]
        Scheduled = 0,
        [EnumMember]
        Ended = 1,
        [EnumMember]
        InProgress = 2,
    }
}
