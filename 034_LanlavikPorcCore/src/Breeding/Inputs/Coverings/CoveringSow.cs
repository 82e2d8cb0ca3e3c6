using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Truie ou jeune truie sur les dernière parités
    /// </summary>
    [DataContract]
    public class CoveringSow
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public CoveringSow()
        {
            // Instances built in code start with an empty group list. A deserialized CoveringSow
            // can still hold null here, because WCF skips the constructor.
            SowsGroupIds = new List<Guid>();
        }

        #region Propriétés
        /// <summary>
        /// Identifiant du tiers
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Numéro de clair
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }
        /// <summary>
        /// Numéro additionnel
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }
        /// <summary>
        /// Numéro de boucle
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }
        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Appartenance à des groupes
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> SowsGroupIds { get; set; }
        /// <summary>
        /// Date d'entrée
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }
        /// <summary>
        /// Nature d'entrée
        /// </summary>
        [DataMember]
        public BreedingEventNature EntryNature { get; set; }
        /// <summary>
        /// Parité d'entrée
        /// </summary>
        [DataMember]
        public int EntryParity { get; set; }
        /// <summary>
        /// Date du dernier événement non mise bas, pour le parité maximum
        /// </summary>
        [DataMember]
        public DateTime? LastEventLastParityDate { get; set; }
        /// <summary>
        /// Nature du dernier événement non mise bas, pour le parité maximum
        /// </summary>
        [DataMember]
        public BreedingEventKind? LastEventLastParityKind { get; set; }
        /// <summary>
        /// Type du dernier événement non mise bas, pour le parité maximum
        /// </summary>
        [DataMember]
        public BreedingEventNature? LastEventLastParityNature { get; set; }
        /// <summary>
        /// Parité du dernier événement non mise bas, pour le parité maximum
        /// </summary>
        [DataMember]
        public int? LastEventLastParityParity { get; set; }
        /// <summary>
        /// Date de sortie du cheptel
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Identifiant du dernier événement
        /// </summary>
        [DataMember]
        public Guid? LastEventId { get; set; }
        /// <summary>
        /// Date du dernier événement
        /// </summary>
        [DataMember]
        public DateTime? LastEventDate { get; set; }
        /// <summary>
        /// Nature du dernier événement
        /// </summary>
        [DataMember]
        public BreedingEventKind? LastEventKind { get; set; }
        /// <summary>
        /// Type du dernier événement
        /// </summary>
        [DataMember]
        public BreedingEventNature? LastEventNature { get; set; }
        /// <summary>
        /// Parité du dernier événement
        /// </summary>
        [DataMember]
        public int? LastEventParity { get; set; }
        /// <summary>
        /// Localisation du dernier événement
        /// </summary>
        [DataMember]
        public Guid? LastEventLocalizationId { get; set; }
        /// <summary>
        /// Date de l'avant dernier événement
        /// </summary>
        [DataMember]
        public DateTime? NextToLastEventDate { get; set; }
        /// <summary>
        /// Nature de l'avant dernier événement
        /// </summary>
        [DataMember]
        public BreedingEventKind NextToLastEventKind { get; set; }
        /// <summary>
        /// Existe t'il une saillie
        /// </summary>
        [DataMember]
        public bool ExistCovering { get; set; }
        /// <summary>
        /// Date de première saillie posée, pour la parité maximum
        /// </summary>
        [DataMember]
        public DateTime? LastCoveringDate { get; set; }
        /// <summary>
        /// Parité de la première saillie posée, pour le parité maximum
        /// </summary>
        [DataMember]
        public int? LastCoveringParity { get; set; }
        /// <summary>
        /// Date de dernière saillie posée, pour la parité maximum
        /// </summary>
        [DataMember]
        public DateTime? PreviousCoveringDate { get; set; }
        /// <summary>
        /// Parité de la dernière saillie posée, pour le parité maximum
        /// </summary>
        [DataMember]
        public int? PreviousCoveringParity { get; set; }
        /// <summary>
        /// Nombre de saillies posées, pour la parité maximum
        /// </summary>
        [DataMember]
        public int LastParityCoveringCount { get; set; }
        /// <summary>
        /// Localisation
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }
        #endregion

    }
}
