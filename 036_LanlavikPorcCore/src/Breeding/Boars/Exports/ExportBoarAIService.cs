/*
 * Runs the AI boar export either as a queued task or on a direct call. ExportData looks up the
 * export definition for a repository key and creates, by reflection, the implementation class that
 * the definition names. It then loads the farm's data through ExportBoarAIDal, maps breed codes,
 * has the implementation check the data and format it into a stream, and completes the comments of
 * a treatment report. ExportDataTask wraps this for the task queue and stores the output. Each
 * step runs only while the accumulated BusinessResult is successful.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Exports;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Task;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    public class ExportBoarAIService : ServiceBase, IExportBoarAIService
    {
        /// <summary>
        /// Moves the queue entry to Working, reads its XML parameter, exports, saves the compressed
        /// output and deletes the parameter, then sets Succeeded or Error.
        /// </summary>
        public void ExportDataTask(Guid taskId, Guid taskQueueId)
        {
            Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Démarrage de la tâche d'export - {0}", taskQueueId), TraceLevel.Information);
            BusinessResult br = new BusinessResult();
            ExportBoarAITaskParameter parameter = null;
            Stream stream = null;

            try
            {
                br.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Working));
                if (br.IsSuccess)
                {
                    BusinessResult<string> brXml = POTaskDal.LoadTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId);
                    br.Merge(brXml);
                    if (br.IsSuccess)
                    {
                        // `as` yields null if the XML does not deserialize to this type.
                        parameter = SerializerHelper.Deserialize(typeof(ExportBoarAITaskParameter), brXml.Value) as ExportBoarAITaskParameter;
                    }
                }

                if (br.IsSuccess)
                {
                    BusinessResult<Stream> brExport = ExportData(parameter.RepositoryId, parameter.FarmId, parameter.TreatmentReportId);
                    br.Merge(brExport);
                    if (br.IsSuccess)
                    {
                        stream = brExport.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    string content = string.Empty;
                    // The reader is opened on the exported stream, and the finally block below
                    // disposes that stream again.
                    using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                    {
                        // Rewinds so the whole content is read, wherever formatting left the
                        // position.
                        stream.Seek(0, SeekOrigin.Begin);
                        content = sr.ReadToEnd();
                    }
                    // Gzip-compresses the UTF-8 text and encodes it in base64, so it can be stored
                    // as a plain string value.
                    string formatData = Convert.ToBase64String(GZipStream.CompressString(content));
                    // Stores the output as a TreatmentReport default value keyed by the queue id
                    // string, under the name "FormatData"; all four optional Guid scopes are left
                    // null.
                    br.Merge(DefaultValueDal.Save(ServiceContext.Current.DomainId, default(Guid?), default(Guid?), default(Guid?), default(Guid?), DefaultValueConceptKind.TreatmentReport, taskQueueId.ToString(), new Dictionary<string, string> { { "FormatData", formatData } }));
                }

                if (br.IsSuccess)
                {
                    // The stored parameter is deleted only after the output has been saved.
                    br.Merge(POTaskDal.DeleteTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId));
                }
                // This runs whether or not earlier steps failed, and its own result is not merged
                // into br.
                TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, br.IsSuccess ? QueueTaskStatus.Succeeded : QueueTaskStatus.Error);
                Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Fin de la tâche d'export - {0}", taskQueueId), TraceLevel.Information);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Erreur de la tâche d'export {0} ({1})", taskQueueId, ex.Message), TraceLevel.Error);
                // On any exception the queue entry is marked Error before the exception is
                // rethrown to the caller.
                TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Error);
                throw;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
        }

        /// <summary>
        /// Returns a result whose Value is the formatted stream on success; the caller owns that
        /// stream and must dispose it.
        /// </summary>
        internal static BusinessResult<Stream> ExportData(RepositoryConceptEntityKey repositoryExportKey, Guid farmId, Guid treatmentReportId)
        {
            BusinessResult<Stream> br = new BusinessResult<Stream>();
            using (PODataAccessSession dacSession = new PODataAccessSession(br))
            {
                RepositoryExportData exportData = null;
                // The report is typed as Breeding_BoarAI. The implementation's CheckData receives
                // it, and its comments are completed at the end.
                TreatmentReport treatmentReport = new TreatmentReport() { Id = treatmentReportId, DomainId = ServiceContext.Current.DomainId, TreatmentType = new TreatmentType() { Id = (short)EnumHelper.GetNumericValue<POTreatmentType>(POTreatmentType.Breeding_BoarAI) } };
                IExportBoarAIImplementation implementation = null;
                // The export definition is chosen by repository key together with the current
                // two-letter language code and country.
                BusinessResult<RepositoryExportData> brExport = ExportDataDal.LoadRepositoryExport(repositoryExportKey, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
                br.Merge(brExport);
                if (br.IsSuccess)
                {
                    exportData = brExport.Value;
                    // Type.GetType returns null for a name it cannot resolve. That case throws
                    // instead of being reported through br.
                    Type t = Type.GetType(exportData.ImplementationClassName);
                    if (t != null)
                    {
                        // If the type does not implement IExportBoarAIImplementation,
                        // implementation stays null, and LoadData below throws
                        // ArgumentNullException.
                        implementation = Activator.CreateInstance(t) as IExportBoarAIImplementation;
                    }
                    else
                    {
                        throw new TypeAccessException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Cannot find {0} type", exportData.ImplementationClassName));
                    }
                }

                ExportBoarAIData exportAIData = null;
                if (br.IsSuccess)
                {
                    BusinessResult<ExportBoarAIData> brData = LoadData(ServiceContext.Current.DomainId, farmId, implementation);
                    br.Merge(brData);
                    if (br.IsSuccess)
                    {
                        exportAIData = brData.Value;
                    }
                }

                Dictionary<Guid, string> repositoryLinks = new Dictionary<Guid, string>();
                if (br.IsSuccess)
                {
                    // The farm-group id comes from the loaded farm, and the editor id comes from
                    // the export definition.
                    BusinessResult<Dictionary<Guid, string>> brLinks = LoadRepositoryLinks(ServiceContext.Current.DomainId, exportAIData.Farm.FarmGroupId, farmId, exportData.RepositoryEditorId, exportAIData);
                    br.Merge(brLinks);
                    if (br.IsSuccess)
                    {
                        repositoryLinks = brLinks.Value;
                    }
                }

                if (br.IsSuccess)
                {
                    br.Merge(CheckData(exportAIData, implementation, repositoryLinks, treatmentReport));
                }

                if (br.IsSuccess)
                {
                    BusinessResult<Stream> brWriter = FormatData(exportAIData, implementation);
                    br.Merge(brWriter);
                    if (br.IsSuccess)
                    {
                        br.Value = brWriter.Value;
                    }
                }

                // This block is not gated on br, so report comments are completed even after a
                // failed step; the result of that completion is merged in.
                TreatmentReportService treatmentReportService = new TreatmentReportService();
                TreatmentReportParameters treatmentReportParameters = new Progiciel.Treatment.TreatmentReportParameters();
                treatmentReportParameters.TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport> { treatmentReport };
                using (StreamResponse response = treatmentReportService.CompleteComments(treatmentReportParameters))
                {
                    br.Merge(response.Br);
                }

                // The session is completed only when every step succeeded.
                if (br.IsSuccess)
                {
                    dacSession.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// The implementation supplies its own load parameter; only the farm id is overwritten here
        /// before the Dal call.
        /// </summary>
        private static BusinessResult<ExportBoarAIData> LoadData(int domainId, Guid farmId, IExportBoarAIImplementation implementation)
        {
            if (implementation == null)
                throw new ArgumentNullException("implementation");

            ExportBoarAILoadParameter parameter = implementation.GetLoadParameter();
            parameter.FarmId = farmId;
            BusinessResult<ExportBoarAIData> br = ExportBoarAIDal.LoadData(domainId, parameter);
            if (br.IsSuccess)
            {
                // Stamps the application version and the upper-cased licence country onto the data
                // after a successful load.
                br.Value.ApplicationVersion = new Version(Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.Version);
                br.Value.LicenceCountry = ServiceContext.Current.InstalledLicence.Country.ToUpper();
            }

            return br;
        }

        private static BusinessResult<Dictionary<Guid, string>> LoadRepositoryLinks(int domainId, Guid farmGroupId, Guid farmId, int repositoryEditorId, ExportBoarAIData data)
        {
            // Collects the distinct breed ids of all breeders, parents included; breeders without
            // a breed are skipped.
            HashSet<Guid> breedIds = new HashSet<Guid>();
            foreach (ExportBreedingBreeder breeder in data.Breeders.Values)
            {
                if (!breeder.BreedId.IsNullOrEmpty())
                    breedIds.Add(breeder.BreedId.Value);
            }

            BreedService breedService = new BreedService();
            // Returns, per breed id, the code linked for this repository editor, farm group and
            // farm.
            return breedService.LoadBreedRepositoryLinks(repositoryEditorId, farmGroupId, farmId, breedIds);
        }

        private static BusinessResult CheckData(ExportBoarAIData data, IExportBoarAIImplementation implementation, Dictionary<Guid, string> repositoryLinks, TreatmentReport treatmentReport)
        {
            BusinessResult br = new BusinessResult();
            // Breeders whose breed has no link keep RepositoryBreedCode unchanged, which leaves
            // the implementation's check to judge them.
            foreach (ExportBreedingBreeder breeder in data.Breeders.Values)
            {
                if (breeder.BreedId.HasValue)
                {
                    if (repositoryLinks.ContainsKey(breeder.BreedId.Value))
                    {
                        breeder.RepositoryBreedCode = repositoryLinks[breeder.BreedId.Value];
                    }
                }
            }
            // Implementation-specific validation runs after the codes are set, so it can inspect
            // them and add entries to the treatment report.
            br.Merge(implementation.CheckData(data, treatmentReport));
            return br;
        }

        private static BusinessResult<Stream> FormatData(ExportBoarAIData data, IExportBoarAIImplementation implementation)
        {
            // Errors from the writer surface only as exceptions; this result carries no failure of
            // its own.
            return new BusinessResult<Stream>() { Value = implementation.Writer.FormatData(data) };
        }
    }
}
