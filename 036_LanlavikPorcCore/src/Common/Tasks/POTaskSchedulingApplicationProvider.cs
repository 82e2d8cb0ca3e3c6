/*
 * Implements the application side of task scheduling. It declares which tasks the scheduler may
 * offer, and it turns a scheduling request into a queued task plus its maintenance task. It also
 * fetches the report left by a repository update. CreateScheduling and GetScheduledTaskReport
 * collect errors in a BusinessResult and continue or commit only while it is successful. The
 * report lookup expects the repository update task to have stored its treatment report identifier
 * as its task parameter. It then reads that report through the treatment report service and
 * returns its comment text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Data.Task;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.TaskScheduling;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.Task;

namespace Lanlavik.Porc.Core.Common.Tasks
{
    /// <summary>
    /// Fournisseur de service applicatif planification de tâches
    /// (à mettre en place dans les applications clientes)
    /// </summary>
    public class POTaskSchedulingApplicationProvider : ITaskSchedulingApplicationProvider
    {

        #region ITaskSchedulingApplicationProvider Members

        /// <summary>
        /// Declares two tasks, both tagged with the deployed application name and version and with
        /// no culture.
        /// </summary>
        public BusinessResult<IEnumerable<SchedulableTask>> GetSchedulableTasks()
        {
            BusinessResult<IEnumerable<SchedulableTask>> br = new BusinessResult<IEnumerable<SchedulableTask>>();
            List<SchedulableTask> schedulableTasks = new List<SchedulableTask>();
            // Value is set to the list before it is filled; the Add calls below go into that same
            // list instance.
            br.Value = schedulableTasks;
            // The database update is allowed only on bases of a lower version, so it is not
            // offered for a base already at this version.
            SchedulableTask schedulableTask = new SchedulableTask()
            {
                ApplicationName = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.ApplicationName,
                Version = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.Version,
                CanBeUsedOnBasesOfLowerVersion = true,
                CanBeUsedOnBasesOfSameVersion = false,
                TaskId = POTask.UpdateDatabase,
                Culture = null,
                TaskTypeLabel = "Moulinette de base"
            };
            schedulableTasks.Add(schedulableTask);

            // The repository update is allowed on bases of a lower or the same version, so it
            // stays available on an up-to-date base.
            schedulableTask = new SchedulableTask()
            {
                ApplicationName = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.ApplicationName,
                Version = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.Version,
                CanBeUsedOnBasesOfLowerVersion = true,
                CanBeUsedOnBasesOfSameVersion = true,
                TaskId = POTask.UpdateRepositories,
                Culture = null,
                TaskTypeLabel = "Mise à jour de référentiel"
            };
            schedulableTasks.Add(schedulableTask);
            return br;
        }

        public BusinessResult<IEnumerable<ScheduledTask>> CreateScheduling(Scheduling planificationRequest)
        {
            // A null request throws, unlike the other failures here, which are reported through
            // the BusinessResult.
            if (planificationRequest == null)
            {
                throw new ArgumentNullException("planificationRequest");
            }

            BusinessResult<IEnumerable<ScheduledTask>> br = new BusinessResult<IEnumerable<ScheduledTask>>();
            // Starts with an empty list so the caller gets a non-null, empty Value if scheduling
            // fails.
            br.Value = new List<ScheduledTask>();

            // Démarrer une session de données
            using (PODataAccessSession session = new PODataAccessSession(br))
            {

                List<ScheduledTaskSetting> scheduledTaskSettings = new List<ScheduledTaskSetting>();
                // Each call builds a setting with a new Guid. The launch parameters run the
                // application with /novisual. The token records the calling user, the client and
                // the current local time in ticks.
                ScheduledTaskSetting scheduledTaskSetting = new ScheduledTaskSetting()
                {
                    EMailTo = planificationRequest.EMailTo,
                    EMailToWhenFailed = planificationRequest.EMailToWhenFailed,
                    TaskId = planificationRequest.TaskId,
                    BeginDate = planificationRequest.BeginDate,
                    DomainId = planificationRequest.DomainId,
                    Id = Guid.NewGuid(),
                    LaunchingCommand = ".\\PO.Application.exe",
                    LaunchingParameters = "/novisual",
                    Token = string.Format(CultureInfo.InvariantCulture, "UserId={0};ClientId={1};Timestamp={2}",
                            ServiceContext.Current.UserId,
                            ServiceContext.Current.ClientId,
                            DateTime.Now.Ticks),
                    Priority = TaskPriority.Normal
                };

                scheduledTaskSettings.Add(scheduledTaskSetting);

                // Planifier la tâche
                BusinessResult<IEnumerable<ScheduledTask>> brTaskSchedule = TaskManagerHelper.ScheduleTasks(scheduledTaskSettings);
                // After merging, a scheduling failure leaves Value as the empty list and skips
                // both the maintenance task and the commit.
                br.Merge(brTaskSchedule);
                if (br.IsSuccess)
                {
                    // The maintenance task is added for the same setting; its failure alone is
                    // enough to keep the session from being completed.
                    br.Value = brTaskSchedule.Value;
                    // Ajouter le maintenance task
                    br.Merge(TaskManagerHelper.AddMaintenanceTask(scheduledTaskSetting));

                }

                // Both calls run inside this session, which is completed only when both have
                // succeeded.
                if (br.IsSuccess)
                {
                    //Valider les opérations en base de données
                    session.Complete();
                }
            }
            return br;
        }

        public BusinessResult<TaskReport> GetScheduledTaskReport(int domainId, Guid queueTaskIdAssociatedToAScheduledTask)
        {
            BusinessResult<TaskReport> br = new BusinessResult<TaskReport>();

            // The report is returned with only the domain filled in when later steps fail or find
            // nothing.
            br.Value = new TaskReport() { DomainId = domainId };

            // Looks up the parameter of the UpdateRepositories task linked to the given queue
            // task.
            BusinessResult<string> brParameterTask = POTaskDal.LoadTaskParameter(domainId, POTask.UpdateRepositories,
                queueTaskIdAssociatedToAScheduledTask);
            br.Merge(brParameterTask);
            if (br.IsSuccess)
            {
                // The parameter text must be a Guid; Guid.Parse throws a FormatException
                // otherwise, rather than adding an error.
                Guid treatmentReportId = Guid.Parse(brParameterTask.Value);

                // Only the id, domain and numeric treatment type are set; they are all that the
                // load request carries.
                Progiciel.Data.Treatment.TreatmentReport treatmentReport = new Progiciel.Data.Treatment.TreatmentReport()
                {
                    Id = treatmentReportId,
                    DomainId = domainId,
                    TreatmentType = new TreatmentType()
                    {
                        Id = (short)EnumHelper.GetNumericValue<POTreatmentType>(POTreatmentType.TreatmentReportUpdateRepositories)
                    }
                };

                // Récupérer le compte-rendu
                Progiciel.Treatment.TreatmentReportService treatmentReportService = new Progiciel.Treatment.TreatmentReportService();
                Progiciel.Treatment.TreatmentReportParameters parameters = new Progiciel.Treatment.TreatmentReportParameters();
                parameters.TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport>() { treatmentReport };
                // The response stream is disposed when the block ends, after the response has been
                // deserialized.
                using (var reponseStream = treatmentReportService.Load(parameters))
                {
                    br.Merge(reponseStream.Br);
                    if (br.IsSuccess)
                    {
                        // The stream holds a TreatmentReportResponse written by DataContract
                        // serialization and is read back with that same type.
                        DataContractSerializer serialiser = new DataContractSerializer(typeof(Progiciel.Treatment.TreatmentReportResponse));
                        Progiciel.Treatment.TreatmentReportResponse response = (Progiciel.Treatment.TreatmentReportResponse)serialiser.ReadObject(
                        reponseStream.Stream);
                        // Content is filled only when at least one report comes back, built from
                        // the first report's Comment; otherwise it stays unset.
                        if (Data.EnumerableHelper.IsNotNullOrEmpty<Progiciel.Data.Treatment.TreatmentReport>(response.TreatmentReports))
                        {
                            br.Value.Content = new string(response.TreatmentReports[0].Comment);
                        }
                    }
                }
            }

            return br;
        }

        #endregion
    }
}
