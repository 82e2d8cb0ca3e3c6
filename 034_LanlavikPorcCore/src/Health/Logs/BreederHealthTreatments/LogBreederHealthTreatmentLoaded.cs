/*
 * Pairs a FilterLogBreederHealthTreatment with a list of LogBreederHealthTreatment rows in one WCF
 * data contract.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    [DataContract]
    public class LogBreederHealthTreatmentLoaded
    {
        [DataMember]
        public FilterLogBreederHealthTreatment Filter { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public System.Collections.Generic.List<LogBreederHealthTreatment> LogBreederHealthTreatments { get; set; }

        /// <summary>
        /// Starts the row list empty; Filter is left null until assigned.
        /// </summary>
        public LogBreederHealthTreatmentLoaded()
        {
            LogBreederHealthTreatments = new System.Collections.Generic.List<LogBreederHealthTreatment>();
        }
    }
}
