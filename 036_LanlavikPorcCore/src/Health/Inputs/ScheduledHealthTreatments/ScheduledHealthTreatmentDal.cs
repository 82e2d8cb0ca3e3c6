/*
 * Loads, for one domain and production unit, the requested breeders into a dictionary keyed by
 * breeder id, each with its identifiers, entry and exit data and the last breeding event of its
 * last parity. LoadHealthTreatmentBreeders first loads lactation periods through BreederDAL. It
 * then runs one query inside a data access session, building each row with
 * CreateHealthTreatmentBreederEntity, and finally attaches sow group ids from SowsGroupDal. Errors
 * from every step are merged into one BusinessResult, a failure skips the later steps, and the
 * session is completed only when the whole result succeeds.
 */
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.SowsGroups;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// DAL du l'entité ScheduledHealthTreatment
    /// </summary>
    public static class ScheduledHealthTreatmentDal
    {
        #region Methods

        /// <summary>
        /// Récupère les HealthTreatmentBreeders d'un UAP issus d'une liste d'ids
        /// </summary>
        /// <param name="domainId">ID exploitation</param>
        /// <param name="productionUnitId">ID uap</param>
        /// <param name="breederIds">Liste d'ids d'animaux</param>
        /// <param name="today">Date du jour</param>
        /// <returns></returns>
        internal static BusinessResult<Dictionary<Guid, HealthTreatmentBreeder>> LoadHealthTreatmentBreeders(int domainId, Guid productionUnitId, IEnumerable<Guid> breederIds, DateTime today)
        {
            // Value starts as an empty dictionary, so a failed lactation load or a query with no
            // rows still returns a non-null, empty dictionary.
            BusinessResult<Dictionary<Guid, HealthTreatmentBreeder>> result = new BusinessResult<Dictionary<Guid, HealthTreatmentBreeder>>()
            {
                Value = new Dictionary<Guid, HealthTreatmentBreeder>()
            };
            var entity = new HealthTreatmentBreeder();

            // Récupère les lactation periods des animaux de la liste
            var resultLactationPeriods = BreederDAL.LoadLactationPeriods(domainId, productionUnitId, breederIds);
            // If the lactation periods fail to load, the query and sow group steps are skipped and
            // the method returns these errors with the empty dictionary.
            result.Merge(resultLactationPeriods);

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Inner joins drop any requested id that has no Livestock,
                    // ProductionUnitBreeder or Breeder row in this unit, so the dictionary can
                    // hold fewer entries than breederIds. The left join keeps breeders that have
                    // no last event, with null event columns.
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @"
                    SELECT b.Id AS BreederId, b.AdditionalNo, b.SpecificNo, b.BreedId, b.Name, b.Sex, b.ToCull
                        , l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate
                        , p.RegisterNo, p.EarTagNo, p.LocalizationId
                        , be.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                        , be.Kind AS LastEventLastParityKind
                        , be.Nature AS LastEventLastParityNature
                        , be.Parity AS LastEventLastParityParity
                    FROM @tableIds t
                        INNER JOIN PO.Livestock l ON l.DomainId = t.DomainId AND l.ProductionUnitId = t.ProductionUnitId AND l.BreederId = t.Id
                        INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId AND p.ProductionUnitId = l.ProductionUnitId AND p.BreederId = l.BreederId
                        INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                        LEFT JOIN PO.BreedingEvent be on be.DomainId = l.DomainId
                            AND be.BreederId = l.BreederId
                            AND be.Id =l.LastEventLastParityId					
                    WHERE l.DomainId = @domainId
                        AND l.ProductionUnitId = @productionUnitId
                    ORDER BY p.RegisterNo  "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("productionUnitId", productionUnitId);
                        // The table parameter carries domainId, productionUnitId and each id,
                        // which the query joins as t.DomainId, t.ProductionUnitId and t.Id.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // The scheduled date used to filter exits is the today argument.
                                entity = CreateHealthTreatmentBreederEntity(dataReader, productionUnitId, today);

                                // A breeder with no lactation periods keeps the entity's default
                                // LactationPeriods.
                                if (resultLactationPeriods.Value.ContainsKey(entity.Id))
                                {
                                    entity.LactationPeriods = resultLactationPeriods.Value[entity.Id];
                                }

                                // Dictionary.Add throws if the joins return the same breeder id on
                                // two rows.
                                result.Value.Add(entity.Id, entity);
                            }
                        }                       
                    }

                    // Récupération des groupes de truies
                    if (result.Value.IsNotNullOrEmpty())
                    {
                        // Ids come from the loaded entities, not from breederIds, so sow groups
                        // are looked up only for breeders the query actually found.
                        var breederIdsResult = result.Value.Values.Select(item => item.Id).ToList();
                        var sowsGroupResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, breederIdsResult);

                        // On failure, group ids are not attached, but the loaded breeders stay in
                        // Value alongside the errors.
                        result.Merge(sowsGroupResult);
                        if (result.IsSuccess)
                        {
                            foreach (var healthTreatmentBreeder in result.Value.Values)
                            {
                                // Value is checked for null before lookup; breeders without a
                                // group keep their default SowsGroupIds.
                                if (sowsGroupResult.Value != null && sowsGroupResult.Value.ContainsKey(healthTreatmentBreeder.Id))
                                {
                                    healthTreatmentBreeder.SowsGroupIds = sowsGroupResult.Value[healthTreatmentBreeder.Id];
                                }
                            }
                        }
                    }
                        
                    // Complete is called only when every merged step succeeded.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Créer l'entité HealthTreatmentBreeder avec les infos nécessaire à la saisie des traitements sanitaires
        /// </summary>
        /// <param name="dataReader"></param>
        /// <param name="productionUnitId">ID uap</param>
        /// <param name="scheduledDate">Date du traitement</param>
        /// <returns></returns>
        static HealthTreatmentBreeder CreateHealthTreatmentBreederEntity(DataAccessReaderResult dataReader, Guid productionUnitId, DateTime scheduledDate)
        {
            HealthTreatmentBreeder entity = new HealthTreatmentBreeder();

            // Infos nécessaires pour la saisie du traitement sanitaire
            entity.Id = dataReader.GetGuidValue("BreederId");
            entity.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            entity.RegisterNo = dataReader.GetStringValue("RegisterNo");
            entity.SpecificNo = dataReader.GetStringValue("SpecificNo");
            entity.EarTagNo = dataReader.GetStringValue("EarTagNo");
            entity.Name = dataReader.GetStringValue("Name");
            entity.Sex = dataReader.GetStringValue("Sex").GetValueOfEnum<Sex>();
            entity.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            entity.ToCull = dataReader.GetValue<bool>("ToCull");
            entity.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            entity.EntryParity = dataReader.GetNullableValue<Int16>("EntryParity");
            entity.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            // The exit date is kept in a local because it feeds two places with different rules:
            // the entity only sees it up to the scheduled date, while the range presence always
            // gets it.
            DateTime? outputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            string outputNature = dataReader.GetStringValue("OutputNature");
            // Only the date part is compared. With an exit on 10 March, a scheduled date of 10 or
            // 11 March sets OutputDate, but 9 March leaves it unset, as if the breeder were still
            // present.
            if (outputDate != null 
                && outputDate.IsLessThanOrEqualTo(scheduledDate, Lanlavik.DateComparisonType.DateOnly))
            {
                entity.OutputDate = outputDate;
                // Empty or null natures are skipped rather than passed to the enum conversion.
                if (!string.IsNullOrEmpty(outputNature))
                {
                    entity.OutputNature = outputNature.GetValueOfEnum<BreedingEventNature>();
                }
            }
            var firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            // Any non-null first covering date means the breeder has been covered at least once.
            entity.HasCovering = firstCoveringDate != null;

            // When the left join finds no event, these columns are empty, so the kind and nature
            // conversions are skipped and those properties keep their defaults.
            var lastEventLastParityKind = dataReader.GetStringValue("LastEventLastParityKind");
            if (!string.IsNullOrEmpty(lastEventLastParityKind))
            {
                entity.LastEventLastParityKind = lastEventLastParityKind.GetValueOfEnum<BreedingEventKind>();
            }
            var lastEventLastParityNature = dataReader.GetStringValue("LastEventLastParityNature");
            if (!string.IsNullOrEmpty(lastEventLastParityNature))
            {
                entity.LastEventLastParityNature = lastEventLastParityNature.GetValueOfEnum<BreedingEventNature>();
            }
            // Null when the breeder has no last event for its last parity.
            entity.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            entity.LastEventLastParityParity = dataReader.GetNullableValue<Int16>("LastEventLastParityParity");

            // RangePresence
            entity.BreederRangePresence.ProductionUnitId = productionUnitId;
            // The range presence mirrors the entry data already read onto the entity.
            entity.BreederRangePresence.EntryDate = entity.EntryDate;
            // A null entry parity becomes 0 here.
            entity.BreederRangePresence.EntryParity = entity.EntryParity.GetValueOrDefault();
            // Unlike entity.OutputDate, the raw exit date is copied even when it falls after the
            // scheduled date.
            entity.BreederRangePresence.OutputDate = outputDate;
            if (!string.IsNullOrEmpty(outputNature))
            {
                // The nature is set whenever one is stored, whatever the exit date.
                entity.BreederRangePresence.OutputNature = outputNature.GetValueOfEnum<BreedingEventNature>();
            }
            
            return entity;
           
        }

        #endregion
    }
}
