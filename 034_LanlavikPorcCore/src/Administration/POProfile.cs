using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Profil
    /// </summary>
    [DataContract]
    public class POProfile
    {
        /// <summary>
        /// Initialize une nouvelle instance de la classe
        /// </summary>
        public POProfile()
        {
            // An empty Guid marks a profile that has not been saved yet.
            this.Id = Guid.Empty;
            // Null farm group: the profile is not tied to any farm group.
            this.FarmGroupId = null;
            // Empty strings rather than null, so the name and description can be shown or compared
            // without a null check.
            this.Name = string.Empty;
            this.Description = string.Empty;
            // New profiles default to the administrator-managed type, not the integrated one, even
            // though Integrated is the enum's zero value.
            this.ProfileType = POProfileType.Others;
            // Empty list of function names. Like the other defaults, it is not applied when the
            // object comes from a data contract serializer, which skips constructors.
            this.FunctionsNames = new List<string>();
        }

        /// <summary>
        /// Identifiant du profil
        /// </summary>
        [DataMember]
        [Lanlavik.Data.Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du groupe de ferme
        /// </summary>
        [DataMember]
        public Guid? FarmGroupId { get; set; }

        /// <summary>
        /// Nom du profil
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Type de profil
        /// </summary>
        [DataMember]
        public POProfileType ProfileType { get; set; }

        /// <summary>
        /// Profil par défaut
        /// </summary>
        [DataMember]
        public bool DefaultProfile { get; set; }

        /// <summary>
        /// Liste des noms de fonctionnalités
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification="Projet Entities")]
        public List<string> FunctionsNames { get; set; }

        /// <summary>
        /// Nombre d'utilisateurs dans le profil
        /// </summary>
        [DataMember]
        public int NbUsers { get; set; }
    }
}
