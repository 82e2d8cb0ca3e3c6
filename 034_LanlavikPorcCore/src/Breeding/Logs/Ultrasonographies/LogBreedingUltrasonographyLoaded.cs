/*
 * Packages the result of an ultrasonography log search: the filter that was applied, the matching
 * entries and a list of boar results, all as data-contract members for serialization. The
 * constructor starts both lists empty, while Filter stays null until set.
 */
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    /// <summary>
    /// LogBreedingUltrasonographyLoaded
    /// </summary>
    [DataContract]
    public class LogBreedingUltrasonographyLoaded
    {
        /// <summary>
        /// Filtre de la recherche
        /// </summary>
        [DataMember]
        public FilterLogBreedingUltrasonography Filter { get; set; }

        /// <summary>
        /// Résultats de la recherche
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LogBreedingUltrasonography> Ultrasonographies { get; set; }

        /// <summary>
        /// Liste des verrats
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BoarResult> Boars { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public LogBreedingUltrasonographyLoaded()
        {
            // Starting empty lets a search with no matches return an empty list rather than null.
            // DataContractSerializer does not run constructors, so a deserialized instance may
            // still hold null here.
            Ultrasonographies = new List<LogBreedingUltrasonography>();
            // Boars is filled on its own. Nothing here links its entries to the BoarIds of each
            // ultrasonography.
            Boars = new List<BoarResult>();
        }
    }
}
