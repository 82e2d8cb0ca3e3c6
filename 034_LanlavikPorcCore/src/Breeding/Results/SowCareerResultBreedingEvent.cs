using System;
using System.Globalization;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Entité back-office pour l'évènement
    /// </summary>
    [DataContract]
    [KnownType(typeof(SowCareerResultBreedingCovering))]
    [KnownType(typeof(SowCareerResultBreedingFarrowing))]
    [KnownType(typeof(SowCareerResultBreedingWeaning))]
    [KnownType(typeof(SowCareerResultBreedingAdoptiveWeaning))]
    [KnownType(typeof(SowCareerResultBreedingAbortion))]
    [KnownType(typeof(SowCareerResultBreedingOutput))]
    public class SowCareerResultBreedingEvent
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
        /// Identifiant de l'évènement UP (saillie, fécondation, ...)
        /// </summary>
        [DataMember]
        public Guid ProductionUnitEventId { get; set; }

        /// <summary>
        /// Vrai si l'évènement (parité, date, ...) est issu de l'unité de production (i.e. évènement non hérité de l'élevage)
        /// </summary>
        [DataMember]
        public bool EventInUP { get; set; }

        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Numéro d'inventaire
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Numéro de registre à la date de l'évènement
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro de boucle à la date de l'évènement
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Identifiant de la race
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Sexe
        /// </summary>
        [DataMember]
        public Sex? Sex { get; set; }

        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Date de sortie
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Etat physiologique à l'évènement
        /// </summary>
        [DataMember]
        public PregnancyState Pregnancy { get; set; }

        /// <summary>
        /// Le flag indiquant que l'évènement est réel. Autrement il sera affiché en italique.
        /// </summary>
        [DataMember]
        public bool IsReal { get; set; }

        /// <summary>
        /// Date de l'évènement
        /// </summary>
        [DataMember]
        public DateTime EventDate { get; set; }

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
        /// </summary>
        [DataMember]
        public int Parity { get; set; }

        /// <summary>
        /// Identifiant du lot éventuel associé à l'évènement (sevrage non adoptif, ...)
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Le problème est jugé lourd, il est directement proposé le congé
        /// </summary>
        [DataMember]
        public bool ToCull { get; set; }

        /// <summary>
        /// Id de la localisation
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Représentation textuelle de l'évènement
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The format is AdditionalNo-Parity-date-kind-nature. Parity uses "#0", so 0 prints
            // "0" and 12 prints "12". The date uses the current culture's short date pattern, so
            // the same event renders differently on machines with different regional settings. A
            // null AdditionalNo concatenates as an empty string, so the text then begins with "-".
            // The output is meant for display or logs, not for parsing.
            return this.AdditionalNo + "-" + this.Parity.ToString("#0", CultureInfo.CurrentCulture ) + "-" + this.EventDate.ToShortDateString() + "-" + EnumHelper.GetResourceString(this.Kind) + "-" + EnumHelper.GetResourceString(this.Nature);
        }
    }
}
