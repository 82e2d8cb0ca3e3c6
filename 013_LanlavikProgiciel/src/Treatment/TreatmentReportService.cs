/*
 * Serves treatment report operations: each public method unpacks a TreatmentReportParameters
 * object, calls static TreatmentReportAccessor methods and wraps the merged BusinessResult in a
 * StreamResponse. The batch methods run inside one DataAccessInternalSession that shares their
 * BusinessResult. They stop at the first failing report and call Complete only when every report
 * succeeded. Load and LoadByQuery also serialize the reports they find into a rewound MemoryStream
 * with DataContractSerializer. Save first calls Load and reads that stream back to choose, for
 * each report, between an update and an insert.
 */
namespace Lanlavik.Progiciel.Treatment
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.Progiciel.ServiceModel;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Service de gestion des traitements de type Balance Âgée
    /// </summary>
    public class TreatmentReportService : IServiceBase, ITreatmentReportService
    {
        #region public methodes

        /// <summary>
        /// Ajout des informations d'un traitement
        /// </summary>
        /// <param name="treatmentReportParameter">paramétres des traitements</param>
        /// <returns>code retour</returns>
        public StreamResponse AddTreatmentReportsInformations(TreatmentReportParameters treatmentReportParameter)
        {
            // A null parameter object is rejected with ArgumentException before any session is
            // opened or any accessor is called.
            if (treatmentReportParameter == null)
            {
                throw new ArgumentException("Should not be null");
            }

            // The same BusinessResult is handed to the session and collects every accessor result,
            // so the session and the final response see one combined outcome.
            BusinessResult br = new BusinessResult();
            using (DataAccessInternalSession sessionPattern = new DataAccessInternalSession(br))
            {
                // Reports are processed in list order, and each call passes that report's own
                // domain, id and treatment type id, so every report needs a non-null
                // TreatmentType.
                List<TreatmentReport> listTreatmentReport = treatmentReportParameter.TreatmentReports;
                foreach (TreatmentReport treatmentReport in listTreatmentReport)
                {
                    br.Merge(TreatmentReportAccessor.AddTreatmentReportInformations(treatmentReport.TreatmentReportInformations, treatmentReport.DomainId, treatmentReport.Id, treatmentReport.TreatmentType.Id));

                    // Processing stops at the first failing report: with reports A, B and C where
                    // B fails, C is never sent and the merged result carries B's failure.
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }

                // Complete is reached only when every processed report succeeded; after a failure
                // the session is disposed without Complete being called.
                if (br.IsSuccess)
                {
                    sessionPattern.Complete();
                }
            }

            // The response gets a fresh result with br merged into it, but no stream, because this
            // operation returns no data.
            return CreateStreamResponse(br);
        }

        /// <summary>
        /// Suppression du balance âgée passé en paramétre
        /// </summary>
        /// <param name="treatmentReportParameters">paramètres de suppression du traitement à supprimer</param>
        /// <returns>code retour</returns>
        public StreamResponse DeleteTreatmentReport(TreatmentReportParameters treatmentReportParameters)
        {
            Requires.NotNull(treatmentReportParameters, "treatmentReportParameters");

            // Only the TreatmentReportsRemoval part of the parameters is read; its DomainId and
            // TreatmentReportId pick the single report to delete.
            TreatmentReportsRemoval removal = treatmentReportParameters.TreatmentReportsRemoval;

            // This is a single accessor call outside any DataAccessInternalSession, so there is no
            // Complete step here.
            BusinessResult br = TreatmentReportAccessor.DeleteTreatmentReport(removal.DomainId, removal.TreatmentReportId);
            return CreateStreamResponse(br);
        }

        /// <summary>
        /// Suppression du balance âgée passée en paramétre
        /// </summary>
        /// <param name="treatmentReportParameters">paramètres de suppression des traitements à supprimer</param>
        /// <returns>code retour</returns>
        public StreamResponse DeleteTreatmentReports(TreatmentReportParameters treatmentReportParameters)
        {
            Requires.NotNull(treatmentReportParameters, "treatmentReportParameters");

            TreatmentReportsRemoval removal = treatmentReportParameters.TreatmentReportsRemoval;

            // This overload deletes by domain, grouping and a set of treatment report type ids
            // rather than by report ids.
            BusinessResult br = TreatmentReportAccessor.DeleteTreatmentReports(removal.DomainId, removal.Grouping, removal.TreatmentReportTypeIds);
            return CreateStreamResponse(br);
        }

        /// <summary>
        /// Suppression des balances âgées par identifiants de balance âgée
        /// </summary>
        /// <param name="treatmentReportParameters">paramètres de suppression des balances âgées passées à supprimer</param>
        /// <returns>code retour</returns>
        public StreamResponse DeleteTreatmentReportsByTreatmentReportIds(TreatmentReportParameters treatmentReportParameters)
        {
            Requires.NotNull(treatmentReportParameters, "treatmentReportParameters");

            TreatmentReportsRemoval removal = treatmentReportParameters.TreatmentReportsRemoval;

            // Deletes the listed report ids, all within the single removal.DomainId.
            BusinessResult br = TreatmentReportAccessor.DeleteTreatmentReports(removal.DomainId, removal.TreatmentReportIds);
            return CreateStreamResponse(br);
        }

        /// <summary>
        /// Suppression des balances âgées par domaines et identifiants de balances âgées
        /// </summary>
        /// <param name="treatmentReportParameters">paramètres de suppression des balances âgées passées à supprimer</param>
        /// <returns>code retour</returns>
        public StreamResponse DeleteTreatmentReportsByDomainIdAndTreatmentReportIds(TreatmentReportParameters treatmentReportParameters)
        {
            Requires.NotNull(treatmentReportParameters, "treatmentReportParameters");

            TreatmentReportsRemoval removal = treatmentReportParameters.TreatmentReportsRemoval;

            // Each entry of TreatmentReportIdsByDomainIds supplies its own domain, so one call can
            // cover several domains, and removal.DomainId is not read.
            BusinessResult br = TreatmentReportAccessor.DeleteTreatmentReports(removal.TreatmentReportIdsByDomainIds);
            return CreateStreamResponse(br);
        }

        /// <summary>
        /// Supprime des informations (resultats,...) du treatement passé en paramétre
        /// </summary>
        /// <param name="treatmentReportParameter">informations à supprimer</param>
        /// <returns>code retour</returns>
        public StreamResponse DeleteTreatmentReportsInformations(TreatmentReportParameters treatmentReportParameter)
        {
            if (treatmentReportParameter == null)
            {
                throw new ArgumentException("Should not be null");
            }

            BusinessResult br = new BusinessResult();
            using (DataAccessInternalSession sessionPattern = new DataAccessInternalSession(br))
            {
                List<TreatmentReport> listTreatmentReport = treatmentReportParameter.TreatmentReports;
                foreach (TreatmentReport treatmentReport in listTreatmentReport)
                {
                    // A new collection for each report keeps ids from one report out of the next;
                    // the accessor receives only the Id of each information, not the objects.
                    Collection<string> listTreatmentReportInformationsId = new Collection<string>();
                    foreach (TreatmentReportInformation treatmentReportInformation in treatmentReport.TreatmentReportInformations)
                    {
                        listTreatmentReportInformationsId.Add(treatmentReportInformation.Id);
                    }

                    br.Merge(TreatmentReportAccessor.DeleteTreatmentReportInformations(listTreatmentReportInformationsId, treatmentReport.DomainId, treatmentReport.Id, treatmentReport.TreatmentType.Id));

                    // Uses the same stop-at-first-failure rule as AddTreatmentReportsInformations,
                    // so later reports keep their informations.
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }

                if (br.IsSuccess)
                {
                    sessionPattern.Complete();
                }
            }

            return CreateStreamResponse(br);
        }

        /// <summary>
        /// Charge les informations des traitements passés en paramètre
        /// </summary>
        /// <param name="treatmentReportParameter">traitements pour lesquels les informations sont recherchées</param>
        /// <returns>BusinessResultResponse contenant la réponse au chargement</returns>
        public StreamResponse Load(TreatmentReportParameters treatmentReportParameter)
        {
            if (treatmentReportParameter == null)
            {
                throw new ArgumentException("Should not be null");
            }

            BusinessResult br = new BusinessResult();
            // The list is created up front, so the serialized response always holds a list, empty
            // when nothing loads, and Save can call Exists on it without a null check.
            TreatmentReportResponse treatmentReportResponse = new TreatmentReportResponse();
            treatmentReportResponse.TreatmentReports = new List<TreatmentReport>();

            using (DataAccessInternalSession sessionPattern = new DataAccessInternalSession(br))
            {
                List<TreatmentReport> listTreatmentReport = treatmentReportParameter.TreatmentReports;
                // These are the names of the informations to load; when null or empty, they are
                // taken from the reports themselves below.
                Collection<string> listTreatmentReportInformationsName = treatmentReportParameter.TreatmentReportInformationsToLoad;

                foreach (TreatmentReport treatmentReport in listTreatmentReport)
                {
                    // When no names were requested, the ids of this report's informations are
                    // used. Once filled, the collection is no longer empty, so later reports reuse
                    // it: with nothing requested, report A holding x and y and report B holding z
                    // are both loaded with x and y.
                    if (EnumerableHelper.IsNullOrEmpty(listTreatmentReportInformationsName) && !EnumerableHelper.IsNullOrEmpty(treatmentReport.TreatmentReportInformations))
                    {
                        listTreatmentReportInformationsName = new Collection<string>();
                        foreach (TreatmentReportInformation treatmentReportInformation in treatmentReport.TreatmentReportInformations)
                        {
                            listTreatmentReportInformationsName.Add(treatmentReportInformation.Id);
                        }
                    }

                    // Loads one report by domain, treatment type and id, passing the two-letter
                    // language code and the country of the current service context.
                    BusinessResult<TreatmentReport> br1 = TreatmentReportAccessor.Load(treatmentReport.DomainId, treatmentReport.TreatmentType.Id, treatmentReport.Id, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country, listTreatmentReportInformationsName);
                    br.Merge(br1);
                    // A successful call that returns a null value adds nothing, so the response
                    // can hold fewer reports than were asked for.
                    if (br1.IsSuccess && br1.Value != null)
                    {
                        treatmentReportResponse.TreatmentReports.Add(br1.Value);
                    }

                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }

                // Complete is still called only when every load succeeded, even though this method
                // only reads.
                if (br.IsSuccess)
                {
                    sessionPattern.Complete();
                }
            }

            // The stream is filled even after a failure and then holds the reports loaded before
            // the break.
            StreamResponse response = CreateStreamResponse(br);
            SerializeLists(response, treatmentReportResponse);
            return response;
        }

        /// <summary>
        /// Charge les informations des traitements par un filtre de type query
        /// </summary>
        /// <param name="treatmentReportParameter">paramètre de type query, pour charger les balances âgées</param>
        /// <returns>BusinessResultResponse contenant la réponse au chargement</returns>
        public StreamResponse LoadByQuery(TreatmentReportParameters treatmentReportParameter)
        {
            if (treatmentReportParameter == null)
            {
                throw new ArgumentException("Should not be null");
            }

            // The query filter and the list of informations to load go straight to the accessor,
            // and no session is opened.
            TreatmentReportResponse treatmentReportResponse = new TreatmentReportResponse();
            BusinessResult<Collection<TreatmentReport>> br = TreatmentReportAccessor.LoadByQuery(treatmentReportParameter.TreatmentReportFilter, treatmentReportParameter.TreatmentReportInformationsToLoad);
            StreamResponse response = CreateStreamResponse(br);

            // TreatmentReports is assigned only when the query returns reports, so an empty or
            // failed result serializes a response whose list is null, unlike Load.
            if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(br.Value))
            {
                treatmentReportResponse.TreatmentReports = new List<TreatmentReport>();
                treatmentReportResponse.TreatmentReports.AddRange(br.Value);
            }

            SerializeLists(response, treatmentReportResponse);
            return response;
        }

        /// <summary>
        /// Méthode de sauvegarde des balance âgée
        /// </summary>
        /// <param name="treatmentReportParameter">paramètres des balances âgées</param>
        /// <returns>code retour de l'opération de sauvegarde</returns>
        public StreamResponse Save(TreatmentReportParameters treatmentReportParameter)
        {
            if (treatmentReportParameter == null)
            {
                throw new ArgumentException("Should not be null");
            }

            // Load runs first with the same parameters, in its own session, to find which reports
            // already exist; its result becomes the start of this response.
            StreamResponse responseLoad = Load(treatmentReportParameter);
            StreamResponse response = CreateStreamResponse(responseLoad.Br);
            // If loading failed, nothing is written and the response carries the load failure.
            if (responseLoad.Br.IsSuccess)
            {
                DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(TreatmentReportResponse));
                // Reads the existing reports back from the stream that Load produced, which
                // SerializeLists left at position 0.
                TreatmentReportResponse oldTreatmentReportResponse = (TreatmentReportResponse)dataContractSerializer.ReadObject(responseLoad.Stream);

                BusinessResult br = new BusinessResult();
                // With no reports to save, nothing is written and the response carries only the
                // load result; in every case the returned response has no stream.
                if (!EnumerableHelper.IsNullOrEmpty(treatmentReportParameter.TreatmentReports))
                {
                    using (DataAccessInternalSession sessionPattern = new DataAccessInternalSession(br))
                    {
                        foreach (TreatmentReport report in treatmentReportParameter.TreatmentReports)
                        {
                            // A report whose id matches a loaded report is updated, and any other
                            // report is inserted.
                            if (oldTreatmentReportResponse.TreatmentReports.Exists(x => GuidHelper.IsEqual(x.Id, report.Id)))
                            {
                                br.Merge(TreatmentReportAccessor.Update(report));
                            }
                            else
                            {
                                // A missing or empty id gets a new Guid before the insert, and the
                                // new id is written back into the caller's report object.
                                if (GuidHelper.IsNullOrEmpty(report.Id))
                                {
                                    report.Id = Guid.NewGuid();
                                }

                                br.Merge(TreatmentReportAccessor.Add(report));
                            }

                            if (!br.IsSuccess)
                            {
                                break;
                            }
                        }

                        // The save result is merged into the response, which already holds the
                        // load result, so the caller sees both outcomes.
                        response.Br.Merge(br);

                        if (br.IsSuccess)
                        {
                            sessionPattern.Complete();
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Complètement le commentaire des balances âgées passées en paramétre
        /// </summary>
        /// <param name="treatmentReportParameter">List de traitement pour complèter les commentaires</param>
        /// <returns>code retour</returns>
        public StreamResponse CompleteComments(TreatmentReportParameters treatmentReportParameter)
        {
            if (treatmentReportParameter == null)
            {
                throw new ArgumentException("Should not be null");
            }

            BusinessResult br = new BusinessResult();
            using (DataAccessInternalSession sessionPattern = new DataAccessInternalSession(br))
            {
                List<TreatmentReport> listTreatmentReport = treatmentReportParameter.TreatmentReports;
                foreach (TreatmentReport treatmentReport in listTreatmentReport)
                {
                    // Each report's Comment is sent with its domain, id and treatment type id, and
                    // processing stops at the first failure.
                    br.Merge(TreatmentReportAccessor.CompleteComment(treatmentReport.Comment, treatmentReport.DomainId, treatmentReport.Id, treatmentReport.TreatmentType.Id));
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }

                if (br.IsSuccess)
                {
                    sessionPattern.Complete();
                }
            }

            return CreateStreamResponse(br);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Initialisation du StreamResponse
        /// </summary>
        /// <param name="br">résultat à initialiser</param>
        /// <returns>StreamResponse</returns>
        private static StreamResponse CreateStreamResponse(BusinessResult br)
        {
            // A new BusinessResult is created and br is merged into it, so the response never
            // holds the caller's result object itself; Stream stays unset until SerializeLists
            // fills it.
            StreamResponse response = new StreamResponse();
            response.Br = new BusinessResult();
            response.Br.Merge(br);
            return response;
        }

        /// <summary>
        /// Serialize les informations des traitements dans le flux du StreamResponse
        /// </summary>
        /// <param name="response">StreamResponse dans lequelle stocker les informations</param>
        /// <param name="treatmentReportResponse">informations des traitements à stocker</param>
        private static void SerializeLists(StreamResponse response, TreatmentReportResponse treatmentReportResponse)
        {
            // Each call replaces the response stream with a new MemoryStream.
            response.Stream = new MemoryStream();
            DataContractSerializer ser = new DataContractSerializer(typeof(TreatmentReportResponse));
            ser.WriteObject(response.Stream, treatmentReportResponse);
            // Rewinding lets a reader, such as the ReadObject call in Save, start at the
            // serialized object instead of at the end of the stream.
            response.Stream.Position = 0;
        }
        #endregion
    }
}
