/*
 * Brings local repositories up to date from a remote back office over WCF.
 * UpdateAllRepositoriesTask is the queued-task entry point. It creates a treatment report, saves
 * the report's id as a task parameter, marks the queue task Running and then calls
 * UpdateAllRepositories. UpdateAllRepositories sends every local repository's id and version to
 * the back office, receives the ids that are out of date, then streams and imports each one
 * through UpdateRepository. Progress steps are recorded as warnings on one shared BusinessResult,
 * so they end up in the report comment. Remote failures become result errors and are not thrown;
 * only the task method rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Diagnostics;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel;
using Lanlavik.Porc.Common;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Progiciel.Task;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Common.TreatmentReports;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
	/// <summary>
	/// Holds no instance state; the endpoints and the calling identity come from static read-only
	/// fields, so every call builds its own channels and context.
	/// </summary>
	public class ImportRepositoryBackOfficeService : ServiceBase, IImportRepositoryBackOfficeService
	{
		/// <summary>
		/// Mise à jour de tous les Repositories
		/// </summary>
		public BusinessResult UpdateAllRepositories()
		{
			BusinessResult resultValue = new BusinessResult();

			// Progress is logged as warnings so that GetAllViolationMessages in the task report
			// lists each step next to any errors, while IsSuccess stays true.
			resultValue.AddWarning(BusinessErrorKindsCommon.ExternalServiceCallWarning, "Chargement de la liste de tous les référentiels de la base de données");

			BusinessResult<List<Repository>> brLoadAllRepositories = new RepositoryService().LoadAllRepositories();
			resultValue.Merge(brLoadAllRepositories);
			
			// If loading failed or returned no list, nothing is sent to the back office and the
			// result so far is returned.
			if (resultValue.IsSuccess && brLoadAllRepositories.Value != null)
			{
				// On calcule le dictionnaire associant l'identifiant du repository à sa version
				Dictionary<Guid, int> repositories = brLoadAllRepositories.Value.ToDictionary(r => r.Id, r => r.Version);

				resultValue.AddWarning(BusinessErrorKindsCommon.ExternalServiceCallWarning, "Récupération du contexte d'appel du Back Office Référentiel");

				// On calcule le contexte du back office Référentiel avec le serveur d'application qui appelle (comme le Back Office Gestion met PIG)
				ExternalContextV1 backOfficeContext = new ExternalContextV1
				{
					Language = ServiceContext.Current.Language.Name,
					UserId = null,
					RadicalApplication = RadicalApplication.PO.ToString(),
					DomainId = DomainId,
					DataSetLabel = DataSetLabel,
					ClientId = ClientId
				};

				BusinessResult<List<Guid>> brRepositoriesToUpdate = LoadRepositoriesToUpdate(backOfficeContext, repositories);
				resultValue.Merge(brRepositoriesToUpdate);

				// An empty list means everything is current, and no download is attempted.
				if (resultValue.IsSuccess && !brRepositoriesToUpdate.Value.IsNullOrEmpty())
				{
					ImportRepositoryServiceStreaming importRepositoryService = new ImportRepositoryServiceStreaming();
					// A failure on one repository is merged but does not stop the loop, so later
					// repositories are still attempted and the overall result then reports
					// failure.
					foreach (Guid guidRepository in brRepositoriesToUpdate.Value)
					{
						BusinessResult brUpdateRepository = UpdateRepository(backOfficeContext, guidRepository);
						resultValue.Merge(brUpdateRepository);
					}
				}
			}

			return resultValue;
		}

		/// <summary>
		/// Consultation du Back Office Référentiels pour obtenir la liste des référentiels à mettre à jour
		/// </summary>
		/// <param name="backOfficeContext">Le contexte d'appel du Back Office</param>
		/// <param name="repositories">Liste des identifiant des référentiels associés à leurs version</param>
		private BusinessResult<List<Guid>> LoadRepositoriesToUpdate(ExternalContextV1 backOfficeContext, Dictionary<Guid, int> repositories)
		{
			// Value starts as an empty list so callers get a non-null list even when the call
			// throws or reports failure.
			BusinessResult<List<Guid>> resultValue = new BusinessResult<List<Guid>>();
			resultValue.Value = new List<Guid>();

			try
			{
				BasicHttpBinding basicHttpBinding = new BasicHttpBinding();

				// Each call opens a fresh channel over a default basic HTTP binding to the fixed
				// export-service address.
				IRepositoryExportServiceV1 client = ChannelFactory<IRepositoryExportServiceV1>.CreateChannel(basicHttpBinding, new EndpointAddress(UriRepositoryExportService));

				resultValue.AddWarning(BusinessErrorKindsCommon.ExternalServiceCallWarning, "Consultation du Back Office Référentiels pour obtenir la liste des référentiels à mettre à jour");
				
				var brLoadLatestProfilesAvailables = client.LoadRepositoriesToUpdate(backOfficeContext, repositories);
				if (!brLoadLatestProfilesAvailables.IsSuccess)
				{
					// A failed remote result is copied in under the ExternalServiceCallError kind,
					// so the caller's IsSuccess becomes false and Value stays empty.
					resultValue.Merge(BusinessResultHelper.CreateFrom(brLoadLatestProfilesAvailables, BusinessErrorKindsCommon.ExternalServiceCallError));
				}
				else if (brLoadLatestProfilesAvailables.Value.IsNotNullOrEmpty())
				{
					resultValue.Value.AddRange(brLoadLatestProfilesAvailables.Value);
				}
				else
				{
					// A null or empty answer is not an error; it only adds an informational
					// warning and leaves Value empty.
					resultValue.AddWarning(BusinessErrorKindsCommon.ExternalServiceCallWarning, "Tous les référentiels sont à jour");
				}
			}
			catch (Exception exc)
			{
				// Any exception, such as an unreachable endpoint or a service fault, becomes an
				// error message here instead of propagating.
				resultValue.AddError(BusinessErrorKindsCommon.ExternalServiceCallError, exc.Message);
			}
			return resultValue;
		}

		/// <summary>
		/// Récupération des données d'un référentiel depuis le Back Office Référentiels et import dans la base de données
		/// </summary>
		/// <param name="backOfficeContext">Le contexte d'appel du Back Office</param>
		/// <param name="repositoryId">Identifiant du référentiel dont on souhaite charger les données</param>
		private BusinessResult UpdateRepository(ExternalContextV1 backOfficeContext, Guid repositoryId)
		{
			BusinessResult resultValue = new BusinessResult();
			try
			{
				BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
				IRepositoryExportServiceStreamingV1 client = ChannelFactory<IRepositoryExportServiceStreamingV1>.CreateChannel(basicHttpBinding, new EndpointAddress(UriRepositoryExportServiceStreaming));

				resultValue.AddWarning(BusinessErrorKindsCommon.ExternalServiceCallWarning, "Récupération des données du référentiel {0} depuis le Back Office Référentiels", repositoryId);

				//	Consultation du Back Office Référentiels pour obtenir les données du référentiel
				RepositoryExportParametersV1 repositoryExportParameters = new RepositoryExportParametersV1
				{
					ExternalContext = backOfficeContext,
					RepositoryId = repositoryId
				};

				// The response owns the downloaded stream and is disposed when this block ends, so
				// ImportStream must consume the stream entirely inside it.
				using (SimpleStreamResponseV2 brLoadLatestRepository = client.LoadLatestRepositoryVersionDeployed(repositoryExportParameters))
				{
					// Import des données métier dans la base de PIG
					resultValue.AddWarning(BusinessErrorKindsCommon.ExternalServiceCallWarning, "Import du référentiel {0} dans la base de données", repositoryId);

					ImportRepositoryServiceStreaming importRepositoryService = new ImportRepositoryServiceStreaming();			
					ImportRepositoryStreamParameter parameter = new ImportRepositoryStreamParameter();
					parameter.InStream = brLoadLatestRepository.Stream;
					var brImportRepository = importRepositoryService.ImportStream(parameter);
				
					// Only the import's BusinessResult is kept; the rest of the import response is
					// discarded.
					resultValue.Merge(brImportRepository.Br);
				}
			}
			catch (Exception exc)
			{
				resultValue.AddError(BusinessErrorKindsCommon.ExternalServiceCallError, exc.Message);
			}
			return resultValue;
		}

		public void UpdateAllRepositoriesTask(Guid taskId, Guid taskQueueId)
		{
			// Start and end trace lines carry the queue id so a run can be followed in the logs.
			Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Démarrage de la mise à jour des référentiels - {0}", taskQueueId), TraceLevel.Information);

			BusinessResult resultValue = new BusinessResult();

			try
			{
				// The session collects its messages into resultValue. Changes are committed only
				// through Complete, which is called solely when the whole run succeeded.
				using (PODataAccessSession session = new PODataAccessSession(resultValue))
				{
					// Création du rapport
					Progiciel.Data.Treatment.TreatmentReport treatmentReport = new Progiciel.Data.Treatment.TreatmentReport();
					treatmentReport.Id = Guid.NewGuid();

					treatmentReport.DomainId = ServiceContext.Current.DomainId;
					treatmentReport.TreatmentType = new Progiciel.Data.Treatment.TreatmentType();
					// The treatment type is identified by the numeric value of the
					// import-repositories task kind, narrowed to short.
					treatmentReport.TreatmentType.Id = (short)POTreatmentType.Task_ImportRepositories.GetNumericValue();
					treatmentReport.StartDate = System.DateTime.Now;

					// sauvegarde de l'id du rapport
					resultValue.Merge(POTaskDal.SaveTaskParameter(Progiciel.ServiceModel.ServiceContext.Current.DomainId, taskId, taskQueueId, treatmentReport.Id.ToString()));

					// If the parameter cannot be saved, the status is never changed and no report
					// is saved.
					if (resultValue.IsSuccess)
					{
						// passage de la moulinette en statut démarré
						resultValue.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Running));

						if (resultValue.IsSuccess)
						{
							string comment = String.Empty;
							BusinessResult brUpdateAllRepositories = UpdateAllRepositories();

							resultValue.Merge(brUpdateAllRepositories);

							if (resultValue.IsSuccess)
							{
								// Both branches embed every collected message, so a successful run
								// still lists the progress warnings from UpdateAllRepositories.
								comment = String.Format(CultureInfo.InvariantCulture, "Mise à jour des référentiels terminée avec succès : \r\n {0}", resultValue.GetAllViolationMessages());
							}
							else
							{
								comment = String.Format(CultureInfo.InvariantCulture, "Mise à jour des référentiels terminée en erreur : \r\n {0}", resultValue.GetAllViolationMessages());
							}

							// The report stores its comment as a character array, not a string.
							treatmentReport.Comment = comment.ToCharArray();
							Trace.WriteLine(comment, TraceLevel.Information);

							// passage de la moulinette en statut terminé
							TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, resultValue.IsSuccess ? QueueTaskStatus.Succeeded : QueueTaskStatus.Completed);
						}

						// Sauvegarde du rapport de traitement
						Progiciel.Treatment.TreatmentReportService treatmentReportService = new Progiciel.Treatment.TreatmentReportService();
						// The report is saved whenever the task parameter was saved, even if
						// switching to Running failed and no update ran.
						Progiciel.Treatment.TreatmentReportParameters treatmentReportParameters = new Progiciel.Treatment.TreatmentReportParameters();
						treatmentReportParameters.TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport> { treatmentReport };

						using (Lanlavik.ServiceModel.Streaming.StreamResponse response = treatmentReportService.Save(treatmentReportParameters))
						{
							// Traitement effectué
							resultValue.Merge(response.Br);
						}
					}
					Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Fin de la mise à jour des référentiels - {0}", taskQueueId), TraceLevel.Information);

					if (resultValue.IsSuccess)
					{
						session.Complete();
					}
				}
			}
			catch (Exception ex)
			{
				// On any exception the task is logged, marked Completed and rethrown, so the task
				// runner still sees the failure; the session is disposed without Complete.
				Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Erreur de la moulinette {0} ({1})", taskQueueId, ex.Message), TraceLevel.Error);
				TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Completed);
				throw;
			}
		}

		/// <summary>
		/// URL du service d'export
		/// </summary>
		private static readonly string UriRepositoryExportService = "http://repository-backoffice.example/BPExternalDeployment/Lanlavik.BackOfficePorc.Common.Exports.IRepositoryExportServiceV1.svc";

		/// <summary>
		/// URL du service d'export en streaming
		/// </summary>
		private static readonly string UriRepositoryExportServiceStreaming = "http://repository-backoffice.example/BPExternalStreamingDeployment/Lanlavik.BackOfficePorc.Common.Exports.IRepositoryExportServiceStreamingV1.svc";

		/// <summary>
		/// Code TEL qui identifie ce PIG : Code de l'agriculteur
		/// </summary>
		private static readonly int DomainId = 1351;

		/// <summary>
		/// Code du referentiel : vide car pas utilisé.
		/// </summary>
		private static readonly string DataSetLabel = String.Empty;

		/// <summary>
		/// Code unique du client ou du PIG
		/// </summary>
		private static readonly string ClientId = "LANLAVIK_PIG";
	}
}
