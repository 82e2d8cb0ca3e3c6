using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Liste des unités de productions d'un utilisateur
    /// </summary>
    [DataContract]
    public class PortFolio
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public PortFolio()
        {
            // Created so UserProfile is never null on a locally built portfolio. Its UserId is an
            // empty Guid and its ProfileId is null until set.
            this.UserProfile = new POUserProfile();
            // Starts empty. Whether an empty list means no units depends on
            // UserProfile.AccessAllProductionUnit.
            this.ProductionUnitIds = new List<Guid>();
        }

        /// <summary>
        /// Données de l'utilisateur ferme pour la table utilisateurs
        /// </summary>
        [DataMember]
        public POUserProfile UserProfile { get; set; }

        /// <summary>
        /// Liste des unités de productions d'un utilisateur
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<Guid> ProductionUnitIds { get; set; }
    }
}
