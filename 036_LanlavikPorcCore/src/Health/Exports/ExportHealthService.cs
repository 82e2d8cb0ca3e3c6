using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Repositories;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Task;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.Security;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Health.Exports
{
	#region Service implementation

	/// <summary>
	/// Implementation du service d'exports sanitaires
	/// </summary>
	public class ExportHealthService : ServiceBase, IExportHealthService
	{
		#region Implementation de l'interface IExportHealthService

		/// <summary>
		/// Charge les unites de production exportables
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur</param>
		/// <param name="userProfileId">Identifiant du profil utilisateur</param>
		/// <param name="farmGroupId">Identifiant du groupe d'élevage</param>
		/// <param name="farmId">Identifiant de l'élevage des unités de production</param>
		/// <param name="repositoryExportKey">Cle du référentiel à exporter</param>
		/// <returns>Liste des unites de production exportable</returns>
		/// [BR_HEALTH_EXPORT_PU.1]	
		public BusinessResult<List<ExportHealthProductionUnit>> LoadProductionUnits(Guid userId, Guid userProfileId, Guid? farmGroupId, Guid? farmId,
			RepositoryConceptEntityKey repositoryExportKey)
		{
			// Value starts as an empty list so the caller always gets a list, even on failure,
			// where it is cleared.
			var br = new BusinessResult<List<ExportHealthProductionUnit>> { Value = new List<ExportHealthProductionUnit>() };
			// Keyed by production unit id so the date lookups below can find each unit directly; a
			// unit id repeated in the loaded list would make Add throw.
			var productionUnits = new Dictionary<Guid, ExportHealthProductionUnit>();
			PortFolio portfolio = null;

			//Chargement des unites de production
			BusinessResult<List<ExportHealthProductionUnit>> brLoadedPU = ExportHealthDal.LoadProductionUnits(ServiceContext.Current.DomainId,
				farmGroupId, farmId);
			br.Merge(brLoadedPU);

			//Chargement du portefeuille
			if (br.IsSuccess)
			{
				PortFolioService service = new PortFolioService();
				BusinessResult<PortFolio> brPortFolio = service.LoadPortFolio(userId, userProfileId);
				br.Merge(brPortFolio);
				if (br.IsSuccess)
					portfolio = brPortFolio.Value;
			}

			if (br.IsSuccess)
			{
				//Filter des unites de production pour le portfolio
				foreach (ExportHealthProductionUnit pu in brLoadedPU.Value)
				{
					// Only units in the user's portfolio are kept; the portfolio is loaded only on
					// success, so it is set whenever this loop runs.
					if (portfolio.ProductionUnitIds.Contains(pu.Id))
					{
						productionUnits.Add(pu.Id, pu);
					}
				}

				if (!productionUnits.IsNullOrEmpty())
				{
					//Chargement des date des derniers traitements chez les reproducteurs
					BusinessResult<Dictionary<Guid, DateTime>> lastBreederHealthTreatmentDatesBr =
						BreederHealthTreatmentDal.GetLastDatesOfBreederHealthTreatment(ServiceContext.Current.DomainId,
						productionUnits.Keys.ToList());
					br.Merge(lastBreederHealthTreatmentDatesBr);
					if (br.IsSuccess)
					{
						foreach (Guid productionUnitId in lastBreederHealthTreatmentDatesBr.Value.Keys)
						{
							// Breeder dates are assigned first, so the piglet pass below only has
							// to keep the later of the two dates.
							productionUnits[productionUnitId].LastTreatmentDate = lastBreederHealthTreatmentDatesBr.Value[productionUnitId];
						}
					}
				}
			}

			if (br.IsSuccess && (!productionUnits.IsNullOrEmpty()))
			{
				//Chargement des date des derniers traitements par lot chez les porcelets
				BusinessResult<Dictionary<Guid, DateTime>> lastPigletHealthTreatmentDatesBr =
					PigletHealthTreatmentDal.GetLastDatesOfPigletHealthTreatment(ServiceContext.Current.DomainId,
					productionUnits.Keys.ToList());
				br.Merge(lastPigletHealthTreatmentDatesBr);
				if (br.IsSuccess)
				{
					foreach (Guid productionUnitId in lastPigletHealthTreatmentDatesBr.Value.Keys)
					{
						// A piglet date replaces the breeder date only when there is none yet or
						// the piglet date is later; for a breeder date of 3 March and a piglet
						// date of 10 March the unit keeps 10 March.
						if (!productionUnits[productionUnitId].LastTreatmentDate.HasValue || lastPigletHealthTreatmentDatesBr.Value[productionUnitId].IsGreaterThan(productionUnits[productionUnitId].LastTreatmentDate))
						{
							productionUnits[productionUnitId].LastTreatmentDate = lastPigletHealthTreatmentDatesBr.Value[productionUnitId];
						}
					}
				}
			}

			//Association des dates des derniers exports
			if (br.IsSuccess && (!productionUnits.IsNullOrEmpty()))
			{
				//Chargement des dates des derniers exports
				BusinessResult<Dictionary<Guid, ExportDataHistory>> lastExportDataBr = ExportDataDal.LoadLastExportDataHistory(ServiceContext.Current.DomainId,
					repositoryExportKey, productionUnits.Keys.ToList());
				br.Merge(lastExportDataBr);
				if (br.IsSuccess)
				{
					foreach (ExportHealthProductionUnit productionUnit in productionUnits.Values)
					{
						// Units never exported keep empty export dates rather than being removed.
						if (lastExportDataBr.Value.ContainsKey(productionUnit.Id))
						{
							productionUnit.LastExportDate = lastExportDataBr.Value[productionUnit.Id].LastExportDate;
							productionUnit.LastExportStartDate = lastExportDataBr.Value[productionUnit.Id].StartPeriodDate;
							productionUnit.LastExportEndDate = lastExportDataBr.Value[productionUnit.Id].EndPeriodDate;
						}
					}
				}
			}

			if (br.IsSuccess)
			{
				//On ne retourne que les PU avec des traitements
				br.Value = productionUnits.Values.Where(item => item.LastTreatmentDate.HasValue).ToList();
			}
			else
			{
				// On failure the partial list is cleared so no half-filled unit reaches the
				// caller.
				br.Value.Clear();
			}

			return br;
		}

		/// <summary>
		/// Tache d'exports sanitaires
		/// </summary>
		/// <param name="taskId">Identifiant de type de tache</param>
		/// <param name="taskQueueId">Identifiant de l'execution</param>
		public void ExportDataTask(Guid taskId, Guid taskQueueId)
		{
			Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Démarrage de la tâche d'export - {0}", taskQueueId));
			BusinessResult br = new BusinessResult();
			ExportHealthTaskParameter taskParameter = null;
			Stream exportStream = null;

			try
			{
				br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Running));

				//Chargement des paramètres de la tàche
				if (br.IsSuccess)
				{
					var brParameter = POTaskDal.LoadTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId);
					br.Merge(brParameter);
					if (br.IsSuccess)
					{
						// The parameters are stored serialized with the queued task and read back
						// here by type; the as cast yields null if the stored content is of
						// another type.
						taskParameter = SerializerHelper.Deserialize(typeof(ExportHealthTaskParameter), brParameter.Value) as ExportHealthTaskParameter;
					}
				}

				//Création de l'export
				if (br.IsSuccess)
				{
					// The same export used by the streaming service runs here, so a queued export
					// and a download produce the same content.
					var brExport = ExportData(taskParameter.ProductionUnitIds, taskParameter.FarmGroupId, taskParameter.FarmId, taskParameter.RepositoryId,
						taskParameter.StartTreatmentDate, taskParameter.EndTreatmentDate, taskParameter.TreatmentReportId);
					br.Merge(brExport);
					if (br.IsSuccess)
						exportStream = brExport.Value;
				}

				//Sauvegarde des résultats en deuxième lieu car leur sauvegarde est transactionnelle
				if (br.IsSuccess)
				{
					string stringToStore = string.Empty;
					using (StreamReader sr = new StreamReader(exportStream, Encoding.UTF8))
					{
						// The reader was created over the stream without rewinding it, so the
						// position is reset here, before ReadToEnd, to read the whole export
						// rather than whatever remains after the writer's last position.
						exportStream.Seek(0, SeekOrigin.Begin);
						stringToStore = sr.ReadToEnd();
					}
					// The export text is stored as base64 of its gzip bytes because the
					// default-value store keeps strings; a reader of "FormatData" must decode
					// base64 and then decompress to get the UTF-8 text back.
					var compressedData = Convert.ToBase64String(GZipStream.CompressString(stringToStore));
					// Results are saved only after the export succeeded because this save is
					// transactional; on failure the "Error" entry is written instead, so a queue
					// task always ends with exactly one of the two keys.
					br.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, null, DefaultValueConceptKind.QueueTask,
						taskQueueId.ToString(), new Dictionary<string, string>
						{
							{"FormatData", compressedData}
						}));
				}
				else
				{
					br.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, null, DefaultValueConceptKind.QueueTask,
						taskQueueId.ToString(), new Dictionary<string, string>
						{
							{"Error", br.GetAllViolationMessages()}
						}));
				}

				//Si tout est ok on supprime les paramètres de la tache
				if (br.IsSuccess)
				{
					// Task parameters are deleted only when every earlier step succeeded, so a
					// failed run keeps its parameters for inspection or retry.
					br.Merge(POTaskDal.DeleteTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId));
				}

				// The final status is set without merging its result, so a failure to update the
				// status does not turn a successful export into a failure.
				TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, br.IsSuccess ? QueueTaskStatus.Succeeded : QueueTaskStatus.Completed);
				Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Fin de la tâche d'export - {0}", taskQueueId));
			}
			catch (Exception exception)
			{
				Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur de la tâche d'export {0} ({1})", taskQueueId, exception.Message),
					TraceLevel.Error);
				// Any exception marks the queue task as failed before rethrowing, so the task
				// never stays in progress; the finally block still disposes the export stream.
				TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Completed);
				throw;
			}
			finally
			{
				if (exportStream != null)
					exportStream.Dispose();
			}
		}

		/// <summary>
		/// Export des données sanitaires
		/// </summary>
		/// <param name="productionUnitIds">Ids des unités de production</param>
		/// <param name="farmGroupId">Id du groupe d'élevage</param>
		/// <param name="farmId">Id de l'élevage</param>
		/// <param name="repositoryExportKey">Clef du référentiel</param>
		/// <param name="startTreatmentDate">Date de début</param>
		/// <param name="endTreatmentDate">Date de fin</param>
		/// <param name="treatmentReportId">Id de l'historique</param>
		/// <returns>Result et stream du fichier</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Cadre de saisie : Données", "IN1101:BR is not merged.", Justification = "<Pending>", MessageId = "brRepositoryAdministrationRoutes")]
        internal static BusinessResult<Stream> ExportData(List<Guid> productionUnitIds, Guid? farmGroupId, Guid? farmId,
			RepositoryConceptEntityKey repositoryExportKey, DateTime? startTreatmentDate, DateTime? endTreatmentDate, Guid treatmentReportId)
		{
			BusinessResult<Stream> br = new BusinessResult<Stream>();
			ExportHealthData data = null;
			Dictionary<Guid, string> repositoryLinks = new Dictionary<Guid, string>();
			Dictionary<string, string> repositoryAdministrationRoutes = new Dictionary<string, string>();
			Dictionary<string, string> repositoryTherapeuticClasses = new Dictionary<string, string>();
			Dictionary<ExportHealthUnitFactor, string> repositoryHealthUnits = new Dictionary<ExportHealthUnitFactor, string>();
			RepositoryExportData exportData = null;
			IExportHealthImplementation implementation = null;

			// Everything below runs in one data session that is completed only when br is still
			// successful, so any failing step leaves the session uncompleted.
			using (PODataAccessSession session = new PODataAccessSession(br))
			{
				#region Historique des exports sanitaires
				//Decalaration de l'historique
				TreatmentReport treatmentReport = new TreatmentReport();
				treatmentReport.Id = treatmentReportId;
				treatmentReport.DomainId = ServiceContext.Current.DomainId;
				treatmentReport.TreatmentType = new TreatmentType();
				// The report is typed as a health export so the comments completed for it at the
				// end of this method are filed under that treatment type.
				treatmentReport.TreatmentType.Id = (short)POTreatmentType.ExportHealth.GetNumericValue();
				#endregion

				//Chargement du format d'export
				BusinessResult<RepositoryExportData> brLoadRepositoryExport = ExportDataDal.LoadRepositoryExport(repositoryExportKey,
					ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
				br.Merge(brLoadRepositoryExport);
				if (br.IsSuccess)
				{
					exportData = brLoadRepositoryExport.Value;
					// The writer class is named by the repository export format, so each
					// repository can supply its own implementation without changes here.
					Type type = Type.GetType(exportData.ImplementationClassName);
					if (type != null)
					{
						implementation = Activator.CreateInstance(type) as IExportHealthImplementation;
					}
					else
					{
						// A missing implementation type throws instead of adding a violation, so
						// the caller's catch, not br, reports it.
						throw new TypeAccessException(string.Format(CultureInfo.InvariantCulture, "Cannot find {0} type", exportData.ImplementationClassName));
					}
				}

				//Chargement des données
				if (br.IsSuccess)
				{
					BusinessResult<ExportHealthData> brLoadData = LoadData(ServiceContext.Current.DomainId, productionUnitIds,
						implementation, startTreatmentDate, endTreatmentDate);
					br.Merge(brLoadData);
					if (br.IsSuccess)
					{
						data = brLoadData.Value;
					}
				}

				//Liens d'un repository sur un autre
				if (br.IsSuccess)
				{
					BusinessResult<Dictionary<Guid, string>> brLoadRepositoryLinks = LoadRepositoryLinks(farmGroupId, farmId,
						exportData.RepositoryEditorId, data);
					br.Merge(brLoadRepositoryLinks);
					if (br.IsSuccess)
					{
						repositoryLinks = brLoadRepositoryLinks.Value;
					}
				}

				//Liens sur les administrations routes
				if (br.IsSuccess)
				{
					BusinessResult<Dictionary<string, string>> brLoadRepositoryAdministrationRoutes =
						ExportHealthDal.LoadRepositoryAdministrationRoutes(ServiceContext.Current.DomainId, exportData.RepositoryEditorId, data);
					br.Merge(brLoadRepositoryAdministrationRoutes);
					if (br.IsSuccess)
					{
						repositoryAdministrationRoutes = brLoadRepositoryAdministrationRoutes.Value;
					}
				}

				//Liens sur les classes thérapeutiques
				if (br.IsSuccess)
				{
					BusinessResult<Dictionary<string, string>> brLoadRepositoryTherapeuticClasses =
						ExportHealthDal.LoadRepositoryTherapeuticClasses(ServiceContext.Current.DomainId, exportData.RepositoryEditorId, data);
					br.Merge(brLoadRepositoryTherapeuticClasses);
					if (br.IsSuccess)
					{
						repositoryTherapeuticClasses = brLoadRepositoryTherapeuticClasses.Value;
					}
				}

				//Liens sur les unités sanitaires
				if (br.IsSuccess)
				{
					BusinessResult<Dictionary<ExportHealthUnitFactor, string>> brLoadRepositoryHealthUnits =
						ExportHealthDal.LoadRepositoryHealthUnits(ServiceContext.Current.DomainId, exportData.RepositoryEditorId, data);
					br.Merge(brLoadRepositoryHealthUnits);
					if (br.IsSuccess)
					{
						repositoryHealthUnits = brLoadRepositoryHealthUnits.Value;
					}
				}

				//Vérification des données post merge
                if (br.IsSuccess)
                {
                    // Links must be loaded before this step because the check replaces internal
                    // ids with repository codes and then validates the replaced data.
                    br.Merge(CheckData(data, implementation, repositoryLinks, repositoryAdministrationRoutes,
                        repositoryTherapeuticClasses, repositoryHealthUnits, treatmentReport));
                }

				//Formatage des donnees
				if (br.IsSuccess)
				{
					BusinessResult<Stream> brFormat = FormatData(data, implementation);
					br.Merge(brFormat);
					if (br.IsSuccess)
						br.Value = brFormat.Value;
				}

				//Generation du report
				TreatmentReportService trs = new TreatmentReportService();
				TreatmentReportParameters trp = new TreatmentReportParameters();
				trp.TreatmentReports = new List<TreatmentReport> { treatmentReport };
				using (StreamResponse data_response = trs.CompleteComments(trp))
				{
					br.Merge(data_response.Br);
				}

				if (br.IsSuccess)
					session.Complete();
			}

			return br;
		}

		/// <summary>
		/// Charge les donnees du client
		/// </summary>
		/// <param name="domainId">Id du domain</param>
		/// <param name="productionUnits">Liste des unités de production à exporter</param>
		/// <param name="implementation">Implementation à utiliser</param>
		/// <param name="startTreatmentDate">Date de début de trt</param>
		/// <param name="endTreatmentDate">Date de fin de trt</param>
		/// <returns>Resultat du chargement</returns>
		private static BusinessResult<ExportHealthData> LoadData(int domainId, List<Guid> productionUnits, IExportHealthImplementation implementation,
			DateTime? startTreatmentDate, DateTime? endTreatmentDate)
		{

			ExportHealthLoadParameter parameter = implementation.GetLoadParameter();
			// The implementation supplies its own load parameter, and only the units and the
			// treatment period are set here, so format-specific load options stay with the
			// implementation.
			parameter.ProductionUnits = productionUnits;
			parameter.StartTreatmentDate = startTreatmentDate;
			parameter.EndTreatmentDate = endTreatmentDate;

			BusinessResult<ExportHealthData> br = ExportHealthDal.LoadData(domainId, parameter);
			if (br.IsSuccess)
				br.Value.ApplicationVersion = new Version(Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.Version);

			return br;
		}

		/// <summary>
		/// Verifie les données chargées
		/// </summary>
		/// <param name="data">Données chargées</param>
		/// <param name="implementation">Implémentation à utiliser</param>
		/// <param name="repositoryLinks">Liens du repository chargés</param>
		/// <param name="repositoryAdministrationRoutes">Liens des administrations routes du repository chargés</param>
		/// <param name="repositoryHealthUnits">Liens des unités sanitaires du repository chargés</param>
		/// <param name="repositoryTherapeuticClasses">Liens des classes thrapeutiques du repository chargés</param>
		/// <param name="treatmentReport">Historique des traitements en cours</param>
		/// <returns>Resultat de la verification des données</returns>
        private static BusinessResult CheckData(ExportHealthData data, IExportHealthImplementation implementation,
								  Dictionary<Guid, string> repositoryLinks, Dictionary<string, string> repositoryAdministrationRoutes,
								  Dictionary<string, string> repositoryTherapeuticClasses, Dictionary<ExportHealthUnitFactor, string> repositoryHealthUnits,
								  TreatmentReport treatmentReport) 
		{
            BusinessResult br = new BusinessResult();

			//Remplacement des liens du référentiel sur les données de la bonne clé
			ReplaceRepositoryLinks(data, repositoryLinks, repositoryAdministrationRoutes, repositoryTherapeuticClasses, repositoryHealthUnits);

			//Vérifications des données post-merge
			br.Merge(implementation.CheckData(data, treatmentReport));

			return br;
		}

		/// <summary>
		/// Remplace les liens du référentiel sur les données de la bonne clé
		/// </summary>
		/// <param name="data">Données sur lesquelles sont fait les remplacements</param>
		/// <param name="repositoryLinks">Liens du repository chargés</param>
		/// <param name="repositoryAdministrationRoutes">Liens des administrations routes du repository chargés</param>
		/// <param name="repositoryTherapeuticClasses">Liens des classes thrapeutiques du repository chargés</param>
		/// <param name="repositoryHealthUnits">Liens des unités sanitaires du repository chargés</param>
		private static void ReplaceRepositoryLinks(ExportHealthData data, Dictionary<Guid, string> repositoryLinks,
			Dictionary<string, string> repositoryAdministrationRoutes, Dictionary<string, string> repositoryTherapeuticClasses,
			Dictionary<ExportHealthUnitFactor, string> repositoryHealthUnits)
		{
			//Sur les treatments
			//Sow
			foreach (ExportHealthBreederTreatment pt in data.SowHealthTreatments.Values)
			{
				if (repositoryLinks.ContainsKey(pt.VeterinaryProductId))
				{
					pt.RepositoryVeterinaryProductCode = repositoryLinks[pt.VeterinaryProductId];
				}

				if (pt.HealthReasonId.HasValue)
				{
					if (repositoryLinks.ContainsKey(pt.HealthReasonId.Value))
					{
						pt.RepositoryHealthReasonCode = repositoryLinks[pt.HealthReasonId.Value];
					}
				}

				if (repositoryAdministrationRoutes.ContainsKey(pt.AdministrationRouteId))
				{
					pt.RepositoryAdministrationRouteCode = repositoryAdministrationRoutes[pt.AdministrationRouteId];
				}

				// Every treated product is expected to be present in VeterinaryProducts; a missing
				// one makes the indexer throw.
				string therapeuticClassId = data.VeterinaryProducts[pt.VeterinaryProductId].TherapeuticClassId;
				if ((therapeuticClassId != null) && (repositoryTherapeuticClasses.ContainsKey(therapeuticClassId)))
				{
					pt.RepositoryTherapeuticClassCode = repositoryTherapeuticClasses[therapeuticClassId];
				}

				// Health units are matched on the pair of health unit and unit factor, so the same
				// unit with another factor can map to a different repository code.
				ExportHealthUnitFactor healthUnitFactor = new ExportHealthUnitFactor { HealthUnitId = pt.HealthUnitId, UnitFactorId = pt.UnitFactorId };
				if (repositoryHealthUnits.ContainsKey(healthUnitFactor))
				{
					pt.RepositoryHealthUnitFactorCode = repositoryHealthUnits[healthUnitFactor];
				}
			}

			//Boar
			foreach (ExportHealthBreederTreatment pt in data.BoarHealthTreatments.Values)
			{
				if (repositoryLinks.ContainsKey(pt.VeterinaryProductId))
				{
					pt.RepositoryVeterinaryProductCode = repositoryLinks[pt.VeterinaryProductId];
				}

				if (pt.HealthReasonId.HasValue)
				{
					if (repositoryLinks.ContainsKey(pt.HealthReasonId.Value))
					{
						pt.RepositoryHealthReasonCode = repositoryLinks[pt.HealthReasonId.Value];
					}
				}

				if (repositoryAdministrationRoutes.ContainsKey(pt.AdministrationRouteId))
				{
					pt.RepositoryAdministrationRouteCode = repositoryAdministrationRoutes[pt.AdministrationRouteId];
				}

				string therapeuticClassId = data.VeterinaryProducts[pt.VeterinaryProductId].TherapeuticClassId;
				if ((therapeuticClassId != null) && (repositoryTherapeuticClasses.ContainsKey(therapeuticClassId)))
				{
					pt.RepositoryTherapeuticClassCode = repositoryTherapeuticClasses[therapeuticClassId];
				}

				ExportHealthUnitFactor healthUnitFactor = new ExportHealthUnitFactor { HealthUnitId = pt.HealthUnitId, UnitFactorId = pt.UnitFactorId };
				if (repositoryHealthUnits.ContainsKey(healthUnitFactor))
				{
					pt.RepositoryHealthUnitFactorCode = repositoryHealthUnits[healthUnitFactor];
				}
			}

			//Piglet
			foreach (ExportHealthPigletTreatment pt in data.PigletHealthTreatments.Values)
			{
				if (repositoryLinks.ContainsKey(pt.VeterinaryProductId))
				{
					pt.RepositoryVeterinaryProductCode = repositoryLinks[pt.VeterinaryProductId];
				}

				if (pt.HealthReasonId.HasValue)
				{
					if (repositoryLinks.ContainsKey(pt.HealthReasonId.Value))
					{
						pt.RepositoryHealthReasonCode = repositoryLinks[pt.HealthReasonId.Value];
					}
				}

				if (repositoryAdministrationRoutes.ContainsKey(pt.AdministrationRouteId))
				{
					pt.RepositoryAdministrationRouteCode = repositoryAdministrationRoutes[pt.AdministrationRouteId];
				}

				string therapeuticClassId = data.VeterinaryProducts[pt.VeterinaryProductId].TherapeuticClassId;
				if ((therapeuticClassId != null) && (repositoryTherapeuticClasses.ContainsKey(therapeuticClassId)))
				{
					pt.RepositoryTherapeuticClassCode = repositoryTherapeuticClasses[therapeuticClassId];
				}

				ExportHealthUnitFactor healthUnitFactor = new ExportHealthUnitFactor { HealthUnitId = pt.HealthUnitId, UnitFactorId = pt.UnitFactorId };
				if (repositoryHealthUnits.ContainsKey(healthUnitFactor))
				{
					pt.RepositoryHealthUnitFactorCode = repositoryHealthUnits[healthUnitFactor];
				}
			}
		}

		/// <summary>
		/// Formatage des donnees
		/// </summary>
		/// <param name="data">Données à exporter</param>
		/// <param name="implementation">Implémentation à utiliser</param>
		/// <returns>Resultat du formatage</returns>
		private static BusinessResult<Stream> FormatData(ExportHealthData data, IExportHealthImplementation implementation)
		{
			BusinessResult<Stream> br = new BusinessResult<Stream>();
			// The writer builds the file stream; no violation is added here, so a writer failure
			// surfaces as an exception.
			br.Value = implementation.Writer.FormatData(data);
			return br;
		}

		/// <summary>
		/// Chargement des correspondances entre les clefs du référentiel exporté et les clefs de l'éditeur du référentiel
		/// </summary>
		/// <param name="farmGroupId">Id du groupe d'élevage</param>
		/// <param name="farmId">Id de l'élevage</param>
		/// <param name="repositoryEditorId">Id de l'éditeur du référentiel</param>
		/// <param name="data">Données chargées</param>
		/// <returns>Resultat du chargement</returns>
		private static BusinessResult<Dictionary<Guid, string>> LoadRepositoryLinks(Guid? farmGroupId, Guid? farmId, int repositoryEditorId, ExportHealthData data)
		{
			BusinessResult<Dictionary<Guid, string>> br = new BusinessResult<Dictionary<Guid, string>> { Value = new Dictionary<Guid, string>() };

			//Correspondances pour les produits vétérinaires
			VeterinaryProductService vps = new VeterinaryProductService();
			BusinessResult<Dictionary<Guid, string>> brVps = vps.LoadVeterinayProductRepositoryLinks(repositoryEditorId, farmGroupId, farmId,
				data.VeterinaryProducts.Keys);
			br.Merge(brVps);
			if (br.IsSuccess)
			{
				foreach (Guid key in brVps.Value.Keys)
				{
					// Product and health reason links share one dictionary keyed by Guid, so a
					// Guid present in both sets makes Add throw.
					br.Value.Add(key, brVps.Value[key]);
				}
			}

			//Correspondances pour les motifs sanitaires
			if (br.IsSuccess)
			{
				HealthReasonService hrs = new HealthReasonService();
				BusinessResult<Dictionary<Guid, string>> brHrs = hrs.LoadHealthReasonRepositoryLinks(repositoryEditorId, farmGroupId, farmId,
					data.HealthReasons.Keys);
				br.Merge(brHrs);
				if (br.IsSuccess)
				{
					foreach (Guid key in brHrs.Value.Keys)
					{
						br.Value.Add(key, brHrs.Value[key]);
					}
				}
			}

			return br;
		}
		#endregion

		#region Implementation de l'interface IExportHealthService

		/// <summary>
		/// Vérifie la présence d'un export dans une période données
		/// </summary>
		/// <param name="productionUnitIds">Unités de production à vérifier</param>
		/// <param name="startPeriodDate">Date de début de période</param>
		/// <param name="endPeriodDate">Date de fin de période</param>
		/// <returns>Unités de production présentes dans la période</returns>
		public BusinessResult<List<Guid>> ExistHealthTreatmentInPeriod(List<Guid> productionUnitIds, DateTime startPeriodDate, DateTime endPeriodDate)
		{
			return ExportHealthDal.ExistHealthTreatmentInPeriod(ServiceContext.Current.DomainId, productionUnitIds, startPeriodDate, endPeriodDate);
		}

		#endregion
	}

	#endregion

	#region Service streaming

	/// <summary>
	/// Implementation du service streaming permettant l'export sanitaire
	/// </summary>
	public class ExportHealthServiceStreaming : ServiceBase, IExportHealthServiceStreaming
	{
		#region Fields

		/// <summary>
		/// Flux de données
		/// </summary>
		private Stream _stream;

		#endregion

		#region Methods public

		/// <summary>
		/// Permet de récupérer le stream des données à exporter
		/// </summary> 
		/// <param name="parameter">parametre </param> 
		/// <returns>reponse</returns>
		/// [BR_HEALTH_EXPORT.01]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type ExportDataLoadResponse ne peut être libérée car elle est renvoyée en retour de la méthode")]
		public ExportDataLoadResponse LoadData(ExportHealthLoadStreamingParameter parameter)
		{
			if (parameter == null)
				throw new ArgumentNullException("parameter");

			//Ajout d'un handler pour fermer le stream lors de la fin d'utilisation du service
			OperationContext.Current.OperationCompleted += new EventHandler(Current_OperationCompleted);

			ExportDataLoadResponse result = new ExportDataLoadResponse();
			result.Br = new BusinessResult();

			//Export des données
			BusinessResult<Stream> brExport = ExportHealthService.ExportData(parameter.ProductionUnitIds, parameter.FarmGroupId,
				parameter.FarmId, parameter.RepositoryExportKey, parameter.StartTreatmentDate, parameter.EndTreatmentDate, parameter.TreatmentReportId);
			result.Br.Merge(brExport);
			if (result.Br.IsSuccess)
			{
				result.Stream = brExport.Value;
				// Kept in a field so the completion handler can close the same stream that was
				// returned.
				_stream = brExport.Value;
				// Rewound because the writer leaves the position at the end, and the client would
				// otherwise receive nothing.
				result.Stream.Seek(0, SeekOrigin.Begin);
			}

			return result;
		}

		/// <summary>
		/// Evenement de fin de demande de service
		/// </summary>
		/// <param name="sender">objet à l'origine de l'événement</param>
		/// <param name="e">Informations d'événement</param>
		private void Current_OperationCompleted(object sender, EventArgs e)
		{
			//Fermeture d'instance d'export
			if (_stream != null)
			{
				// The field is cleared after closing so a second completion event does nothing.
				_stream.Close();
				_stream = null;

				//On retire l'evenement
				OperationContext.Current.OperationCompleted -= new EventHandler(Current_OperationCompleted);
			}
		}
		#endregion
	}

	#endregion
}
