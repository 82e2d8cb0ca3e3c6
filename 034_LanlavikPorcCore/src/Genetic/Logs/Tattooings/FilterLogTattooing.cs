using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Data contract class defining a FilterLogTattooing 
    /// </summary>
    [DataContract]
    public class FilterLogTattooing
    {
        /// <summary>
        /// Gets or sets les identifiants des unités de productions sélectionnées.
        /// </summary>
        [DataMember]

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Gets or sets la période de vérification.
        /// </summary>
        [DataMember]
        public TattooingPeriodKind PeriodKind { get; set; }

        /// <summary>
        /// Gets or sets date de début d'un période de vérification.
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Gets or sets date de fin d'un période de vérification.
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Gets or sets le statut de l’événement
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<TattooingStatus> TattooingStatus { get; set; }

        /// <summary>
        /// Gets or sets <see cref="Guid"/>
        /// </summary>
        /// <value>
        /// The thirds identifier.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> RecipientThirdIds { get; set; }

        /// <summary>
        /// Gets or sets <see cref="Sex"/>.
        /// </summary>
        /// <value>
        /// The sexes.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Sex> Sexes { get; set; }

        /// <summary>
        /// Gets or sets <see cref="Guid"/>
        /// </summary>
        /// <value>
        /// The sow identifier.
        /// </value>
        [DataMember]
        public Guid? SowId { get; set; }

        /// <summary>
        /// Gets or sets <see cref="Guid"/>
        /// </summary>
        /// <value>
        /// The boar identifier.
        /// </value>
        [DataMember]
        public Guid? BoarId { get; set; }

        /// <summary>
        /// Gets or sets les identifiants des races.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BreedIds { get; set; }

        /// <summary>
        /// Gets or sets the tattooing no.
        /// </summary>
        /// <value>
        /// The tattooing no.
        /// </value>
        [DataMember]
        public string TattooingNo { get; set; }

        /// <summary>
        /// Gets or sets les idsdes lots.
        /// </summary>
        /// <value>
        /// The batch ids.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Gets or sets les identifiants des localisations.
        /// </summary>
        /// <value>
        /// The localizations.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterLogTattooing" /> class.
        /// </summary>
        public FilterLogTattooing()
        {
            // Every list member starts empty, so code that builds a filter locally can call Add
            // without a null check. Deserialized filters skip this constructor, so service-side
            // code gets the lists exactly as the client sent them.
            ProductionUnitIds = new List<Guid>();
            // An empty list and a null list both arrive as "no values". How the query reads an
            // empty criterion is up to the code that consumes this filter.
            TattooingStatus = new List<TattooingStatus>();
            // The recipient third ids sit alongside RecipientThirdId on LogTattooingDelivery, so
            // each entry names one recipient.
            RecipientThirdIds = new List<Guid>();
            // Sexes holds Sex enum values. Adding a member to that enum changes the set of values
            // this list can carry on both ends of the contract.
            Sexes = new List<Sex>();
            // The breed ids are kept separate from SowId and BoarId. Those two single nullable ids
            // express at most one animal each, while breeds can be several.
            BreedIds = new List<Guid>();
            // The batch ids sit alongside BatchId on LogTattooingBirthEvent, so the list can hold
            // several batches at once.
            BatchIds = new List<Guid>();
            // The localization ids sit alongside FarrowingLocalizationId on
            // LogTattooingBirthEvent. DateFrom and DateTo are left null here and PeriodKind keeps
            // its enum default.
            LocalizationIds = new List<Guid>();
        }
    }
}
