using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;


namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    /// <summary>
    /// Encapsule les données des mises-bas résultant de la recherche paramétrée.
    /// </summary>
    [DataContract]
    public class LogBreedingFarrowingLoaded
    {
        /// <summary>
        /// Obtient ou définit l'encapsulation du filtre.
        /// </summary>
        [DataMember]
        public FilterLogBreedingFarrowing Filter { get; set; }

        /// <summary>
        /// Obtient les mises-bas résultant de la recherche paramétrée.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
                         Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<LogBreedingFarrowing> Farrowings { get; set; }
        
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public LogBreedingFarrowingLoaded()
        {
            // The list starts empty so callers can add results without a null check.
            // DataContractSerializer does not run constructors, though, so after deserialization
            // the list is whatever was sent, which may be null.
            Farrowings = new List<LogBreedingFarrowing>();
        }
    }
}
