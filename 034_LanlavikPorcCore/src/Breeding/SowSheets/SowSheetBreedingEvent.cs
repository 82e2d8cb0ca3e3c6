using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Common.Remarks;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Evènement de carrière d'une truie
    /// </summary>
    [DataContract]
    [KnownType(typeof(SowSheetBreedingEntry))]
    [KnownType(typeof(SowSheetBreedingHeat))]
    [KnownType(typeof(SowSheetBreedingCovering))]
    [KnownType(typeof(SowSheetBreedingUltrasonography))]
    [KnownType(typeof(SowSheetBreedingFarrowing))]
    [KnownType(typeof(SowSheetBreedingWeaning))]
    [KnownType(typeof(SowSheetBreedingAdoptiveWeaning))]
    [KnownType(typeof(SowSheetBreedingAbortion))]
    [KnownType(typeof(SowSheetBreedingOutput))]
    [KnownType(typeof(SowSheetBreedingTransferEntry))]
    [KnownType(typeof(SowSheetBreedingTransferOutput))]
    public class SowSheetBreedingEvent: ICareerIntegrityBreedingEvent
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de l'unité de production concernée par l'évènement
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Date de l'évènement
        /// </summary>
        [DataMember]
        public DateTime? EventDate { get; set; }

        /// <summary>
        /// Le type de l'évènement
        /// </summary>
        [DataMember]
        public BreedingEventKind Kind { get; set; }

        /// <summary>
        /// La nature de l'évènement
        /// </summary>
        [DataMember]
        public BreedingEventNature Nature { get; set; }

        /// <summary>
        /// La parité à l'évènement
        /// Utilisé à l'unité pour la chronologie
        /// </summary>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>
        /// Identifiant du lot éventuel associé à l'évènement (sevrage non adoptif, ...)
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Identifiant du lot éventuel de transfert (si le transfert (in ou out) n'est pas interne à l'UP)
        /// </summary>
        [DataMember]
        public Guid? TransferBatchId { get; set; }

        /// <summary>
        /// Identifiant de la localisation d'entrée dans l'élevage
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Le flag indiquant que l'évènement est réel. Autrement il sera affiché en italique.
        /// </summary>
        [DataMember]
        public bool IsReal { get; set; }

        /// <summary>
        /// Les valeurs associées à l'évènement
        /// Seul l'évènement de saillie écrit dans cette structure
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Le numéro de séquence pour le tri des évènements
        /// </summary>
        [DataMember]
        public int SequenceNumberForSorting { get; set; }
    }
}
