using System.Runtime.Serialization;

namespace Lanlavik.Data.Maintenance
{
    /// <summary>
    /// Type d'une maintenance planifiée (valeur stockée en base).
    /// </summary>
    [DataContract]
    public enum MaintenanceType
    {
        [EnumMember]
        Automatic = 0,
    }
}
