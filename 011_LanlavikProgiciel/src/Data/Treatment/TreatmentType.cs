/*
 * Describes a treatment type: a key-marked short Id plus key and value texts for the type and for
 * its application.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Treatment
{
    [DataContract]
    public class TreatmentType
    {
        /// <summary>
        /// A short, matching the short type ids in TreatmentReportsRemoval.
        /// </summary>
        [Key]
        [DataMember]
        public short Id { get; set; }

        [DataMember]
        public string TreatmentTypeKey { get; set; }

        [DataMember]
        public string TreatmentTypeValue { get; set; }

        [DataMember]
        public string TreatmentApplicationKey { get; set; }

        [DataMember]
        public string TreatmentApplicationValue { get; set; }
    }
}
