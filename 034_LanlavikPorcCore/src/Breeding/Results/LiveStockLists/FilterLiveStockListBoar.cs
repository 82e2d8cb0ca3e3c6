namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Lanlavik.Porc.Core.Common.Modules;

    /// <summary>
    /// Filtre de résultat de la liste d'effectif des verrats.
    /// </summary>
    [DataContract]
    public class FilterLiveStockListBoar : IProductionUnit
    {
        #region Properties

        /// <summary>
        /// Identifiant du site de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Type du verrat
        /// </summary>
        [DataMember]
        public BoarKind Kind { get; set; }

        /// <summary>
        /// Etat de présence
        /// </summary>
        [DataMember]
        public BoarPresence Presence { get; set; }

        /// <summary>
        /// Race ou biotype des verrats
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BreedIds { get; set; }

        /// <summary>
        /// Fournisseurs des verrats
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BirthThirdIds { get; set; }

        /// <summary>
        /// Origine des verrats
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> OriginThirdIds { get; set; }

        #endregion

        #region Ctor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FilterLiveStockListBoar"/>.
        /// </summary>
        public FilterLiveStockListBoar()
        {
            // All three lists start empty rather than null, so filter code can test Count or call
            // Contains without guarding. The serializer skips this constructor, so a received
            // filter that omitted a list arrives with null there.
            BreedIds = new List<Guid>();
            // Same empty-not-null rule as BreedIds.
            BirthThirdIds = new List<Guid>();
            // Same empty-not-null rule as BreedIds.
            OriginThirdIds = new List<Guid>();
        }

        #endregion
    }
}
