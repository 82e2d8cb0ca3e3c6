using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Data contract class defining a LogTattooingSow 
    /// </summary>
    [DataContract]
    public class LogTattooingSow
    {
        /// <summary>
        /// Gets or sets the production unit identifier.
        /// </summary>
        /// <value>The production unit identifier.</value>
        [DataMember]
        public Guid ProductionunitId { get; set; }

        /// <summary>
        /// Gets or sets the sow identifier.
        /// </summary>
        /// <value>The sow identifier.</value>
        [DataMember]
        public Guid SowId { get; set; }

        /// <summary>
        /// Gets or sets the register no.
        /// </summary>
        /// <value>The register no.</value>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Gets or sets the additional no.
        /// </summary>
        /// <value>The additional no.</value>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Gets or sets the ear tag no.
        /// </summary>
        /// <value>The ear tag no.</value>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Gets or sets the specific no.
        /// </summary>
        /// <value>The specific no.</value>
        [DataMember]
        public string SpecificNo { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="LogTattooingSow"/> class.
        /// </summary>
        public LogTattooingSow()
        {
        }
    }
}
