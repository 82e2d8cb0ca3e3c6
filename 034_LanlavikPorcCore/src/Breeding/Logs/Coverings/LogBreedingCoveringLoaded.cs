using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Boars.Results;


namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
    /// <summary>
    /// Encapsule les données résultant de la recherche des saillies.
    /// </summary>
    [DataContract]
    public class LogBreedingCoveringLoaded
    {
        /// <summary>
        /// Obtient ou définit l'encapsulation du filtre.
        /// </summary>
        [DataMember]
        public FilterLogBreedingCovering Filter { get; set; }

        /// <summary>
        /// Obtient les saillies résultant de la recherche paramétrée.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
                         Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<LogBreedingCovering> Coverings { get; set; }

        /// <summary>
        /// Obtient ou définit les verrats dont il existe des IA dans "Coverings"
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
                         Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<BoarResult> Boars { get; set; }

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public LogBreedingCoveringLoaded()
        {
            // Both result lists start empty so they can be filled directly. Boars holds the boars
            // that have inseminations in Coverings, so the two lists are expected to be filled
            // together. After deserialization, the constructor has not run and either list may be
            // null if it was not sent.
            Coverings = new List<LogBreedingCovering>();
            Boars = new List<BoarResult>();
        }
    }
}
