/*
 * Exports breeding data for a set of production units in the format of an export repository. The
 * format is produced by an implementation class chosen at run time. ExportData is the shared
 * pipeline. It loads the repository, preferences, data, specification, code mappings, default
 * codes and partnerships, checks the data, writes the file and completes the treatment report, all
 * inside one data access session. ExportDataTask runs that pipeline from a queued task, reading
 * its serialized parameter and storing the compressed file under the task queue ID. Every step
 * merges into a BusinessResult and runs only while that result is still successful.
 * LoadProductionUnits and LoadLastExportDates serve the screens that pick what to export.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Task;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System.IO;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Service pour l'export des données des unités de production du module élevage
    /// </summary>
    public class ExportBreedingService : ServiceBase, IExportBreedingService
    {
        /// <summary>
        /// Charger les unités de production du portefeuille de l'utilisateur
        /// </summary>
        /// <param name="userId">ID de l'utilisateur</param>
        /// <param name="userProfileId">ID du profil de l'utilisateur</param>
        /// <param name="farmGroupId">GUID du groupe, null si aucun</param>
        /// <param name="farmId">GUID de la ferme, null si aucune</param>
        /// <param name="repositoryExportKey">Référentiel d'export</param>
        /// <returns>Unités de production</returns>
        public BusinessResult<List<ExportBreedingProductionUnit>> LoadProductionUnits(Guid userId, Guid userProfileId, Guid? farmGroupId, Guid? farmId, RepositoryConceptEntityKey repositoryExportKey)
        {
            // The value starts as an empty list, so a caller gets an empty list, never null, when
            // any step fails.
            BusinessResult<List<ExportBreedingProductionUnit>> brRes = new BusinessResult<List<ExportBreedingProductionUnit>>();
            brRes.Value = new List<ExportBreedingProductionUnit>();

            PortFolio userPortFolio = null;

            // Loads every production unit of the current domain, narrowed by group and farm when
            // given. Rights are applied later by filtering against the user's portfolio.
            BusinessResult<List<ExportBreedingProductionUnit>> brProgUnitRes = ExportBreedingDal.LoadProductionUnits(ServiceContext.Current.DomainId, farmGroupId, farmId);
            brRes.Merge(brProgUnitRes);

            // The portfolio is loaded only if the unit query succeeded, so userPortFolio stays
            // null on every failure path and is never read then.
            if (brRes.IsSuccess)
            {
                PortFolioService pfSrv = new PortFolioService();
                BusinessResult<PortFolio> brPfRes = pfSrv.LoadPortFolio(userId, userProfileId);
                brRes.Merge(brPfRes);
                if (brRes.IsSuccess)
                    userPortFolio = brPfRes.Value;
            }

            if (brRes.IsSuccess)
            {
                // Keeps only the units whose Id appears in the portfolio. If the query returns
                // units A, B and C and the portfolio holds A and C, the result is A and C, in
                // query order.
                foreach (ExportBreedingProductionUnit progUnit in brProgUnitRes.Value)
                {
                    if (userPortFolio.ProductionUnitIds.Contains(progUnit.Id))
                        brRes.Value.Add(progUnit);
                }
            }

            return brRes;
        }

        /// <summary>
        /// Charger les dernieres dates d'export
        /// </summary>
        /// <param name="repositoryExportKey">Référentiel d'export</param>
        /// <param name="productionUnitIds">Unités de production</param>
        /// <returns>Historique du dernier export par unité de production</returns>
        public BusinessResult<Dictionary<Guid, ExportDataHistory>> LoadLastExportDates(RepositoryConceptEntityKey repositoryExportKey, List<Guid> productionUnitIds)
        {
            // Delegates to the data layer for the current domain and returns its result unchanged,
            // including any errors.
            return ExportDataDal.LoadLastExportDataHistory(ServiceContext.Current.DomainId, repositoryExportKey, productionUnitIds);
        }

        /// <summary>
        /// Traitement de fond d'export
        /// </summary>
        /// <param name="taskId">ID de la tâche</param>
        /// <param name="taskQueueId">ID de la tâche en file d'attente</param>
        public void ExportDataTask(Guid taskId, Guid taskQueueId)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Démarrage de la tâche d'export - {0}", taskQueueId), TraceLevel.Info);

            BusinessResult br = new BusinessResult();
            ExportBreedingTaskParameter parameter = null;
            Stream fileExport = null;

            try
            {
                #region Tache Async - Debut

                // Marks the queue entry as in work before anything else. If that update fails, no
                // parameter is loaded and the task ends as Errored.
                br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.InWork));

                if (br.IsSuccess)
                {
                    // The task parameter is stored as a serialized string keyed by both the task
                    // and the queue entry, and is read back here.
                    BusinessResult<string> brLoadTaskParameter = POTaskDal.LoadTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId);
                    br.Merge(brLoadTaskParameter);
                    if (br.IsSuccess)
                    {
                        // The cast uses as, so parameter stays null unless the stored text
                        // deserializes to an ExportBreedingTaskParameter.
                        parameter = SerializerHelper.Deserialize(typeof(ExportBreedingTaskParameter), brLoadTaskParameter.Value) as ExportBreedingTaskParameter;
                    }
                }

                #endregion

                if (br.IsSuccess)
                {
                    // Runs the same export pipeline as the streaming service, with every argument
                    // taken from the deserialized task parameter.
                    BusinessResult<Stream> brLoadData = ExportData(parameter.SpecificationId, parameter.FarmGroupId,
                                                                   parameter.FarmId, parameter.ProductionUnitIds, parameter.UserId, parameter.ProfileId,
                                                                   parameter.RepositoryId, parameter.MinOutputDate, parameter.DataSinceDate, parameter.TreatmentReportId);
                    br.Merge(brLoadData);
                    if (br.IsSuccess)
                    {
                        fileExport = brLoadData.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    string fileContents = string.Empty;
                    
                    // The file is read back as UTF-8 text so it can be compressed and stored as a
                    // string value. Disposing the reader also disposes fileExport.
                    using (StreamReader streamReader = new StreamReader(fileExport, System.Text.UTF8Encoding.UTF8))
                    {
                        // The writer may leave the stream positioned at its end. Without
                        // rewinding, ReadToEnd would return an empty string.
                        fileExport.Seek(0, SeekOrigin.Begin);

                        fileContents = streamReader.ReadToEnd(); 
                    }

                    // The text is gzip-compressed and then Base64-encoded, so the result can be
                    // stored as a plain string.
                    string zipValue = Convert.ToBase64String(GZipStream.CompressString(fileContents));

                    // Saves the encoded file as a default value of kind Task, identified by the
                    // queue entry ID as a string, under the key FormatData. Whatever fetches the
                    // result must use the same ID and key.
                    br.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, null,
                        DefaultValueConceptKind.Task, taskQueueId.ToString(),
                        new Dictionary<string, string> { { "FormatData", zipValue } })); // Placeholder pour le fichier d'export (contenu zippe)
                }

                if (br.IsSuccess)
                {
                    // The stored parameter is deleted only after the file has been saved, so a
                    // failed run leaves it in place.
                    br.Merge(POTaskDal.DeleteTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId));
                }

                // The final status reflects the merged result of every step: Terminated on
                // success, Errored otherwise.
                TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, br.IsSuccess ? QueueTaskStatus.Terminated : QueueTaskStatus.Errored);

                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Fin de la tâche d'export - {0}", taskQueueId), TraceLevel.Info);

            }
            catch (Exception ex)
            {
                // An exception is logged, the queue entry is marked Errored, and the exception is
                // rethrown to the caller of the task.
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur de la tâche d'export {0} ({1})", taskQueueId, ex.Message), TraceLevel.Error);
                TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Errored);
                throw;
            }
            finally
            {
                // This covers paths where the stream was produced but never handed to the reader,
                // for example when an exception occurs before reading.
                if (fileExport != null)
                    fileExport.Dispose();
            }
        }


        #region Méthodes privées

        /// <summary>
        /// Exporte les données dans le format du référentiel d'export
        /// </summary>
        /// <param name="specificationId">ID du type de troupeau (circuit)</param>
        /// <param name="farmGroupId">GUID du groupe, null si aucun</param>
        /// <param name="farmId">GUID de la ferme, null si aucune</param>
        /// <param name="productionUnitIds">Liste des unités de production</param>
        /// <param name="userId">ID de l'utilisateur</param>
        /// <param name="profileId">ID du profil de l'utilisateur</param>
        /// <param name="repositoryExportKey">Référentiel d'export</param>
        /// <param name="minOutputDate">Date minimum pour la recherche des sorties</param>
        /// <param name="dataSinceDate">Récupère les données depuis la date d'export donnée</param>
        /// <param name="treatmentReportId">ID du compte rendu de traitement</param>
        /// <returns>Résultat de l'export contenant le flux du fichier exporté</returns>
        internal static BusinessResult<Stream> ExportData(int specificationId, Guid? farmGroupId, Guid? farmId,
                                                   List<Guid> productionUnitIds, Guid userId, Guid profileId,
                                                   RepositoryConceptEntityKey repositoryExportKey,
                                                   DateTime? minOutputDate, DateTime? dataSinceDate, Guid treatmentReportId)
        {
            // The session below receives this result, and every step merges into it. The session
            // is completed only if the result is still successful at the end.
            BusinessResult<Stream> brRes = new BusinessResult<Stream>();
            ExportBreedingData exportData = null;
            PreferenceLimit preferenceLimit = null;
            Dictionary<Guid, string> repositoryLinks = new Dictionary<Guid, string>();
            RepositoryExportData repositoryExport = null;
            IExportBreedingImplementation implementation = null;

            // All loading, checking, file generation and report updates happen inside one data
            // access session. Leaving the using block without Complete, including through the
            // exception below, does not complete it.
            using (PODataAccessSession session = new PODataAccessSession(brRes))
            {
                #region Mise à jour du compte-rendu de traitement

                // The report starts in memory with its ID, domain and ExportBreeding type.
                // CheckData fills it, and CompleteComments persists its comments at the end.
                TreatmentReport treatmentReport = new TreatmentReport();
                treatmentReport.Id = treatmentReportId;
                treatmentReport.DomainId = ServiceContext.Current.DomainId;
                treatmentReport.TreatmentType = new TreatmentType();
                treatmentReport.TreatmentType.Id = (short)POTreatmentType.ExportBreeding.GetNumericValue();

                #endregion

                #region Chargement du référentiel

                // The repository export definition is resolved by key, in the current language's
                // two-letter code and the current country.
                BusinessResult<RepositoryExportData> brLoadRe = ExportDataDal.LoadRepositoryExport(repositoryExportKey, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
                brRes.Merge(brLoadRe);

                if (brRes.IsSuccess)
                {
                    repositoryExport = brLoadRe.Value;

                    // The implementation is created by reflection from the stored class name.
                    // Type.GetType returns null when the name cannot be resolved.
                    Type type = Type.GetType(repositoryExport.ImplementationClassName);
                    if (type != null)
                    {
                        implementation = Activator.CreateInstance(type) as IExportBreedingImplementation;
                    }
                    else
                    {
                        // A missing implementation type is raised as an exception, not recorded in
                        // brRes. It escapes the session and the method.
                        throw new TypeAccessException(string.Format(CultureInfo.InvariantCulture, "Cannot find {0} type", repositoryExport.ImplementationClassName));
                    }
                }

                #endregion

                #region Chargement des préférences elevage

                if (brRes.IsSuccess)
                {
                    PreferenceService prefSrv = new PreferenceService();
                    // The breeding limits for the specification are passed later to the
                    // implementation's CheckData.
                    BusinessResult<PreferenceLimit> brLoadPrefLim = prefSrv.LoadPreferenceBreedingLimit(specificationId);
                    brRes.Merge(brLoadPrefLim);
                    if (brRes.IsSuccess)
                        preferenceLimit = brLoadPrefLim.Value;
                }

                #endregion

                #region Chargement des données à exporter (PBO)

                if (brRes.IsSuccess)
                {
                    // The implementation supplies the load parameter, so each export format
                    // controls which data is read.
                    BusinessResult<ExportBreedingData> brLoadExp = LoadData(ServiceContext.Current.DomainId, productionUnitIds, implementation, minOutputDate, dataSinceDate);
                    brRes.Merge(brLoadExp);
                    if (brRes.IsSuccess)
                    {
                        exportData = brLoadExp.Value;
                        // The licence country of the installation is attached to the data for the
                        // writer and the checks.
                        exportData.LicenceCountry = ServiceContext.Current.InstalledLicence.Country;

                        if (dataSinceDate.HasValue)
                        {
                            // With a since date, the export is marked as partial, from that date
                            // to today. For example, a since date of 1 March run on 15 March gives
                            // the interval 1 March to 15 March.
                            exportData.PartialPeriod = new DateTimeInterval { StartDate = dataSinceDate.Value, EndDate = DateTime.Today };
                        }
                    }
                }

                #endregion

                #region Chargement de la spécification

                if (brRes.IsSuccess)
                {
                    PreferenceService prefSrv = new PreferenceService();
                    SpecificationService specSrv = new SpecificationService();
                    // The specification is loaded after the data because it is attached to
                    // exportData, which exists only once LoadData has succeeded.
                    BusinessResult<Specification> brLoadSpec = specSrv.LoadSpecification(
                        specificationId
                        );
                    brRes.Merge(brLoadSpec);

                    if (brRes.IsSuccess)
                    {
                        exportData.Specification = brLoadSpec.Value;
                    }
                }

                #endregion

                #region Chargement des correspondances du référentiel

                if (brRes.IsSuccess)
                {
                    // Must run after LoadData, because the breeds, covering types and culling
                    // causes whose mappings are fetched come from exportData.
                    BusinessResult<Dictionary<Guid, string>> brLoadRepositoryLink = LoadRepositoryLinks(ServiceContext.Current.DomainId, farmGroupId, farmId, repositoryExport.RepositoryEditorId, exportData);
                    brRes.Merge(brLoadRepositoryLink);

                    if (brRes.IsSuccess)
                    {
                        repositoryLinks = brLoadRepositoryLink.Value;
                    }
                }

                #endregion

                #region Chargement des codes par défaut

                // Holds default codes only for the repository kinds that define a non-empty one.
                // An empty dictionary is passed on when none do, or when an earlier step failed.
                Dictionary<RepositoryKind, string> defaultRepositoryCodes = new Dictionary<RepositoryKind, string>();

                if (brRes.IsSuccess)
                {
                    #region - Correspondance de bande

                    RepositoryService repSrv = new RepositoryService();
                    // The band repository is looked up for the repository's editor in the group
                    // and farm scope. A null result or an empty default code adds nothing.
                    BusinessResult<Repository> brLoadBandRep = repSrv.LoadRepository(RepositoryKind.Band, repositoryExport.RepositoryEditorId, farmGroupId, farmId, null);
                    brRes.Merge(brLoadBandRep);

                    // The default code is recorded only when the lookup succeeded, a repository
                    // was returned and its default code is non-empty.
                    if (brRes.IsSuccess && brLoadBandRep.Value != null && !string.IsNullOrEmpty(brLoadBandRep.Value.DefaultCode))
                    {
                        defaultRepositoryCodes.Add(RepositoryKind.Band, brLoadBandRep.Value.DefaultCode);
                    }

                    #endregion
                }

                if (brRes.IsSuccess)
                {
                    #region - Correspondance de souche

                    RepositoryService repSrv = new RepositoryService();
                    // Same lookup as for bands, for the breed repository.
                    BusinessResult<Repository> brLoadBreedRep = repSrv.LoadRepository(RepositoryKind.Breed, repositoryExport.RepositoryEditorId, farmGroupId, farmId, null);
                    brRes.Merge(brLoadBreedRep);

                    if (brRes.IsSuccess && brLoadBreedRep.Value != null && !string.IsNullOrEmpty(brLoadBreedRep.Value.DefaultCode))
                    {
                        defaultRepositoryCodes.Add(RepositoryKind.Breed, brLoadBreedRep.Value.DefaultCode);
                    }

                    #endregion
                }

                if (brRes.IsSuccess)
                {
                    #region - Correspondance de salle de maternité

                    RepositoryService repSrv = new RepositoryService();
                    // Same lookup as for bands, for the farrowing room repository.
                    BusinessResult<Repository> brLoadRoomRep = repSrv.LoadRepository(RepositoryKind.Room, repositoryExport.RepositoryEditorId, farmGroupId, farmId, null);
                    brRes.Merge(brLoadRoomRep);

                    if (brRes.IsSuccess && brLoadRoomRep.Value != null && !string.IsNullOrEmpty(brLoadRoomRep.Value.DefaultCode))
                    {
                        defaultRepositoryCodes.Add(RepositoryKind.Room, brLoadRoomRep.Value.DefaultCode);
                    }
                    #endregion
                }

                #endregion

                #region Chargement des partenariats
                if (brRes.IsSuccess)
                {
                    PartnershipService partnershipService = new PartnershipService();
                    // Partnership parameters are loaded for the group and farm context of the user
                    // and profile. ProductionUnitId is null, so they do not depend on a single
                    // unit.
                    BusinessResult<List<PartnershipParameter>> brLoadPartnershipParameters = partnershipService.LoadPartnershipParameters(
                        new POContext
                        {
                            FarmGroupId = farmGroupId,
                            FarmId = farmId,
                            ProductionUnitId = null,
                            UserId = userId,
                            ProfileId = profileId
                        });
                    brRes.Merge(brLoadPartnershipParameters);
                    if (brRes.IsSuccess)
                    {
                        exportData.PartnershipParameters = brLoadPartnershipParameters.Value;
                    }
                }
                #endregion

                #region Contrôle des données exportées

                if (brRes.IsSuccess)
                {
                    // Repository codes are substituted first, and then the implementation checks
                    // the data, recording its messages in treatmentReport.
                    brRes.Merge(CheckData(exportData, implementation, repositoryLinks, treatmentReport, preferenceLimit, defaultRepositoryCodes));
                }

                #endregion

                #region Génération du fichier de sortie

                if (brRes.IsSuccess)
                {
                    // The file is generated only after the checks pass, so a failed check produces
                    // no stream.
                    BusinessResult<Stream> brGenerateFile = FormatData(exportData, implementation);
                    brRes.Merge(brGenerateFile);

                    if (brRes.IsSuccess)
                    {
                        brRes.Value = brGenerateFile.Value;
                    }
                }

                #endregion

                #region Mises à jour des commentaires

                // Report comments are completed even when an earlier step failed, so check
                // messages are kept either way. The response is disposed once its result has been
                // merged.
                TreatmentReportService treatmentReportSrv = new TreatmentReportService();
                TreatmentReportParameters parameters = new TreatmentReportParameters();
                parameters.TreatmentReports = new List<TreatmentReport>() { treatmentReport };
                using (var response = treatmentReportSrv.CompleteComments(parameters))
                {
                    brRes.Merge(response.Br);
                }

                #endregion

                #region Validation de la transaction

                // This is the last gate. A failure from any step, including the comment completion
                // above, leaves the session uncompleted.
                if (brRes.IsSuccess)
                {
                    session.Complete();
                }

                #endregion
            }

            return brRes;
        }

        /// <summary>
        /// Charge les données à exporter
        /// </summary>
        /// <param name="domainId">Domaine ID</param>
        /// <param name="productionUnits">Unités de production</param>
        /// <param name="implementation">Implémentation de l'export</param>
        /// <param name="minOutputDate">Date minimum pour la recherche des sorties</param>
        /// <param name="dataSinceDate">Récupère les données depuis la date d'export donnée</param>
        /// <returns>Résultat de la méthode contenant les données à exporter</returns>
        private static BusinessResult<ExportBreedingData> LoadData(int domainId, List<Guid> productionUnits, IExportBreedingImplementation implementation, DateTime? minOutputDate, DateTime? dataSinceDate)
        {
            // The implementation creates the load parameter. Only the units and the two dates are
            // overwritten here, so any other settings it made are kept.
            ExportBreedingLoadParameter parameter = implementation.GetLoadParameter();
            parameter.ProductionUnits = productionUnits;
            parameter.MinOutputDate = minOutputDate;
            parameter.DataSinceDate = dataSinceDate;

            BusinessResult<ExportBreedingData> brRes = ExportBreedingDal.LoadData(domainId, parameter);
            if (brRes.IsSuccess)
            {
                // Stamps the data with the deployed application version, parsed by the Version
                // constructor from the configured version string.
                brRes.Value.ApplicationVersion = new Version(ConfigDeployment.ApplicationInformations.Version);
            }

            return brRes;
        }

        /// <summary>
        /// Remplace les correspondances du référentiel puis vérifie les données
        /// </summary>
        /// <param name="data">Données à vérifier</param>
        private static BusinessResult CheckData(ExportBreedingData data, IExportBreedingImplementation implementation, Dictionary<Guid, string> repositoryLinks, TreatmentReport treatmentReport, PreferenceLimit preferenceLimit, Dictionary<RepositoryKind, string> defaultRepositoryCodes)
        {
            BusinessResult brRes = new BusinessResult();

            // Codes are swapped in before the checks run, so the implementation sees the
            // repository editor's codes, not the internal IDs.
            ReplaceRepositoryLinks(data, repositoryLinks);

            // The implementation's check result is the only result merged here, since the
            // replacement step itself cannot fail.
            brRes.Merge(implementation.CheckData(data, treatmentReport, preferenceLimit, defaultRepositoryCodes));

            return brRes;
        }

        /// <summary>
        /// Remplace les valeurs des différents categories des repositoryvalues par celle corrspondantes au repository editor
        /// </summary>
        /// <param name="data">données à exporter</param>
        /// <param name="repositoryLinks">liste des correspondance</param>
        private static void ReplaceRepositoryLinks(ExportBreedingData data, Dictionary<Guid, string> repositoryLinks)
        {
            // For each breeder, the breed code is set only when a breed ID is present and has a
            // mapping. Otherwise any existing code is left unchanged.
            foreach (var progUnitBreeder in data.Breeders.Values)
            {
                //Changement de la clé de la souche
                if (progUnitBreeder.BreedId != null)
                {
                    if (repositoryLinks.ContainsKey(progUnitBreeder.BreedId.Value))
                        progUnitBreeder.RepositoryBreedCode = repositoryLinks[progUnitBreeder.BreedId.Value];
                }
            }

            // Walks the breeders of every production unit. Each one's culling cause and breeding
            // events are remapped with the same rule: set only when the ID is present and mapped.
            foreach (var progunitId in data.ProductionUnitBreeders.Keys)
                foreach (ExportBreedingProductionUnitBreeder breeder in data.ProductionUnitBreeders[progunitId].Values)
                {
                    if (breeder.Output != null)
                    {
                        // Changement de la clé de la cause reforme
                        if (breeder.Output.CullingCauseId != null)
                        {
                            if (repositoryLinks.ContainsKey(breeder.Output.CullingCauseId.Value))
                                breeder.Output.RepositoryCullingCauseCode = repositoryLinks[breeder.Output.CullingCauseId.Value];
                        }
                    }

                    foreach (ExportBreedingEvent breedingEvent in breeder.BreedingEvents)
                    {
                        // Coverings carry two mapped IDs, the covering type and the boar breed.
                        // Farrowings carry a breed on each tattooing. Other event types are left
                        // untouched.
                        if (breedingEvent is ExportBreedingCovering)
                        {
                            ExportBreedingCovering covering = breedingEvent as ExportBreedingCovering;

                            // Changement de la clé du type de saillie
                            if (covering.CoveringTypeId != null)
                            {
                                if (repositoryLinks.ContainsKey(covering.CoveringTypeId.Value))
                                    covering.RepositoryCoveringTypeCode = repositoryLinks[covering.CoveringTypeId.Value];
                            }

                            // Changement de la clé de la souche mâle
                            if (covering.BoarBreedId != null)
                            {
                                if (repositoryLinks.ContainsKey(covering.BoarBreedId.Value))
                                    covering.RepositoryBoarBreedCode = repositoryLinks[covering.BoarBreedId.Value];
                            }
                        }
                        else if (breedingEvent is ExportBreedingFarrowing)
                        {
                            // Each tattooing of a farrowing gets its own breed code.
                            foreach (ExportBreedingTattooing tattooing in (breedingEvent as ExportBreedingFarrowing).Tattooings)
                            {
                                // Changement de la clé de la souche mère
                                if (tattooing.BreedId != null)
                                {
                                    if (repositoryLinks.ContainsKey(tattooing.BreedId.Value))
                                        tattooing.RepositoryBreedCode = repositoryLinks[tattooing.BreedId.Value];
                                }
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Génère un flux contenant l'export des événements dans le format spécifique
        /// </summary>
        /// <param name="data">Données à exporter</param>
        /// <param name="implementation">Implémentation de l'export</param>
        /// <returns>Résultat de la fonction avec un flux valué si succès</returns>
        private static BusinessResult<Stream> FormatData(ExportBreedingData data, IExportBreedingImplementation implementation)
        {

            // Wraps the writer's stream in a result that has no errors. Any exception thrown by
            // the writer propagates to the caller.
            return new BusinessResult<Stream>
            {
                Value = implementation.Writer.FormatData(data)
            };
        }

        /// <summary>
        /// Charger les correspondances entre les données exportées et le référentiel
        /// </summary>
        /// <param name="domainId">Domaine ID</param>
        /// <param name="farmGroupId">GUID du groupe, null si aucun</param>
        /// <param name="farmId">GUID de la ferme, null si aucune</param>
        /// <param name="repositoryEditorId">ID de l'éditeur du référentiel</param>
        /// <param name="data">Données Pbo exportées</param>
        /// <returns>Dictionnaire correspondances entre le référentiel édité et les données exportées</returns>
        private static BusinessResult<Dictionary<Guid, string>> LoadRepositoryLinks(int domainId, Guid? farmGroupId, Guid? farmId, int repositoryEditorId, ExportBreedingData data)
        {
            // All three kinds of mapping go into one dictionary keyed by internal Guid, which
            // ReplaceRepositoryLinks uses for every category.
            BusinessResult<Dictionary<Guid, string>> brRes = new BusinessResult<Dictionary<Guid, string>>();
            brRes.Value = new Dictionary<Guid, string>();

            // Breed mappings are requested only for the breeds present in the loaded data, within
            // the group and farm scope.
            BusinessResult<Dictionary<Guid, string>> brBreedLink = new BreedService().LoadBreedRepositoryLinks(repositoryEditorId, farmGroupId, farmId, data.Breeds.Select(item => item.Id));
            brRes.Merge(brBreedLink);
            if (brRes.IsSuccess)
            {
                foreach (var breedLink in brBreedLink.Value.Keys)
                {
                    // Dictionary.Add throws ArgumentException when a key already exists, so a Guid
                    // must not appear in two of the three mapping sets.
                    brRes.Value.Add(breedLink, brBreedLink.Value[breedLink]);
                }
            }

            if (brRes.IsSuccess)
            {
                // Covering type mappings are loaded only if the breed step succeeded, for the
                // covering types present in the data.
                BusinessResult<Dictionary<Guid, string>> brCoveringTypeLink = new CoveringTypeService().LoadCoveringTypeRepositoryLinks(repositoryEditorId, farmGroupId, farmId, data.CoveringTypes.Select(item => item.Id));
                brRes.Merge(brCoveringTypeLink);
                if (brRes.IsSuccess)
                {
                    foreach (var coveringTypeLink in brCoveringTypeLink.Value.Keys)
                    {
                        brRes.Value.Add(coveringTypeLink, brCoveringTypeLink.Value[coveringTypeLink]);
                    }
                }
            }

            if (brRes.IsSuccess)
            {
                // Culling cause mappings come last, again restricted to the causes present in the
                // data.
                BusinessResult<Dictionary<Guid, string>> brCullingCauseLink = new CullingCauseService().LoadCullingCauseRepositoryLinks(repositoryEditorId, farmGroupId, farmId, data.CullingCauses.Select(item => item.Id));
                brRes.Merge(brCullingCauseLink);
                if (brRes.IsSuccess)
                {
                    foreach (var cullingCauseLink in brCullingCauseLink.Value.Keys)
                    {
                        brRes.Value.Add(cullingCauseLink, brCullingCauseLink.Value[cullingCauseLink]);
                    }
                }
            }

            // On failure the dictionary holds whatever was added before the failing step.
            // ExportData uses it only when the result is successful.
            return brRes;
        }

        #endregion
    }
}
