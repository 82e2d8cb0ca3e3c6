using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Data contract class defining a LogTattooingBirthEvent 
    /// </summary>
    [DataContract]
    public class LogTattooingBirthEvent
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        [DataMember]
        [Key]
        public Guid FarrowingId { get; set; }

        /// <summary>
        /// Gets or sets the production unit identifier.
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets the parity.
        /// </summary>
        [DataMember]
        public int Parity { get; set; }

        /// <summary>
        /// Gets or sets the child breed identifier.
        /// </summary>
        [DataMember]
        public Guid? ChildBreedId { get; set; }

        /// <summary>
        /// Gets or sets the covering date.
        /// </summary>
        [DataMember]
        public DateTime CoveringDate { get; set; }

        /// <summary>
        /// Gets or sets the birth date.
        /// </summary>
        [DataMember]
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Gets or sets the batch identifier.
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Gets or sets the localization identifier.
        /// </summary>
        [DataMember]
        public Guid? FarrowingLocalizationId { get; set; }

        /// <summary>
        /// Gets or sets the sow identifier.
        /// </summary>
        [DataMember]
        public Guid SowId { get; set; }

        /// <summary>
        /// Gets or sets the boar identifier1.
        /// </summary>
        [DataMember]
        public Guid? BoarId1 { get; set; }

        /// <summary>
        /// Gets or sets the boar identifier2.
        /// </summary>
        [DataMember]
        public Guid? BoarId2 { get; set; }

        /// <summary>
        /// Gets or sets the boar identifier3.
        /// </summary>
        [DataMember]
        public Guid? BoarId3 { get; set; }

        /// <summary>
        /// Gets or sets the boar identifier4.
        /// </summary>
        [DataMember]
        public Guid? BoarId4 { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="LogTattooingBirthEvent"/> class.
        /// </summary>
        public LogTattooingBirthEvent()
        {
        }
    }
}
