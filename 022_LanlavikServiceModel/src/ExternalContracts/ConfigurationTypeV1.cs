using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.ServiceModel.Configuration
{
    /// <summary>
    /// Type de configuration exposé aux applications tierces (version 1 du contrat).
    /// </summary>
    [DataContract]
    public enum ConfigurationTypeV1
    {
        [EnumMember]
        Local,
        [EnumMember]
        Reseau,
        [EnumMember]
        FAH,
    }
}
