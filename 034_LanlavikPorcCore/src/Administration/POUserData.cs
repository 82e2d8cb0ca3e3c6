using System.Runtime.Serialization;
using System.Security.Cryptography;
using Lanlavik.Data;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Classe pour les informations utilisateur pour des interactions avec le BO
    /// </summary>
    public class POUserData
    {
        /// <summary>
        /// Données utilisateur
        /// </summary>
        [DataMember]
        public POUser User { get; set; }
        /// <summary>
        /// Données de profil
        /// </summary>
        [DataMember]
        public POProfile Profile { get; set; }
    }
}
