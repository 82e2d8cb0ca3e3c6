/*
 * Holds one artificial weaning record read for import: the production unit, the nursing robot
 * given both as a key string and as a Guid, dates, and head counts. The counts are plain ints, so
 * an unset count reads as zero.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Structure ImportTCS
    /// </summary>
    [DataContract]
    public class ImportBreedingArtificialWeaning
    {
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        [DataMember]
        public string NursingRobotKey { get; set; }

        [DataMember]
        public Guid NursingRobotId { get; set; }

        /// <summary>
        /// Id is the only member marked Key, not ProductionUnitId or NursingRobotKey.
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Nullable, unlike WeaningDate, so a record may have no adoption date while always
        /// carrying a weaning date.
        /// </summary>
        [DataMember]
        public DateTime? AdoptionDate { get; set; }

        [DataMember]
        public DateTime WeaningDate { get; set; }

        [DataMember]
        public int Adopted { get; set; }

        [DataMember]
        public int Removed { get; set; }

        [DataMember]
        public int Dead { get; set; }

        [DataMember]
        public int WeanedBy { get; set; }

        [DataMember]
        public int? WeanedAverageAge { get; set; }

        [DataMember]
        public decimal? WeanedTotalWeight { get; set; }
    }
}
