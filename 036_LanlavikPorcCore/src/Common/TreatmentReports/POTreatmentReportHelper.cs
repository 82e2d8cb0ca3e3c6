/*
 * Closes a treatment report within one database session: it loads the existing report through the
 * treatment report service, sets its end date and state, and saves it back. The load request
 * carries only the domain, report identifier and treatment type. The loaded report then replaces
 * this key-only object, so the save keeps the report's other fields. The caller supplies the end
 * date, and the session is completed only when both the load and the save succeed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Common.TreatmentReports
{
    internal static class POTreatmentReportHelper
    {
        /// <summary>
        /// Terminer un compte-rendu
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="treatmentReportId">Identifiant du compte-rendu</param>
        /// <param name="treatmentType">Type de compte-rendu</param>
        /// <param name="treatmentState">Etat de compte-rendu</param>
        /// <param name="endDate">Date de clôture du compte-rendu</param>
        public static BusinessResult EndTreatmentReport(int domainId, Guid treatmentReportId, POTreatmentType treatmentType,
            Progiciel.Data.Treatment.TreatmentState treatmentState, DateTime endDate)
        {
            BusinessResult br = new BusinessResult();

            Progiciel.Data.Treatment.TreatmentReport treatmentReport = new Progiciel.Data.Treatment.TreatmentReport();
            treatmentReport.Id = treatmentReportId;
            treatmentReport.DomainId = domainId;
            treatmentReport.TreatmentType = new Progiciel.Data.Treatment.TreatmentType();
            // The treatment type is sent as the numeric value of the POTreatmentType enum,
            // narrowed to short.
            treatmentReport.TreatmentType.Id = (short)EnumHelper.GetNumericValue<POTreatmentType>(treatmentType);
            Progiciel.Treatment.TreatmentReportParameters parameters = new Progiciel.Treatment.TreatmentReportParameters();
            parameters.TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport>() { treatmentReport };

            // Démarrer une session de données
            using (PODataAccessSession session = new PODataAccessSession(br))
            {

                // Récupérer le compte-rendu
                Progiciel.Treatment.TreatmentReportService treatmentReportService = new Progiciel.Treatment.TreatmentReportService();
                using (var reponseStream = treatmentReportService.Load(parameters))
                {
                    // The service reports failure through its own result, which is merged here so
                    // the later checks see it.
                    br.Merge(reponseStream.Br);
                    if (br.IsSuccess)
                    {
                        DataContractSerializer serialiser = new DataContractSerializer(typeof(Progiciel.Treatment.TreatmentReportResponse));
                        Progiciel.Treatment.TreatmentReportResponse response = (Progiciel.Treatment.TreatmentReportResponse)serialiser.ReadObject(
                        reponseStream.Stream);
                        // The first returned report is taken as the requested one.
                        treatmentReport = response.TreatmentReports[0];
                    }
                }

                // mettre le compte-rendu a jour
                treatmentReport.EndDate = endDate;
                // If the load failed, these fields are set on the key-only object and the save
                // still runs. Because br has already failed, the session is not completed.
                treatmentReport.TreatmentState = treatmentState;

                // Sauvegarder le compte-rendu
                Progiciel.Treatment.TreatmentReportService treatmentReportSaveService = treatmentReportService;
                // The save reuses the service instance used for the load.
                Progiciel.Treatment.TreatmentReportParameters saveParameters = new Progiciel.Treatment.TreatmentReportParameters();
                saveParameters.TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport>() { treatmentReport };
                using (var reponseStream = treatmentReportSaveService.Save(saveParameters))
                {
                    br.Merge(reponseStream.Br);
                }

                // This check covers both the load and the save; a failure in either leaves the
                // session uncompleted.
                if (br.IsSuccess)
                {
                    // Valider les opérations en base de données
                    session.Complete();
                }
            }

            return br;
        }
    }
}
