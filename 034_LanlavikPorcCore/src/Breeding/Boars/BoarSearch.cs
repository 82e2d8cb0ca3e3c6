using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Carries no DataContract attribute, so its DataMember attributes only take effect if a
    /// serializer reads them without it; Id is the key.
    /// </summary>
    public class BoarSearch
    {
        /// <summary>
        /// Get or set Id
        /// </summary>
        [DataMemberAttribute, KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Get or set Breeder Id
        /// </summary>
        [DataMemberAttribute]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Get or set Farm Id
        /// </summary>
        [DataMemberAttribute]
        public Guid FarmId { get; set; }

        /// <summary>
        /// Get or set additional no
        /// </summary>
        [DataMemberAttribute]
        public String AdditionalNo { get; set; }

        /// <summary>
        /// Get or set name
        /// </summary>
        [DataMemberAttribute]
        public String Name { get; set; }

        /// <summary>
        /// Get or set origin no
        /// </summary>
        [DataMemberAttribute]
        public String OriginNo { get; set; }

        /// <summary>
        /// Get or set specific no
        /// </summary>
        [DataMemberAttribute]
        public String SpecificNo { get; set; }

        /// <summary>
        /// Get or set birthdate
        /// </summary>        
        [DataMemberAttribute]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Get or set breed Id
        /// </summary>
        [DataMemberAttribute]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Get or set breed code
        /// </summary>
        [DataMemberAttribute]
        public String BreedCode { get; set; }

        /// <summary>
        /// Get or set origin site number
        /// </summary>
        [DataMemberAttribute]
        public String OriginSiteNumber { get; set; }

        /// <summary>
        /// Get or set sex
        /// </summary>
        [DataMemberAttribute]
        public Sex Sex { get; set; }

        /// <summary>
        /// Get or set is dead
        /// </summary>
        [DataMemberAttribute]
        public Boolean IsDead { get; set; }

        /// <summary>
        /// Get or set is castrate
        /// </summary>
        [DataMemberAttribute]
        public Boolean IsCastrated { get; set; }

        /// <summary>
        /// Get or set is tattoed
        /// </summary>
        [DataMemberAttribute]
        public Boolean IsTattooed { get; set; }

        /// <summary>
        /// Get or set mother id
        /// </summary>
        [DataMemberAttribute]
        public Guid? MotherId { get; set; }

        /// <summary>
        /// Get or set mother additional no
        /// </summary>
        [DataMemberAttribute]
        public String MotherAdditionalNo { get; set; }

        /// <summary>
        /// Get or set father id
        /// </summary>
        [DataMemberAttribute]
        public Guid? FatherId { get; set; }

        /// <summary>
        /// Get or set father additional no
        /// </summary>
        [DataMemberAttribute]
        public String FatherAdditionalNo { get; set; }

        /// <summary>
        /// Get or set farrow id
        /// </summary>
        [DataMemberAttribute]
        public Guid? FarrowingId { get; set; }
    }
}
