/*
 * Builds the log of litters to tattoo for a farm. A default filter is taken from the last
 * farrowing or global weaning date of one production unit. The farrowings matching that filter are
 * then loaded with their linked coverings and weanings and turned into one row per farrowing. The
 * result is then enriched with boar genetics and the farm's cross breeds. Control runs from
 * LoadLogTattooingFarrowingLoaded through LoadDefaultFilter into LoadLogTattooingFarrowings, which
 * calls LoadLogTattooingFarrowingDetail. Each step merges its data-access results into a
 * BusinessResult and stops fetching more data once that result is no longer successful. The domain
 * comes from ServiceContext.Current, and a boar id list is shared: the detail step fills it from
 * coverings before the caller loads genetics.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Genetic.Logs;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    /// <summary>
    /// Classe des services sur les messages du calendrier des portées (sevrage+ saillie + et mise bas)
    /// </summary>
    public class LogTattooingFarrowingService : ServiceBase, ILogTattooingFarrowingService
    {
        /// <summary>
        /// Charge le message des portées à tatouer
        /// </summary>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="productionUnitId">Identifiant de l'unité d'élevage</param>
        /// <param name="period">Période (sevrage/saillie/mise bas)</param>
        /// <param name="today">Date du jour</param>
        /// <param name="specificationId">Identifiant l'espèce</param>
        /// <returns>message des portées à tatouer</returns>
        public BusinessResult<LogTattooingFarrowingLoaded> LoadLogTattooingFarrowingLoaded(Guid farmId,
                                                                                           Guid productionUnitId,
                                                                                           BreedingEventKind period,
                                                                                           DateTime today,
                                                                                           int specificationId)
        {
            // This prefilled value only reaches the caller on the failure path; on success the
            // whole result is replaced by the load call below.
            BusinessResult<LogTattooingFarrowingLoaded> resultReturn = new BusinessResult<LogTattooingFarrowingLoaded>() { Value = new LogTattooingFarrowingLoaded() };
            // The domain is read from the current service context, not passed by the caller, so
            // this must run inside a service call where ServiceContext.Current is set.
            BusinessResult<FilterLogTattooingFarrowing> resultFilter = LogTattooingFarrowingService.LoadDefaultFilter(ServiceContext.Current.DomainId, productionUnitId, period, today);

            if (resultFilter.IsSuccess)
            {
                resultReturn.Value.Filter = resultFilter.Value;
                // Period is written on the filter instance itself, which is the same object handed
                // to LoadLogTattooingFarrowings and reattached to its result, so the period
                // survives the replacement of resultReturn on the next line.
                resultReturn.Value.Filter.Period = period;
                // Errors, rows, boars and cross breeds all come from this call; nothing set on the
                // earlier resultReturn is kept except through the shared filter object.
                resultReturn = this.LoadLogTattooingFarrowings(farmId, resultFilter.Value, specificationId);
            }
            else
            {
                // On failure the caller gets an empty loaded value with no filter and no rows,
                // carrying only the filter's messages.
                resultReturn.Merge(resultFilter);
            }

            return resultReturn;
        }

        /// <summary>
        /// Charge l'aggrégat du filtre par défaut
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="period">Période (sevrage/saillie/mise bas)</param>
        /// <param name="today">Date du jour</param>
        /// <returns>L'aggrégat chargé</returns>
        internal static BusinessResult<FilterLogTattooingFarrowing> LoadDefaultFilter(int domainId, Guid productionUnitId, BreedingEventKind period, DateTime today)
        {
            // The default filter covers a single production unit, the one given by the caller.
            BusinessResult<FilterLogTattooingFarrowing> resultReturn = new BusinessResult<FilterLogTattooingFarrowing>();
            resultReturn.Value = new FilterLogTattooingFarrowing();

            resultReturn.Value.ProductionUnitIds.Add(productionUnitId);

            BusinessResult<DateTime?> resultDtoLastBMDate = new BusinessResult<DateTime?>();
            // A farrowing period anchors the window on the last farrowing; any other period kind
            // anchors it on the last global weaning, so partial weanings never move the window.
            if (period == BreedingEventKind.Farrowing)
            {
                resultDtoLastBMDate = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.Farrowing);
            }
            else
            {
                resultDtoLastBMDate = BreedingEventDal.GetLastDateOfEventKind(domainId,
                                                                              productionUnitId,
                                                                              BreedingEventKind.Weaning,
                                                                              BreedingEventNature.GlobalWeaning);
            }
            // Merging means a failed date lookup marks the result as failed, yet the method still
            // fills both dates below, so callers must check IsSuccess before using the filter.
            resultReturn.Merge(resultDtoLastBMDate);

            if (resultDtoLastBMDate.IsSuccess)
            {
                // This can still assign null when the unit has no event of that kind, which the
                // fallback below handles.
                resultReturn.Value.DateTo = resultDtoLastBMDate.Value;
            }

            // On recule jusqu'à la dernière MB lancée ou on prend par défaut la date du jour
            if (!resultReturn.Value.DateTo.HasValue)
            {
                // With no usable event date the window ends at the caller's date of the day.
                resultReturn.Value.DateTo = today;
            }

            // The window reaches back three calendar months from DateTo and keeps its time part;
            // AddMonths clamps to the last valid day, so a DateTo on the 31st whose target month
            // has 30 days starts on the 30th.
            resultReturn.Value.DateFrom = resultReturn.Value.DateTo.Value.AddMonths(-3);

            return resultReturn;
        }

        /// <summary>
        /// Charge les portées à tatouer
        /// </summary>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="filter">Filtre</param>
        /// <param name="specificationId">Identifiant de l'espèce</param>
        /// <returns>Les portées à tatouer</returns>
        public BusinessResult<LogTattooingFarrowingLoaded> LoadLogTattooingFarrowings(Guid farmId, FilterLogTattooingFarrowing filter, int specificationId)
        {
            // A missing filter is treated as a programming error and throws, rather than being
            // reported as a business message.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            BusinessResult<LogTattooingFarrowingLoaded> resultReturn = new BusinessResult<LogTattooingFarrowingLoaded>();
            // The value is filled before any check so every early return still carries the filter
            // and a non-null, empty row list.
            resultReturn.Value = new LogTattooingFarrowingLoaded { Filter = filter };
            resultReturn.Value.TattooingFarrowings = new List<LogTattooingFarrowing>();

            resultReturn.Merge(LogTattooingFarrowingRule.CheckLogTattooingFarrowingFilter(filter));
            // Blocking messages from the filter rule stop all loading; the caller receives the
            // filter and an empty list with those messages.
            if (!resultReturn.IsSuccess)
            {
                // Sortie dans le cas des messages bloquants
                return resultReturn;
            }

            // Les identifiants des sevrages, des mises bas et des saillies des truies sevrées, mises bas ou saillies rencontrées
            // Les mises bas et saillies sont en double + nombre de tétine max
            BusinessResult<List<LogTattooingFarrowingBreedingEvent>> resultDtoBreedingEvents = LogTattooingFarrowingDal.LoadFarrowings(ServiceContext.Current.DomainId, filter);
            // The farrowing events matching the filter; their ids become the farrowing ids used by
            // the detail load.
            resultReturn.Merge(resultDtoBreedingEvents);

            // Retrouve pour chaque évènement les évènements de nature mise bas identifiés par ces préférences
            BusinessResult<Dictionary<Guid, List<LogTattooingFarrowingBreedingEvent>>> resultDtoBreedingEventsByBreedingEventKind = new BusinessResult<Dictionary<Guid, List<LogTattooingFarrowingBreedingEvent>>>();
            // An empty farrowing list skips everything below, so no boars or cross breeds are
            // loaded and the row list stays empty.
            if (resultReturn.IsSuccess && !resultDtoBreedingEvents.Value.IsNullOrEmpty())
            {
                // Events are grouped by farrowing id; the keys of this dictionary, not the
                // farrowing list, decide which rows the detail step builds.
                resultDtoBreedingEventsByBreedingEventKind = LogTattooingFarrowingDal.LoadEvents(ServiceContext.Current.DomainId, resultDtoBreedingEvents.Value);
                resultReturn.Merge(resultDtoBreedingEventsByBreedingEventKind);

                BusinessResult<List<LogTattooingFarrowing>> resultDtoLogTattooingFarrowings = new BusinessResult<List<LogTattooingFarrowing>>();
                // Created empty here and filled by the detail step with every boar found on
                // coverings, so it must be passed to that call before the boar genetics load reads
                // it.
                List<Guid> boarIds = new List<Guid>();
                if (resultReturn.IsSuccess)
                {
                    // Only the ids are needed; the detail step reloads the farrowing data itself.
                    List<Guid> farrowingIds = resultDtoBreedingEvents.Value.Select(item => item.Id).ToList();

                    resultDtoLogTattooingFarrowings = LogTattooingFarrowingService.LoadLogTattooingFarrowingDetail(ServiceContext.Current.DomainId,
                                                                                                                   farrowingIds,
                                                                                                                   resultDtoBreedingEventsByBreedingEventKind.Value,
                                                                                                                   specificationId,
                                                                                                                   farmId,
                                                                                                                   boarIds);

                    resultReturn.Merge(resultDtoLogTattooingFarrowings);
                }

                if (resultReturn.IsSuccess && !resultDtoLogTattooingFarrowings.Value.IsNullOrEmpty())
                {
                    // Rows replace the initial empty list only when some were built; otherwise the
                    // empty list set at the start is kept.
                    resultReturn.Value.TattooingFarrowings = resultDtoLogTattooingFarrowings.Value;
                }

                // Vérifie si on a renseigné le verrat
                if (filter != null && !filter.BoarId.IsNullOrEmpty())
                {
                    // The filter's boar is added so its genetics are returned even when no loaded
                    // covering uses it.
                    boarIds.Add(filter.BoarId.Value);
                }

                // On charge les genétiques des verrats
                if (!boarIds.IsEmpty())
                {
                    BusinessResult<List<BoarResultGenetic>> resultDtoBoars = BoarDal.LoadBoarsGenetic(ServiceContext.Current.DomainId, farmId, boarIds.Distinct().ToList());
                    resultReturn.Merge(resultDtoBoars);
                    if (resultDtoBoars.IsSuccess)
                    {
                        // Boars are appended to the list already on the loaded value, and only
                        // when their own load succeeded.
                        resultReturn.Value.Boars.AddRange(resultDtoBoars.Value);
                    }
                }

                if (resultReturn.IsSuccess)
                {
                    // Charge les races croisées
                    BusinessResult<List<Guid>> resultDTOProductionUnitIds = ProductionUnitDal.GetProductionUnitIds(ServiceContext.Current.DomainId, new List<Guid>() { farmId });
                    resultReturn.Merge(resultDTOProductionUnitIds);

                    if (resultReturn.IsSuccess)
                    {
                        BusinessResult<LogTattooingFarrowingCrossBreed> resultDtoLogLogTattooingFarrowingCrossBreed = LogTattooingFarrowingDal.LoadLogTattooingFarrowingCrossBreed(ServiceContext.Current.DomainId, resultDTOProductionUnitIds.Value);
                        resultReturn.Merge(resultDtoLogLogTattooingFarrowingCrossBreed);
                        if (resultReturn.IsSuccess)
                        {
                            // The farm cross breed is attached only when every step so far has
                            // succeeded.
                            resultReturn.Value.FarmCrossBreed = resultDtoLogLogTattooingFarrowingCrossBreed.Value;
                        }
                    }
                }
            }

            return resultReturn;
        }

        #region Chargement des logs

        /// <summary>
        /// Charge les portées à tatouer
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farrowingIds">Identifiants des portées</param>
        /// <param name="breedingEvents">Données des évènements</param>
        /// <param name="specificationId">Identifiant de l'espèce</param>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="boarIds">Identifiant des verrats</param>
        /// <returns>les portées à tatouer</returns>
        private static BusinessResult<List<LogTattooingFarrowing>> LoadLogTattooingFarrowingDetail(int domainId,
                                                                                                   List<Guid> farrowingIds,
                                                                                                   Dictionary<Guid, List<LogTattooingFarrowingBreedingEvent>> breedingEvents,
                                                                                                   int specificationId,
                                                                                                   Guid farmId,
                                                                                                   List<Guid> boarIds)
        {
            // Starts with an empty list so a failure still returns a non-null list to the caller.
            BusinessResult<List<LogTattooingFarrowing>> resultReturn = new BusinessResult<List<LogTattooingFarrowing>>() { Value = new List<LogTattooingFarrowing>() };

            List<Guid> coveringIds = new List<Guid>();
            List<Guid> weaningIds = new List<Guid>();

            // Covering and weaning ids from all farrowings are collected first so each kind is
            // loaded in a single call.
            foreach (Guid farrowingId in breedingEvents.Keys)
            {
                coveringIds.AddRange(breedingEvents[farrowingId].Where(item => item.Kind == BreedingEventKind.Covering).Select(item => item.Id));
                weaningIds.AddRange(breedingEvents[farrowingId].Where(item => item.Kind == BreedingEventKind.Weaning).Select(item => item.Id));
            }

            // Les incompatibilités ainsi que les informations de l'exploitation
            PreferenceService pService = new PreferenceService();
            // The farm preferences supply the identification kind used below to format tattoo
            // numbers; if this load fails, later loads are skipped and the default instance is
            // never used.
            BusinessResult<PreferenceInputFarm> resultDtoPreferenceInputFarm = pService.LoadPreferenceInputFarm(specificationId, farmId);
            PreferenceInputFarm preferenceInputFarm = new PreferenceInputFarm();

            resultReturn.Merge(resultDtoPreferenceInputFarm);
            if (resultReturn.IsSuccess)
            {
                preferenceInputFarm = resultDtoPreferenceInputFarm.Value;
            }

            // On charge les saillies
            BusinessResult<List<BreedingCovering>> resultDtoBreedingCoverings = new BusinessResult<List<BreedingCovering>>();
            // Each load runs only while everything before it succeeded; after a failure the
            // remaining results keep a null Value and the row-building block is skipped.
            if (resultReturn.IsSuccess)
            {
                resultDtoBreedingCoverings = TattooingDal.LoadBreedingCoverings(domainId, coveringIds);
                resultReturn.Merge(resultDtoBreedingCoverings);
            }

            // On charge les informations attachés aux portées tout comme leur MB par la même occasion
            BusinessResult<List<BreedingFarrowing>> resultDtoBreedingFarrowings = new BusinessResult<List<BreedingFarrowing>>();
            if (resultReturn.IsSuccess)
            {
                // Farrowings are loaded from the farrowing list, then looked up below by the ids
                // of farrowing events in the dictionary.
                resultDtoBreedingFarrowings = TattooingDal.LoadBreedingFarrowings(domainId, farrowingIds);
                resultReturn.Merge(resultDtoBreedingFarrowings);
            }

            // On charge le nombre de truies sevrées (aucun tri dessus)
            BusinessResult<List<BreedingWeaning>> resultDtoBreedingWeanings = new BusinessResult<List<BreedingWeaning>>();
            if (resultReturn.IsSuccess)
            {
                // Weanings give the weaned counts used for the partial and global totals below.
                resultDtoBreedingWeanings = LogTattooingFarrowingDal.LoadBreedingWeanings(domainId, weaningIds);
                resultReturn.Merge(resultDtoBreedingWeanings);
            }

            // On charge les données des portées (les tatouages des animaux des portées)
            BusinessResult<Dictionary<Guid, List<Tattooing>>> resultDtoTattooings = new BusinessResult<Dictionary<Guid, List<Tattooing>>>();
            if (resultReturn.IsSuccess)
            {
                // The tattooings come back keyed by farrowing id; a farrowing with none is simply
                // absent, which the ContainsKey check below handles.
                resultDtoTattooings = TattooingDal.LoadTattooingFromFarrowings(domainId, farrowingIds, false);
                resultReturn.Merge(resultDtoTattooings);
            }

            // On charge les identités de la truie
            BusinessResult<Dictionary<Guid, LogTattooingFarrowingBreedingEvent>> resultDtoIdentitySows = new BusinessResult<Dictionary<Guid, LogTattooingFarrowingBreedingEvent>>();
            if (resultReturn.IsSuccess)
            {
                // Sow identities are keyed by farrowing id and read with the indexer below.
                resultDtoIdentitySows = LogTattooingFarrowingDal.LoadIdentitySows(domainId, farrowingIds);
                resultReturn.Merge(resultDtoIdentitySows);
            }

            // Les notes + la remarque sont ajoutées par la même occasion
            BusinessResult<Dictionary<Guid, RemarkValues>> resultDtoFarrowingRemarkValues = RemarkDal.LoadRemarkValues(ServiceContext.Current.DomainId, RemarkConceptKind.Event, RemarkSubConceptKind.Farrowing, farrowingIds);
            resultReturn.Merge(resultDtoFarrowingRemarkValues);

            BusinessResult<Dictionary<Guid, RemarkValues>> resultDtoWeaningRemarkValues = RemarkDal.LoadRemarkValues(ServiceContext.Current.DomainId, RemarkConceptKind.Event, RemarkSubConceptKind.Weaning, weaningIds);
            resultReturn.Merge(resultDtoWeaningRemarkValues);

            // Rows are built only when every load and both remark reads succeeded, so each Value
            // used below is non-null.
            if (resultReturn.IsSuccess)
            {
                LogTattooingFarrowing item = new LogTattooingFarrowing();

                // Remplit le nombre de tétine par rapport à la date de mise bas ou de sevrage
                int weanedByNumber = 0;

                foreach (Guid farrowingId in breedingEvents.Keys)
                {
                    item = new LogTattooingFarrowing();
                    item.FarrowingId = farrowingId;

                    // On remplit l'identité de la truie avec l'identifiant de la portée
                    LogTattooingFarrowingBreedingEvent breedingEventIdentitySow = resultDtoIdentitySows.Value[farrowingId];
                    item.SowId = breedingEventIdentitySow.BreederId;
                    item.BreedId = breedingEventIdentitySow.BreedId;
                    item.AdditionalNo = breedingEventIdentitySow.AdditionalNo;
                    item.SpecificNo = breedingEventIdentitySow.SpecificNo;
                    item.RegisterNo = breedingEventIdentitySow.RegisterNo;
                    item.EarTagNo = breedingEventIdentitySow.EarTagNo;

                    weanedByNumber = 0;
                    if (resultDtoFarrowingRemarkValues.Value.ContainsKey(item.FarrowingId))
                    {
                        item.FarrowingRemarkValues = resultDtoFarrowingRemarkValues.Value[item.FarrowingId];
                    }

                    // Events are handled in list order, and fields written by a later event
                    // overwrite those from an earlier one.
                    foreach (LogTattooingFarrowingBreedingEvent breedingEvent in breedingEvents[farrowingId])
                    {
                        // The last event in the list decides the production unit and parity; a
                        // missing parity becomes 0.
                        item.ProductionUnitId = breedingEvent.ProductionUnitId;
                        item.Parity = breedingEvent.Parity.GetValueOrDefault();

                        switch (breedingEvent.Kind)
                        {
                            // MB : on récupère les données de la portée
                            case BreedingEventKind.Farrowing:
                                // A matching loaded farrowing is required; if none is found the
                                // next line throws NullReferenceException.
                                BreedingFarrowing breedingFarrowing = resultDtoBreedingFarrowings.Value.FirstOrDefault(item2 => item2.Id.Equals(breedingEvent.Id));

                                item.ChildBreedId = breedingFarrowing.ChildBreedId;
                                item.FarrowingDate = breedingEvent.EventDate.Value;
                                item.BatchId = breedingEvent.BatchId;
                                item.LivebornNumber = breedingFarrowing.LivebornNumber;
                                item.StillbornNumber = breedingFarrowing.StillbornNumber;
                                item.MummifiedNumber = breedingFarrowing.MummifiedNumber;
                                item.MaleLivebornNumber = breedingFarrowing.MaleLivebornNumber;
                                item.AdoptedNumber = breedingFarrowing.AdoptedNumber;
                                item.RemovedNumber = breedingFarrowing.RemovedNumber;
                                item.DeadNumber = breedingFarrowing.DeadNumber;
                                item.KeptNumber = breedingFarrowing.KeptNumber;
                                item.LocalizationId = breedingEvent.LocalizationId;

                                // Tattooing counts and lists stay at their defaults when the
                                // farrowing has no tattooings.
                                if (resultDtoTattooings.Value.ContainsKey(breedingFarrowing.Id))
                                {
                                    // i marks the first tattooing so commas go only between
                                    // entries, for example tattoo numbers A, B and C give "A,B,C".
                                    int i = 0;
                                    foreach (Tattooing tattooing in resultDtoTattooings.Value[breedingFarrowing.Id])
                                    {
                                        // Counters add onto the fresh item's zero values, so the
                                        // female and male counts together equal the number of
                                        // tattooings whose sex is female or male.
                                        item.FemaleTattooingNumber += tattooing.Sex == Sex.Female ? 1 : 0;
                                        item.MaleTattooingNumber += tattooing.Sex == Sex.Male ? 1 : 0;
                                        item.TattooingLivebornNumber += tattooing.IsStillborn ? 0 : 1;
                                        item.TattooingStillbornNumber += tattooing.IsStillborn ? 1 : 0;
                                        item.TattooingNoList += (i != 0 ? "," : string.Empty) + TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, preferenceInputFarm.IdentificationKind);
                                        item.TattooingOrderNoList += (i != 0 ? "," : string.Empty) + TattooingRule.GetTattooingOrderNo(tattooing.TattooingNo, preferenceInputFarm.IdentificationKind);
                                        item.TattooingSpecificNoList += (i != 0 ? "," : string.Empty) + tattooing.SpecificNo;
                                        // Sex and status values are appended with no separator,
                                        // unlike the comma lists above.
                                        item.TattooingSexList += Lanlavik.Data.EnumHelper.GetDataValue(tattooing.Sex);
                                        item.TattooingStatusList += Lanlavik.Data.EnumHelper.GetDataValue(TattooingRule.GetTattooingStatus(tattooing.IsSold, tattooing.IsRenewal, tattooing.IsDead));

                                        i++;
                                    }
                                }

                                break;

                            // Sevrage : les remarques et les tétines
                            case BreedingEventKind.Weaning:

                                // The weaning remarks are looked up by the weaning event id; if
                                // several weanings have remarks, the last one read wins.
                                if (resultDtoWeaningRemarkValues.Value.ContainsKey(breedingEvent.Id))
                                {
                                    item.WeaningRemarkValues = resultDtoWeaningRemarkValues.Value[breedingEvent.Id];
                                }

                                // A matching loaded weaning is required, since its WeanedByNumber
                                // is read just below.
                                BreedingWeaning breedingWeaning = resultDtoBreedingWeanings.Value.FirstOrDefault(item2 => item2.Id.Equals(breedingEvent.Id));
                                // Only the global weaning sets the weaning id and date on the row.
                                if (breedingEvent.Nature == BreedingEventNature.GlobalWeaning)
                                {
                                    item.WeaningId = breedingEvent.Id;
                                    item.WeaningDate = breedingEvent.EventDate;
                                    // The total adds the counts of all partial weanings read
                                    // before this global one. For example, a
                                    // partial weaning of 4 followed by a global weaning of 6 gives
                                    // 10.
                                    item.WeanedByNumber = weanedByNumber + breedingWeaning.WeanedByNumber;
                                }
                                else
                                {
                                    // Partial weanings only feed the running total, so a partial
                                    // weaning read after the global one never reaches the row's
                                    // weaned count.
                                    weanedByNumber += breedingWeaning.WeanedByNumber;
                                }

                                break;

                            // Saillie : Les verrats + la date
                            case BreedingEventKind.Covering:
                                // A matching loaded covering is required before its fields are
                                // read.
                                BreedingCovering breedingCovering = resultDtoBreedingCoverings.Value.FirstOrDefault(item2 => item2.Id.Equals(breedingEvent.Id));
                                // With several coverings for one farrowing, the last one read sets
                                // the date, type, breed and boars, though every covering's boars
                                // are collected.
                                item.CoveringDate = breedingEvent.EventDate.Value;
                                item.CoveringTypeId = breedingCovering.CoveringTypeId;
                                item.CoveringBoarBreedId = breedingCovering.BoarBreedId;
                                item.BoarId1 = breedingCovering.BoarId1;
                                item.BoarId2 = breedingCovering.BoarId2;
                                item.BoarId3 = breedingCovering.BoarId3;
                                item.BoarId4 = breedingCovering.BoarId4;

                                // On completer la liste des verrats à charger
                                if (!item.BoarId1.IsNullOrEmpty())
                                {
                                    boarIds.Add(item.BoarId1.Value);
                                }

                                if (!item.BoarId2.IsNullOrEmpty())
                                {
                                    boarIds.Add(item.BoarId2.Value);
                                }

                                if (!item.BoarId3.IsNullOrEmpty())
                                {
                                    boarIds.Add(item.BoarId3.Value);
                                }

                                if (!item.BoarId4.IsNullOrEmpty())
                                {
                                    boarIds.Add(item.BoarId4.Value);
                                }

                                break;
                        }
                    }

                    // One row is added per dictionary key, in the dictionary's enumeration order,
                    // which is not a sorted order.
                    resultReturn.Value.Add(item);
                }
            }

            return resultReturn;
        }
        #endregion
    }
}
