using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Data contract class defining a TattooingFarrowingLoaded 
    /// </summary>
    [DataContract]
    public class TattooingFarrowingLoaded
    {
        /// <summary>
        /// Gets or sets the tattooing farrowings.
        /// </summary>
        /// <value>
        /// The tattooing farrowings.
        /// </value>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<TattooingFarrowing> TattooingFarrowings { get; set; }

        /// <summary>
        /// Gets or sets the tattooing sows.
        /// </summary>
        /// <value>
        /// The tattooing sows.
        /// </value>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<TattooingSow> TattooingSows { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TattooingFarrowingLoaded"/> class.
        /// </summary>
        public TattooingFarrowingLoaded()
        {
            // Both lists start empty for results built in code, so an empty load can be returned
            // without null entries. A deserialized instance does not run this constructor.
            TattooingFarrowings = new List<TattooingFarrowing>();
            // TattooingSow is keyed by BreedingEventId. The same sow can therefore appear more
            // than once, once for each parity or farrowing.
            TattooingSows = new List<TattooingSow>();
        }
    }
}
