namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Encapsule les données résultant de la recherche des sorties.
    /// </summary>
    [DataContract]
    public class LogBreedingOutputLoaded
    {
        /// <summary>
        /// Obtient ou définit l'encapsulation du filtre.
        /// </summary>
        [DataMember]
        public FilterLogBreedingOutput Filter { get; set; }

        /// <summary>
        /// Obtient ou définit le type de graphique choisi (nul : jamais choisi).
        /// </summary>
        [DataMember]
        public LogBreedingOuputChartType? ChartType { get; set; }

        /// <summary>
        /// Obtient ou définit les sorties résultant de la recherche.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<LogBreedingOutput> Values { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogBreedingOutputLoaded"/> class, its lists empty.
        /// </summary>
        public LogBreedingOutputLoaded()
        {
            this.Values = new List<LogBreedingOutput>();
        }
    }
}
