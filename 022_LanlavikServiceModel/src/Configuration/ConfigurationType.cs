using System.Runtime.Serialization;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Configuration des paramètre de connexion type client réseau / serveur local
    /// </summary>
    [DataContract]
    public enum ConfigurationType
    {
        [EnumMember]
        Local,
        [EnumMember]
        Reseau,
        [EnumMember]
        FAH,
        /// <summary>Deux tiers sur le poste (nom des appelants).</summary>
        TwoTierLocal = Local,
        /// <summary>Client / serveur en réseau (nom des appelants).</summary>
        Distributed = Reseau,
        LocalConfiguration = Local,
        Centralized = Reseau,
        ServerClient = Local,
        /// <summary>Client installé par lui-même (setup automatique), ses services sur un serveur.</summary>
        [EnumMember]
        ClientAutoInstallation = 3,
    }
}
