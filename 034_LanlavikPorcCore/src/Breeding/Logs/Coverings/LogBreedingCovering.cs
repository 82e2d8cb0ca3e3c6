using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;


namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
    /// <summary>
    /// Encapsule les saillies/IA.
    /// </summary>
    [DataContract]
    public class LogBreedingCovering
    {
        /// <summary>
        /// Obtient ou définit l'identifiant unique de la saillie/IA.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique de l'animal.
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'unité de production (entité commerciale).
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Obtient ou définit le n° national (NATINAL), essentiel pour la traçabilité de la bande génétique.
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Obtient ou définit le n° individuel usuel.
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit le n° visible sur la boucle auriculaire de la truie.
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Obtient ou définit le n° spécifique.
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique de la souche.
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'IA/saillie.
        /// </summary>
        [DataMember]
        public DateTime CoveringDate { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du type de saillie.
        /// </summary>
        [DataMember]
        public Guid CoveringTypeId { get; set; }
      
        /// <summary>
        /// Obtient ou définit le numéro d'IA/saillie.
        /// </summary>
        /// <remarks>Le numéro est calculé par le processus serveur.</remarks>
        [DataMember]
        public int CoveringNo { get; set; }

        /// <summary>
        /// Obtient ou définit le rang de mise-bas.
        /// </summary>
        /// <remarks>Le rang est calculé par le processus serveur.</remarks>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'opérateur ayant procédé à la saillie/IA.
        /// </summary>
        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la bande.
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Obtient ou définit le moment de la journée auquel la saillie/IA a été réalisée.
        /// </summary>
        [DataMember]
        public DayMoment? DayMoment { get; set; }

        /// <summary>
        /// Obtient ou définit la date de fin de gestation.
        /// </summary>
        [DataMember]
        public DateTime? PregnancyEndDate { get; set; }

        /// <summary>
        /// Obtient ou définit le sujet de la fin de gestation (Avortement, ou mise-bas).
        /// </summary>
        [DataMember]
        public BreedingEventKind? PregnancyEndEventKind { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du verrat_I.
        /// </summary>
        [DataMember]
        public Guid? BoarId1 { get; set; }
      
        /// <summary>
        /// Obtient ou définit l'identifiant de la souche de verrat_I.
        /// </summary>
        [DataMember]
        public Guid? BoarBreedId { get; set; }
        
        /// <summary>
        /// Obtient ou définit l'identifiant du verrat_II.
        /// </summary>
        [DataMember]
        public Guid? BoarId2 { get; set; }
        
        /// <summary>
        /// Obtient ou définit l'identifiant du verrat_III.
        /// </summary>
        [DataMember]
        public Guid? BoarId3 { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du verrat_IV.
        /// </summary>
        [DataMember]
        public Guid? BoarId4 { get; set; }

        /// <summary>
        /// Obtient ou définit la réalité de la fin de gestation.
        /// </summary>
        /// <remarks>True to indicate that the pregnancy ended.</remarks>
        [DataMember]
        public bool IsReal { get; set; }

        /// <summary>
        /// Nature de la saillie à la création (interne / externe)
        /// </summary>
        [DataMember]
        public BreedingEventNature CoveringNature { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la localisation.
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Obtient ou définit les commentaires associés à la saillie/IA.
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }
    }
}
