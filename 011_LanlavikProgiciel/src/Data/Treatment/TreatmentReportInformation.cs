/*
 * Serializable entry pairing a key-marked string Id with a comment, listed on treatment reports.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Treatment
{
    [DataContract]
    public class TreatmentReportInformation
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
