namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// Sevrage (naturel, adoptif ou artificiel) du journal des sevrages.
    /// </summary>
    [DataContract]
    public class LogBreedingWeaning
    {
        /// <summary>
        /// Obtient ou définit l'identifiant du sevrage.
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit la sorte de sevrage.
        /// </summary>
        [DataMember]
        public BreedingWeaningKind WeaningKind { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la mise bas.
        /// </summary>
        [DataMember]
        public Guid? FarrowingId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du reproducteur.
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'unité de production.
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro complémentaire.
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro d'identification.
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro spécifique.
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de boucle.
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Obtient ou définit la race.
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Obtient ou définit la date de sevrage.
        /// </summary>
        [DataMember]
        public DateTime? WeaningDate { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'adoption.
        /// </summary>
        [DataMember]
        public DateTime? AdoptionDate { get; set; }

        /// <summary>
        /// Obtient ou définit la parité.
        /// </summary>
        [DataMember]
        public short? Parity { get; set; }

        /// <summary>
        /// Obtient ou définit les porcelets adoptés.
        /// </summary>
        [DataMember]
        public short? Adopted { get; set; }

        /// <summary>
        /// Obtient ou définit les porcelets retirés.
        /// </summary>
        [DataMember]
        public short? Removed { get; set; }

        /// <summary>
        /// Obtient ou définit les porcelets morts.
        /// </summary>
        [DataMember]
        public short? Dead { get; set; }

        /// <summary>
        /// Obtient ou définit les porcelets sevrés.
        /// </summary>
        [DataMember]
        public short WeanedBy { get; set; }

        /// <summary>
        /// Obtient ou définit le poids total sevré.
        /// </summary>
        [DataMember]
        public decimal? WeanedTotalWeight { get; set; }

        /// <summary>
        /// Obtient ou définit l'opérateur.
        /// </summary>
        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        /// <summary>
        /// Obtient ou définit la bande.
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Obtient ou définit l'âge moyen au sevrage.
        /// </summary>
        [DataMember]
        public int? WeanedAverageAge { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro du sevrage.
        /// </summary>
        [DataMember]
        public int? WeaningNo { get; set; }

        /// <summary>
        /// Obtient ou définit la localisation.
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Obtient ou définit le code du robot de sevrage artificiel.
        /// </summary>
        [DataMember]
        public string NursingRobotCode { get; set; }

        /// <summary>
        /// Obtient ou définit les remarques de la truie.
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Obtient ou définit les remarques des porcelets.
        /// </summary>
        [DataMember]
        public RemarkValues PigletsRemarkValues { get; set; }
    }
}
