namespace Lanlavik.Progiciel.Treatment
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Lanlavik.Progiciel.Data.Treatment;

    /// <summary>
    /// Comptes rendus de traitement chargés, écrits dans le flux de la réponse.
    /// </summary>
    [DataContract]
    public class TreatmentReportResponse
    {
        /// <summary>
        /// Comptes rendus chargés.
        /// </summary>
        [DataMember]
        public List<TreatmentReport> TreatmentReports { get; set; }
    }
}
