namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Encapsule les données résultant de la recherche des sevrages.
    /// </summary>
    [DataContract]
    public class LogBreedingWeaningLoaded
    {
        /// <summary>
        /// Obtient ou définit l'encapsulation du filtre.
        /// </summary>
        [DataMember]
        public FilterLogBreedingWeaning Filter { get; set; }

        /// <summary>
        /// Obtient ou définit les sevrages résultant de la recherche.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<LogBreedingWeaning> Values { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogBreedingWeaningLoaded"/> class, its lists empty.
        /// </summary>
        public LogBreedingWeaningLoaded()
        {
            this.Values = new List<LogBreedingWeaning>();
        }
    }
}
