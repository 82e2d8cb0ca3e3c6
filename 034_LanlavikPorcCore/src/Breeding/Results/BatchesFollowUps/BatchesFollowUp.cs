using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Critère moyen pour le résultat de suivi de bande
    /// </summary>
    [DataContract]
    public class AverageBatchResultCriterion
    {
        /// <summary>
        /// Nombre moyen de truies couvertes
        /// </summary>
        [DataMember]
        public Decimal? CoveringAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de cochettes couvertes
        /// </summary>
        [DataMember]
        public Decimal? CoveringGiltAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de saillies non fécondantes
        /// </summary>
        [DataMember]
        public Decimal? NonFertilizingCoveringAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de truies couvertes sur couverture
        /// </summary>
        [DataMember]
        public Decimal? CoveringOnCoveringAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de truies couvertes en échographie vide
        /// </summary>
        [DataMember]
        public Decimal? EmptyUltrasonographyAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de femelles vides réformées
        /// </summary>
        [DataMember]
        public Decimal? EmptyReformedFemaleAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen d'avortements
        /// </summary>
        [DataMember]
        public Decimal? AbortionAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de mises bas
        /// </summary>
        [DataMember]
        public Decimal? FarrowingAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de total_né
        /// </summary>
        [DataMember]
        public Decimal? TotalBornAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de vivants
        /// </summary>
        [DataMember]
        public Decimal? LivebornAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de mâle vivant
        /// </summary>
        [DataMember]
        public Decimal? MaleLivebornAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de femelle vivante
        /// </summary>
        [DataMember]
        public Decimal? FemaleLivebornAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de mort-né
        /// </summary>
        [DataMember]
        public Decimal? StillbornAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de momifié
        /// </summary>
        [DataMember]
        public Decimal? MummifiedAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de gardé
        /// </summary>
        [DataMember]
        public Decimal? KeptAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen de sevrage
        /// </summary>
        [DataMember]
        public Decimal? TotalWeaningsAverageNumber { get; set; }

        /// <summary>
        /// Nombre moyen d'élevés
        /// </summary>
        [DataMember]
        public Decimal? TotalWeanedByAverageNumber { get; set; }

        /// <summary>
        /// Taux de mise bas moyen
        /// </summary>
        [DataMember(Name = "AW", EmitDefaultValue = false)]
        public Decimal? FarrowingAverageRate { get; set; }
    }

    /// <summary>
    /// Suivi par bande
    /// </summary>
    [DataContract]
    public class BatchesFollowUp
    {
        /// <summary>
        /// Filtre à utiliser
        /// </summary>
        [DataMember]
        public FilterBatchesFollowUp Filter
        {
            // Filter that produced these series, returned alongside the results.
            get;
            set;
        }
        /// <summary>
        /// Ensemble des resultats, grahpiquement répresentés sous forme de courbes
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BatchResultCriterion> BatchResultCriteria { get; set; }

        /// <summary>
        /// Ensemble des résultats sous forme de chiffre moyen
        /// </summary>
        [DataMember]
        public BatchResultCriterion TotalAverageBatchResultCriterion { get; set; }
        /// <summary>
        /// Résultat moyen
        /// </summary>
        [DataMember]
        public AverageBatchResultCriterion AverageBatchResultCriterion { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public BatchesFollowUp()
        {
            // Only this list is created. TotalAverageBatchResultCriterion and
            // AverageBatchResultCriterion stay null until assigned.
            this.BatchResultCriteria = new List<BatchResultCriterion>();
        }
    }

    /// <summary>
    /// Ensemble de brourchette de résultats de bande
    /// </summary>
    public class BatchResultCriteria
    {
        /// <summary>
        /// Ensemble des brourchettes courbes
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BatchResultCriterion> BatchCriteria
        {
            // No constructor here, so this list and AverageResultCriterion are null until
            // assigned.
            get;
            set;
        }

        /// <summary>
        /// Ensemble des brourchettes chiffre moyen
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public AverageBatchResultCriterion AverageResultCriterion
        {
            get;
            set;
        }

    }
}
