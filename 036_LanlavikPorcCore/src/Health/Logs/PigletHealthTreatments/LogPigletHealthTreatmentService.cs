/*
 * Reads piglet health treatment log entries for the current domain, either as a keyed page of raw
 * treatments or folded into groups of identical treatments. The loaded entry point gets a default
 * filter from LogPigletHealthTreatmentDal and then asks for the first raw page through the
 * filtered loader, which checks the filter and hands the call to the data layer. The grouping
 * loader pulls every matching treatment and sorts it on the group key. It merges runs of equal
 * rows into LogPigletHealthTreatmentGroup records with piglet and sow counts plus ';'-joined
 * operator, prescriber and prescription lists, and pages the groups by counting those already
 * returned. Each step's BusinessResult is merged into the returned one, and later steps run only
 * after an IsSuccess check.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Thirds;
using System.Linq;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>
    /// Log Piglet Health Service
    /// </summary>
    public class LogPigletHealthTreatmentService : ServiceBase, ILogPigletHealthTreatmentService
    {
        /// <summary>
        /// Ramène les éléments de chargements
        /// </summary>
        /// <param name="productionUnitId">Unité de production</param>
        /// <param name="nbMax">nb d'enregistrement à ramener</param>
        /// <param name="today">Date du jours</param>
        /// <returns></returns>
        public PaginatedBusinessResult<Guid?, LogPigletHealthTreatmentLoaded> LoadLogPigletHealthTreatmentLoadedPaginated(Guid productionUnitId, int nbMax, DateTime today)
        {
            PaginatedBusinessResult<Guid?, LogPigletHealthTreatmentLoaded> result = new PaginatedBusinessResult<Guid?, LogPigletHealthTreatmentLoaded>();
            // Value is created before any load, so the caller gets an object even when the filter
            // load fails, with Filter and the treatment list left unset.
            result.Value = new LogPigletHealthTreatmentLoaded();
            // The data layer builds the default filter from the current domain, the production
            // unit and the date passed in as today, not from a clock read here.
            BusinessResult<FilterLogPigletHealthTreatment> resultFilter = LogPigletHealthTreatmentDal.LoadDefaultFilter(ServiceContext.Current.DomainId, productionUnitId, today);
            if (resultFilter.IsSuccess)
            {
                result.Value.Filter = resultFilter.Value;
                // No starting treatment id is passed, so this is the first-page request, with
                // nbMax bounding how many treatments come back.
                PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>> resultHealthTreatment = this.LoadLogPigletHealthTreatmentPaginated(resultFilter.Value, nbMax, null);
                // Merge carries the page's outcome into result; NextKey and the list are copied
                // only when the page load succeeded.
                result.Merge(resultHealthTreatment);
                if (resultHealthTreatment.IsSuccess)
                {
                    // NextKey is the treatment id the caller sends back as firstHealthTreatmentId
                    // to get the following page.
                    result.NextKey = resultHealthTreatment.NextKey;
                    result.Value.LogPigletHealthTreatments = resultHealthTreatment.Value;
                }
            }
            else
                result.Merge(resultFilter);
            return result;
        }

        /// <summary>
        /// Ramène limitativement un certain nombre de traitements sanitaires porcelets
        /// </summary>
        /// <param name="filter">Filtre</param>
        /// <param name="nbMax">Nombre d'enregistrements récupérés dans la collection</param>
        /// <param name="firstHealthTreatmentId">Premier traitement</param>
        /// <returns>Un résultat paginé : la liste des traitements ainsi que l'identifiant du traitement suivant</returns>
        public PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>> LoadLogPigletHealthTreatmentPaginated(FilterLogPigletHealthTreatment filter, int nbMax, Guid? firstHealthTreatmentId)
        {
            // A null filter throws before any data access.
            if (filter == null)
                throw new ArgumentNullException("filter");

            // The domain comes from ServiceContext.Current, so rows are scoped to the caller's
            // current domain; nbMax and firstHealthTreatmentId pass through unchanged.
            return LogPigletHealthTreatmentDal.LoadLogPigletHealthTreatmentPaginated(ServiceContext.Current.DomainId, filter, nbMax, firstHealthTreatmentId);
        }

        /// <summary>
        /// Récupérer les traitements sanitaires porcelets par regroupement
        /// </summary>
        /// <param name="farmId">Elevage</param>
        /// <param name="filter">Filtre</param>
        /// <param name="nbRecord">Nombre d'enregistrements récupérés dans la collection</param>
        /// <param name="lastRecord">Dernier élement dans la page précédente </param>
        /// <returns>Un résultat paginé : la liste des traitements regroupés ainsi que l'identifiant de l'élement suivant</returns>
        public PaginatedBusinessResult<int?, List<LogPigletHealthTreatmentGroup>> LoadLogPigletHealthTreatmentGroupPaginated(Guid farmId, FilterLogPigletHealthTreatment filter, int nbRecord, int? lastRecord)
        {
            if (filter == null)
                throw new ArgumentNullException("filter");

            PaginatedBusinessResult<int?, List<LogPigletHealthTreatmentGroup>> result = new PaginatedBusinessResult<int?, List<LogPigletHealthTreatmentGroup>>();
            // Value starts as an empty list, so a failed load or one with no matching rows returns
            // an empty list rather than null.
            result.Value = new List<LogPigletHealthTreatmentGroup>();
            Guid? firstHealthTreatmentId = null;
            List<LogPigletHealthTreatment> resultAllLogHealthTreatments = new List<LogPigletHealthTreatment>();
            PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>> resultLogPigletHealthTreatments = new PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>>();
            // Clearing RegisterNo changes the caller's filter object, and the same cleared filter
            // is later given to LoadPigletNumbers.
            filter.RegisterNo = null;
            // All matching treatments are loaded at once (int.MaxValue, no start id) because
            // grouping and group-level paging happen in memory below; nbRecord and lastRecord
            // never reach the data layer.
            resultLogPigletHealthTreatments = LoadLogPigletHealthTreatmentPaginated(filter, int.MaxValue, firstHealthTreatmentId);
            result.Merge(resultLogPigletHealthTreatments);
            if (resultLogPigletHealthTreatments.IsSuccess)
                resultAllLogHealthTreatments.AddRange(resultLogPigletHealthTreatments.Value);
            // Without any treatment rows nothing more is loaded, and the result keeps its empty
            // list with no NextKey set.
            if (result.IsSuccess && !resultAllLogHealthTreatments.IsNullOrEmpty())
            {
                // Every third of the farm is loaded once so operator and prescriber ids can be
                // turned into names in memory without a query per row.
                BusinessResult<List<Third>> resultThirds = ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, farmId, ThirdPart.None);
                result.Merge(resultThirds);
                if (result.IsSuccess)
                {
                    //Classement Avant regroupement
                    resultAllLogHealthTreatments = resultAllLogHealthTreatments.OrderByDescending(item => item.TreatmentDate).ThenBy(item => item.VeterinaryProductId).ThenBy(item => item.HealthReasonId).
                    ThenBy(item => item.BatchId).ThenBy(item => item.TreatmentKind).ThenBy(item => item.DoseLevel).ThenBy(item => item.HealthUnitId).ThenBy(item => item.UnitFactorId).
                    ThenBy(item => item.AdministrationRouteId).ThenBy(item => item.Duration).ThenBy(item => item.WithdrawalPeriod).ThenBy(item => item.ChineWithdrawalPeriod).
                    ThenBy(item => item.TreatmentNature).ToList();

                    //Initialisation des variables de regroupement
                    LogPigletHealthTreatmentGroup resultLogPigletHealthTreatmentGroup = null;
                    //Contient les Tiers d'Intérvention
                    Third thirdOperatorThird = new Third();
                    string operatorThird = string.Empty;
                    //Contient les Tiers Prescripteurs
                    Third thirdPrescriberThird = new Third();
                    string presbriberThird = string.Empty;
                    // Counts the groups closed so far, whether returned or skipped; it is compared
                    // with lastRecord to skip earlier pages and becomes NextKey when a page fills.
                    int presenceKeyNumber = 0;
                    //Contient la liste des opérateurs d'intervention par regroupement
                    List<Guid> OperatorThirdIds = new List<Guid>();
                    //Contient la liste des no d'enregistrements par regroupement
                    List<string> PrescritionNos = new List<string>();
                    //Contient la liste des prescripteurs par regroupement
                    List<Guid> PrescriberThirdIds = new List<Guid>();
                    //Contient la liste des truies par regroupement
                    List<Guid> sows = new List<Guid>();
                    //Contient le nombre de porcelets par animaux
                    LogPigletHealthTreamentPigletNumber resultPigletNumber = new LogPigletHealthTreamentPigletNumber();
                    // Piglet numbers come back keyed by treatment id and are matched to each
                    // treatment inside the loop.
                    var resultPigletNumbers = LogPigletHealthTreatmentDal.LoadPigletNumbers(ServiceContext.Current.DomainId, filter);
                    result.Merge(resultPigletNumbers);
                    if (result.IsSuccess)
                    {
                        //Boucle de regroupement des enregistrements
                        foreach (LogPigletHealthTreatment treatment in resultAllLogHealthTreatments)
                        {
                            // The sort above orders rows on the same fields the key check
                            // compares, so equal keys sit next to each other and comparing with
                            // the current group alone is enough. A treatment with no piglet-number
                            // row counts as zero piglets.
                            resultPigletNumber = resultPigletNumbers.Value.FirstOrDefault(item => item.TreatmentId.IsEqual(treatment.Id));
                            //Vérofocation de la meme cle de regroupement
                            if (resultLogPigletHealthTreatmentGroup != null &&
                                treatment.TreatmentDate.IsEqualTo(resultLogPigletHealthTreatmentGroup.TreatmentDate) &&
                                treatment.VeterinaryProductId.IsEqual(resultLogPigletHealthTreatmentGroup.VeterinaryProductId) &&
                                treatment.HealthReasonId.IsEqual(resultLogPigletHealthTreatmentGroup.HealthReasonId) &&
                                treatment.BatchId.IsEqual(resultLogPigletHealthTreatmentGroup.BatchId) &&
                                treatment.TreatmentKind == resultLogPigletHealthTreatmentGroup.TreatmentKind &&
                                treatment.DoseLevel == resultLogPigletHealthTreatmentGroup.DoseLevel &&
                                treatment.HealthUnitId == resultLogPigletHealthTreatmentGroup.HealthUnitId &&
                                treatment.UnitFactorId == resultLogPigletHealthTreatmentGroup.UnitFactorId &&
                                treatment.AdministrationRouteId == resultLogPigletHealthTreatmentGroup.AdministrationRouteId &&
                                treatment.Duration == resultLogPigletHealthTreatmentGroup.Duration &&
                                treatment.WithdrawalPeriod == resultLogPigletHealthTreatmentGroup.WithdrawalPeriod &&
                                treatment.ChineWithdrawalPeriod == resultLogPigletHealthTreatmentGroup.ChineWithdrawalPeriod &&
                                treatment.TreatmentNature == resultLogPigletHealthTreatmentGroup.TreatmentNature)
                            {
                                // Same key as the current group: its piglets are added to the
                                // group total.
                                resultLogPigletHealthTreatmentGroup.PigletNumber += resultPigletNumber == null ? 0 : resultPigletNumber.PigletNumber;
                                // BreederNumber counts distinct sows: it rises only when this
                                // SowId is not yet in sows. Example: rows for sows A, A, B in one
                                // group give BreederNumber 2.
                                if (sows.IsNullOrEmpty() ||
                                    sows.FirstOrDefault(item => item.Equals(treatment.SowId)).IsNullOrEmpty())
                                {
                                    sows.Add(treatment.SowId);
                                    resultLogPigletHealthTreatmentGroup.BreederNumber += 1;
                                }
                            }
                            else
                            {
                                // The key changed, so the current group is closed before a new one
                                // starts; on the very first row there is none to close.
                                if (resultLogPigletHealthTreatmentGroup != null)
                                {
                                    presenceKeyNumber++;
                                    // Closed groups are numbered 1, 2, 3… and only those numbered
                                    // above lastRecord are returned. Example: lastRecord 2,
                                    // nbRecord 2, five groups: groups 1 and 2 are skipped, 3 and 4
                                    // are added.
                                    if (presenceKeyNumber > lastRecord.GetValueOrDefault(0))
                                        result.Value.Add(resultLogPigletHealthTreatmentGroup);
                                }

                                // When the page is full the loop stops before opening a new group,
                                // so the row that caused the key change is left for the next call.
                                // With the example above, adding group 4 fills the page and stops
                                // here.
                                if (nbRecord > 0 && result.Value.Count == nbRecord)
                                    break;
                                //Initialisation des variable de regroupement
                                resultLogPigletHealthTreatmentGroup = new LogPigletHealthTreatmentGroup()
                                {
                                    TreatmentDate = treatment.TreatmentDate,
                                    VeterinaryProductId = treatment.VeterinaryProductId,
                                    TherapeuticClassId = treatment.TherapeuticClassId,
                                    HealthReasonId = treatment.HealthReasonId,
                                    BatchId = treatment.BatchId,
                                    TreatmentKind = treatment.TreatmentKind,
                                    DoseLevel = treatment.DoseLevel,
                                    HealthUnitId = treatment.HealthUnitId,
                                    UnitFactorId = treatment.UnitFactorId,
                                    AdministrationRouteId = treatment.AdministrationRouteId,
                                    Duration = treatment.Duration,
                                    WithdrawalPeriod = treatment.WithdrawalPeriod,
                                    ChineWithdrawalPeriod = treatment.ChineWithdrawalPeriod,
                                    TreatmentNature = treatment.TreatmentNature,
                                    PigletNumber = resultPigletNumber == null ? 0 : resultPigletNumber.PigletNumber,
                                    BreederNumber = 1,
                                };
                                // These lists only track duplicates inside one group, so they are
                                // emptied for each new group. TherapeuticClassId is not part of
                                // the key; the group takes it from its first row.
                                sows.Clear();
                                OperatorThirdIds.Clear();
                                PrescritionNos.Clear();
                                PrescriberThirdIds.Clear();
                                sows.Add(treatment.SowId);

                                // The new group's number once closed will be presenceKeyNumber +
                                // 1, so a value below lastRecord means it will be skipped, and its
                                // first row's names and prescription are not collected.
                                if (presenceKeyNumber < lastRecord.GetValueOrDefault(0))
                                    continue;
                            }
                            // An operator id not found among the loaded thirds is ignored and adds
                            // nothing to the group.
                            if (treatment.OperatorThirdId != null)
                            {
                                thirdOperatorThird = resultThirds.Value.FirstOrDefault(item => item.Id.Equals(treatment.OperatorThirdId));
                                if (thirdOperatorThird != null)
                                {
                                    operatorThird = this.GetThirdName(thirdOperatorThird);
                                    // The name is appended only when the group's string is still
                                    // empty or the id is absent from OperatorThirdIds, so each
                                    // operator appears once per group.
                                    if (resultLogPigletHealthTreatmentGroup.OperatorThirds.IsNullOrEmpty() ||
                                        OperatorThirdIds.FirstOrDefault(item => item.Equals(treatment.OperatorThirdId)).IsNullOrEmpty())
                                    {
                                        // Names are joined with ';' and no leading separator.
                                        // Example: operators X, Y, X in one group give "X;Y".
                                        resultLogPigletHealthTreatmentGroup.OperatorThirds += (resultLogPigletHealthTreatmentGroup.OperatorThirds.IsNullOrEmpty() ? "" : ";") + operatorThird;
                                        OperatorThirdIds.Add(treatment.OperatorThirdId.Value);
                                    }
                                }
                            }
                            // Prescription numbers follow the same rule, compared as exact
                            // strings, and empty ones are skipped.
                            if (!treatment.PrescriptionNo.IsNullOrEmpty())
                            {
                                if (resultLogPigletHealthTreatmentGroup.PrescriptionNos.IsNullOrEmpty() ||
                                    PrescritionNos.FirstOrDefault(item => item.Equals(treatment.PrescriptionNo)).IsNullOrEmpty())
                                {
                                    resultLogPigletHealthTreatmentGroup.PrescriptionNos += (resultLogPigletHealthTreatmentGroup.PrescriptionNos.IsNullOrEmpty() ? "" : ";") + treatment.PrescriptionNo;
                                    PrescritionNos.Add(treatment.PrescriptionNo);
                                }
                            }
                            // Prescribers are handled like operators: resolved through the loaded
                            // thirds, ignored when unknown, listed once per group and joined with
                            // ';'.
                            if (treatment.PrescriberThirdId != null)
                            {
                                thirdPrescriberThird = resultThirds.Value.FirstOrDefault(item => item.Id.Equals(treatment.PrescriberThirdId));
                                if (thirdPrescriberThird != null)
                                {
                                    presbriberThird = GetThirdName(thirdPrescriberThird);
                                    if (resultLogPigletHealthTreatmentGroup.PrescriberThirds.IsNullOrEmpty() ||
                                       PrescriberThirdIds.FirstOrDefault(item => item.Equals(treatment.PrescriberThirdId)).IsNullOrEmpty())
                                    {
                                        resultLogPigletHealthTreatmentGroup.PrescriberThirds += (resultLogPigletHealthTreatmentGroup.PrescriberThirds.IsNullOrEmpty() ? "" : ";") + presbriberThird;
                                        PrescriberThirdIds.Add(treatment.PrescriberThirdId.Value);
                                    }
                                }
                            }
                        }

                        //Enregistrement de la dernière ligne regroupée 
                        if (nbRecord <= 0 || result.Value.Count != nbRecord)
                        {
                            // The page is not full only when the rows ran out, so the still-open
                            // last group is added and NextKey is null to mark the end. Otherwise
                            // NextKey is presenceKeyNumber, the count of groups already consumed,
                            // which the next call passes back as lastRecord; in the example it is
                            // 4, so the next call returns group 5.
                            result.Value.Add(resultLogPigletHealthTreatmentGroup);
                            result.NextKey = null;
                        }

                        else
                            result.NextKey = presenceKeyNumber;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Retourner le nom + prénom d'un Tiers
        /// </summary>
        /// <param name="third">Tiers</param>
        /// <returns></returns>

        private string GetThirdName(Third third)
        {
            // Name and FirstName are joined by a space that is added only when Name is not empty.
            // Example: Name "A" and FirstName "B" give "A B"; an empty Name gives "B".
            return (third.Name.IsNullOrEmpty() ? "" : third.Name) + (third.Name.IsNullOrEmpty() ? string.Empty : " ") + (third.FirstName.IsNullOrEmpty() ? string.Empty : third.FirstName);
        }
    }
}
