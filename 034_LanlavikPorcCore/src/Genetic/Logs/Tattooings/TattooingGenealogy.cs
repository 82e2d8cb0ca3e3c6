using System;
using System.Runtime.Serialization;
namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Data contract class defining a TattooingGenealogy 
    /// </summary>
    [DataContract]
    public class TattooingGenealogy
    {
        /// <summary>
        /// Gets or sets the parent id.
        /// </summary>
        [DataMember]
        public Guid ParentId { get; set; }
        /// <summary>
        /// Gets or sets the grand mother id.
        /// </summary>
        [DataMember]
        public Guid? GrandMotherId { get; set; }
        /// <summary>
        /// Gets or sets the grand mother additional no.
        /// </summary>
        [DataMember]
        public string GrandMotherAdditionalNo { get; set; }

        /// <summary>
        /// Gets or sets the grand father id.
        /// </summary>
        [DataMember]
        public Guid? GrandFatherId { get; set; }

        /// <summary>
        /// Gets or sets the grand father additional no.
        /// </summary>
        [DataMember]
        public string GrandFatherAdditionalNo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TattooingGenealogy"/> class.
        /// </summary>
        public TattooingGenealogy()
        {
        }
    }
}
