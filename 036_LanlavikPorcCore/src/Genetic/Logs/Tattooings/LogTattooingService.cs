/*
 * Builds the data for a tattooing log screen, meaning litters that received tattoo numbers, for
 * one farm and production unit. LoadLogTattooingLoaded first derives a default filter whose date
 * range ends at the latest relevant event for the chosen period kind. It then hands that filter to
 * the public LoadLogTattooings. That method resolves the farm's production units and calls the
 * private overload, which loads the litters, birth events, genealogies, sows, deliveries,
 * crossbreed preferences and remarks inside one data-access session. The public method then adds
 * the boars referenced by those birth events and genealogies. Every step merges its result into a
 * BusinessResult, and later steps check IsSuccess, so a failure stops the remaining work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    ///     Logs tattooings service
    /// </summary>
    public class LogTattooingService : ServiceBase, ILogTattooingService
    {

        /// <summary>
        /// Entry point for the first display: the default filter is built with the domain and the
        /// licence country from ServiceContext.Current, then used to load the log, and the loaded
        /// value is returned only if every step succeeded.
        /// </summary>
        public BusinessResult<LogTattooingLoaded> LoadLogTattooingLoaded(Guid farmId, Guid productionUnitId, TattooingPeriodKind periodKind, DateTime today)
        {
            BusinessResult<LogTattooingLoaded> br = new BusinessResult<LogTattooingLoaded>();
            BusinessResult<LogTattooingLoaded> brLoaded = new BusinessResult<LogTattooingLoaded>();
            br.Value = new LogTattooingLoaded();

            // Chargement du filtre par défaut
            BusinessResult<FilterLogTattooing> brFilter = LoadDefaultFilter(
                ServiceContext.Current.DomainId,
                productionUnitId,
                periodKind,
                ((InstalledLicenceBase)ServiceContext.Current.InstalledLicence).Country,
                today);
            // Merging keeps the filter's errors in br, so the load below is skipped if the default
            // filter could not be built.
            br.Merge(brFilter);

            // Chargement des attributations
            if (br.IsSuccess)
            {
                // Si la période spécifiée correspond à Date De Naissance alors il est nécessaire de modifier la période pour Date d'Evènement
                if (brFilter.Value.PeriodKind == TattooingPeriodKind.BirthDate)
                {
                    // The date range was already computed by LoadDefaultFilter with the week-based
                    // BirthDate rule; only the kind used for querying switches, so the rows come
                    // from breeding events over that 12-week window.
                    brFilter.Value.PeriodKind = TattooingPeriodKind.EventDate;
                }

                brLoaded = LoadLogTattooings(farmId, brFilter.Value);
                br.Merge(brLoaded);
            }

            // Serror de chargement des attributations
            if (br.IsSuccess)
            {
                // Replaces the empty placeholder created at the start; on failure the caller gets
                // that empty LogTattooingLoaded together with the merged errors.
                br.Value = brLoaded.Value;
            }

            return br;
        }

        /// <summary>
        ///     Loads default log tattooings filter
        ///     Dates from and to are depending on period type
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="periodKind">Period kind</param>
        /// <param name="countryCode">País da aplicação</param>
        /// <param name="today">Data do dia de hoje</param>
        /// <returns>Busines result containing filter</returns>
        private BusinessResult<FilterLogTattooing> LoadDefaultFilter(int domainId, Guid productionUnitId, TattooingPeriodKind periodKind, string countryCode, DateTime today)
        {
            BusinessResult<FilterLogTattooing> br = new BusinessResult<FilterLogTattooing>();
            br.Value = new FilterLogTattooing();
            br.Value.ProductionUnitIds.Add(productionUnitId);
            br.Value.PeriodKind = periodKind;

            // Chargement de la date de fin en fonction de la période
            BusinessResult<DateTime?> brRequest = new BusinessResult<DateTime?>();

            // Each period kind picks the event whose latest date becomes DateTo. Any kind not
            // listed leaves brRequest as the fresh result created above.
            switch (periodKind)
            {
                case TattooingPeriodKind.EventDate:
                    // Date de fin : dernière pesée
                    brRequest = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.FarrowingEnd);
                    break;

                case TattooingPeriodKind.MatingDate:
                    // Date de fin : dernière insémination
                    brRequest = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.Mating, BreedingEventNature.First);
                    break;

                case TattooingPeriodKind.Delivery:
                    // Date de fin : dernière livraison
                    brRequest = LogTattooingDal.GetLastDateOfDelivery(domainId, productionUnitId);
                    break;

                // BirthDate first asks for the latest tattooing date with the flag set to true.
                // Only when that query succeeds but finds nothing does it retry with the flag set
                // to false.
                case TattooingPeriodKind.BirthDate:
                    // Date de fin : dernière date de naissance
                    brRequest = LogTattooingDal.GetLastDateTattooingIssued(domainId, productionUnitId, true);
                    if (brRequest.IsSuccess && !brRequest.Value.HasValue)
                    {
                        // s'il n'y en a pas on prend la dernière date d'attribution
                        brRequest = LogTattooingDal.GetLastDateTattooingIssued(domainId, productionUnitId, false);
                    }
                    break;
            }

            // Merging the request means a failed date lookup makes the whole filter result fail,
            // even though the filter object itself is already populated.
            br.Merge(brRequest);

            // When the lookup fails, DateFrom and DateTo stay unset; the caller is expected to
            // check IsSuccess before using them.
            if (brRequest.IsSuccess)
            {
                br.Value.DateTo = brRequest.Value;
                if (!br.Value.DateTo.HasValue)
                {
                    // With no matching event in the unit, the range ends on the supplied today
                    // rather than staying empty.
                    br.Value.DateTo = today;
                }

                // Date de début : Pour la période hebdomadaire dernière semaine écoulée (On se sert du paramétrage lundi déimanche ou déimanche lundi)
                // pour les autres périodes : 3 derniers mois
                if (periodKind == TattooingPeriodKind.BirthDate)
                {
                    // DateTo is pushed to the closing day of its week, per the country's week
                    // convention. For a Monday–Sunday week ending on a Sunday, DateTo+1 is the
                    // next Monday. The first day of that week minus 84 days is the Monday twelve
                    // weeks earlier, so the range spans twelve whole weeks.
                    br.Value.DateTo = PODateHelper.GetLastDayOfWeek(br.Value.DateTo.Value, countryCode);
                    br.Value.DateFrom = PODateHelper.GetFirstDayOfWeek(br.Value.DateTo.Value.AddDays(1), countryCode).AddDays(-84);
                }
                else
                {
                    // For the other kinds the range is three calendar months back from DateTo;
                    // AddMonths clamps to the last valid day when the target month is shorter.
                    br.Value.DateFrom = br.Value.DateTo.Value.AddMonths(-3).AddDays(0);
                }
            }

            return br;
        }

        /// <summary>
        ///     Loads log tattooings
        /// </summary>
        /// <param name="farmId">Farm id</param>
        /// <param name="filter">Filter</param>
        /// <returns>Business result containing log tattooings list</returns>
        public BusinessResult<LogTattooingLoaded> LoadLogTattooings(Guid farmId, FilterLogTattooing filter)
        {
            // The farm id is expanded to all of its production units before the detailed load.
            BusinessResult<LogTattooingLoaded> br = new BusinessResult<LogTattooingLoaded>();

            // Chargement des unités de production associées à la ferme
            BusinessResult<List<Guid>> brProductionUnit = ProductionUnitDal.GetProductionUnitIds(
                ServiceContext.Current.DomainId,
                new List<Guid> { farmId });
            br.Merge(brProductionUnit);

            if (br.IsSuccess)
            {
                // br is replaced by the overload's result. The farm's unit ids are used there only
                // for crossbreed preferences, while the litter queries are driven by the filter's
                // own ProductionUnitIds.
                br = LoadLogTattooings(filter, brProductionUnit.Value);
            }

            if (br.IsSuccess)
            {
                // The filter is echoed back on the result so the caller can show or reuse the
                // criteria that produced it.
                br.Value.Filter = filter;

                // Chargement de la table des reproducteurs utilisés pour les attributions
                if (br.Value.LogTattooings.Any())
                {
                    // Chargement de la table des reproducteurs
                    HashSet<Guid> boarIds = new HashSet<Guid>();
                    // Up to four boar ids per birth event are gathered into a HashSet, so a boar
                    // shared by several litters is requested once.
                    foreach (LogTattooingBirthEvent item in br.Value.BirthEvents.Values.ToList())
                    {
                        if (!GuidHelper.IsNullOrEmpty(item.BoarId1))
                        {
                            boarIds.Add(item.BoarId1.Value);
                        }
                        if (!GuidHelper.IsNullOrEmpty(item.BoarId2))
                        {
                            boarIds.Add(item.BoarId2.Value);
                        }
                        if (!GuidHelper.IsNullOrEmpty(item.BoarId3))
                        {
                            boarIds.Add(item.BoarId3.Value);
                        }
                        if (!GuidHelper.IsNullOrEmpty(item.BoarId4))
                        {
                            boarIds.Add(item.BoarId4.Value);
                        }
                    }

                    // Grandfathers from the genealogy table are added to the same set, so one
                    // LoadBoars call also covers pedigree display.
                    foreach (TattooingGenealogy item in br.Value.Genealogies.Values.ToList())
                    {
                        if (!GuidHelper.IsNullOrEmpty(item.GrandFatherId))
                        {
                            boarIds.Add(item.GrandFatherId.Value);
                        }
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(boarIds))
                    {
                        BusinessResult<List<BoarResult>> brBoars = BoarDal.LoadBoars(
                            ServiceContext.Current.DomainId,
                            farmId,
                            boarIds);
                        br.Merge(brBoars);

                        if (brBoars.IsSuccess)
                        {
                            foreach (BoarResult item in brBoars.Value)
                            {
                                // Boars is keyed by boar id with Dictionary.Add, which throws if
                                // the same id arrives twice or is already present.
                                br.Value.Boars.Add(item.Id, item);
                            }
                        }
                    }

                }
            }

            return br;
        }

        /// <summary>
        ///     Loads log tattooings
        /// </summary>
        /// <param name="filter">Filter</param>
        /// <param name="productionUnitIds">Ids des unités de production</param>
        /// <returns>Business result containing list</returns>
        private BusinessResult<LogTattooingLoaded> LoadLogTattooings(FilterLogTattooing filter, List<Guid> productionUnitIds)
        {
            #region Pérconditions

            // A null filter is a programming error rather than a business failure, so it throws
            // instead of returning an error in br.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            #endregion

            BusinessResult<LogTattooingLoaded> br = new BusinessResult<LogTattooingLoaded>();
            br.Value = new LogTattooingLoaded();

            // Chargement de la liste des attributations
            BusinessResult<List<LogTattooing>> brLogTattooings = new BusinessResult<List<LogTattooing>>();
            brLogTattooings.Value = new List<LogTattooing>();
            List<LogTattooing> logTattooings = new List<LogTattooing>();

            // All DAL reads share this session, which is bound to br. Complete is reached only
            // when br is still successful at the end.
            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                // Delivery-based periods read litters from deliveries; every other kind reads them
                // from breeding events.
                if (filter.PeriodKind == TattooingPeriodKind.Delivery)
                {
                    brLogTattooings = LogTattooingDal.LoadLogTattooingFromDeliveries(ServiceContext.Current.DomainId, filter);
                }
                else
                {
                    brLogTattooings = LogTattooingDal.LoadLogTattooingFromBreedingEvents(ServiceContext.Current.DomainId, filter);
                }

                br.Merge(brLogTattooings);

                // Chargement de la table des événements de naissance
                BusinessResult<Dictionary<Guid, LogTattooingBirthEvent>> brPanelEvt = new BusinessResult<Dictionary<Guid, LogTattooingBirthEvent>>();
                brPanelEvt.Value = new Dictionary<Guid, LogTattooingBirthEvent>();

                // Chargement de la table de généalogie
                BusinessResult<Dictionary<Guid, TattooingGenealogy>> brGenealogy = new BusinessResult<Dictionary<Guid, TattooingGenealogy>>();
                brGenealogy.Value = new Dictionary<Guid, TattooingGenealogy>();

                Dictionary<Guid, IEnumerable<Guid>> panelSows = new Dictionary<Guid, IEnumerable<Guid>>();
                // brPanelEvt starts as an empty dictionary, so the Any() checks further down stay
                // valid when this block is skipped.
                if (br.IsSuccess && brLogTattooings.Value.Any())
                {
                    // Several log rows can point to the same farrowing, so ids are de-duplicated
                    // before loading birth events. These events are keyed by farrowing id, as the
                    // ContainsKey check further down relies on.
                    List<Guid> farrowingIds = brLogTattooings.Value.Select(entity => entity.FarrowingId).Distinct().ToList();
                    brPanelEvt = LogTattooingDal.LoadTattooingBirthEvents(ServiceContext.Current.DomainId, farrowingIds, filter);
                    br.Merge(brPanelEvt);

                    if (brPanelEvt.IsSuccess && brPanelEvt.Value.Any())
                    {
                        br.Value.BirthEvents = brPanelEvt.Value;

                        HashSet<Guid> sowAndBoarIds = new HashSet<Guid>();
                        foreach (LogTattooingBirthEvent item in brPanelEvt.Value.Values)
                        {
                            // panelSows maps each production unit to its sows; the value is always
                            // created as a HashSet, which makes the cast on the next line succeed
                            // and drops duplicate sows.
                            if (!panelSows.ContainsKey(item.ProductionUnitId))
                            {
                                panelSows.Add(item.ProductionUnitId, new HashSet<Guid>());
                            }

                            (panelSows[item.ProductionUnitId] as HashSet<Guid>).Add(item.SowId);
                            sowAndBoarIds.Add(item.SowId);

                            // Only the first boar joins the sows in the genealogy request; boars 2
                            // to 4 get no genealogy entry here.
                            if (item.BoarId1.HasValue)
                            {
                                sowAndBoarIds.Add(item.BoarId1.Value);
                            }
                        }

                        // Chargement de la généalogie < La truie et le verrat1
                        brGenealogy = LogTattooingDal.LoadTattooingGenealogy(ServiceContext.Current.DomainId, sowAndBoarIds.ToList());
                        br.Merge(brGenealogy);

                        if (brGenealogy.IsSuccess && brGenealogy.Value.Any())
                        {
                            br.Value.Genealogies = brGenealogy.Value;
                        }
                    }
                }

                // Chargement de la table des truies
                if (br.IsSuccess && brPanelEvt.Value.Any())
                {
                    // Sows are requested per production unit using panelSows. The result is kept
                    // only when non-empty, so otherwise Sows keeps whatever value
                    // LogTattooingLoaded starts with.
                    BusinessResult<Dictionary<LogTattooingProductionUnitSow, LogTattooingSow>> brSow = LogTattooingDal.LoadLogTattooingSows(ServiceContext.Current.DomainId, panelSows);
                    br.Merge(brSow);

                    if (brSow.IsSuccess && !EnumerableHelper.IsNullOrEmpty(brSow.Value))
                    {
                        br.Value.Sows = brSow.Value;
                    }
                }

                // Litters without a loaded birth event are dropped; with no birth events at all,
                // logTattooings stays empty.
                if (br.IsSuccess && brPanelEvt.Value.Any())
                {
                    foreach (LogTattooing item in brLogTattooings.Value)
                    {
                        if (brPanelEvt.Value.ContainsKey(item.FarrowingId))
                        {
                            logTattooings.Add(item);
                        }
                    }
                }

                if (br.IsSuccess && logTattooings.Any())
                {
                    // Only non-empty delivery ids are sent, distinct, together with the filter's
                    // recipients.
                    List<Guid> listDeliveryIdIds = logTattooings.Where(entity => !GuidHelper.IsNullOrEmpty(entity.DeliveryId)).Select(entity => entity.DeliveryId.Value).Distinct().ToList();

                    BusinessResult<Dictionary<Guid, LogTattooingDelivery>> brDeliveries = LogTattooingDal.LoadDeliveries(
                        ServiceContext.Current.DomainId,
                        filter.RecipientThirdIds,
                        listDeliveryIdIds);
                    br.Merge(brDeliveries);

                    if (brDeliveries.IsSuccess)
                    {
                        // Chargement de la table des livraisons
                        br.Value.Deliveries = brDeliveries.Value;

                        // On retire de la liste des portées toutes celles qui ont une livraison qui n'est pas sur un transporteur spécifié                
                        if (filter.RecipientThirdIds.Any())
                        {
                            // With recipients in the filter, a litter survives only if it has a
                            // delivery among those returned. For example, of litters A (delivered
                            // to a listed recipient), B (delivered elsewhere) and C (never
                            // delivered), only A remains.
                            logTattooings = logTattooings.Where(
                                entity => !GuidHelper.IsNullOrEmpty(entity.DeliveryId)
                                          && brDeliveries.Value.ContainsKey(entity.DeliveryId.Value)).ToList();
                        }
                    }
                }

                // On ajoute les portées restantes                
                if (br.IsSuccess)
                {
                    // On failure LogTattooings is not assigned, so the remarks step below sees
                    // whatever LogTattooingLoaded holds by default.
                    br.Value.LogTattooings = logTattooings;
                }

                // This and the remarks load run even after an earlier failure; their results are
                // merged, but they are applied only while br is still successful.
                BusinessResult<TattooingCrossbreedPreference> brGetCrossbreedPreference = LogTattooingDal.LoadTattooingCrossBreedPreferences(ServiceContext.Current.DomainId, productionUnitIds);
                br.Merge(brGetCrossbreedPreference);

                if (br.IsSuccess)
                {
                    // Affectation des paramétrages à l'objet résultat
                    br.Value.StillbornsTattooing = brGetCrossbreedPreference.Value.StillbornsTattooing ?? false;
                    br.Value.GoodTeastsTest = brGetCrossbreedPreference.Value.GoodTeastsTest ?? false;
                    br.Value.GoodLeftRightTeatsTest = brGetCrossbreedPreference.Value.GoodLeftRightTeatsTest ?? false;
                    br.Value.BadTeastTest = brGetCrossbreedPreference.Value.BadTeastTest ?? false;
                    br.Value.BadLeftRightTeastsTest = brGetCrossbreedPreference.Value.BadLeftRightTeastsTest ?? false;
                }

                // Chargement des remarques
                List<Guid> lstId = br.Value.LogTattooings.Select(item => item.Id).ToList();

                // Remarks are fetched for the surviving litters under the Attributation concept,
                // with no sub-concept.
                BusinessResult<Dictionary<Guid, RemarkValues>> brRemarks = RemarkDal.LoadRemarkValues(
                    ServiceContext.Current.DomainId,
                    RemarkConceptKind.Attributation,
                    RemarkSubConceptKind.None,
                    lstId);
                br.Merge(brRemarks);

                if (br.IsSuccess)
                {
                    // Litters without a stored remark keep their existing RemarkValues.
                    foreach (LogTattooing item in br.Value.LogTattooings)
                    {
                        if (brRemarks.Value.ContainsKey(item.Id))
                        {
                            item.RemarkValues = brRemarks.Value[item.Id];
                        }
                    }
                }

                // Validation Transaction
                if (br.IsSuccess)
                {
                    // Completing here, after the last read, marks the session complete only when
                    // every step above succeeded.
                    session.Complete();
                }
            }                    

            return br;
        }
    }
}
