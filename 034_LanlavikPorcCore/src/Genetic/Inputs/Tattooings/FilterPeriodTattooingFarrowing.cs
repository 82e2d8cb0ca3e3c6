using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Data contract class defining a FilterPeriodTattooingFarrowing 
    /// </summary>
    [DataContract]
    public class FilterPeriodTattooingFarrowing
    {
        /// <summary>
        /// Gets or sets the farrowing start date.
        /// </summary>
        /// <value>
        /// The farrowing start date.
        /// </value>
        [DataMember]
        public DateTime? FarrowingStartDate { get; set; }

        /// <summary>
        /// Gets or sets the farrowing end date.
        /// </summary>
        /// <value>
        /// The farrowing end date.
        /// </value>
        [DataMember]
        public DateTime? FarrowingEndDate { get; set; }

        /// <summary>
        /// Gets or sets the farrowing batch identifier.
        /// </summary>
        /// <value>
        /// The farrowing batch identifier.
        /// </value>
        [DataMember]
        public Guid? FarrowingBatchId { get; set; }

        /// <summary>
        /// Gets or sets the sow register no.
        /// </summary>
        /// <value>
        /// The sow register no.
        /// </value>
        [DataMember]
        public string SowRegisterNo { get; set; }

        /// <summary>
        /// Gets or sets the tattooing no.
        /// </summary>
        /// <value>
        /// The tattooing no.
        /// </value>
        [DataMember]
        public string TattooingNo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterPeriodTattooingFarrowing"/> class.
        /// </summary>
        public FilterPeriodTattooingFarrowing()
        { 
        }
    }
}
