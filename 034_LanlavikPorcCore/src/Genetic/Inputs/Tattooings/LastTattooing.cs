using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Data contract class defining a LastTattooing 
    /// </summary>
    [DataContract]
    public class LastTattooing
    {
        /// <summary>
        /// Gets or sets the breeding event identifier.
        /// </summary>
        [DataMember]
        public Guid? BreedingEventId { get; set; }

        /// <summary>
        /// Gets or sets the tattooing no.
        /// </summary>
        /// <value>
        /// The tattooing no.
        /// </value>
        [DataMember]
        public string TattooingNo { get; set; }

        /// <summary>
        /// Gets or sets the specific no.
        /// </summary>
        /// <value>
        /// The specific no.
        /// </value>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LastTattooing"/> class.
        /// </summary>
        public LastTattooing()
        { 
        }
    }
}
