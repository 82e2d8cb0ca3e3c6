/*
 * Builds the list of reports that the current context may print, and stores each user's printer
 * settings. LoadReports works out the context level from which ids are set and finds the matching
 * report functionality. It loads that functionality's reports through ReportDal, then removes
 * reports whose partnership is not active and applies the report exclusion pairs. Last, it
 * attaches saved or default parameter details. The printer-settings methods read, write and delete
 * one user-scoped default value through DefaultValueDal, all with the same key arguments.
 */
namespace Lanlavik.Porc.Core.Common.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Core.Common.Partnerships;
    using Lanlavik.Porc.Common;
    using Lanlavik.Progiciel.ServiceModel;

    /// <summary>
    /// Reader writer of reports <see cref="IReportService"/>
    /// </summary>
    public class ReportService : Lanlavik.ServiceModel.ServiceBase, IReportService
    {
        #region Read

        /// <summary>
        /// Loads the reports.
        /// </summary>
        /// <param name="poContext">The po context.</param>
        /// <param name="reportFunctionalityId">The report functionality id.</param>
        /// <returns>The reports list.</returns>
        public BusinessResult<List<Report>> LoadReports(POContext poContext, ReportFunctionalityId reportFunctionalityId)
        {
            // The null check comes before any data access, so a missing context fails at once
            // instead of partway through filtering.
            if (poContext == null)
            {
                throw new ArgumentNullException("poContext");
            }

            // The most specific id sets the level: Farm beats FarmGroup, which beats Company. For
            // example, a context with both FarmId and FarmGroupId resolves to Farm.
            var currentLevel = SaveLevel.Company;
            if (poContext.FarmId.HasValue)
            {
                currentLevel = SaveLevel.Farm;
            }
            else if (poContext.FarmGroupId.HasValue)
            {
                currentLevel = SaveLevel.FarmGroup;
            }

            // An entry matches only when both its id and its level agree, so one functionality id
            // can have different entries per level.
            var functionality = ReportFunctionalityRule.ReportFunctionalities.FirstOrDefault(item => item.Id == reportFunctionalityId && item.Level == currentLevel);

            // Si la fonctionnalité est introuvable pour le niveau contexte, la chercher pour le niveau parent
            if (functionality == null && 
                currentLevel == SaveLevel.Farm && 
                poContext.ProductionUnitId.HasValue)
            {
                // Overwriting currentLevel matters later, because functionality.Level then becomes
                // ProductionUnit and the parameters are read with ProductionUnitId.
                currentLevel = SaveLevel.ProductionUnit;
                functionality = ReportFunctionalityRule.ReportFunctionalities.FirstOrDefault(item => item.Id == reportFunctionalityId && item.Level == currentLevel);
            }

            if (functionality == null)
            {
                var businessResult = new BusinessResult<List<Report>>();
                // A missing functionality gives an error result with no value instead of an
                // exception. The second argument is a message resource key.
                businessResult.AddError(BusinessErrorKindsCore.ReportFunctionalityNotFound, "Core.Common.Reports.Messages.ReportFunctionalityNotFound");
                return businessResult;
            }

            // Only the theme ids of the chosen functionality limit the query. Version, domain,
            // language and licence come from the deployment and the current service context.
            BusinessResult<List<Report>> result =
                ReportDal.LoadReports(functionality.FunctionalThemeIds, ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.Version, ServiceContext.Current.DomainId, poContext, ServiceContext.Current.Language, ServiceContext.Current.InstalledLicence);
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
            {
                // Appliquer le filtre de partenariat
                var partnerships =
                   new Porc.Core.Common.Partnerships.PartnershipService().LoadActivePartnerships(poContext.FarmGroupId, poContext.FarmId, poContext.ProductionUnitId);
                // Merging makes a failed partnership load turn the whole result into a failure,
                // which skips the filter below.
                result.Merge(partnerships);
                if (result.IsSuccess)
                {
                    // The ToList snapshot lets the loop remove items from result.Value without
                    // changing the sequence it enumerates. Reports with no PartnershipId are never
                    // removed here.
                    foreach (Report report in result.Value.Where(item => !GuidHelper.IsNullOrEmpty(item.PartnershipId)).ToList())
                    {
                        if (!partnerships.Value.Any(item => GuidHelper.IsEqual(item.Id, report.PartnershipId)))
                        {
                            result.Value.Remove(report);
                        }
                    }
                }
            }

            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
            {
                // Exclusions are loaded only for the reports that remain after partnership
                // filtering. Each entry pairs a ReportId with the ExcludedReportId it hides.
                var partnershipResult = ReportDal.GetReportExclusions(result.Value.Select(item => item.Id));
                result.Merge(partnershipResult);

                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(partnershipResult.Value))
                {
                    foreach (var reportExclusion in partnershipResult.Value)
                    {
                        // An exclusion has effect only when both the excluded report and the
                        // excluding report are still in the list. A report already removed by an
                        // earlier entry is found as null and skipped.
                        var excluded = result.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, reportExclusion.ExcludedReportId));
                        if (excluded != null)
                        {
                            var any = result.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, reportExclusion.ReportId));
                            if (any != null)
                            {
                                // A general report, one with no partnership, hides its excluded
                                // report unconditionally.
                                if (GuidHelper.IsNullOrEmpty(any.PartnershipId))
                                {
                                    result.Value.Remove(excluded);
                                }
                                else
                                {
                                    // Il s'agit d'un état de partenariat
                                    // N'exclure que si on ne choisit plus le partenariat concerné
                                    var specific = true;
                                    // A partnership report hides its target only when every
                                    // remaining partnership report has its own exclusion entry for
                                    // that same target. Example: with partnership reports A and B
                                    // and only A→X listed, B breaks the check and X stays. With
                                    // both A→X and B→X, X is removed.
                                    foreach (var specificReport in result.Value.Where(item => !GuidHelper.IsNullOrEmpty(item.PartnershipId)))
                                    {
                                        if (!partnershipResult.Value.Any(
                                            item => GuidHelper.IsEqual(item.ExcludedReportId, reportExclusion.ExcludedReportId) &&
                                                    GuidHelper.IsEqual(specificReport.Id, item.ReportId)))
                                        {
                                            specific = false;
                                            break;
                                        }
                                    }

                                    if (specific)
                                    {
                                        result.Value.Remove(excluded);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
            {
                // Only reports whose theme declares a ParameterType get parameters. Every report's
                // theme id must exist in ReportFunctionalThemes, because First throws when none
                // matches.
                List<Guid> reportIds = (from report in result.Value
                                        where !string.IsNullOrEmpty(ReportFunctionalityRule.ReportFunctionalThemes.First(item => item.Id == report.ReportFunctionalThemeId).ParameterType)
                                        select report.Id).ToList();

                Guid? levelId = null;
                // The level was chosen from whichever id has a value, so the id read here is set.
                // At Company level, levelId stays null.
                switch (functionality.Level)
                {
                    case SaveLevel.FarmGroup:
                        levelId = poContext.FarmGroupId.Value;
                        break;
                    case SaveLevel.Farm:
                        levelId = poContext.FarmId.Value;
                        break;
                    case SaveLevel.ProductionUnit:
                        levelId = poContext.ProductionUnitId.Value;
                        break;
                }

                // Parameters are requested only for reportIds and come back as a dictionary keyed
                // by report id.
                var parameterResult = ReportDal.LoadReportParameters(reportIds, ServiceContext.Current.DomainId, functionality.Level, levelId);

                result.Merge(parameterResult);
                if (result.IsSuccess)
                {
                    foreach (Report report in result.Value)
                    {
                        // A saved parameter set takes priority. Without one, a report that needs
                        // parameters gets a new default instance. Reports whose theme has no
                        // ParameterType keep their ParameterDetail unchanged.
                        if (parameterResult.Value.ContainsKey(report.Id))
                        {
                            report.ReportParameterDetail = parameterResult.Value[report.Id];
                        }
                        else if (reportIds.Contains(report.Id))
                        {
                            var reportFunctionalTheme = ReportFunctionalityRule.ReportFunctionalThemes.First(item => item.Id == report.ReportFunctionalThemeId);
                            // ParameterType must be a type name that Type.GetType can resolve. If
                            // the created object is not a ReportParameterDetail, the as cast
                            // leaves the detail null.
                            report.ReportParameterDetail = Activator.CreateInstance(Type.GetType(reportFunctionalTheme.ParameterType)) as ReportParameterDetail;
                        }
                    }
                }
            }

            // The result can carry errors merged from any step, together with a list filtered up
            // to the failing step.
            return result;
        }

        #endregion

        #region Write

        /// <summary>
        /// Saves the report parameter.
        /// </summary>
        /// <param name="reportParameterDetail">The report parameter detail.</param>
        /// <param name="reportId">The report id.</param>
        /// <param name="level">The level.</param>
        /// <param name="levelId">The level id.</param>
        /// <returns>The save result.</returns>
        public BusinessResult SaveReportParameter(ReportParameterDetail reportParameterDetail, Guid reportId, SaveLevel level, Guid? levelId)
        {
            // Pure delegation. The domain comes from the current service context and sits before
            // levelId in the DAL call.
            return ReportDal.SaveReportParameter(reportParameterDetail, reportId, level, ServiceContext.Current.DomainId, levelId);
        }

        /// <summary>
        /// Charge les paramètres d'impression pour un utilisateur donné
        /// </summary>
        /// <param name="userId">Indentifiant de l'utilisateur</param>
        /// <returns>Paramètres d'impression</returns>
        public BusinessResult<string> LoadPrinterSettings(Guid userId)
        {
            BusinessResult<string> result = new BusinessResult<string>();
            // The printer settings are a user-scoped default value: the three other ids are null,
            // the concept is Others, and the key is the PrintSettings data value.
            BusinessResult<Dictionary<string, string>> currentResult = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, default(Guid?), default(Guid?), default(Guid?), DefaultValueConceptKind.Others, EnumHelper.GetDataValue(DefaultValueReport.PrintSettings));
            result.Merge(currentResult);
            if (currentResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(currentResult.Value))
            {
                // The first dictionary value is taken whatever its key. SavePrinterSettings writes
                // a single "Settings" entry, so this reads it back. When nothing is stored, Value
                // stays null while the result still succeeds.
                result.Value = currentResult.Value.Values.ElementAt(0);
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde les paramètres d'impression pour un utilisateur
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="printerSettings">Valeur à sauvegarder</param>
        /// <returns>Retour de sauvegarde</returns>
        public BusinessResult SavePrinterSettings(Guid userId, string printerSettings)
        {
            Dictionary<string, string> dictionnaryParameters = new Dictionary<string, string>();
            // The whole settings string is stored under one entry named "Settings".
            dictionnaryParameters.Add("Settings", printerSettings);
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, default(Guid?), default(Guid?), default(Guid?), DefaultValueConceptKind.Others, EnumHelper.GetDataValue(DefaultValueReport.PrintSettings), dictionnaryParameters);
        }

        /// <summary>
        /// Supprime les paramètres d'impression pour un utilisateur
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>Retour de sauvegarde</returns>
        public BusinessResult DeletePrinterSettings(Guid userId)
        {
            // The key arguments are the same as in Load and Save, so this removes the record those
            // methods read and write.
            return DefaultValueDal.Delete(ServiceContext.Current.DomainId, userId, default(Guid?), default(Guid?), default(Guid?), DefaultValueConceptKind.Others, EnumHelper.GetDataValue(DefaultValueReport.PrintSettings));
        }
        #endregion
    }
}
