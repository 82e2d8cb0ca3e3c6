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
        /// <summary>Poste FAH (nom des appelants de la mobilité).</summary>
        Client = FAH,
        /// <summary>Client d'un serveur en réseau (nom des appelants de la mobilité).</summary>
        Server = Reseau,
        /// <summary>Serveur local sur le poste (nom des appelants de la mobilité).</summary>
        StandAlone = Local,
        /// <summary>Mode direct (nom des appelants de l'initialisation Porc).</summary>
        [EnumMember]
        Direct = 4,
    }
}
