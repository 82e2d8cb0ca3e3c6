using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Boars.Results;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Data contract class defining a LogTattooingLoaded 
    /// </summary>
    [DataContract]
    public class LogTattooingLoaded
    {
        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>
        /// The filter.
        /// </value>
        [DataMember]
        public FilterLogTattooing Filter { get; set; }

        /// <summary>
        /// Gets or sets the tattooings.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LogTattooing> LogTattooings { get; set; }

        /// <summary>
        /// Gets or sets the boars.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, BoarResult> Boars { get; set; }

        /// <summary>
        /// Gets or sets the birth events.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, LogTattooingBirthEvent> BirthEvents { get; set; }

        /// <summary>
        /// Gets or sets the sows.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<LogTattooingProductionUnitSow, LogTattooingSow> Sows { get; set; }

        /// <summary>
        /// Gets or sets the deliveries.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, LogTattooingDelivery> Deliveries { get; set; }

        /// <summary>
        /// Gets or sets the genealogy ids loaded in this list.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, TattooingGenealogy> Genealogies { get; set; }

      /// <summary>
        /// Récupère une valeur indiquant s’il faut écrire les porcelets mort-nés dans le fichier tatouage.
        /// </summary>
        [DataMember]
        public bool StillbornsTattooing { get; set; }

        /// <summary>
        /// Récupère une valeur indiquant s’il faut vérifier le nombre de bonnes mamelles.
        /// </summary>
        [DataMember]
        public bool GoodTeastsTest { get; set; }

        /// <summary>
        /// Récupère une valeur indiquant s’il faut contrôler le nombre de bonnes mamelles par côté.
        /// </summary>
        [DataMember]
        public bool GoodLeftRightTeatsTest { get; set; }

        /// <summary>
        /// Récupère une valeur indiquant s’il faut vérifier le nombre de mauvaises mamelles.
        /// </summary>
        [DataMember]
        public bool BadTeastTest { get; set; }

        /// <summary>
        /// Récupère une valeur indiquant s’il faut vérifier le nombre de mauvaises mamelles droites et gauches.
        /// </summary>
        [DataMember]
        public bool BadLeftRightTeastsTest { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogTattooingLoaded" /> class.
        /// </summary>
        public LogTattooingLoaded()
        {
            // Unlike the farrowing journal result, this result starts with a non-null Filter
            // holding empty lists. As with every data contract, that holds only for instances
            // built in code, not for deserialized ones.
            Filter = new FilterLogTattooing();
            // The dictionaries that follow act as lookup tables for the rows in LogTattooings.
            // Each row carries the ids used as keys, for example a FarrowingId into BirthEvents
            // and a DeliveryId into Deliveries.
            LogTattooings = new List<LogTattooing>();
            // Boars is keyed by boar id, matching BoarId1 to BoarId4 on a birth event. Since
            // Dictionary keys are unique, one boar shared by several litters is stored once.
            Boars = new Dictionary<Guid, BoarResult>();
            // BirthEvents is keyed by farrowing id, the same value as
            // LogTattooingBirthEvent.FarrowingId, which is marked as the key.
            BirthEvents = new Dictionary<Guid, LogTattooingBirthEvent>();
            // Deliveries is keyed by delivery id. Rows whose DeliveryId is null have no entry to
            // look up.
            Deliveries = new Dictionary<Guid, LogTattooingDelivery>();
            // Genealogies is keyed by a Guid; TattooingGenealogy itself carries ParentId.
            Genealogies = new Dictionary<Guid, TattooingGenealogy>();
             // Sows uses LogTattooingProductionUnitSow as its key. Lookups therefore depend on how
             // that type defines equality and hashing. The five flag members after this dictionary
             // are plain bools and default to false.
             Sows = new Dictionary<LogTattooingProductionUnitSow, LogTattooingSow>();
        }
    }
}
