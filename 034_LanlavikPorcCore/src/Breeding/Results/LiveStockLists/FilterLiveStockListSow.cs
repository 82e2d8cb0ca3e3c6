namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;

    /// <summary>
    /// Filtre de résultat de la liste d'effectif des truies.
    /// </summary>
    [DataContract]
    public class FilterLiveStockListSow : IProductionUnit
    {
        #region Compare flags

        /// <summary>
        /// Restrictions d'opérateurs pour les parités
        /// </summary>
        [DataMember]
        public CompareOperator? OperatorParity { get; set; }
        #endregion

        #region Properties

        /// <summary>
        /// Identifiant du site de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Etat de présence
        /// </summary>
        [DataMember]
        public SowFilterPresence Presence { get; set; }

        /// <summary>
        /// Race ou biotype de la truie
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BreedIds { get; set; }

        /// <summary>
        /// Fournisseurs de la truie
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BirthThirdIds { get; set; }

        /// <summary>
        /// Origine de la truie
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> OriginThirdIds { get; set; }

        /// <summary>
        /// Type du dernier évènement
        /// </summary>
        [DataMember]
        public BreedingEventKind LastEventKind { get; set; }
        
        /// <summary>
        /// Nature du dernier évènement
        /// </summary>
        [DataMember]
        public BreedingEventNature LastEventNature { get; set; }

        /// <summary>
        /// Date minimum du dernier évènement
        /// </summary>
        [DataMember]
        public DateTime? LastEventMin { get; set; }

        /// <summary>
        /// Date maximum du dernier évènement
        /// </summary>
        [DataMember]
        public DateTime? LastEventMax { get; set; }

        /// <summary>
        /// Parité minimum pour les dernières informations de reproduction
        /// </summary>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>
        /// Parité maximum pour les dernières informations de reproduction
        /// </summary>
        [DataMember]
        public int? ParityMax { get; set; }

        /// <summary>
        /// Date évolutive du dernier évènement
        /// </summary>
        [DataMember]
        public int? LastEventDays { get; set; }

        /// <summary>
        /// Lot dans lequel les truies doivent être vues
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Groupe dans lequel les truies doivent être vues
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Identifiants de locaux de lactation
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        #endregion

        #region Ctor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FilterLiveStockListSow"/>.
        /// </summary>
        public FilterLiveStockListSow()
        {
            // The five id lists start empty rather than null, so consumers can call Count or
            // Contains safely on a locally built filter. Deserialized filters bypass this
            // constructor and may hold null for any list the sender left out. Keep any new list
            // property initialised here as well.
            BreedIds = new List<Guid>();
            // Same empty-not-null rule as BreedIds.
            BirthThirdIds = new List<Guid>();
            // Same empty-not-null rule as BreedIds.
            OriginThirdIds = new List<Guid>();
            // Same empty-not-null rule as BreedIds.
            SowsGroupIds = new List<Guid>();
            // Same empty-not-null rule as BreedIds.
            LocalizationIds = new List<Guid>();
        }

        #endregion
    }
}
