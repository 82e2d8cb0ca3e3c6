/*
 * Runs the queued Topigs Sésame export task: it marks the queue entry Running, creates a treatment
 * report, and loads the unexported deliveries of production units that have an active partnership.
 * It then hands those deliveries to ExportDeliveries. ExportDeliveries loads the partnership's
 * static parameters, the genetic data, the repository links and each unit's multiplier
 * identifiers, and validates them through CheckData. It then formats one stream, sends it by FTP
 * and flags the deliveries as exported. Each step runs only while the accumulated BusinessResult
 * reports success; the queue entry ends Succeeded, or Completed when an error was collected or an
 * exception escaped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Genetic.Exports;
using Lanlavik.Porc.Core.Specific.Topigs;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Task;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
    /// <summary>
    /// Description résumée de ExportTopigsSesameService
    /// </summary>
    public class ExportTopigsSesameService : ServiceBase, IExportTopigsSesameService
    {
        #region Constantes

        /// <summary>
        /// ExportDataTask picks one of these two partnership ids from the task id, and that id
        /// decides which partnership's active units, user parameters and FTP settings are used.
        /// </summary>
        private static readonly Guid TopigsPartnershipId = new Guid(@"896D70F9-0D27-4D30-B8E6-CEA5A44812F3");
        private static readonly Guid TopigsCap16PartnershipId = new Guid(@"FAAE5328-EAA3-4D8F-A9DC-345343A18B6C");

        /// <summary>
        /// Editor id passed to LoadRepositoryLinks to choose the repository whose links CheckData
        /// later applies to the genetic data.
        /// </summary>
        private const int TopigsRepositoryEditorId = 12;

        private const string DefaultValueConceptId = @"ExportSpecificTopigsSesame";
        private const string DefaultValueParamKey = @"Parameters";

        #endregion

        #region Public

        #region Export

        /// <summary>
        /// Tâche export Topigs Sesame.
        /// </summary>
        /// <param name="taskId">Identifiant de la tâche</param>
        /// <param name="taskQueueId">Identifiant de la tâche en queue</param>
        /// <param name="isTestEnvironment">Environnement de test</param>
        public void ExportDataTask(Guid taskId, Guid taskQueueId, bool isTestEnvironment)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Démarrage de la tâche d'export Topigs Sésame {0}", taskQueueId), TraceLevel.Information);

            // Variables
            BusinessResult br = new BusinessResult();
            // Stays Guid.Empty if the report cannot be created; in that case br has failed and the
            // export is skipped.
            Guid treatmentReportId = Guid.Empty;
            // Only the ExportSpecificTopigsSesame task uses TopigsPartnershipId; any other task id
            // falls through to TopigsCap16PartnershipId.
            Guid partnershipId = GuidHelper.IsEqual(taskId, POTask.ExportSpecificTopigsSesame) ? TopigsPartnershipId : TopigsCap16PartnershipId;

            // Any exception is logged, sets the queue entry to Completed, and is then rethrown to
            // the caller.
            try
            {
                // La tâche passe en cours de traitement
                br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Running));

                // Création de l'entête du compte rendu
                if (br.IsSuccess)
                {
                    // The report header gets the export title and treatment type; its id is passed
                    // on to ExportDeliveries, so the detailed report fills that same report.
                    POTreatmentReportService treatmentReportService = new POTreatmentReportService();
                    BusinessResult<Guid> brTreatmentReportId = treatmentReportService.CreateTreatmentReport(
                        null,
                        null,
                        Lanlavik.ApplicationResources.Instance.GetString(@"Core.Specific.TopigsSesame.Messages.TreatmentReportTile"),
                        POTreatmentType.TopigsSesameExport);

                    br.Merge(brTreatmentReportId);

                    if (brTreatmentReportId.IsSuccess)
                    {
                        treatmentReportId = brTreatmentReportId.Value;
                    }
                }

                // Contrôle des bons à exporter
                BusinessResult<Dictionary<Guid, List<Guid>>> brDeliveries = new BusinessResult<Dictionary<Guid, List<Guid>>>();
                if (br.IsSuccess)
                {
                    // The active partner list holds production unit ids, which LoadDeliveries uses
                    // as its table parameter.
                    BusinessResult<List<Guid>> brActivePartners = new PartnershipService().LoadProductionUnitsActivePartnership(partnershipId);
                    br.Merge(brActivePartners);

                    if (br.IsSuccess)
                    {
                        brDeliveries = ExportTopigsSesameDal.LoadDeliveries(ServiceContext.Current.DomainId, brActivePartners.Value);
                        br.Merge(brDeliveries);
                    }
                }
                // A failure before any export ends the entry as Completed rather than Succeeded.
                if (!br.IsSuccess)
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur de la tâche d'export Topigs Sésame {0} ({1})", taskQueueId, br.GetAllViolationMessages()), TraceLevel.Error);
                    br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Completed));
                }
                else if (brDeliveries.Value.Any())
                {
                    // Exports
                    br.Merge(ExportDeliveries(brDeliveries.Value, isTestEnvironment, partnershipId, treatmentReportId));

                    // The entry becomes Succeeded only when the whole export reported no error,
                    // including the FTP send and the update of the exported flag.
                    if (br.IsSuccess)
                    {
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Fin de la tâche d'export Topigs Sésame {0}", taskQueueId), TraceLevel.Information);
                        br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Succeeded));
                    }
                    else
                    {
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur de la tâche d'export Topigs Sésame {0} ({1})", taskQueueId, br.GetAllViolationMessages()), TraceLevel.Error);
                        br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Completed));
                    }
                }
                else
                {
                    // Having no delivery to export is a normal outcome and is recorded as
                    // Succeeded.
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Fin de la tâche d'export Topigs Sésame {0} : Pas de bon à exporter", taskQueueId), TraceLevel.Information);
                    br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Succeeded));
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur de la tâche d'export Export Topigs Sésame {0} ({1})", taskQueueId, exc.Message), TraceLevel.Error);
                br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Completed));
                throw;
            }
        }

        private BusinessResult ExportDeliveries(Dictionary<Guid, List<Guid>> deliveries, bool isTestEnvironment, Guid partnershipId, Guid treatmentReportId)
        {
            // Collects the outcome of every step. The session is bound to it, and each later step
            // checks IsSuccess before running.
            BusinessResult<Stream> br = new BusinessResult<Stream>();
            TopigsPartnershipStaticParameter topigsStaticParameter = null;
            Dictionary<Guid, string> repositoryLinks = new Dictionary<Guid, string>();
            ExportGeneticData businessData = null;
            ExportDeliveryTopigsSesameImplementation implementation = null;
            PartnershipService partnershipService = new PartnershipService();
            Partnership partnership = null;
            // Taken once at the start and passed to the FTP send, so the send receives the run's
            // start time, not the moment of sending.
            DateTime timeStamp = DateTime.Now;

            // The per-unit lists are flattened because both the genetic data load and the exported
            // flag update work on the whole set of delivery ids.
            List<Guid> deliveryIds = new List<Guid>();
            foreach (List<Guid> deliveryIdsTmp in deliveries.Values)
            {
                deliveryIds.AddRange(deliveryIdsTmp);
            }

            using (PODataAccessSession das = new PODataAccessSession(br))
            {
                #region Compte rendu
                // The report object carries only the id created in ExportDataTask, the domain and
                // the treatment type. It is passed to CheckData and completed at the end, whatever
                // the outcome.
                TreatmentReport treatmentReport = new TreatmentReport();
                treatmentReport.Id = treatmentReportId;
                treatmentReport.DomainId = ServiceContext.Current.DomainId;
                treatmentReport.TreatmentType = new TreatmentType();
                treatmentReport.TreatmentType.Id = (short)EnumHelper.GetNumericValue(POTreatmentType.TopigsSesameExport);

                #endregion

                BusinessResult<Partnership> brPartnership = partnershipService.LoadPartnership(partnershipId, PartnershipPart.None);
                br.Merge(brPartnership);
                // partnership stays null if the load fails, but every later step is then skipped
                // because br has failed.
                if (br.IsSuccess)
                {
                    partnership = brPartnership.Value;
                }

                implementation = new ExportDeliveryTopigsSesameImplementation();
                DeliveryTopigsSesameWriter writer = implementation.Writer as DeliveryTopigsSesameWriter;

                #region Get Static parameters

                // In a test environment TestStaticParameter is read instead of StaticParameter, so
                // the FTP send uses the test settings. A deserialization error is logged and
                // rethrown, and it reaches the catch in ExportDataTask.
                if (br.IsSuccess)
                {
                    try
                    {
                        // Redirection du serveur FTP si on est sur un environnement de test
                        if (isTestEnvironment)
                        {
                            Trace.WriteLine("Redirection du serveur FTP si on est sur un environnement de test", TraceLevel.Information);

                            topigsStaticParameter = SerializerHelper.Deserialize(typeof(TopigsPartnershipStaticParameter), partnership.TestStaticParameter) as TopigsPartnershipStaticParameter;
                        }
                        else
                        {
                            topigsStaticParameter = SerializerHelper.Deserialize(typeof(TopigsPartnershipStaticParameter), partnership.StaticParameter) as TopigsPartnershipStaticParameter;
                        }
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(string.Format("Erreur de désérialisation des paramètres statiques TOPIGS ({0})", exc.Message), TraceLevel.Error);
                        throw;
                    }
                }
                #endregion


                // Chargement des données génétiques
                if (br.IsSuccess)
                {
                    // LoadData receives the implementation together with all delivery ids; the
                    // installed licence country is then stored upper-cased on the result.
                    BusinessResult<ExportGeneticData> brLoadGeneticData = ExportGeneticService.LoadData(ServiceContext.Current.DomainId, deliveryIds, implementation);

                    br.Merge(brLoadGeneticData);

                    if (br.IsSuccess)
                    {
                        businessData = brLoadGeneticData.Value;

                        businessData.LicenceCountry = ServiceContext.Current.InstalledLicence.Country.ToUpper();
                    }
                }

                // Chargement des lignes du référentiel génétique utilisé pour cet export
                if (br.IsSuccess)
                {
                    // Links are loaded for the Topigs editor from the loaded genetic data, and are
                    // applied to that data later in CheckData.
                    BusinessResult<Dictionary<Guid, string>> brRepositoryLinks = ExportGeneticService.LoadRepositoryLinks(null, null, TopigsRepositoryEditorId, businessData);

                    br.Merge(brRepositoryLinks);

                    if (br.IsSuccess)
                    {
                        repositoryLinks = brRepositoryLinks.Value;
                    }
                }

                // Chargement des identifiants des multiplicateurs
                ExportTopigsSesameData exportTopigsSesameData = new ExportTopigsSesameData();
                // Each production unit's partnership parameters supply the Topigs owner number and
                // multiplier code. Units whose parameter is not a TopigsPartnershipUserParameter
                // get no entry. After a failed load, the remaining units are still queried, but
                // nothing more is added.
                if (br.IsSuccess)
                {
                    foreach (ProductionUnit productionUnit in businessData.ProductionUnits)
                    {
                        BusinessResult<PartnershipUserParameter> brPartnershipParam = partnershipService.LoadPartnershipUserParameter(null, productionUnit.FarmId, productionUnit.Id, partnership);
                        br.Merge(brPartnershipParam);

                        if (br.IsSuccess)
                        {
                            TopigsPartnershipUserParameter param = brPartnershipParam.Value as TopigsPartnershipUserParameter;
                            if (param != null)
                            {
                                exportTopigsSesameData.TopigsSesameDatas.
                                    Add(productionUnit.Id,
                                    new TopigsSesameData()
                                    {
                                        TopigsId = param.OwnerNo,
                                        TopigsCode = param.MultiplierCode
                                    });
                            }
                        }
                    }
                }

                // Vérifications
                if (br.IsSuccess)
                {
                    // Runs only after the multiplier map is built, because the format check
                    // receives that map.
                    br.Merge(CheckData(businessData, implementation, repositoryLinks, treatmentReport, exportTopigsSesameData));
                }

                // Export des données génétiques
                if (br.IsSuccess)
                {
                    // Countries are loaded just before formatting and passed to the writer along
                    // with the genetic data and the multiplier identifiers.
                    BusinessResult<List<Country>> brLoadCountry = Lanlavik.Porc.Core.Thirds.PostalAddressDal.LoadCountries();
                    br.Merge(brLoadCountry);

                    if (br.IsSuccess)
                    {
                        Stream exportedStream = writer.FormatData(businessData, exportTopigsSesameData, brLoadCountry.Value);

                        // An empty stream skips the FTP send, yet br stays successful, so the
                        // deliveries are still flagged as exported below.
                        if (exportedStream.Length > 0)
                        {
                            br.Merge(writer.FtpExportlFiles(topigsStaticParameter, timeStamp, exportedStream));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // Flagging comes last, so a failure in loading, checking, formatting or
                    // sending leaves the deliveries for the next run.
                    BusinessResult brSetExported = ExportTopigsSesameDal.UpdateDeliveriesIsExported(ServiceContext.Current.DomainId, deliveryIds, true);
                    br.Merge(brSetExported);
                }

                // The treatment report is completed whether or not the export succeeded; the
                // StreamResponse is disposed and only its result is merged.
                TreatmentReportService treatmentReportService = new TreatmentReportService();
                TreatmentReportParameters treatmentReportParam = new TreatmentReportParameters();
                treatmentReportParam.TreatmentReports = new List<TreatmentReport>() { treatmentReport };
                using (StreamResponse streamRes = treatmentReportService.CompleteComments(treatmentReportParam))
                {
                    br.Merge(streamRes.Br);
                }

                // Complete is called here regardless of br, unlike the DAL methods, which complete
                // only on success.
                das.Complete();
            }

            return br;
        }

        #endregion

        #endregion

        #region Privées

        /// <summary>
        /// Contrôle des données à exporter.
        /// </summary>
        private static BusinessResult CheckData(ExportGeneticData data, ExportDeliveryTopigsSesameImplementation implementation, Dictionary<Guid, string> repositoryLinks, TreatmentReport treatmentReport, ExportTopigsSesameData exportTopigsSesameData)
        {
            // The four guards throw before any data is modified.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (implementation == null)
            {
                throw new ArgumentNullException("implementation");
            }
            if (repositoryLinks == null)
            {
                throw new ArgumentNullException("repositoryLinks");
            }
            if (treatmentReport == null)
            {
                throw new ArgumentNullException("treatmentReport");
            }

            BusinessResult br = new BusinessResult();

            // Mise à jour des liaisons avec le référentiel
            ExportGeneticService.ReplaceRepositoryLinks(data, repositoryLinks);

            // Vérification globales du format
            br.Merge(implementation.CheckData(data, treatmentReport, exportTopigsSesameData));

            return br;
        }

        #endregion
    }
}
