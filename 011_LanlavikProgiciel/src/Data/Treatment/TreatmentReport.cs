/*
 * Describes one treatment execution report as a data contract. It holds identity and domain, state
 * and type, start and optional end dates, a title, an optional functional id, a grouping, the
 * user, computer and application version, a comment held as characters, and attached information
 * entries.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Treatment
{
    [DataContract]
    public class TreatmentReport
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public int DomainId { get; set; }

        [DataMember]
        public TreatmentState TreatmentState { get; set; }

        [DataMember]
        public TreatmentType TreatmentType { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Nullable; null means no end date is recorded.
        /// </summary>
        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public Guid? FunctionalId { get; set; }

        [DataMember]
        public string Grouping { get; set; }

        [DataMember]
        public string UserCode { get; set; }

        [DataMember]
        public string ComputerName { get; set; }

        [DataMember]
        public string VersionApplication { get; set; }

        /// <summary>
        /// Comment is a character array rather than a string; the attribute silences the
        /// array-property warning for it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        [DataMember]
        public char[] Comment { get; set; }

        [DataMember]
        public Collection<TreatmentReportInformation> TreatmentReportInformations { get; set; }
    }
}
