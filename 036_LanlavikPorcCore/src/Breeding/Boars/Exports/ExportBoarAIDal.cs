/*
 * Gathers everything the AI boar export needs for one farm inside a single data session. It loads
 * the farm, the farm's AI-sector production units, the farm's breeders that have an AI boar
 * record, the genealogy of those breeders, and finally the parent breeders found in that
 * genealogy. Each step runs only while the shared BusinessResult is still successful, and every
 * result lands in one ExportBoarAIData. Its Breeders dictionary, keyed by breeder Id, links the
 * steps: genealogy is queried for its keys, and parents are added to it without replacing existing
 * entries.
 */
using System;
using System.Linq;
using Lanlavik.Porc.Common;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Task;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Breeding.Lists;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Exports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel.Treatment;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    /// <summary>
    /// Data access for the AI boar export; its only caller shown is the service's private LoadData,
    /// which fills in the farm id before calling.
    /// </summary>
    internal static class ExportBoarAIDal
    {
        /// <summary>
        /// Fills a new ExportBoarAIData step by step, with errors from each sub-load merged into
        /// br. It returns br even on failure, so callers must check IsSuccess before using the
        /// partly filled Value.
        /// </summary>
        public static BusinessResult<ExportBoarAIData> LoadData(int domainId, ExportBoarAILoadParameter parameter)
        {
            BusinessResult<ExportBoarAIData> br = new BusinessResult<ExportBoarAIData>();
            br.Value = new ExportBoarAIData();

            using (PODataAccessSession dacSession = new PODataAccessSession(br))
            {
                if (br.IsSuccess)
                {
                    // Loads a list holding only the requested farm; an unknown farm id gives an
                    // empty list, which leaves Farm null.
                    BusinessResult<List<Farm>> brFarms = FarmDal.LoadFarms(domainId, new List<Guid>() { parameter.FarmId });
                    br.Merge(brFarms);
                    if (br.IsSuccess && brFarms.Value.Any())
                        br.Value.Farm = brFarms.Value.First();
                }

                // Production units can only be attached to a farm that was found, so this step is
                // skipped when Farm is null; the breeder queries below do not depend on Farm.
                if (br.IsSuccess && br.Value.Farm != null)
                {
                    BusinessResult<Dictionary<Guid, List<ProductionUnit>>> brProductionUnits = ProductionUnitDal.LoadProductionUnits(domainId, new List<Guid>() { parameter.FarmId }, ProductionUnitPart.SectorAI);
                    br.Merge(brProductionUnits);
                    // The dictionary is keyed by farm id, so units are attached only if the
                    // requested farm has an entry.
                    if (br.IsSuccess && brProductionUnits.Value != null && brProductionUnits.Value.ContainsKey(parameter.FarmId))
                    {
                        br.Value.Farm.ProductionUnits = brProductionUnits.Value[parameter.FarmId];
                    }
                }

                // The inner join keeps only breeders that have a BoarAI row; the AI centre number
                // and site number are optional, hence the outer joins.
                using (DataAccessCommand dacBoaMaleAI = dacSession.CreateSqlCommand(@"
                            SELECT b.Id, b.BreedId, b.BirthThirdId, b.BirthDate, b.AdditionalNo, b.Sex, b.OriginNo, b.SpecificNo, b.Name, b.ToCull
                                , a.StartProductionDate, a.EndProductionDate
                                , th.CenterAINumber
                                , f.SiteNumber
                            FROM PO.Breeder b
                                INNER JOIN PO.BoarAI a ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                                LEFT OUTER JOIN PO.Third th ON a.DomainId = th.DomainId AND a.CenterAIThirdId = th.Id
                                LEFT OUTER JOIN PO.ThirdFarmAI f ON a.DomainId = f.DomainId AND a.ThirdFarmAIId = f.Id
                            WHERE b.DomainId = @domainId
                                AND b.FarmId = @farmId"))
                {
                    dacBoaMaleAI.SetParam("domainId", domainId);
                    dacBoaMaleAI.SetParam("farmId", parameter.FarmId);

                    using (DataAccessReaderResult drrTransactions = dacBoaMaleAI.ExecuteReader())
                    {
                        if (br.IsSuccess)
                        {
                            while (drrTransactions.Read())
                            {
                                ExportBreedingBoarAI boar = ExportBreedingDal.CreateBoarAI(drrTransactions);
                                // Every row goes into Boars, but only the first row per breeder Id
                                // goes into Breeders. If a breeder has two BoarAI rows, Boars
                                // holds both and Breeders holds one.
                                br.Value.Boars.Add(boar);
                                if (!br.Value.Breeders.ContainsKey(boar.Id))
                                {
                                    br.Value.Breeders.Add(boar.Id, boar);
                                }
                            }
                        }
                    }
                }

                // A set, so a parent shared by several boars is loaded only once; for example,
                // three boars with the same sire give one parent id.
                HashSet<Guid> parentIds = new HashSet<Guid>();
                if (br.IsSuccess && !br.Value.Breeders.IsNullOrEmpty())
                {
                    using (DataAccessCommand dac = dacSession.CreateSqlCommand(@"
                        SELECT g.BreederId, g.ParentBreederId, b.Sex
                        FROM @tableIds t
	                        INNER JOIN PO.Genealogy g ON t.DomainId = g.DomainId AND t.Id = g.BreederId
                            INNER JOIN PO.Breeder b ON g.DomainId = b.DomainId AND g.ParentBreederId = b.Id
                        WHERE g.DomainId = @domainId"))
                    {
                        dac.SetParam("domainId", domainId);
                        // The table parameter is built from the Breeders keys, so every BreederId
                        // returned below is guaranteed to be a key, and the indexer on the next
                        // lines cannot miss.
                        dac.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, br.Value.Breeders.Keys.ToList(), "tableIds"));

                        using (DataAccessReaderResult drrBreederGenealogies = dac.ExecuteReader())
                        {
                            if (br.IsSuccess)
                            {
                                while (drrBreederGenealogies.Read())
                                {
                                    // Genealogy data is written onto the breeder object held in
                                    // Breeders, which is the same instance held in Boars.
                                    ExportBreedingDal.CompleteBreederGenealogyEntity(drrBreederGenealogies, br.Value.Breeders[drrBreederGenealogies.GetGuidValue("BreederId")]);
                                    parentIds.Add(drrBreederGenealogies.GetGuidValue("ParentBreederId"));
                                }
                            }
                        }
                    }
                }

                // Parents are loaded only if at least one genealogy row was read.
                if (br.IsSuccess && !parentIds.IsNullOrEmpty())
                {
                    using (DataAccessCommand dac = dacSession.CreateSqlCommand(@"
                            SELECT Distinct b.Id, b.BreedId, b.BirthThirdId, b.BirthDate, b.AdditionalNo, b.Sex, b.OriginNo, b.SpecificNo, b.Name, b.ToCull, b.TeatsNumber                                
                            FROM @tableIds t
	                            INNER JOIN PO.Breeder b ON t.DomainId = b.DomainId AND t.Id = b.Id
                            WHERE b.DomainId = @domainId"))
                    {
                        dac.SetParam("domainId", domainId);
                        dac.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, parentIds, "tableIds"));
                        using (DataAccessReaderResult drr = dac.ExecuteReader())
                        {
                            if (br.IsSuccess)
                            {
                                while (drr.Read())
                                {
                                    ExportBreedingBreeder breeder = ExportBreedingDal.CreateBreederEntity(drr);
                                    // A parent that is already a key, such as a boar of this farm
                                    // that is also the sire of another, keeps its existing entry
                                    // and boar data.
                                    if (!br.Value.Breeders.ContainsKey(breeder.Id))
                                        br.Value.Breeders.Add(breeder.Id, breeder);
                                }
                            }
                        }
                    }
                }
                
                dacSession.Complete();
            }
            return br;
        }
    }
}
