using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.DashBoard
{
    /// <summary>
    /// Informations du framework qui demande les messages du tableau de bord.
    /// </summary>
    [DataContract]
    public class RequestFrameworkInfosV1
    {
        /// <summary>Identifiant du produit du plug-in.</summary>
        [DataMember]
        public string PluginProductId { get; set; }

        /// <summary>Version de l'application.</summary>
        [DataMember]
        public Version ApplicationVersion { get; set; }

        /// <summary>Langue de l'utilisateur.</summary>
        [DataMember]
        public string Language { get; set; }

        /// <summary>Identifiant du client.</summary>
        [DataMember]
        public string ClientId { get; set; }

        /// <summary>Nom de l'application.</summary>
        [DataMember]
        public string ApplicationName { get; set; }

        /// <summary>Mode d'identification du client.</summary>
        [DataMember]
        public int IdentificationKind { get; set; }

        /// <summary>Version du système.</summary>
        [DataMember]
        public string OSVersion { get; set; }

        /// <summary>Plate-forme du système.</summary>
        [DataMember]
        public int OSPlatform { get; set; }

        /// <summary>Identifiant du domaine.</summary>
        [DataMember]
        public int DomainId { get; set; }
    }
}
