/*
 * Reads from the database what the Lorratro export needs: the production units of a domain and,
 * for one unit, the sows that are pregnant on an inventory date. LoadSites makes one
 * ExportLorratroSite per production unit and groups the sites by farm. It then calls
 * LoadDukeBreedIds so that every site gets the breeds its farm links to the Duke entry of the
 * Lorratro breed repository. LoadPregnantSows keeps the females present on the date whose state is
 * pregnant through an insemination, and adds the breeds of that insemination's boars. Each method
 * binds a session to its result, stops after the first failed step and completes the session only
 * on success.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Specific.Lorratro
{
    /// <summary>
    /// Gère l'accès aux données pour l'export Lorratro
    /// </summary>
    internal static class ExportLorratroDal
    {
        /// <summary>
        /// Récupère la liste des races du catalogue Duke pour des exploitations
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="farmIds">Identifiants des exploitations</param>
        /// <param name="lorratroBreedRepositoryId">Identifiant du fichier des races de Lorratro</param>
        /// <param name="dukeBreedRepositoryId">Identifiant du fichier des races de Duke</param>
        /// <returns>Races de Duke pour les exploitations spécifiées (l'identifiant de l'exploitation est la clé)</returns>
        private static BusinessResult<Dictionary<Guid, List<Guid>>> LoadDukeBreedIds(int domainId, List<Guid> farmIds, Guid lorratroBreedRepositoryId, Guid dukeBreedRepositoryId)
        {
            BusinessResult<Dictionary<Guid, List<Guid>>> ret = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            ret.Value = new Dictionary<Guid, List<Guid>>();

            // The session is given ret, and ret.IsSuccess is checked again after ExecuteReader, so
            // rows are read only while the result still reports success.
            using (PODataAccessSession acc = new PODataAccessSession(ret))
            {
                // Joins the requested farms to their breeds and keeps only the breeds that have a
                // repository concept link whose repository is the Lorratro breed repository and
                // whose concept is the Duke one.
                using (var cmd = acc.CreateSqlCommand(@"
                    SELECT b.FarmId, b.Id
                    FROM @tableIds t
                    INNER JOIN PO.Breed b
                        ON t.DomainId = b.DomainId AND t.Id = b.FarmId
                    INNER JOIN PO.RepositoryConceptLink rcl
                        ON b.DomainId = rcl.DomainId AND b.Id = rcl.ConceptId
                    WHERE rcl.RepositoryId = @lorratroBreedRepositoryId
                      AND rcl.RepositoryConceptId = @dukeBreedRepositoryId"))
                {
                    // The table parameter pairs the domain with each farm id, and the join on
                    // DomainId and FarmId limits the rows to breeds of those farms, so every key
                    // of the result is one of farmIds; an empty farmIds list gives no rows and an
                    // empty dictionary.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                    cmd.SetParam("lorratroBreedRepositoryId", lorratroBreedRepositoryId);
                    cmd.SetParam("dukeBreedRepositoryId", dukeBreedRepositoryId);

                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (ret.IsSuccess)
                        {
                            while (rdr.Read())
                            {
                                var farmId = rdr.GetGuidValue("FarmId");
                                // Groups breed ids by farm: the first row of a farm creates its
                                // list and later rows append to it, while a farm with no matching
                                // breed gets no key at all.
                                if (!ret.Value.ContainsKey(farmId))
                                {
                                    ret.Value.Add(farmId, new List<Guid>());
                                }

                                ret.Value[farmId].Add(rdr.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // On failure the session is left uncompleted and the partially filled dictionary
                // is emptied, so the caller gets no breeds from a partly read query.
                if (ret.IsSuccess)
                {
                    acc.Complete();
                }
                else
                {
                    ret.Value.Clear();
                }
            }

            return ret;
        }

        /// <summary>
        /// Récupère l'identifiant des unités de production du domaine
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="lorratroBreedRepositoryId">Identifiant du fichier des races de Lorratro</param>
        /// <param name="dukeBreedRepositoryId">Identifiant du fichier des races de Duke</param>
        /// <returns>Liste des sites</returns>
        internal static BusinessResult<List<ExportLorratroSite>> LoadSites(int domainId, Guid lorratroBreedRepositoryId, Guid dukeBreedRepositoryId)
        {
            BusinessResult<List<ExportLorratroSite>> ret = new BusinessResult<List<ExportLorratroSite>>();
            ret.Value = new List<ExportLorratroSite>();

            using (PODataAccessSession acc = new PODataAccessSession(ret))
            {
                // Maps a farm id to the sites of that farm; these are the same ExportLorratroSite
                // instances held in ret.Value, so breed ids added through this dictionary appear
                // in the returned list.
                var dicFarmIdSites = new Dictionary<Guid, List<ExportLorratroSite>>();

                // One row per production unit of the domain, joined to its site: SiteName comes
                // from the production unit's own name, and SiteNumber comes from the site's
                // number.
                using (var cmd = acc.CreateSqlCommand(@"
                    SELECT up.Id AS ProductionUnitId, up.FarmId, up.Name AS SiteName, s.Number AS SiteNumber 
                    FROM PO.ProductionUnit up
                    INNER JOIN PO.Site s 
                        ON s.DomainId = up.DomainId AND s.Id = up.SiteId
                    WHERE up.DomainId = @domainId"))
                {
                    cmd.SetParam("domainId", domainId);

                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (ret.IsSuccess)
                        {
                            while (rdr.Read())
                            {
                                var site = new ExportLorratroSite();
                                site.ProductionUnitId = rdr.GetGuidValue("ProductionUnitId");
                                site.SiteName = rdr.GetStringValue("SiteName");
                                site.SiteNumber = rdr.GetStringValue("SiteNumber");

                                ret.Value.Add(site);

                                var farmId = rdr.GetGuidValue("FarmId");
                                if (!dicFarmIdSites.ContainsKey(farmId))
                                {
                                    dicFarmIdSites.Add(farmId, new List<ExportLorratroSite>());
                                }

                                dicFarmIdSites[farmId].Add(site);
                            }
                        }
                    }
                }

                if (ret.IsSuccess)
                {
                    // Called even when no production unit was found; with no farm ids it returns
                    // an empty dictionary and no site receives breeds.
                    var retLoadDukeBreedIds = LoadDukeBreedIds(domainId, dicFarmIdSites.Keys.ToList(), lorratroBreedRepositoryId, dukeBreedRepositoryId);
                    ret.Merge(retLoadDukeBreedIds);
                    if (ret.IsSuccess && !retLoadDukeBreedIds.Value.IsNullOrEmpty())
                    {
                        // Each returned farm id came from dicFarmIdSites.Keys, so the lookup below
                        // always finds its sites. Example: farm F with units U1 and U2 and one
                        // linked breed B gives DukeBreedIds [B] on both sites, while a farm with
                        // no linked breed leaves its sites' lists untouched.
                        foreach (var farmId in retLoadDukeBreedIds.Value.Keys)
                        {
                            foreach (var site in dicFarmIdSites[farmId])
                            {
                                site.DukeBreedIds.AddRange(retLoadDukeBreedIds.Value[farmId]);
                            }
                        }
                    }
                }

                if (ret.IsSuccess)
                {
                    acc.Complete();
                }
                else
                {
                    // Clearing here means that a failure in either query returns no sites at all,
                    // rather than sites without their breeds.
                    ret.Value.Clear();
                }
            }

            return ret;
        }

        /// <summary>
        /// Chargement des truies gestantes
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="productionUnitId">Unité de production</param>
        /// <param name="inventoryDate">Date de l'inventaire</param>
        /// <returns>Résultat de l'opération, et les données chargées</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Pas assez complexe")]
        internal static BusinessResult<List<ExportLorratroPregnantSow>> LoadPregnantSows(int domainId, Guid productionUnitId, DateTime inventoryDate)
        {
            BusinessResult<List<ExportLorratroPregnantSow>> ret = new BusinessResult<List<ExportLorratroPregnantSow>>();
            ret.Value = new List<ExportLorratroPregnantSow>();

            using (PODataAccessSession acc = new PODataAccessSession(ret))
            {
                // Maps a breeder id to its sow; sows are removed as they fail the pregnancy
                // checks, and whatever remains at the end becomes the result.
                var dicSows = new Dictionary<Guid, ExportLorratroPregnantSow>();

                using (var cmd = acc.CreateSqlCommand(string.Empty))
                {
                    // Females in the production unit on the inventory date: entered on or before
                    // that date and not yet out, with a missing output date counting as still
                    // present. The female sex code is written into the SQL text through
                    // string.Format, while the other values go in as parameters.
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, @"
                        SELECT l.BreederId
                        FROM PO.Livestock l
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                        WHERE l.DomainId = @domainId 
                            AND l.ProductionUnitId = @productionUnitId
                            AND l.EntryDate <= @inventoryDate
                            AND ISNULL(l.OutPutDate, '9999-12-31') > @inventoryDate
                            AND b.Sex = '{0}' -- Pas de mâles", Sex.Female.GetDataValue());

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("inventoryDate", inventoryDate);

                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (ret.IsSuccess)
                        {
                            while (rdr.Read())
                            {
                                var sow = new ExportLorratroPregnantSow();
                                sow.Id = rdr.GetGuidValue("BreederId");
                                // A breeder id returned by two rows makes Dictionary.Add throw
                                // ArgumentException.
                                dicSows.Add(sow.Id, sow);
                            }
                        }
                    }
                }

                // Récupération des événements de reproduction des femelles
                if (ret.IsSuccess && dicSows.Any())
                {
                    // Events for all the females are loaded in one call, sorted by date, and each
                    // breeder's list is then given to SowRule.GetPhysiologicalHerd.
                    var retBreedingEvents = BreedingEventDal.LoadBreedersBreedingEvents(domainId, dicSows.Keys.ToList(), BreedingEventSort.ByDate);
                    ret.Merge(retBreedingEvents);
                    if (ret.IsSuccess)
                    {
                        // Inséminations des femelles considérées comme gestantes à la date de l'inventaire
                        var dicSowIdInseminationIds = new Dictionary<Guid, Guid>();
                        foreach (var breederId in retBreedingEvents.Value.Keys)
                        {
                            // The state is evaluated at the inventory date from the sow's own
                            // event history; only a Pregnant state whose reference event is a
                            // dated insemination keeps the sow.
                            var phyHerdRet = SowRule.GetPhysiologicalHerd(retBreedingEvents.Value[breederId], inventoryDate);
                            if (phyHerdRet.PhysiologicalHerd == PhysiologicalHerd.Pregnant
                                && phyHerdRet.ReferenceEvent != null && phyHerdRet.ReferenceEvent.Kind == BreedingEventKind.Insemination
                                && phyHerdRet.ReferenceEvent.EventDate.HasValue)
                            {
                                // Counts whole days from the insemination to the inventory date;
                                // TimeSpan.Days truncates, so an insemination 40 days and a few
                                // hours earlier gives 40.
                                dicSows[breederId].PregnancyDuration = inventoryDate.Subtract(phyHerdRet.ReferenceEvent.EventDate.Value).Days;
                                dicSowIdInseminationIds.Add(breederId, phyHerdRet.ReferenceEvent.Id);
                            }
                            else
                            {
                                // Removing here is safe because the loop walks the keys of the
                                // breeding-event result, not dicSows itself; sows with no breeding
                                // events never enter this loop and are removed just below.
                                dicSows.Remove(breederId);
                            }
                        }

                        // ToList takes a snapshot of the keys first, because removing entries from
                        // dicSows while enumerating its own Keys would throw
                        // InvalidOperationException.
                        foreach (var sowId in dicSows.Keys.Where(id => !dicSowIdInseminationIds.ContainsKey(id)).ToList())
                        {
                            dicSows.Remove(sowId);
                        }

                        // Calcul des races des verrats avec lesquels les femelles ont été saillies
                        if (ret.IsSuccess && !dicSowIdInseminationIds.IsNullOrEmpty())
                        {
                            // Looks up the covering boars of each kept insemination; the result is
                            // read below as insemination id to the boar ids of that covering.
                            var retBoarIds = BreedingCoveringDal.LoadCoveringBoarIds(domainId, dicSowIdInseminationIds.Values.ToList());
                            ret.Merge(retBoarIds);
                            if (ret.IsSuccess)
                            {
                                // Recherche des races des verrats utilisés
                                var dicBoarIdBreedId = new Dictionary<Guid, Guid?>();
                                // A boar used on several sows is listed only once, so LoadBreeders
                                // receives each id a single time; every entry starts with no
                                // breed.
                                foreach (var boarId in retBoarIds.Value.Values.SelectMany(x => x))
                                {
                                    if (!dicBoarIdBreedId.ContainsKey(boarId))
                                    {
                                        dicBoarIdBreedId.Add(boarId, null);
                                    }
                                }

                                // Boars that LoadBreeders does not return, or that have no
                                // BreedId, keep a null breed and are skipped when breeds are
                                // assigned to sows.
                                var retBoarInfo = BreederDAL.LoadBreeders(domainId, dicBoarIdBreedId.Keys.ToList());
                                ret.Merge(retBoarInfo);
                                if (ret.IsSuccess)
                                {
                                    foreach (var boar in retBoarInfo.Value)
                                    {
                                        dicBoarIdBreedId[boar.Id] = boar.BreedId;
                                    }
                                }

                                // Appariements établis pour chaque femelle gestante
                                if (ret.IsSuccess)
                                {
                                    // A sow whose insemination has no covering boar keeps an empty
                                    // BoarBreedIds, and two boars of the same breed add that breed
                                    // twice.
                                    foreach (var kvpSow in dicSows)
                                    {
                                        // Every sow still in dicSows was given an insemination
                                        // event above, so the lookup finds its entry.
                                        var inseminationId = dicSowIdInseminationIds[kvpSow.Key];
                                        var boarIds = new List<Guid>();
                                        if (retBoarIds.Value.ContainsKey(inseminationId))
                                        {
                                            boarIds.AddRange(retBoarIds.Value[inseminationId]);
                                        }

                                        foreach (var boarId in boarIds)
                                        {
                                            if (dicBoarIdBreedId.ContainsKey(boarId) && dicBoarIdBreedId[boarId].HasValue)
                                            {
                                                kvpSow.Value.BoarBreedIds.Add(dicBoarIdBreedId[boarId].Value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (ret.IsSuccess)
                {
                    // The result is assigned only on success; on failure ret.Value keeps the empty
                    // list it was given at the start.
                    ret.Value = dicSows.Values.ToList();

                    acc.Complete();
                }
            }

            return ret;
        }
    }
}
