using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Critère de l'analyse de deuile suivi d'activité permettant de récupérer des critères élaborés pour
    /// l'objet critère
    /// </summary>
    [DataContract]
    public class ActivityFollowUpSemiElaboratedCriterion
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Intervalle de dates.
        /// </summary>
        [DataMember]
        public DateTimeInterval Interval { get; set; }

        /// <summary>
        /// Identifiant de la localisation "Groupe".
        /// </summary>
        [DataMember]
        public Guid? GroupingLocalizationId { get; set; }

        /// <summary>
        /// Nombre de saillies.
        /// </summary>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public int? CoveringNumber { get; set; }

        /// <summary>
        /// Nombre de saillies sur primipare.
        /// </summary>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public int? CoveringGiltNumber { get; set; }

        /// <summary>
        /// Nombre de saillies sur saillie.
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public int? CoveringOnCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de saillies qualifiantes.
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public int? QualifiedCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de saillies fécondantes.
        /// </summary>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public int? FertilizingCoveringNumber { get; set; }

        /// <summary>
        /// Nombre d'ISS1 interval.
        /// </summary>
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public int? IntervalISS1Number { get; set; }

        /// <summary>
        /// Somme de l'ISS1 interval.
        /// </summary>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public int? IntervalISS1Sum { get; set; }

        /// <summary>
        /// Nombre d'avortées.
        /// </summary>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public int? AbortionNumber { get; set; }

        /// <summary>
        /// Nombre de mises-bas.
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public int? FarrowingNumber { get; set; }

        /// <summary>
        /// Nombre de nés vivants.
        /// </summary>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public int? LiveBornNumber { get; set; }

        /// <summary>
        /// Nombre de nés morts.
        /// </summary>
        [DataMember(Name = "AL", EmitDefaultValue = false)]
        public int? StillBornNumber { get; set; }

        /// <summary>
        /// Nombre de portées avec momifiés.
        /// </summary>
        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public int? FarrowingWithMummifiedNumber { get; set; }

        /// <summary>
        /// Nombre de momifiés.
        /// </summary>
        [DataMember(Name = "AN", EmitDefaultValue = false)]
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// Nombre de portées avec gardés.
        /// </summary>
        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public int? FarrowingWithKeptNumber { get; set; }

        /// <summary>
        /// Nombre de gardés.
        /// </summary>
        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public int? KeptNumber { get; set; }

        /// <summary>
        /// Nombre de mortalités allaitement.
        /// </summary>
        [DataMember(Name = "AQ", EmitDefaultValue = false)]
        public int? PigletMortalityNumber { get; set; }

        /// <summary>
        /// Nombre de sevrages.
        /// </summary>
        [DataMember(Name = "AR", EmitDefaultValue = false)]
        public int? WeaningNumber { get; set; }

        /// <summary>
        /// Nombre de sevrés vivants.
        /// </summary>
        [DataMember(Name = "AS", EmitDefaultValue = false)]
        public int? WeaningLiveBornNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés morts.
        /// </summary>
        [DataMember(Name = "AT", EmitDefaultValue = false)]
        public int? WeaningStillBornNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés adoptés.
        /// </summary>
        [DataMember(Name = "AU", EmitDefaultValue = false)]
        public int? WeaningAdoptedNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés prélevés.
        /// </summary>
        [DataMember(Name = "AV", EmitDefaultValue = false)]
        public int? WeaningRemovedNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés sevrés par.
        /// </summary>
        [DataMember(Name = "AW", EmitDefaultValue = false)]
        public int? WeaningWeanedByNumber { get; set; }

        /// <summary>
        /// Nombre de sevrages adoptifs.
        /// </summary>
        [DataMember(Name = "AX", EmitDefaultValue = false)]
        public int? AdoptiveWeaningNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés adoptifs adoptés.
        /// </summary>
        [DataMember(Name = "AY", EmitDefaultValue = false)]
        public int? AdoptiveWeaningAdoptedNumber { get; set; }
        
        /// <summary>
        /// Nomrbe de sevrés adoptifs prélevés.
        /// </summary>
        [DataMember(Name = "AZ", EmitDefaultValue = false)]
        public int? AdoptiveWeaningRemovedNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés adoptifs sevrés par.
        /// </summary>
        [DataMember(Name = "BA", EmitDefaultValue = false)]
        public int? AdoptiveWeaningWeanedByNumber { get; set; }

        /// <summary>
        /// Nombre de sevrages artificiels.
        /// </summary>
        [DataMember(Name = "BB", EmitDefaultValue = false)]
        public int? ArtificialWeaningNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés artificiels adoptés.
        /// </summary>
        [DataMember(Name = "BC", EmitDefaultValue = false)]
        public int? ArtificialWeaningAdoptedNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés arificiels prélevés.
        /// </summary>
        [DataMember(Name = "BD", EmitDefaultValue = false)]
        public int? ArtificialWeaningRemovedNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés artificiels sevrés par.
        /// </summary>
        [DataMember(Name = "BE", EmitDefaultValue = false)]
        public int? ArtificialWeaningWeanedByNumber { get; set; }

        /// <summary>
        /// Nombre d'entrées femelles.
        /// </summary>
        [DataMember(Name = "BF", EmitDefaultValue = false)]
        public int? EntryFemaleNumber { get; set; }
        
        /// <summary>
        /// Nombre de sorties femelles.
        /// </summary>
        [DataMember(Name = "BG", EmitDefaultValue = false)]
        public int? OutputFemaleNumber { get; set; }

        /// <summary>
        /// Nombre de sorties femelles mortes.
        /// </summary>
        [DataMember(Name = "BH", EmitDefaultValue = false)]
        public int? OutputFemaleDeadNumber { get; set; }

        /// <summary>
        /// Nombre de femelles en cheptel.
        /// </summary>
        [DataMember(Name = "BI", EmitDefaultValue = false)]
        public int? LiveStockFemaleNumber { get; set; }

        /// <summary>
        /// Nombre de sevrées cumulées par truie productive.
        /// </summary>
        public decimal? CumulativeWeanedByNumber { get; set; }

        /// <summary>
        /// Nombre de sevrées théoriques cumulées par truie productive.
        /// </summary>
        public decimal? CumulativeGoalWeanedByNumber { get; set; }

        /// <summary>
        /// Nombre de sevrées vraies cumulées par truie productive.
        /// </summary>
        public decimal? CumulativeGapWeanedByNumber { get; set; }
    }
}
