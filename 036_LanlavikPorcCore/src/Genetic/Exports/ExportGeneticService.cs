/*
 * Exports genetic data for a set of deliveries, either as a queued task or when called directly
 * through ExportData. ExportDataTask reads the stored task parameter and calls ExportData. It
 * stores the produced document gzip-compressed and Base64-encoded under the queue id, then clears
 * the parameter and sets the queue status. ExportData loads the export repository description and
 * creates the implementation type it names by reflection. It then loads the data through LoadData,
 * fetches breed repository codes and rewrites breed codes in CheckData before the implementation
 * validates them. Finally the implementation's writer formats the data. Each step runs only while
 * the accumulated BusinessResult is still a success.
 */
namespace Lanlavik.Porc.Core.Genetic.Exports
{
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Data.Task;
    using Lanlavik.Diagnostics;
    using Lanlavik.IO;
    using Lanlavik.Porc;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Common.Tasks;
    using Lanlavik.Porc.Core;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Common.ExportDatas;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Porc.Core.Common.TreatmentReports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel.Data;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Task;
    using Lanlavik.Progiciel.Treatment;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Configuration;
    using Lanlavik.ServiceModel.Streaming;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Service d'export des données génétiques.
    /// </summary>
    public class ExportGeneticService : ServiceBase, IExportGeneticService
    {
        /// <summary>
        /// Lance l'export de génétique.
        /// </summary>
        /// <param name="taskId">Identifiant de la tâche.</param>
        /// <param name="taskQueueId">Identifiant de l'exécution de la tâche.</param>
        public void ExportDataTask(Guid taskId, Guid taskQueueId)
        {
            // Start and end traces carry the queue execution id, so every trace line of one run
            // can be matched together.
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Démarrage de la tâche d'export - {0}", taskQueueId), TraceLevel.Info);
            // Collects the outcome of every step. Each later block runs only while br.IsSuccess
            // holds, so the first failure skips every step after it.
            BusinessResult br = new BusinessResult();
            ExportGeneticTaskParameter parameter = null;
            // Declared outside the try so the finally block can dispose the produced stream,
            // whether the run succeeds, fails or throws.
            Stream data = null;
            try
            {
                // On met la file de tâches à jour
                br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Running));
                // If the queue could not be marked Running, nothing is loaded or exported, and the
                // run ends with the Completed status.
                if (br.IsSuccess)
                {
                    // The task parameter is stored serialized, keyed by domain, task and queue
                    // execution, and is read back here as a string.
                    BusinessResult<string> resultSerialized = POTaskDal.LoadTaskParameter(
                        ServiceContext.Current.DomainId,
                        taskId,
                        taskQueueId);
                    br.Merge(resultSerialized);
                    if (br.IsSuccess)
                    {
                       parameter = SerializerHelper.Deserialize(
                           typeof(ExportGeneticTaskParameter),
                           resultSerialized.Value) as ExportGeneticTaskParameter;
                    }
                }

                if (br.IsSuccess)
                {
                    // The stream returned by ExportData now belongs to this method and is disposed
                    // in the finally block.
                    BusinessResult<Stream> result = ExportData(parameter.SpecificationId, parameter.FarmGroupId, parameter.FarmId, parameter.DeliveryIds, parameter.RepositoryId, parameter.TreatmentReportId);
                    br.Merge(result);
                    if (br.IsSuccess)
                    {
                        data = result.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    // Stays empty only until ReadToEnd runs. The whole formatted document is held
                    // in memory as one string before compression.
                    string resultBrutDatas = string.Empty;
                    // Disposing the StreamReader also disposes the underlying stream, so data
                    // cannot be read again after this block.
                    using (StreamReader sr = new StreamReader(data, Encoding.UTF8))
                    {
                        // The writer can leave the position at the end of what it wrote. Without
                        // rewinding, ReadToEnd would return an empty string. The stream must
                        // therefore be seekable.
                        data.Seek(0, SeekOrigin.Begin);
                        resultBrutDatas = sr.ReadToEnd();
                    }

                    // On compresse le document
                    string compressedResult = System.Convert.ToBase64String(GZipStream.CompressString(resultBrutDatas));

                    // Saves the compressed document as a Task default value named "FormatData",
                    // keyed by the queue execution id as a string. A consumer can then fetch the
                    // result from that id alone.
                    br.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, null, DefaultValueConceptKind.Task, taskQueueId.ToString(),
                        new Dictionary<string, string>() { { "FormatData", compressedResult } }));
                }

                if (br.IsSuccess)
                {
                    // The stored parameter is deleted only after a fully successful run, so a
                    // failed run keeps its parameter.
                    br.Merge(POTaskDal.DeleteTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId));
                }
                // Success maps to Succeeded and any business failure to Completed. The result of
                // this status update is not merged into br.
                TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, br.IsSuccess ? QueueTaskStatus.Succeeded : QueueTaskStatus.Completed);

                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Fin de la tâche d'export - {0}", taskQueueId), TraceLevel.Info);
            }
            catch (Exception e)
            {
                // An exception also ends the run as Completed. The rethrow keeps the original
                // stack, and the finally block still disposes the stream.
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur de la tâche d'export {0} ({1})", taskQueueId, e.Message), TraceLevel.Error);
                TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Completed);
                throw;
            }
            finally
            {
                // data is still null when the export failed or threw before a stream was obtained.
                if (data != null)
                {
                    data.Dispose();
                }
            }
        }

        /// <summary>
        /// Effectue l'export de donnée de génétique au format défini par les paramètres.
        /// </summary>
        /// <param name="specificationId">identifiant de la specification d'import/export</param>
        /// <param name="farmGroupId">identifiant du groupe de site</param>
        /// <param name="farmId">identifiant du site</param>
        /// <param name="deliveryIds">liste des identifiants des livraisons à exporter</param>
        /// <param name="repositoryExportKey">identifiant du format d'export</param>
        /// <param name="treatmentReportId">identifiant du traitement</param>
        /// <returns>résultat de l'opération</returns>
        internal static BusinessResult<Stream> ExportData(int specificationId, Guid? farmGroupId, Guid? farmId, List<Guid> deliveryIds, RepositoryConceptEntityKey repositoryExportKey, Guid treatmentReportId)
        {
            // A null list is rejected at once rather than failing later inside the data access
            // calls.
            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            BusinessResult<Stream> result = new BusinessResult<Stream>();

            ExportGeneticData data = null;
            // Starts empty and is replaced by the loaded links only when that load succeeds.
            Dictionary<Guid, string> repositoryLinks = new Dictionary<Guid, string>();

            RepositoryExportData repository = null;
            IExportGeneticImplementation implementation = null;

            // All loads, checks and formatting share this session. It is completed only when every
            // step, including the treatment report completion, succeeded.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // On doit compléter les états d'avancement à la fin du process
                TreatmentReport treatmentReport = new TreatmentReport();
                // The report is built in memory from the caller's id, the current domain and the
                // ExportData treatment type. The implementation's CheckData writes into it, and
                // CompleteComments closes it at the end.
                treatmentReport.Id = treatmentReportId;
                treatmentReport.DomainId = ServiceContext.Current.DomainId;
                treatmentReport.TreatmentType = new TreatmentType();
                treatmentReport.TreatmentType.Id = (short)POTreatmentType.ExportData.GetNumericValue();

                // The repository description is localized with the current two-letter language
                // code and country. It supplies the implementation class name and the repository
                // editor id used for breed links.
                BusinessResult<RepositoryExportData> resultRepository = ExportDataDal.LoadRepositoryExport(repositoryExportKey, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
                result.Merge(resultRepository);
                if (result.IsSuccess)
                {
                    repository = resultRepository.Value;

                    // Type.GetType finds a type by name alone only in the calling assembly or the
                    // core library; any other type needs an assembly-qualified name in
                    // ImplementationClassName.
                    Type implementationType = Type.GetType(repository.ImplementationClassName);
                    if (implementationType != null)
                    {
                        // On essaie d'instancier l'implémentation
                        implementation = Activator.CreateInstance(implementationType) as IExportGeneticImplementation;
                    }
                    else
                    {
                        // This exception leaves the using block directly. The session is disposed
                        // without Complete, and CompleteComments is not called for the report.
                        throw new TypeAccessException(string.Format(CultureInfo.InvariantCulture, "Cannot find {0} type", repository.ImplementationClassName));
                    }
                }

                if (result.IsSuccess)
                {
                    // The implementation decides which settings to load, and this call supplies
                    // the delivery ids.
                    BusinessResult<ExportGeneticData> resultData = LoadData(
                        ServiceContext.Current.DomainId,
                        deliveryIds,
                        implementation);
                    result.Merge(resultData);
                    if (result.IsSuccess)
                    {
                        data = resultData.Value;
                        // The installed licence country is stored upper-cased on the data, so the
                        // implementation and writer can read it alongside the exported records.
                        data.LicenceCountry = ServiceContext.Current.InstalledLicence.Country.ToUpper();
                    }
                }

                if (result.IsSuccess)
                {
                    // On charge les images équivalentes des races dans la référentiel protocolé
                    BusinessResult<Dictionary<Guid, string>> resultRepositoryLink = LoadRepositoryLinks(farmGroupId, farmId, repository.RepositoryEditorId, data);
                    result.Merge(resultRepositoryLink);
                    if (result.IsSuccess)
                    {
                        repositoryLinks = resultRepositoryLink.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    // CheckData first rewrites breed codes from repositoryLinks, so the
                    // implementation's validation sees the repository codes.
                    result.Merge(CheckData(data, implementation, repositoryLinks, treatmentReport));
                }

                if (result.IsSuccess)
                {
                    // Formatting runs only after validation passed. The resulting stream becomes
                    // the method's value.
                    BusinessResult<Stream> resultStream = FormatData(data, implementation);
                    result.Merge(resultStream);

                    if (result.IsSuccess)
                    {
                        result.Value = resultStream.Value;
                    }
                }

                // on retire le verrou des états d'avancement
                TreatmentReportService treatmentReportService = new TreatmentReportService();
                TreatmentReportParameters reportParameters = new TreatmentReportParameters();
                reportParameters.TreatmentReports = new List<TreatmentReport> { treatmentReport };

                using (StreamResponse treatmentResponse = treatmentReportService.CompleteComments(reportParameters))
                {
                    // A failure while completing the report is merged too. It then prevents
                    // session.Complete even if the export itself succeeded.
                    result.Merge(treatmentResponse.Br);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // On success the caller owns the returned stream and must dispose it.
            return result;
        }

        #region Chargements des données


        /// <summary>
        /// Charge les données à exporter.
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="deliveryIds">liste des identifiants des livraisons à exporter</param>
        /// <param name="implementation">implémentation pour déterminer les périodes/paramétrages à charger</param>
        /// <returns>Objet à exporter.</returns>
        public static BusinessResult<ExportGeneticData> LoadData(int domainId, List<Guid> deliveryIds, IExportGeneticImplementation implementation)
        {
            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            if (implementation == null)
            {
                throw new ArgumentNullException("implementation");
            }

            // The implementation supplies a load parameter describing what to load. Only its
            // delivery ids are overwritten here with the caller's list.
            ExportGeneticLoadParameter parameter = implementation.GetLoadParameter();
            parameter.DeliveryIds = deliveryIds;

            BusinessResult<ExportGeneticData> javaResult = LoadData(domainId, parameter);
            if (javaResult.IsSuccess)
            {
                // Récupère la version de l'application pour éventuellement faire un choix sur l'export à réaliser
                javaResult.Value.ApplicationVersion = new Version(ConfigDeployment.ApplicationInformations.Version);
            }

            return javaResult;
        }

        /// <summary>
        /// Charge les données à exporter.
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="parameter">Paramètre de chargement.</param>
        /// <returns>Objet à exporter.</returns>
        private static BusinessResult<ExportGeneticData> LoadData(int domainId, ExportGeneticLoadParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            BusinessResult<ExportGeneticData> result = new BusinessResult<ExportGeneticData>();
            // Value is created before any load, so each block can assign its part even when an
            // earlier block failed.
            result.Value = new ExportGeneticData();

            // The hash sets remove duplicate ids. For example, three deliveries from the same
            // production unit add that unit's id once, so it is loaded once. Several sets are
            // passed to data access calls and filled there.
            HashSet<Guid> productionUnitIds = new HashSet<Guid>();
            HashSet<Guid> deliveryTattooingSiteIds = new HashSet<Guid>();
            HashSet<Guid> breederMotherSiteIds = new HashSet<Guid>();
            HashSet<Guid> breederFatherBoarIds = new HashSet<Guid>();
            HashSet<Guid> allBreedIds = new HashSet<Guid>();
            HashSet<Guid> deliveryContactThirds = new HashSet<Guid>();
            HashSet<Guid> deliveryCarrierThirds = new HashSet<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Chargement des livraisons
                BusinessResult<Dictionary<Guid, List<ExportGeneticDelivery>>> resultDeliveries = new BusinessResult<Dictionary<Guid, List<ExportGeneticDelivery>>>();
                // The result maps each key to a list of deliveries. Every list is walked to
                // collect production units, recipient thirds and carrier thirds.
                resultDeliveries = ExportGeneticDal.LoadDeliveries(domainId, parameter.DeliveryIds);
                result.Merge(resultDeliveries);

                if (result.IsSuccess)
                {
                    result.Value.Deliveries = resultDeliveries.Value;
                    foreach (Guid deliveryKey in resultDeliveries.Value.Keys)
                    {
                        foreach (ExportGeneticDelivery delivery in resultDeliveries.Value[deliveryKey])
                        {
                            // UP soeur émettrice
                            productionUnitIds.Add(delivery.ProductionUnitId);

                            // Tiers destinataire
                            if (!GuidHelper.IsNullOrEmpty(delivery.RecipientThirdId))
                            {
                                // A recipient is kept only when GuidHelper.IsNullOrEmpty reports
                                // it set. A carrier only needs HasValue.
                                deliveryContactThirds.Add(delivery.RecipientThirdId.Value);
                            }

                            // Tiers des transporteurs
                            if (delivery.CarrierThirdId.HasValue)
                            {
                                deliveryCarrierThirds.Add(delivery.CarrierThirdId.Value);
                            }
                        }
                    }
                }

                // on charge les unités de productions
                BusinessResult<List<ProductionUnit>> resultProductionUnits = ProductionUnitDal.LoadProductionUnitsFromIds(
                    domainId,
                    productionUnitIds.ToList(),
                    ProductionUnitPart.Identity);
                // This load is not gated on success. If the deliveries failed, it runs with an
                // empty id set and its result is merged anyway.
                result.Merge(resultProductionUnits);

                if (result.IsSuccess)
                {
                    result.Value.ProductionUnits = resultProductionUnits.Value;
                }

                // Chargement des boucles des tatouages
                if (result.Value.Deliveries.Any())
                {
                    // Besides the tattooings keyed per delivery, this call fills
                    // deliveryTattooingSiteIds, which decides whether births are loaded next.
                    BusinessResult<Dictionary<Guid, List<ExportGeneticTattooing>>> resultTattooings = ExportGeneticDal.LoadDeliveryTattooings(domainId, parameter.DeliveryIds, deliveryTattooingSiteIds);
                    result.Merge(resultTattooings);
                    if (result.IsSuccess)
                    {
                        result.Value.Tattooings = resultTattooings.Value;
                    }
                }

                // Chargement des données de naissances
                if (result.IsSuccess && deliveryTattooingSiteIds.Any())
                {
                    // Births are read for the tattooed site ids. The call also fills the mother
                    // site ids, father boar ids and breed ids that drive the sow and boar loads
                    // below.
                    BusinessResult<Dictionary<Guid, ExportGeneticBirthEvent>> resultBirths = ExportGeneticDal.LoadBirthEvents(
                        domainId,
                        deliveryTattooingSiteIds.ToList(),
                        breederMotherSiteIds,
                        breederFatherBoarIds,
                        allBreedIds);
                    result.Merge(resultBirths);

                    if (result.IsSuccess)
                    {
                        result.Value.BirthEvents = resultBirths.Value;
                    }
                }

                // chargement des truies/verrats
                if (result.IsSuccess && breederMotherSiteIds.Any())
                {
                    // Sows are loaded as female breeders from the mother site ids found among the
                    // births. Their breeds are added to allBreedIds.
                    BusinessResult<Dictionary<Guid, ExportGeneticBreeder>> resultMothers = ExportGeneticDal.LoadBreeders(
                        domainId,
                        breederMotherSiteIds.ToList(),
                        Sex.Female);
                    result.Merge(resultMothers);

                    if (result.IsSuccess)
                    {
                        result.Value.Sows = resultMothers.Value;

                        foreach (Guid id in resultMothers.Value.Keys)
                        {
                            if (resultMothers.Value[id].BreedId.HasValue)
                            {
                                allBreedIds.Add(resultMothers.Value[id].BreedId.Value);
                            }
                        }
                    }
                }

                // chargement des verrat
                if (result.IsSuccess && breederFatherBoarIds.Any())
                {
                    // Boars are grouped by production unit id, then by boar id, because each
                    // unit's active boars are looked up on its own farm.
                    Dictionary<Guid, Dictionary<Guid, ExportGeneticBreeder>> boars = new Dictionary<Guid, Dictionary<Guid, ExportGeneticBreeder>>();
                    foreach (ProductionUnit productionUnit in result.Value.ProductionUnits)
                    {
                        if (!boars.ContainsKey(productionUnit.Id))
                        {
                            boars.Add(productionUnit.Id, new Dictionary<Guid, ExportGeneticBreeder>());
                        }

                        // Par unité de production on charge les verrats actifs
                        BusinessResult<List<BoarLookup>> resultBoarLookups = BoarDal.LoadBoars(domainId, productionUnit.FarmId, productionUnit.Id, breederFatherBoarIds.ToList());
                        result.Merge(resultBoarLookups);

                        if (result.IsSuccess)
                        {
                            // This initial instance is always replaced inside the loop by
                            // ConvertBoarLookupToExportGeneticBreeder.
                            ExportGeneticBreeder exportGeneticBreeder = new ExportGeneticBreeder();
                            foreach (BoarLookup boarLookup in resultBoarLookups.Value)
                            {
                                exportGeneticBreeder = ConvertBoarLookupToExportGeneticBreeder(boarLookup);
                                if (!boars[productionUnit.Id].ContainsKey(exportGeneticBreeder.Id))
                                {
                                    boars[productionUnit.Id].Add(exportGeneticBreeder.Id, exportGeneticBreeder);
                                }

                                if (exportGeneticBreeder.BreedId.HasValue)
                                {
                                    allBreedIds.Add(exportGeneticBreeder.BreedId.Value);
                                }
                            }
                        }

                        if (result.IsSuccess)
                        {
                            // on charge les aieuls des verrats
                            BusinessResult<Dictionary<Guid, ExportGeneticBreeder>> resultBoarGrandFathers = ExportGeneticDal.LoadBreeders(
                                domainId,
                                breederFatherBoarIds.ToList(),
                                Sex.Male);
                            result.Merge(resultBoarGrandFathers);

                            if (result.IsSuccess)
                            {
                                foreach (Dictionary<Guid, ExportGeneticBreeder> dic in boars.Values)
                                {
                                    foreach (ExportGeneticBreeder boar in dic.Values)
                                    {
                                        if (resultBoarGrandFathers.Value.ContainsKey(boar.Id))
                                        {
                                            boar.FatherAdditionalNo = resultBoarGrandFathers.Value[boar.Id].FatherAdditionalNo;
                                            boar.FatherBreedId = resultBoarGrandFathers.Value[boar.Id].FatherBreedId;
                                            boar.MotherAdditionalNo = resultBoarGrandFathers.Value[boar.Id].MotherAdditionalNo;
                                            boar.MotherBreedId = resultBoarGrandFathers.Value[boar.Id].MotherBreedId;

                                            if (boar.FatherBreedId.HasValue)
                                            {
                                                allBreedIds.Add(boar.FatherBreedId.Value);
                                            }

                                            if (boar.MotherBreedId.HasValue)
                                            {
                                                allBreedIds.Add(boar.MotherBreedId.Value);
                                            }
                                        }
                                    }
                                }

                                // Boars is assigned only inside the production unit loop. With no
                                // production units it keeps its initial value from
                                // ExportGeneticData.
                                result.Value.Boars = boars;
                            }
                        }
                    }
                }

                // On parcourt les naissances pour ajouter les races à l'ensemble
                foreach (ExportGeneticBirthEvent birth in result.Value.BirthEvents.Values)
                {
                    if (!GuidHelper.IsNullOrEmpty(birth.ChildBreedId))
                    {
                        allBreedIds.Add(birth.ChildBreedId.Value);
                    }

                    if (!GuidHelper.IsNullOrEmpty(birth.FatherBreedId))
                    {
                        allBreedIds.Add(birth.FatherBreedId.Value);
                    }
                }

                // This list is the complete set of breeds that LoadRepositoryLinks will translate
                // to repository codes.
                result.Value.BreedIds = allBreedIds.ToList();

                // On charge les éventuels tiers (contacts) utilisés.
                if (deliveryCarrierThirds.Any() || deliveryContactThirds.Any())
                {
                    // On fusionne les Ids des tiers (utilisés en tant que contacts ET transporteur)
                    HashSet<Guid> allThirdIds = new HashSet<Guid>();
                    if (!EnumerableHelper.IsNullOrEmpty<Guid>(deliveryContactThirds))
                    {
                        foreach (Guid id in deliveryContactThirds)
                        {
                            allThirdIds.Add(id);
                        }
                    }
                    if (!EnumerableHelper.IsNullOrEmpty<Guid>(deliveryCarrierThirds))
                    {
                        foreach (Guid id in deliveryCarrierThirds)
                        {
                            allThirdIds.Add(id);
                        }
                    }

                    Dictionary<Guid, ExportGeneticThird> thirds = new Dictionary<Guid, ExportGeneticThird>();
                    // Identity, address, drivers and functions are requested.
                    // ConvertThirdToExportGeneticThird reads the address for the country and
                    // postal code.
                    BusinessResult<List<Third>> resultThird = ThirdDAL.LoadThirds(domainId, allThirdIds, ThirdPart.Identity | ThirdPart.Address | ThirdPart.ThirdDrivers | ThirdPart.ThirdFunctions);
                    result.Merge(resultThird);

                    // Thirds is assigned only when at least one third came back. Otherwise it
                    // keeps its initial value.
                    if (result.IsSuccess && result.Value != null && resultThird.Value.Any())
                    {
                        foreach (Third third in resultThird.Value)
                        {
                            ExportGeneticThird exportGeneticThird = ConvertThirdToExportGeneticThird(third);
                            // If the same third id is returned twice, the first conversion is
                            // kept.
                            if (!thirds.ContainsKey(third.Id))
                            {
                                thirds.Add(third.Id, exportGeneticThird);
                            }
                        }

                        result.Value.Thirds = thirds;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Converti un pig correspondant à un verrat en breeder.
        /// </summary>
        /// <param name="boar">Verrat</param>
        /// <returns>Breeder</returns>
        private static ExportGeneticBreeder ConvertBoarLookupToExportGeneticBreeder(BoarLookup boar)
        {
            if (boar == null)
            {
                throw new ArgumentNullException("boar");
            }

            // Sex is always set to Male. The parents' numbers and breeds stay unset here and are
            // filled later from LoadBreeders in LoadData.
            return new ExportGeneticBreeder()
            {
                Id = boar.Id,
                AdditionalNo = boar.AdditionalNo,
                BirthDate = boar.BirthDate,
                Sex = Sex.Male,
                BreedId = boar.BreedId,
                SpecificNo = boar.SpecificNo,
                IsBoarAI = boar.IsBoarAI
            };
        }

        /// <summary>
        /// Converti un Third en ExportGeneticThird.
        /// </summary>
        /// <param name="third">third à convertir</param>
        /// <returns>Tiers à exporter</returns>
        private static ExportGeneticThird ConvertThirdToExportGeneticThird(Third third)
        {
            if (third == null)
            {
                throw new ArgumentNullException("third");
            }

            // Address is dereferenced for the country ISO code and postal code, so the third must
            // have been loaded with its address part.
            return new ExportGeneticThird()
            {
                Id = third.Id,
                SiteNumber = third.SiteNumber,
                Name = third.Name,
                CenterAINumber = third.CenterAINumber,
                Country = third.Address.CountryCodeISO,
                ThirdDrivers = third.ThirdDrivers,
                ThirdFunctions = third.ThirdFunctions,
                PostalCode = third.Address.PostalCode,
                ThirdRegistrations = third.ThirdRegistrations
            };
        }
        #endregion

        #region Vérification de cohérence

        /// <summary>
        /// Contrôle la validité de l'export.
        /// </summary>
        /// <param name="data">Données à exporter.</param>
        /// <param name="implementation">Implémentation.</param>
        /// <param name="repositoryLinks">Représentations protocolées des races.</param>
        /// <param name="treatmentReport">copte-rendu d'exécution</param>
        /// <returns>Résultat de l'opération.</returns>
        private static BusinessResult CheckData(ExportGeneticData data, IExportGeneticImplementation implementation, Dictionary<Guid, string> repositoryLinks, TreatmentReport treatmentReport)
        {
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

            BusinessResult result = new BusinessResult();

            // Remplace les liens des races par les codes du référentiel protocolé
            ReplaceRepositoryLinks(data, repositoryLinks);

            // The implementation's own checks decide whether the export may continue, and can
            // record messages in the treatment report.
            result.Merge(implementation.CheckData(data, treatmentReport));

            return result;
        }

        /// <summary>
        /// Remplace les liens des races par les codes du référentiel protocolé.
        /// </summary>
        /// <param name="data">Données à exporter.</param>
        /// <param name="repositoryLinks">Représentations protocolées des races.</param>
        public static void ReplaceRepositoryLinks(ExportGeneticData data, Dictionary<Guid, string> repositoryLinks)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (repositoryLinks == null)
            {
                throw new ArgumentNullException("repositoryLinks");
            }

            // Remplace les races des naissances
            foreach (Guid id in data.BirthEvents.Keys)
            {
                ExportGeneticBirthEvent birth = data.BirthEvents[id];
                if (birth.ChildBreedId.HasValue)
                {
                    // A breed with no entry in repositoryLinks leaves RepositoryBreedCode
                    // unchanged. The rewrite only fills codes and never clears them.
                    if (repositoryLinks.ContainsKey(birth.ChildBreedId.Value))
                    {
                        birth.RepositoryBreedCode = repositoryLinks[birth.ChildBreedId.Value];
                    }
                }

                if (birth.FatherBreedId.HasValue)
                {
                    if (repositoryLinks.ContainsKey(birth.FatherBreedId.Value))
                    {
                        birth.FatherRepositoryBreedCode = repositoryLinks[birth.FatherBreedId.Value];
                    }
                }
            }

            // Remplace les races des truies
            ReplaceBreedersRepositoryLinks(data.Sows, repositoryLinks);

            // Remplace les races des verrats
            foreach (Dictionary<Guid, ExportGeneticBreeder> dictionary in data.Boars.Values)
            {
                ReplaceBreedersRepositoryLinks(dictionary, repositoryLinks);
            }
        }

        /// <summary>
        /// Remplace les liens des races par les codes du référentiel protocolé.
        /// </summary>
        /// <param name="breeders">Collection de truies ou de verrats.</param>
        /// <param name="repositoryLinks">Représentations protocolées des races.</param>
        private static void ReplaceBreedersRepositoryLinks(Dictionary<Guid, ExportGeneticBreeder> breeders, Dictionary<Guid, string> repositoryLinks)
        {
            if (breeders == null)
            {
                throw new ArgumentNullException("breeders");
            }

            if (repositoryLinks == null)
            {
                throw new ArgumentNullException("repositoryLinks");
            }

            // Each breeder may get up to three codes: its own breed, its mother's and its
            // father's. For example, BreedId A with links {A: "X"} sets RepositoryBreedCode to
            // "X", while unmapped ids leave their code fields untouched.
            foreach (ExportGeneticBreeder breeder in breeders.Values)
            {
                // la mère
                if (breeder.BreedId.HasValue)
                {
                    if (repositoryLinks.ContainsKey(breeder.BreedId.Value))
                    {
                        breeder.RepositoryBreedCode = repositoryLinks[breeder.BreedId.Value];
                    }
                }

                // le grand-père maternel
                if (breeder.MotherBreedId.HasValue)
                {
                    if (repositoryLinks.ContainsKey(breeder.MotherBreedId.Value))
                    {
                        breeder.MotherRepositoryBreedCode = repositoryLinks[breeder.MotherBreedId.Value];
                    }
                }

                // le grand-père paternel
                if (breeder.FatherBreedId.HasValue)
                {
                    if (repositoryLinks.ContainsKey(breeder.FatherBreedId.Value))
                    {
                        breeder.FatherRepositoryBreedCode = repositoryLinks[breeder.FatherBreedId.Value];
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Formatte les données.
        /// </summary>
        /// <param name="data">Donnée à exporter.</param>
        /// <param name="implementation">Implémentation.</param>
        /// <returns>Résultat de l'opération.</returns>
        private static BusinessResult<Stream> FormatData(ExportGeneticData data, IExportGeneticImplementation implementation)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (implementation == null)
            {
                throw new ArgumentNullException("implementation");
            }

            // The result is always a success. A failure inside the writer surfaces as an
            // exception, not as a merged error.
            return new BusinessResult<Stream>() { Value = implementation.Writer.FormatData(data) };
        }


        /// <summary>
        /// Charge les correspondance de référentiel pour les races.
        /// </summary>
        /// <param name="farmGroupId">Id du site groupé.</param>
        /// <param name="farmId">Id du site.</param>
        /// <param name="repositoryEditorId">Id de protocole.</param>
        /// <param name="data">Données d'exports.</param>
        /// <returns>Dictionnaire associant un id à une référence protocolé.</returns>
        public static BusinessResult<Dictionary<Guid, string>> LoadRepositoryLinks(Guid? farmGroupId, Guid? farmId, int repositoryEditorId, ExportGeneticData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Links are resolved for the repository editor with the farm group and farm given, but
            // only for the breeds listed in data.BreedIds.
            return new BreedService().LoadBreedRepositoryLinks(repositoryEditorId, farmGroupId, farmId, data.BreedIds);
        }

        /// <summary>
        /// Charge les livraisons à exporter.
        /// </summary>
        /// <param name="deliveryIds">Liste des identifiants des livraisons</param>
        /// <returns>Liste de livraison.</returns>
        public BusinessResult<List<ExportGeneticDelivery>> LoadDeliveries(List<Guid> deliveryIds)
        {
            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            // The per-key lists of deliveries are flattened into one list in the dictionary's
            // enumeration order, using the current domain.
            BusinessResult<List<ExportGeneticDelivery>> result = new BusinessResult<List<ExportGeneticDelivery>>();
            result.Value = new List<ExportGeneticDelivery>();

            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            BusinessResult<Dictionary<Guid, List<ExportGeneticDelivery>>> resultDeliveries = ExportGeneticDal.LoadDeliveries(ServiceContext.Current.DomainId, deliveryIds);
            result.Merge(resultDeliveries);

            if (result.IsSuccess)
            {
                foreach (Guid id in resultDeliveries.Value.Keys)
                {
                    result.Value.AddRange(resultDeliveries.Value[id]);
                }
            }

            return result;
        }
    }
}
