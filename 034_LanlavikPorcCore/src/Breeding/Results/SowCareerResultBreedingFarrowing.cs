using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Evènement de mise-bas
    /// </summary>
    [DataContract]
    public class SowCareerResultBreedingFarrowing: SowCareerResultBreedingEvent
    {
        /// <summary>
        /// Nombre de nés vivants
        /// </summary>
        [DataMember]
        public int LivebornNumber { get; set; }

        /// <summary>
        /// Nombre de nés mort
        /// </summary>
        [DataMember]
        public int StillbornNumber { get; set; }

        /// <summary>
        /// Nombre total de porcelets
        /// </summary>
        [DataMember]
        public int TotalBornNumber { get; set; }

        /// <summary>
        /// Nombre de nés momifiés
        /// </summary>
        [DataMember]
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// Nombre de mâles
        /// </summary>
        [DataMember]
        public int? MaleLivebornNumber { get; set; }

        /// <summary>
        /// Nombre de femelles
        /// </summary>
        [DataMember]
        public int? FemaleLivebornNumber { get; set; }

        /// <summary>
        /// Nombre adopté
        /// </summary>
        [DataMember]
        public int AdoptedNumber { get; set; }

        /// <summary>
        /// Nombre sorti
        /// </summary>
        [DataMember]
        public int RemovedNumber { get; set; }

        /// <summary>
        /// Nombre mort dans les 72h
        /// </summary>
        [DataMember]
        public int DeadNumber { get; set; }

        /// <summary>
        /// Nombre gardé
        /// </summary>
        [DataMember]
        public int? KeptNumber { get; set; }

        /// <summary>
        /// Poids total des nés vivants
        /// </summary>
        [DataMember]
        public decimal? LivebornTotalWeight { get; set; }
    }
}
