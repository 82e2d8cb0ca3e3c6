/*
 * Bounds a date filter with a start value and an end value, both serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Treatment
{
    [DataContract]
    public class TreatmentReportFilterDateInterval
    {
        [DataMember]
        public DateTime StartDT { get; set; }

        [DataMember]
        public DateTime EndDT { get; set; }
    }
}
