/*
 * Holds one sow's farrowing record as a data contract: sow, batch and group links, parity and
 * date, litter counts, weights, remarks, piglet mortality and health treatment lists, and
 * tattooing counts. Members serialize under short names from A to AF with EmitDefaultValue off, so
 * null, zero, false and empty-Guid values are left out of the output. ToCull alone keeps its
 * property name and is always written. Four count setters clamp negatives to zero, and the
 * constructor starts the three lists empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    [DataContract]
    public class BreedingFarrowing
    {
        /// <summary>
        /// Short contract names keep payloads small; renaming one means data written under the old
        /// name no longer maps onto this member.
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid Id { get; set; }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public Guid SowId { get; set; }

        [DataMember(Name = "C", EmitDefaultValue = false)]
        public Guid? BatchId { get; set; }

        [DataMember(Name = "D", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        [DataMember(Name = "E", EmitDefaultValue = false)]
        public int Parity { get; set; }

        [DataMember(Name = "F", EmitDefaultValue = false)]
        public DateTime? FarrowingDate { get; set; }

        [DataMember(Name = "G", EmitDefaultValue = false)]
        public int LivebornNumber { get; set; }

        /// <summary>
        /// Negative input is stored as 0, so setting -3 reads back 0; because 0 is also the
        /// default, that value is then omitted when serialized.
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public int StillbornNumber { get { return _stillbornNumber; } set { if (value < 0) _stillbornNumber = 0; else _stillbornNumber = value; } }
        private int _stillbornNumber;

        /// <summary>
        /// Clamped like StillbornNumber and otherwise stored as given; nothing here derives it from
        /// the liveborn, stillborn or mummified counts.
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public int TotalBornNumber { get { return _totalBornNumber; } set { if (value < 0) _totalBornNumber = 0; else _totalBornNumber = value; } }
        private int _totalBornNumber;

        /// <summary>
        /// No clamping here: any assigned value, negative included, is kept, and null means no
        /// value.
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public Int32? MummifiedNumber { get; set; }

        private int? _maleLivebornNumber;
        /// <summary>
        /// The lifted comparison null &lt; 0 is false, so null falls to the else branch and stays
        /// null; -2 becomes 0 and 7 stays 7.
        /// </summary>
        [DataMember(Name = "K", EmitDefaultValue = false)]
        public Int32? MaleLivebornNumber { get { return _maleLivebornNumber; } set { if (value < 0) _maleLivebornNumber = 0; else _maleLivebornNumber = value; } }

        private int? _femaleLivebornNumber;
        /// <summary>
        /// Same rule as MaleLivebornNumber: null is kept and negatives are stored as 0.
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = false)]
        public Int32? FemaleLivebornNumber { get { return _femaleLivebornNumber; } set { if (value < 0) _femaleLivebornNumber = 0; else _femaleLivebornNumber = value; } }

        /// <summary>
        /// AdoptedNumber, RemovedNumber and DeadNumber take any int, with no clamping.
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public int AdoptedNumber { get; set; }

        [DataMember(Name = "N", EmitDefaultValue = false)]
        public int RemovedNumber { get; set; }

        [DataMember(Name = "O", EmitDefaultValue = false)]
        public int DeadNumber { get; set; }

        [DataMember(Name = "P", EmitDefaultValue = false)]
        public Int32? KeptNumber { get; set; }

        /// <summary>
        /// Nullable, so an unknown weight stays distinct from a weight of zero.
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public Decimal? LivebornTotalWeight { get; set; }

        [DataMember(Name = "R", EmitDefaultValue = false)]
        public Guid? OperatorId { get; set; }

        [DataMember(Name = "S", EmitDefaultValue = false)]
        public RemarkValues FarrowingRemarkValues { get; set; }

        [DataMember(Name = "T", EmitDefaultValue = false)]
        public RemarkValues PigletsRemarkValues { get; set; }

        [DataMember(Name = "U", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<PigletMortalityValue> PigletMortalityValues { get; set; }

        [DataMember(Name = "V", EmitDefaultValue = false)]
        public Boolean ForceCoveringCreation { get; set; }
        [DataMember(Name = "W", EmitDefaultValue = false)]
        public Boolean ExistChild { get; set; }
        [DataMember(Name = "X", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }
        /// <summary>
        /// Permet de déclassifier la truie avec un évènement sortie définitif
        /// </summary>
        [DataMember]
        public Boolean ToCull { get; set; }

        [DataMember(Name = "Y", EmitDefaultValue = false)]
        public DateTime? MinPigletHealthTreatmentDate { get; set; }

        [DataMember(Name = "Z", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FarrowingPigletHealthTreatment> PigletHealthTreatments { get; set; }

        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public Guid? ChildBreedId { get; set; }
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public Boolean ExistBreederTattooing { get; set; }
        /// <summary>
        /// Tattooing counts are plain ints without clamping; a zero is omitted when serialized.
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public Int32 FemalesTattooingNumber { get; set; }
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public Int32 MalesTattooingNumber { get; set; }
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public Int32 StillbornsTattooingNumber { get; set; }
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public DateTime? TattooingsMortalityMinDate { get; set; }

        /// <summary>
        /// Creating the lists here lets callers add to SowsGroupIds, PigletMortalityValues and
        /// PigletHealthTreatments on a new instance without a null check; the setters can still
        /// replace them with null.
        /// </summary>
        public BreedingFarrowing()
        {
            SowsGroupIds = new List<Guid>();
            PigletMortalityValues = new List<PigletMortalityValue>();
            PigletHealthTreatments = new List<FarrowingPigletHealthTreatment>();
        }
    }
}
