using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Reproducteurs
    /// </summary>
    public class MobileLivestock
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant du reproducteur<remarks> non nullable en table</remarks>
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Numéro machine<remarks> non nullable en table</remarks>
        /// </summary>
        public String RegisterNo { get; set; }
        /// <summary>
        /// Numéro additionnel<remarks> non nullable en table</remarks>
        /// </summary>
        public String AdditionalNo { get; set; }
        /// <summary>
        /// Numéro boucle<remarks> non nullable en table</remarks>
        /// </summary>
        public String EarTagNo { get; set; }
        /// <summary>
        /// No spécifique<remarks> non nullable en table</remarks>
        /// </summary>
        public String SpecificNo { get; set; }
        /// <summary>
        /// Nombre de tétines<remarks> nullable en table</remarks>
        /// </summary>
        public Int32? TeatsNumber { get; set; }
        /// <summary>
        /// Date d'entrée dans l'élevage<remarks> non nullable en table</remarks>
        /// </summary>
        public DateTime BirthDate { get; set; }
        /// <summary>
        /// Identifiant du lot raciale<remarks> nullable en table</remarks>
        /// </summary>
        public Guid? BreedId { get; set; }
        /// <summary>
        /// Identifiant du stade physiologique<remarks> non nullable en table</remarks>
        /// </summary>
        public String PhysiologicalStage { get; set; }
        /// <summary>
        /// Indicateur de truie de réforme<remarks> non nullable en table</remarks>
        /// </summary>
        public Boolean SowToReform { get; set; }
        /// <summary>
        /// Type du dernier événement de reproduction<remarks> non nullable en table</remarks>
        /// </summary>
        public String LastEventKind { get; set; }
        /// <summary>
        /// Nature du dernier événement de reproduction (animal/batch)<remarks> non nullable en table</remarks>
        /// </summary>
        public String LastEventNature { get; set; }
        /// <summary>
        /// Date du dernier événement de reproduction<remarks> non nullable en table</remarks>
        /// </summary>
        public DateTime LastEventDate { get; set; }
        /// <summary>
        /// Parité du dernier événement de reproduction<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 LastEventParity { get; set; }
        /// <summary>
        /// Jour pour le calcul de l'âge de lactation du dernier événement de reproduction<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 LastEventNumber { get; set; }
        /// <summary>
        /// Identifiant du lot pour le dernier événement de reproduction<remarks> nullable en table</remarks>
        /// </summary>
        public Guid? LastEventBatchId { get; set; }
        /// <summary>
        /// Identifiant du lot libre pour le dernier événement de reproduction<remarks> nullable en table</remarks>
        /// </summary>
        public String LastEventFreeBatch { get; set; }
        /// <summary>
        /// Date de la dernière saillie<remarks> nullable en table</remarks>
        /// </summary>
        public DateTime? LastCoveringDate { get; set; }
        /// <summary>
        /// Parité de la dernière saillie<remarks> nullable en table</remarks>
        /// </summary>
        public Int32? LastCoveringParity { get; set; }
        /// <summary>
        /// Jour pour le calcul de l'âge de lactation de la dernière saillie<remarks> nullable en table</remarks>
        /// </summary>
        public Int32? LastCoveringNumber { get; set; }
        /// <summary>
        /// Identifiant du lot pour la dernière saillie<remarks> nullable en table</remarks>
        /// </summary>
        public Guid? LastCoveringBatchId { get; set; }
        /// <summary>
        /// Identifiant du lot libre pour la dernière saillie<remarks> nullable en table</remarks>
        /// </summary>
        public String LastCoveringFreeBatch { get; set; }
        /// <summary>
        /// Identifiant du lot raciale du dernier verrat<remarks> nullable en table</remarks>
        /// </summary>
        public Guid? LastCoveringBoarBreedId { get; set; }
        /// <summary>
        /// Numéro de verrat pour la dernière saillie<remarks> nullable en table</remarks>
        /// </summary>
        public Int32? LastCoveringBoarNumber { get; set; }
        /// <summary>
        /// Date de la dernière mise bas<remarks> nullable en table</remarks>
        /// </summary>
        public DateTime? LastFarrowingDate { get; set; }
        /// <summary>
        /// Parité de la dernière mise bas<remarks> nullable en table</remarks>
        /// </summary>
        public Int32? LastFarrowingParity { get; set; }
        /// <summary>
        /// Identifiant du lot libre pour la dernière mise bas<remarks> nullable en table</remarks>
        /// </summary>
        public String LastFarrowingFreeBatch { get; set; }
        /// <summary>
        /// Date du dernier sevrage<remarks> nullable en table</remarks>
        /// </summary>
        public DateTime? LastWeaningDate { get; set; }
        /// <summary>
        /// Date de la dernière fin de gestation<remarks> nullable en table</remarks>
        /// </summary>
        public DateTime? LastPregnancyEndDate { get; set; }
        /// <summary>
        /// Parité de la dernière fin de gestation<remarks> nullable en table</remarks>
        /// </summary>
        public Int32? LastPregnancyEndParity { get; set; }
        /// <summary>
        /// Date de début du dernier soin<remarks> nullable en table</remarks>
        /// </summary>
        public DateTime? LastSanitoryTreatmentDate { get; set; }
        /// <summary>
        /// Date de fin du dernier soin<remarks> nullable en table</remarks>
        /// </summary>
        public DateTime? SanitoryTreatmentEndDate { get; set; }
        /// <summary>
        /// Tri par défaut<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 Sort { get; set; }

        /// <summary>
        /// Identifiant de la localisation du reproducteur<remarks> non nullable en table</remarks>
        /// </summary>
        public Guid? BreederLocalizationId { get; set; }

        /// <summary>
        /// Mise  jour de la localisation truie issue de lassistant
        /// </summary>
        public bool BreederLocalizationUpdate { get; set; }
    }
}
