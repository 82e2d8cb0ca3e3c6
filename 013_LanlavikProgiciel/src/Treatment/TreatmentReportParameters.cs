namespace Lanlavik.Progiciel.Treatment
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ServiceModel;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.ServiceModel.Streaming;

    /// <summary>
    /// Paramètres des opérations du service des comptes rendus de traitement.
    /// </summary>
    [MessageContract]
    public class TreatmentReportParameters : ParametersBase
    {
        /// <summary>
        /// Comptes rendus à traiter.
        /// </summary>
        [MessageBodyMember]
        public List<TreatmentReport> TreatmentReports { get; set; }

        /// <summary>
        /// Informations des comptes rendus à charger (toutes si vide).
        /// </summary>
        [MessageBodyMember]
        public Collection<string> TreatmentReportInformationsToLoad { get; set; }

        /// <summary>
        /// Filtre des comptes rendus à charger.
        /// </summary>
        [MessageBodyMember]
        public TreatmentReportFilter TreatmentReportFilter { get; set; }

        /// <summary>
        /// Comptes rendus à supprimer.
        /// </summary>
        [MessageBodyMember]
        public TreatmentReportsRemoval TreatmentReportsRemoval { get; set; }
    }
}
