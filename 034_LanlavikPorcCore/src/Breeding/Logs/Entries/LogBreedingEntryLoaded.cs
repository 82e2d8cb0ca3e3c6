using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;


namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    /// <summary>
    /// Encapsule les données résultant de la recherche des entrées/origines animale.
    /// </summary>
    [DataContract]
    public class LogBreedingEntryLoaded
    {
        /// <summary>
        /// Obtient ou définit l'encapsulation du filtre.
        /// </summary>
        [DataMember]
        public FilterLogBreedingEntry Filter { get; set; }

        /// <summary>
        /// Obtient ou définit les entrées/origines résultant de la recherche paramétrée.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
                         Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<LogBreedingEntry> Values { get; set; }

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public LogBreedingEntryLoaded()
        {
            // The list starts empty so callers can add results without a null check. A
            // deserialized instance does not run this constructor, so the list may still be null
            // after a service call.
            Values = new List<LogBreedingEntry>();
        }
    }
}
