/*
 * Runs the scheduled Lorratro export of pregnant sow counts. ExportDataTask marks the queue task
 * as running, calls ExportPregnantSowNumbers and records success or error on the queue task; if an
 * exception escapes, it also sets the error status and rethrows. ExportPregnantSowNumbers reads
 * the partnership's test or normal static parameters and moves the export date back to the latest
 * scheduled weekday. It then lets LoadPregnantSowNumbers fill the sites of the current domain and
 * sends them through ExportLorratroRule.FtpExportXmlFiles. The inventory itself is taken on the
 * day before the export date.
 */
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Task;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.Porc.Core.Specific.Lorratro
{
    /// <summary>
    /// Services Web pour l'export Lorratro
    /// </summary>
    public class ExportLorratroService : ServiceBase, IExportLorratroService
    {
        /// <summary>
        /// Tâche planifiée d'import et export des données Lorratro
        /// </summary>
        /// <param name="taskId">Tâche</param>
        /// <param name="taskQueueId">File d'attente du planificateur</param>
        /// <param name="isTestEnvironment">Indique s'il s'agit du partenariat test</param>
        public void ExportDataTask(Guid taskId, Guid taskQueueId, bool isTestEnvironment)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Démarrage de la tâche d'export Lorratro {0}", taskQueueId));

            // Status updates are merged into ret, but ret is not returned, so the outcome is
            // recorded only in the queue task status and the trace.
            BusinessResult ret = new BusinessResult();

            try
            {
                // If setting the Running status fails, the export is skipped and the else branch
                // below sets the Error status.
                ret.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Running));

                if (ret.IsSuccess)
                {
                    ret.Merge(ExportPregnantSowNumbers(isTestEnvironment));
                }

                if (ret.IsSuccess)
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Fin de la tâche d'export Lorratro {0}", taskQueueId));
                    ret.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Succeeded));
                }
                else
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur de la tâche d'export Lorratro {0} ({1})", taskQueueId, ret.GetAllViolationMessages()), TraceLevel.Error);
                    ret.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Error));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur de la tâche d'export Lorratro {0} ({1})", taskQueueId, ex.Message), TraceLevel.Error);

                ret.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Error));

                // throw; rethrows the same exception with its original stack trace, after the
                // queue task has already been set to Error.
                throw;
            }
        }

        /// <summary>
        /// Identifies the partnership whose static parameters ExportPregnantSowNumbers loads.
        /// </summary>
        private static readonly Guid LorratroPartnershipId = new Guid("3CF03323-AB75-40D6-95F9-524900C30ABF");

        /// <summary>
        /// Export des truies gestantes
        /// </summary>
        /// <param name="isTestEnvironment">Environnement de test ?</param>
        /// <returns>Résultat de l'opération</returns>
        public BusinessResult ExportPregnantSowNumbers(bool isTestEnvironment)
        {
            BusinessResult ret = new BusinessResult();

            LorratroPartnershipStaticParameter parameters = null;
            List<ExportLorratroSite> sites = new List<ExportLorratroSite>();
            // Defaults to today; the schedule lookup below may move it back to an earlier day.
            DateTime inventoryDate = DateTime.Today;

            using (PODataAccessSession acc = new PODataAccessSession(ret))
            {
                // Paramètres du partenariat
                var retPartnership = new PartnershipService().LoadPartnership(LorratroPartnershipId, PartnershipPart.StaticParameter);
                ret.Merge(retPartnership);
                if (ret.IsSuccess)
                {
                    // Déserialisation des informations statiques
                    Trace.WriteLine("Chargement des paramètres d'export Lorratro");
                    try
                    {
                        // The test environment reads TestStaticParameter instead of
                        // StaticParameter. If the deserialized object is not a
                        // LorratroPartnershipStaticParameter, the as cast leaves parameters null
                        // and LoadPregnantSowNumbers later throws ArgumentNullException.
                        if (isTestEnvironment)
                        {
                            Trace.WriteLine("Redirection du serveur FTP si on est sur un environnement de test");
                            parameters = SerializerHelper.Deserialize(typeof(LorratroPartnershipStaticParameter), retPartnership.Value.TestStaticParameter)
                                as LorratroPartnershipStaticParameter;
                        }
                        else
                        {
                            parameters = SerializerHelper.Deserialize(typeof(LorratroPartnershipStaticParameter), retPartnership.Value.StaticParameter)
                                as LorratroPartnershipStaticParameter;
                        }
                    }
                    catch (Exception e) when (e is ArgumentNullException || e is EncoderFallbackException || e is InvalidCastException)
                    {
                        // Only these three exception types are traced here before being rethrown;
                        // any other exception propagates without this trace.
                        Trace.WriteLine(string.Format("Erreur de désérialisation des paramètres statiques Lorratro ({0})", e.Message), TraceLevel.Error);
                        throw;
                    }
                }

                // Récupération de la planification de l'export
                if (ret.IsSuccess)
                {
                    // Scheduled task settings are read for the domain, user and client of the
                    // current service context.
                    var retSchedule = new TaskManagerService().LoadScheduledTaskSettings(
                        ServiceContext.Current.DomainId, Guid.Parse(ServiceContext.Current.UserId), ServiceContext.Current.ClientId);
                    ret.Merge(retSchedule);
                    // If there is no schedule or no enabled Lorratro task, the export date stays
                    // today.
                    if (ret.IsSuccess && !retSchedule.Value.IsNullOrEmpty())
                    {
                        // Only the first enabled scheduled task of the Lorratro export type is
                        // used; with none, the date stays today.
                        var lorratroScheduledTask = retSchedule.Value.FirstOrDefault(st => st.TaskId.IsEqual(POTask.ExportSpecificLorratro) && !st.IsDisabled);
                        if (lorratroScheduledTask != null)
                        {
                            // A missing or zero DaysOfWeek means there is no weekly schedule, so
                            // the export date stays today.
                            if (lorratroScheduledTask.DaysOfWeek.HasValue && lorratroScheduledTask.DaysOfWeek.Value != 0)
                            {
                                // Export hebdomadaire : remontée à la date planifiée la plus proche
                                var dateOfWeek = (int)Math.Pow(2, (double)inventoryDate.DayOfWeek);
                                // DaysOfWeek is read as a bit mask where 2 raised to DayOfWeek is
                                // a day's bit: Sunday 1, Monday 2, up to Saturday 64. Example:
                                // with mask 2 on a Thursday, the loop tests 16, then 8 and 4, and
                                // stops at 2, making the date that Monday; a scheduled today stays
                                // today.
                                while ((dateOfWeek & (int)lorratroScheduledTask.DaysOfWeek.Value) != dateOfWeek)
                                {
                                    inventoryDate = inventoryDate.AddDays(-1);
                                    dateOfWeek = (int)Math.Pow(2, (double)inventoryDate.DayOfWeek);
                                }
                            }
                        }
                    }
                }

                // Chargement des informations du domaine
                if (ret.IsSuccess)
                {
                    // The adjusted date is passed as the export date, and LoadPregnantSowNumbers
                    // inventories the day before it.
                    var retLoadSite = LoadPregnantSowNumbers(parameters, inventoryDate);
                    ret.Merge(retLoadSite);
                    if (ret.IsSuccess)
                    {
                        sites = retLoadSite.Value;
                    }
                }

                // The session is completed whatever ret reports; the FTP export below runs only
                // after the session is closed and only on success.
                acc.Complete();
            }

            if (ret.IsSuccess)
            {
                ret.Merge(ExportLorratroRule.FtpExportXmlFiles(parameters, inventoryDate, sites));
            }

            return ret;
        }

        /// <summary>
        /// Chargement des truies gestantes
        /// </summary>
        /// <param name="parameters">Paramètres du Partnership Lorratro</param>
        /// <param name="exportDate">Date de la dernière tâche d'export planifiée</param>
        /// <remarks>
        /// L'inventaire prend en compte les truies gestante de la veille de la date d'export
        /// </remarks>
        public BusinessResult<List<ExportLorratroSite>> LoadPregnantSowNumbers(LorratroPartnershipStaticParameter parameters, DateTime exportDate)
        {
            // Throws before any query runs, which is also the outcome when the parameters could
            // not be cast after deserialization.
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            Trace.WriteLine("Chargement des sites du domaine");
            // Sites come back with DukeBreedIds already filled from the two repository ids in the
            // parameters; an empty or failed load skips all the per-site steps.
            var ret = ExportLorratroDal.LoadSites(ServiceContext.Current.DomainId, parameters.LorratroBreedRepositoryId, parameters.DukeRepositoryBreedId);
            if (ret.IsSuccess && !ret.Value.IsNullOrEmpty())
            {
                // Example: an export date falling on a Monday inventories the sows that were
                // pregnant on the Sunday before.
                var inventoryDate = exportDate.AddDays(-1);

                // Each site gets two lookups in turn. After the first failure, the remaining steps
                // and sites are skipped, yet ret.Value still holds every site with whatever was
                // filled in before the failure.
                foreach (var site in ret.Value)
                {
                    // Recherche des verrats utilisés de race Duke
                    if (ret.IsSuccess)
                    {
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Vérification de la présence d'au moins un verrat utilisé de race DUKE du site {0}", site.SiteNumber));
                        // Checked against the site's own DukeBreedIds, so a site whose farm has no
                        // linked Duke breed is queried with an empty list.
                        var retBoars = BoarDal.ExistUsedBoarsOfBreeds(ServiceContext.Current.DomainId, site.ProductionUnitId, site.DukeBreedIds);
                        ret.Merge(retBoars);
                        if (ret.IsSuccess)
                        {
                            site.HasUsedBoarWithDukeBreed = retBoars.Value;
                        }
                    }

                    // Récupération des truies gestantes
                    if (ret.IsSuccess)
                    {
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Chargement des truies gestantes du site {0}", site.SiteNumber));
                        var retSows = ExportLorratroDal.LoadPregnantSows(ServiceContext.Current.DomainId, site.ProductionUnitId, inventoryDate);
                        ret.Merge(retSows);
                        if (ret.IsSuccess)
                        {
                            // Appends the result of this single call, so each site's PregnantSows
                            // holds only the sows of its own production unit.
                            site.PregnantSows.AddRange(retSows.Value);
                        }
                    }
                }
            }

            return ret;
        }
    }
}
