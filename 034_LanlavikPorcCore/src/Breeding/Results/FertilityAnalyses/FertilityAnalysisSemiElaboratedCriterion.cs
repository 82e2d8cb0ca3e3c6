using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Classe représentant les critères semi-élaborés de l'analyse de la fécondité
    /// </summary>
    [DataContract]
    public class FertilityAnalysisSemiElaboratedCriterion
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid? ProductionUnitId { get; set; }

        /// <summary>
        /// Type de comptages.
        /// </summary>
        [DataMember]
        public FertilityAnalysisCriteriaCountersKind CriteriaCountersKind { get; set; }

        /// <summary>
        /// Identifiant du lot dans lequel il faut récupérer les informations.
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Date de début de campagne de saillie.
        /// </summary>
        [DataMember]
        public DateTime? CoveringStartDate { get; set; }

        /// <summary>
        /// Date de fin de campagne de saillie.
        /// </summary>
        [DataMember]
        public DateTime? CoveringEndDate { get; set; }

        /// <summary>
        /// Somme des intervalles en jours entre les sevrages et les premières saillies.
        /// </summary>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public int? IntervalWeaningFirstCoveringDaysSum { get; set; }

        /// <summary>
        /// Nombre de sevrages ayant eu une saillie.
        /// </summary>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public int? IntervalWeaningFirstCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de saillies.
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public int? CoveringNumber { get; set; }

        /// <summary>
        /// Nombre de saillies à 1ère saillie.
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public int? Covering1Number { get; set; }


        /// <summary>
        /// Nombre de saillies à 2ème saillie.
        /// </summary>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public int? Covering2Number { get; set; }

        /// <summary>
        /// Nombre de saillies à 3ème saillie.
        /// </summary>
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public int? Covering3Number { get; set; }

        /// <summary>
        /// Nombre de saillies qualifiantes.
        /// </summary>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public int? QualifiedCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de saillies à 1ère saillies qualifiantes.
        /// </summary>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public int? QualifiedCovering1Number { get; set; }


        /// <summary>
        /// Nombre de saillies à 2èmesaillies qualifiantes.
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public int? QualifiedCovering2Number { get; set; }

        /// <summary>
        /// Nombre de saillies à 3ème saillies qualifiantes.
        /// </summary>
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public int? QualifiedCovering3Number { get; set; }

        /// <summary>
        /// Nombre de saillies pour le "Taux de mise-bas".
        /// </summary>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public int? CoveringForFarrowingRateNumber { get; set; }

        /// <summary>
        /// Nombre de saillies fécondantes.
        /// </summary>
        [DataMember(Name = "AL", EmitDefaultValue = false)]
        public int? FertilizingCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de saillies fécondantes à 1ère saillie.
        /// </summary>
        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public int? FertilizingCovering1Number { get; set; }

        /// <summary>
        /// Nombre de saillies fécondantes à 2ème saillie.
        /// </summary>
        [DataMember(Name = "AN", EmitDefaultValue = false)]
        public int? FertilizingCovering2Number { get; set; }

        /// <summary>
        /// Nombre de saillies fécondantes à 3ème saillie.
        /// </summary>
        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public int? FertilizingCovering3Number { get; set; }

        /// <summary>
        /// Nombre de echographies positives.
        /// </summary>
        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public int? PositiveUltrasonographyNumber { get; set; }

        /// <summary>
        /// Nombre de pleines réformées.
        /// </summary>
        [DataMember(Name = "AQ", EmitDefaultValue = false)]
        public int? PregnantReformedNumber { get; set; }

        /// <summary>
        /// Nombre d'avortements.
        /// </summary>
        [DataMember(Name = "AR", EmitDefaultValue = false)]
        public int? AbortionNumber { get; set; }

        /// <summary>
        /// Nombre de mises-bas.
        /// </summary>
        [DataMember(Name = "AS", EmitDefaultValue = false)]
        public int? FarrowingNumber { get; set; }

        /// <summary>
        /// Nombre de mises-bas pour le "Taux de mise-bas".
        /// </summary>
        [DataMember(Name = "AT", EmitDefaultValue = false)]
        public int? FarrowingForFarrowingRateNumber { get; set; }

        /// <summary>
        /// Nombre de nés vivants.
        /// </summary>
        [DataMember(Name = "AU", EmitDefaultValue = false)]
        public int? LiveBornNumber { get; set; }

        /// <summary>
        /// Nombre de nés morts.
        /// </summary>
        [DataMember(Name = "AV", EmitDefaultValue = false)]
        public int? StillBornNumber { get; set; }

        /// <summary>
        /// Nombre de portées avec momifiés.
        /// </summary>
        [DataMember(Name = "AW", EmitDefaultValue = false)]
        public int? FarrowingWithMummifiedNumber { get; set; }

        /// <summary>
        /// Nombre de momifiés.
        /// </summary>
        [DataMember(Name = "AX", EmitDefaultValue = false)]
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// Nombre d'adoptés.
        /// </summary>
        [DataMember(Name = "AY", EmitDefaultValue = false)]
        public int? AdoptedNumber { get; set; }

        /// <summary>
        /// Nombre de retirés.
        /// </summary>
        [DataMember(Name = "AZ", EmitDefaultValue = false)]
        public int? RemovedNumber { get; set; }

        /// <summary>
        /// Nombre de sevrages.
        /// </summary>
        [DataMember(Name = "BA", EmitDefaultValue = false)]
        public int? WeaningNumber { get; set; }

        /// <summary>
        /// Nombre de sevrés vivants.
        /// </summary>
        [DataMember(Name = "BB", EmitDefaultValue = false)]
        public int? WeaningLiveBornNumber { get; set; }

        /// <summary>
        /// Nombre de sevrés morts.
        /// </summary>
        [DataMember(Name = "BC", EmitDefaultValue = false)]
        public int? WeaningStillBornNumber { get; set; }

        /// <summary>
        /// Nombre de sevrés adoptés.
        /// </summary>
        [DataMember(Name = "BD", EmitDefaultValue = false)]
        public int? WeaningAdoptedNumber { get; set; }
        
        /// <summary>
        /// Nombre de sevrés retirés.
        /// </summary>
        [DataMember(Name = "BE", EmitDefaultValue = false)]
        public int? WeaningRemovedNumber { get; set; }

        /// <summary>
        /// Nombre de sevrés sevrés par.
        /// </summary>
        [DataMember(Name = "BF", EmitDefaultValue = false)]
        public int? WeaningWeanedByNumber { get; set; }

        /// <summary>
        /// Nombre de truies pleines.
        /// </summary>
        [DataMember(Name = "BG", EmitDefaultValue = false)]
        public int? SowConsideredPregnantNumber { get; set; }

        /// <summary>
        /// Nombre de saillies vides.
        /// </summary>
        [DataMember(Name = "BH", EmitDefaultValue = false)]
        public int? NotFertilizingCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de vides réformées.
        /// </summary>
        [DataMember(Name = "BI", EmitDefaultValue = false)]
        public int? EmptyReformedNumber { get; set; }

        /// <summary>
        /// Nombre de saillies sur saillie entre le 22 et le 42 jour
        /// </summary>
        [DataMember(Name = "BJ", EmitDefaultValue = false)]
        public int? CoveringOnCovering21Number { get; set; }

        /// <summary>
        /// Nombre de saillies sur saillie après le 42 ème jour
        /// </summary>
        [DataMember(Name = "BK", EmitDefaultValue = false)]
        public int? CoveringOnCovering42Number { get; set; }

        /// <summary>
        /// Nombre de saillies sur saillie après le jour est <> de 21 jours ou > 42 jours
        /// </summary>
        [DataMember(Name = "BL", EmitDefaultValue = false)]
        public int? CoveringOnCoveringXNumber { get; set; }

        /// <summary>
        /// Nombre "Autre" motifs de vide.
        /// </summary>
        [DataMember(Name = "BM", EmitDefaultValue = false)]
        public int? OtherEmptyReasonNumber { get; set; }

        /// <summary>
        /// Nombre de saillies non qualifiees.
        /// </summary>
        [DataMember(Name = "BN", EmitDefaultValue = false)]
        public int? NotQualifiedCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de non truies considérées pleines.
        /// </summary>
        [DataMember(Name = "BO", EmitDefaultValue = false)]
        public int? SowNotConsideredPregnantNumber { get; set; }
        
        /// <summary>
        /// Non réformées avec inconnu.
        /// </summary>
        [DataMember(Name = "BP", EmitDefaultValue = false)]
        public int? ReformedWithUnknownStatusNumber { get; set; }

        /// <summary>
        /// Nombre d'événements de réformes conduisant à une sortie femelle de motif "Pleine"
        /// </summary>
        [DataMember(Name = "BQ", EmitDefaultValue = false)]
        public int? OutputPregnantGroupNumber { get; set; }
    }
}
