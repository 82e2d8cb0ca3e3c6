using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Profils PORC d'un utilisateur
    /// </summary>
    [DataContract]
    public class POUserProfile
    {
        /// <summary>
        /// Identifiant de l'utilisateur propriétaire des profils
        /// </summary>
        [DataMember]
        public Guid UserId { get; set; }

        /// <summary>
        /// Profil PORC
        /// </summary>
        [DataMember]
        public Guid? ProfileId { get; set; }

        /// <summary>
        /// Vrai si l'accès à tout les unités de productions
        /// </summary>
        [DataMember]
        public bool AccessAllProductionUnit { get; set; }
    }
}
