/*
 * Starts and closes treatment reports for the current domain through the treatment report service.
 * CreateTreatmentReport generates the report identifier, saves a new report with its start data
 * and returns the identifier. EndTreatmentReport later loads the report by that identifier and
 * type, sets the current time and the final state, and saves it again inside a data session. The
 * same identifier and POTreatmentType must be passed to both calls, since the type is part of the
 * load request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.Treatment;

namespace Lanlavik.Porc.Core.Common.TreatmentReports
{
    /// <summary>
    /// Service des comptes-rendus
    /// </summary>
    public class POTreatmentReportService : Lanlavik.ServiceModel.ServiceBase, IPOTreatmentReportService
    {

        /// <summary>
        /// Value holds the new Guid even when the save fails, so callers must check IsSuccess
        /// before using it. Unlike EndTreatmentReport, this method opens no PODataAccessSession.
        /// </summary>
        public BusinessResult<Guid> CreateTreatmentReport(string userName, string computerName, string treatmentReportTitle, POTreatmentType treatmentType)
        {
            // type de traitement en fonction du type de POTreatmentType

            BusinessResult<Guid> br = new BusinessResult<Guid>();
            // Gerer objet compte-rendu
            br.Value = Guid.NewGuid();
            Progiciel.Data.Treatment.TreatmentReport treatmentReport = new Progiciel.Data.Treatment.TreatmentReport();
            // The Guid is generated here rather than by the service, so the caller can keep it and
            // later close the report.
            treatmentReport.Id = br.Value;
            treatmentReport.DomainId = ServiceContext.Current.DomainId;
            treatmentReport.Title = treatmentReportTitle;
            treatmentReport.UserCode = userName;
            treatmentReport.ComputerName = computerName;
            // Local time, matching the DateTime.Now that EndTreatmentReport uses as the end date.
            treatmentReport.StartDate = System.DateTime.Now;
            // The report starts in NotApplicable; EndTreatmentReport replaces this with the state
            // passed to it.
            treatmentReport.TreatmentState = TreatmentState.NotApplicable;
            treatmentReport.TreatmentType = new TreatmentType();
            treatmentReport.TreatmentType.Id = (short) EnumHelper.GetNumericValue<POTreatmentType>(treatmentType);
            // Records the deployed application version with the report.
            treatmentReport.VersionApplication = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.Version;

            Progiciel.Treatment.TreatmentReportService treatmentReportService = new Progiciel.Treatment.TreatmentReportService();
            Progiciel.Treatment.TreatmentReportParameters parameters = new Progiciel.Treatment.TreatmentReportParameters();
            parameters.TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport>() { treatmentReport };

            // The outcome of Save comes back in the stream's Br; no response body is read, and the
            // stream is disposed right after merging.
            using (var reponseStream = treatmentReportService.Save(parameters))
            {
                br.Merge(reponseStream.Br);
            }

            return br;
        }

        /// <summary>
        /// Same load, update and save steps as POTreatmentReportHelper.EndTreatmentReport, but the
        /// domain comes from the service context and the end date is the current local time.
        /// </summary>
        public BusinessResult EndTreatmentReport(Guid treatmentReportId, POTreatmentType treatmentType, Progiciel.Data.Treatment.TreatmentState treatmentState)
        {
            BusinessResult br = new BusinessResult();
            Progiciel.Data.Treatment.TreatmentReport treatmentReport = new Progiciel.Data.Treatment.TreatmentReport();
            treatmentReport.Id = treatmentReportId;
            // Creation also takes the domain from ServiceContext, so both calls address the same
            // domain within one context.
            treatmentReport.DomainId = ServiceContext.Current.DomainId;
            treatmentReport.TreatmentType = new Progiciel.Data.Treatment.TreatmentType();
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
                    // The service reports failure through its own result, which is merged so the
                    // later checks see it.
                    br.Merge(reponseStream.Br);
                    if (br.IsSuccess)
                    {
                        DataContractSerializer serialiser = new DataContractSerializer(typeof(Progiciel.Treatment.TreatmentReportResponse));
                        Progiciel.Treatment.TreatmentReportResponse response = (Progiciel.Treatment.TreatmentReportResponse)serialiser.ReadObject(
                        reponseStream.Stream);
                        // The first report in the response replaces the key-only object, so the
                        // save below keeps the title, user and start date set at creation.
                        treatmentReport = response.TreatmentReports[0];
                    }
                }

                // mettre le compte-rendu a jour
                treatmentReport.EndDate = DateTime.Now;
                // If the load failed, these fields are set on the key-only object and the save
                // still runs. Because br has already failed, the session is not completed.
                treatmentReport.TreatmentState = treatmentState;

                // Sauvegarder le compte-rendu
                Progiciel.Treatment.TreatmentReportService treatmentReportSaveService = treatmentReportService;
                // The save reuses the service instance used for the load, with a new parameter
                // list holding the updated report.
                Progiciel.Treatment.TreatmentReportParameters saveParameters = new Progiciel.Treatment.TreatmentReportParameters();
                saveParameters.TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport>() { treatmentReport };
                using (var reponseStream = treatmentReportSaveService.Save(saveParameters))
                {
                    br.Merge(reponseStream.Br);
                }

                // Completion requires both the load and the save to have succeeded.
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
