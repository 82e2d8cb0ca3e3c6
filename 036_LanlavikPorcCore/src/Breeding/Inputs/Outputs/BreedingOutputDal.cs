/*
 * Reads and writes breeder output events for one domain and production unit: it lists recorded
 * outputs with a snapshot of each breeder, checks outputs before they are saved, inserts, updates
 * and deletes them, and loads breeders that can leave. Each database method opens a
 * PODataAccessSession tied to its BusinessResult and runs each later step only while that result
 * is a success. It calls Complete at the end only on success. The load queries share
 * CreateOutputBreederEntity and LoadBoarLastInsemination, and the insert and the update share one
 * table-valued parameter. CheckData and the write methods take the OutputCheckBreeder list that
 * LoadCheckBreeders builds.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Thirds;
using IP = Lanlavik.Porc;
using IPC = Lanlavik.Porc.Core;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    /// <summary>
    /// Classe d'accès aux données pour les sorties
    /// </summary>
    internal class BreedingOutputDal
    {
        /// <summary>
        /// Charger les sorties par rapport à un filtre
        /// </summary>
        /// <param name="domainId">domaine</param>
        /// <param name="productionUnitId">unité</param>
        /// <param name="filter">le filtre</param>
        /// <returns>les valeurs et les erreurs</returns>
        public static BusinessResult<BreedingOutputLoaded> LoadBreedingOutputsLoaded(int domainId, Guid productionUnitId, FilterPeriod filter)
        {
            // Value is set to an empty container before any check. A caller then gets a non-null
            // Value with empty lists even when the production unit check fails and no query runs.
            var result = new BusinessResult<BreedingOutputLoaded>();
            result.Value = new BreedingOutputLoaded();

            // A second container receives the rows while the reader loop runs. It replaces
            // result.Value only after the loop has finished, so until then result.Value is still
            // the empty object created above.
            var breedingOutputLoaded = new BreedingOutputLoaded();

            // A null or empty unit id adds an error, which makes IsSuccess false. The whole
            // database block is then skipped, and the method returns the empty value together with
            // that error.
            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                // The session is built on the same result object. Every later step tests
                // result.IsSuccess, and Complete is reached only when nothing has failed.
                using (var session = new PODataAccessSession(result))
                {
                    // The command starts with empty text because the final SQL is assembled below.
                    // Optional filter clauses are appended, the ORDER BY is added and the
                    // placeholders are filled before CommandText is set.
                    using (var cmd = session.CreateSqlCommand(string.Empty))
                    {
                        // The query joins each output to its event, to the breeder's livestock and
                        // register rows in the same unit, and to the breeder. Left joins add the
                        // last event of the last parity and the last event by date. Farrowing
                        // counts come only when that last event is itself a farrowing, because bf
                        // is matched on le.Id. FarrowingId, FarrowingDate and WeanedBy are typed
                        // NULLs so the columns match what CreateOutputBreederEntity reads. The
                        // batch column takes BatchId when the event's unit is the livestock unit,
                        // otherwise TransferBatchId.
                        string query = @"SELECT beo.Id, beo.BreederId, beo.EventDate                                              -- Evènement de reproduction
                                , bo.CullingCauseId, bo.Pregnancy, bo.LeavingReason, bo.InvoiceNumber, bo.RecipientThirdId          -- Informations de sortie
                                , bo.VoucherNumber, bo.SalePrice, bo.Weight, bo.SaleReason 
                                , b.AdditionalNo, b.Sex
                                , p.RegisterNo, p.LocalizationId
                                , l.EntryDate, l.EntryParity, l.EntryNature
                                , l.OutputDate
                                , l.FirstCoveringDate
                                , bep.EventDate AS LastEventLastParityDate					 -- Informations de dernier évènement du dernier rang
                                , bep.Kind AS LastEventLastParityKind
                                , bep.Nature AS LastEventLastParityNature
                                , bep.Parity AS LastEventLastParityParity
                                , CASE WHEN bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE bep.TransferBatchId END AS LastEventLastParityBatchId
                                , le.EventDate AS LastEventDate					            -- Informations de dernier évènement en date
                                , le.Kind AS LastEventKind
                                , le.Nature AS LastEventNature
                                , le.Parity AS LastEventParity
                                , CASE WHEN le.ProductionUnitId = l.ProductionUnitId THEN le.BatchId ELSE le.TransferBatchId END AS LastEventBatchId
                                , cast(null as UniqueIdentifier ) as FarrowingId, cast(null as DateTime ) as FarrowingDate  -- utile uniquement pour saisir la réforme d'une truie en cours d'allaitement.
                                , bf.Liveborn, bf.Adopted, bf.Removed, bf.Dead
                                , cast(null as int ) as WeanedBy    -- utile uniquement pour saisir la réforme d'une truie en cours d'allaitement.
                            FROM [PO].BreedingOutput bo 
                                INNER JOIN [PO].BreedingEvent beo 
                                    ON beo.DomainId = bo.DomainId 
                                    AND beo.id = bo.BreedingEventId 
                                INNER JOIN PO.Livestock l 
                                    ON l.DomainId = beo.DomainId 
                                    AND l.ProductionUnitId = beo.ProductionUnitId 
                                    AND l.BreederId = beo.BreederId
                                INNER JOIN PO.ProductionUnitBreeder p 
                                    ON l.DomainId = p.DomainId 
                                    AND l.ProductionUnitId = p.ProductionUnitId 
                                    AND l.BreederId = p.BreederId
                                INNER JOIN PO.Breeder b 
                                    ON b.DomainId = l.DomainId 
                                    AND b.Id = l.BreederId
                                LEFT JOIN PO.BreedingEvent bep 
                                    ON bep.DomainId=l.DomainId					-- Dernier évènement du dernier rang
                                    AND bep.BreederId = l.BreederId
                                    AND bep.Id =l.LastEventLastParityId							
                                LEFT JOIN PO.BreedingEvent le
                                    ON le.DomainId=l.DomainId					-- Dernier évènement en date
                                    AND le.BreederId = l.BreederId
                                    AND le.Id =l.LastEventId							
                                LEFT JOIN PO.BreedingFarrowing bf -- Dernière mise bas
                                    ON bf.DomainId=le.DomainId	
                                    AND bf.BreedingEventId =le.Id
                            WHERE beo.DomainId = @domainId
                                AND beo.ProductionUnitId = @productionUnitId 
                                AND beo.Kind = '{0}' 
                                AND beo.nature = '{1}' 
                                AND beo.isReal = '{2}'";

                        // Both date bounds are inclusive, and each clause is appended only when
                        // its bound is set. For example, DateFrom 1 March with DateTo unset keeps
                        // outputs dated 1 March or later.
                        if (filter.DateFrom != null)
                        {
                            query += " AND beo.EventDate >= @dateFrom";
                        }

                        if (filter.DateTo != null)
                        {
                            query += " AND beo.EventDate <= @dateTo";
                        }

                        // The batch filter tests the last event of the last parity, not the output
                        // event itself. An output matches when that event carries the batch either
                        // as its own BatchId or as its TransferBatchId. The batchId parameter is
                        // added only in this case.
                        if (!GuidHelper.IsNullOrEmpty(filter.BatchId))
                        {
                            query += " AND (bep.batchId = @batchId OR bep.TransferBatchId = @batchId)";
                            cmd.SetParam("batchId", filter.BatchId);
                        }

                        // ORDER BY is appended after every optional WHERE clause because the
                        // clauses are concatenated onto the end of the text. Rows come back newest
                        // output first.
                        query += " ORDER BY beo.EventDate DESC";

                        // string.Format fills placeholders {0} to {2} with the Output kind, the
                        // Output nature and the boolean, which .NET formats as the text True. Any
                        // literal brace added to the query text would have to be doubled, or the
                        // formatting would fail.
                        cmd.CommandText = string.Format(CultureInfo.InvariantCulture, query
                            , EnumHelper.GetDataValue(BreedingEventKind.Output)
                            , EnumHelper.GetDataValue(BreedingEventNature.Output)
                            , true);

                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("productionUnitId", productionUnitId);
                        cmd.SetParam("dateFrom", filter.DateFrom);
                        cmd.SetParam("dateTo", filter.DateTo);

                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Each row produces two objects: the output and the breeder
                                    // snapshot. Both are appended in the same order, so the output
                                    // at index i and the breeder at index i always come from the
                                    // same row.
                                    var breedingOutput = CreateEntity(dataReader);
                                    breedingOutputLoaded.BreedingOutputs.Add(breedingOutput);

                                    var outputBreeder = CreateOutputBreederEntity(dataReader);
                                    breedingOutputLoaded.OutputBreeders.Add(outputBreeder);
                                }

                                result.Value = breedingOutputLoaded;
                            }
                        }

                        // Pour les verrats, chargement de la dernière insémination ou saillie
                        if (result.IsSuccess && result.Value.OutputBreeders.Count > 0)
                        {
                            // Only boars go to LoadBoarLastInsemination. That call overwrites
                            // their last-event fields with their latest covering date.
                            var boarIds = result.Value.OutputBreeders.Where(entity => entity.Sex == Sex.Male).Select(entity => entity.Id).ToList();

                            if (boarIds.Any())
                            {
                                // The open session is passed in, so the covering query runs inside
                                // this same session instead of opening a new one.
                                var resultLoadBoarLastInsemination = LoadBoarLastInsemination(domainId, productionUnitId, session, boarIds, result.Value.OutputBreeders);
                                result.Merge(resultLoadBoarLastInsemination);
                            }
                        }

                        // Pour les truies, chargement des lots associés
                        if (result.IsSuccess)
                        {
                            // Sows are collected for the group lookup. Unlike the boar step, the
                            // call is made even when the list is empty.
                            var sowIds = result.Value.OutputBreeders.Where(entity => entity.Sex == Sex.Female).Select(entity => entity.Id).ToList();
                            var loadSowsGroupsOfSows = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                            result.Merge(loadSowsGroupsOfSows);

                            if (result.IsSuccess)
                            {
                                foreach (var outputBreeder in result.Value.OutputBreeders)
                                {
                                    // A breeder is given group ids only when the lookup returned a
                                    // dictionary containing its id. Other breeders keep whatever
                                    // SowsGroupIds their type starts with.
                                    if (loadSowsGroupsOfSows.Value != null && loadSowsGroupsOfSows.Value. ContainsKey(outputBreeder.Id))
                                    {
                                        outputBreeder.SowsGroupIds = loadSowsGroupsOfSows.Value[outputBreeder.Id];
                                    }
                                }
                            }
                        }


                        // Chargement des commentaires 
                        var lRemarksValuesResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                        if (result.IsSuccess)
                        {
                            // Remarks are looked up by output id, and empty ids are left out of
                            // the request. The dictionary that comes back is keyed by those same
                            // ids.
                            var outputIds = result.Value.BreedingOutputs.Where(breedingOuput => !GuidHelper.IsNullOrEmpty(breedingOuput.Id)).Select(breedingOuput => breedingOuput.Id).ToList();
                            lRemarksValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Reproduction, RemarkSubConceptKind.Output, outputIds);
                            result.Merge(lRemarksValuesResult);
                        }

                        // Ajout des commentaires aux sorties
                        if (result.IsSuccess)
                        {
                            foreach (var breedingOutput in result.Value.BreedingOutputs)
                            {
                                // This step relies on LoadRemarkValues returning a non-null
                                // dictionary whenever it succeeds. Outputs without remarks keep
                                // their default RemarkValues.
                                if (lRemarksValuesResult.Value.ContainsKey(breedingOutput.Id))
                                {
                                    breedingOutput.RemarkValues = lRemarksValuesResult.Value[breedingOutput.Id];
                                }
                            }
                        }

                        // Chargement des soins propres aux reproducteurs
                        if (result.IsSuccess)
                        {
                            // Distinct sends each breeder once, even when the same breeder appears
                            // on more than one output row. Every row of that breeder still
                            // receives the dates.
                            var breederIds = result.Value.OutputBreeders.Select(output => output.Id).Distinct().ToList();
                            var loadHealthTreatmentDates = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(domainId, productionUnitId, breederIds);
                            result.Merge(loadHealthTreatmentDates);

                            if (result.IsSuccess)
                            {
                                foreach (var outputBreeder in result.Value.OutputBreeders)
                                {
                                    if (loadHealthTreatmentDates.Value != null && loadHealthTreatmentDates.Value.ContainsKey(outputBreeder.Id))
                                    {
                                        // All four treatment-related dates are copied from one
                                        // HealthTreatmentDate entry. A breeder with no entry keeps
                                        // its default values.
                                        outputBreeder.LastTreatmentDate = loadHealthTreatmentDates.Value[outputBreeder.Id].LastTreatmentDate;
                                        outputBreeder.EndLastTreatmentDate = loadHealthTreatmentDates.Value[outputBreeder.Id].EndLastTreatmentDate;
                                        outputBreeder.SlaughterDateMin = loadHealthTreatmentDates.Value[outputBreeder.Id].SlaughterDateMin;
                                        outputBreeder.ChineSlaughterDateMin = loadHealthTreatmentDates.Value[outputBreeder.Id].ChineSlaughterDateMin;
                                    }
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // Complete is reached only after every load and merge above has succeeded.
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// This method maps one row of the LoadBreedingOutputsLoaded query to an output. The enum
        /// columns are stored in two ways: Pregnancy and SaleReason as single-character data
        /// values, and LeavingReason as a number. These match the column types in
        /// CreateTableBreedingOutputsSqlParameter.
        /// </summary>
        private static IPC.Breeding.Inputs.Outputs.BreedingOutput CreateEntity(DataAccessReaderResult dataReader)
        {
            var entity = new IPC.Breeding.Inputs.Outputs.BreedingOutput();

            entity.Id = dataReader.GetGuidValue("Id");
            entity.BreederId = dataReader.GetGuidValue("BreederId");
            entity.OutputDate = dataReader.GetValue<DateTime>("Eventdate");
            entity.CullingCauseId = dataReader.GetGuidValue("CullingCauseId");

            // A NULL or empty Pregnancy column becomes a null state. Any other text is converted
            // back through the enum's data value.
            if (string.IsNullOrEmpty(dataReader.GetStringValue("Pregnancy")))
            {
                entity.PregnancyState = null;
            }
            else
            {
                entity.PregnancyState = EnumHelper.GetValueOfEnum<IPC.Breeding.PregnancyState>(dataReader.GetStringValue("Pregnancy"));
            }

            // LeavingReason is read as a non-nullable int, so the stored row is expected to hold a
            // value.
            entity.LeavingReason = EnumHelper.GetValueOfEnum<IPC.Breeding.LeavingMode>(dataReader.GetValue<int>("LeavingReason"));
            entity.InvoiceNumber = dataReader.GetStringValue("InvoiceNumber");
            entity.RecipientThirdId = dataReader.GetNullableValue<Guid>("RecipientThirdId");
            entity.VoucherNumber = dataReader.GetStringValue("VoucherNumber");
            entity.SalePrice = dataReader.GetNullableValue<decimal>("SalePrice");
            entity.Weight = dataReader.GetNullableValue<decimal>("Weight");
            // SaleReason follows the same rule as Pregnancy: empty text gives null, and anything
            // else is parsed as the enum's data value.
            string lSaleReason = dataReader.GetStringValue("SaleReason");
            if (string.IsNullOrEmpty(lSaleReason))
            {
                entity.SaleReason = null;
            }
            else
            {
                entity.SaleReason = EnumHelper.GetValueOfEnum<SaleReason>(lSaleReason);
            }

            return entity;
        }

        /// <summary>
        /// Vérifier des données
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="poContext">PoContext</param>
        /// <param name="addedEntities">liste des entité à ajouter</param>
        /// <param name="updatedEntities">liste des entité à modifier</param>        
        /// <param name="sucklingDurationMax">la durée maximale d'allaitement</param>
        /// <param name="breeders">infos sur les reproducteurs</param>
        /// <param name="preferenceLimit">Limites préférences calcules</param>
        /// <param name="preferenceInput">Saisies préférences calcules</param>
        /// <returns>liste des erreurs</returns> 
        public static BusinessResult<List<Guid>> CheckData(int domainId, IPC.Common.POContext poContext, List<IPC.Breeding.Inputs.Outputs.BreedingOutput> addedEntities, List<IPC.Breeding.Inputs.Outputs.BreedingOutput> updatedEntities, int? sucklingDurationMax, List<OutputCheckBreeder> breeders, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInput)
        {
            // This method checks outputs before they are added or updated and collects every error
            // into one result. It loads the referenced culling causes, recipients and treatment
            // dates in one batch each, then runs CheckBreedingOutput per entity. For added sows in
            // lactation that call also writes weaning data through CheckFarrowingWeaning.
            var result = new BusinessResult<List<Guid>>();

            // Union joins the added and updated lists and drops any item the entity type considers
            // equal to one already present. The combined list feeds the id collection and the
            // treatment check.
            var entities = addedEntities.Union(updatedEntities).ToList();

            // Récupère tous les ids des entités
            var listCullingCauseIds = entities.Where(entity => !GuidHelper.IsNullOrEmpty(entity.CullingCauseId)).Select(entity => entity.CullingCauseId.Value)
                .Distinct().ToList();

            // Récupère tous les ids des entités
            var listRecipientIds = entities.Where(entity => !GuidHelper.IsNullOrEmpty(entity.RecipientThirdId)).Select(entity => entity.RecipientThirdId.Value)
                .Distinct().ToList();

            using (var session = new PODataAccessSession(result))
            {
                // Récupère Cause de reforme
                var resultLoadCullingCauses = new BusinessResult<List<CullingCause>>();
                // Culling causes are loaded with the Code part. The recipient and treatment loads
                // that follow run only if this load succeeded.
                resultLoadCullingCauses = CullingCauseDal.LoadCullingCauses(domainId, listCullingCauseIds, CullingCausePart.Code);
                result.Merge(resultLoadCullingCauses);

                // Récupère tiers
                var resultLoadThirds = new BusinessResult<List<Third>>();
                if (result.IsSuccess)
                {
                    resultLoadThirds = ThirdDAL.LoadThirds(domainId, listRecipientIds, ThirdPart.General);
                    result.Merge(resultLoadThirds);
                }

                // Récupère dates limites de soins médicamenteux
                var resultHealthTreatmentDateLimit = new BusinessResult<Dictionary<Guid, HealthTreatmentDate>>();
                if (result.IsSuccess)
                {
                    // Every entity must carry a BreederId. Reading .Value on a missing id throws
                    // instead of adding a business error.
                    var breederIds = entities.Select(output => output.BreederId.Value).ToList();
                    // The context must hold a ProductionUnitId, because .Value is read here as
                    // well.
                    resultHealthTreatmentDateLimit = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(domainId, poContext.ProductionUnitId.Value, breederIds);
                    result.Merge(resultHealthTreatmentDateLimit);
                }

                // Lance les vérifications pour les données modifiées
                if (result.IsSuccess)
                {
                    // Vérifie date de traitement médicamenteux
                    foreach (var breedingOutput in entities)
                    {
                        // The treatment check is skipped for an output flagged
                        // IsTreatmentToDelete, since the write methods delete that breeder's
                        // treatments after the output date. It is also skipped when no treatment
                        // dates were loaded.
                        if (!breedingOutput.IsTreatmentToDelete && resultHealthTreatmentDateLimit.Value != null && resultHealthTreatmentDateLimit.Value.Count > 0)
                        {
                            if (resultHealthTreatmentDateLimit.Value.ContainsKey(breedingOutput.BreederId.Value))
                            {
                                // Only the date parts are compared, and the error needs the last
                                // treatment to be strictly later. Example: treatment on 10 March
                                // with output on 9 March gives an error, while an output on 10
                                // March passes.
                                if (resultHealthTreatmentDateLimit.Value[breedingOutput.BreederId.Value].LastTreatmentDate.IsGreaterThan(breedingOutput.OutputDate, DateComparisonType.DateOnly))
                                {
                                    // The error is attached to OutputDate and carries the last
                                    // treatment date as its message argument.
                                    result.AddError(() => breedingOutput.OutputDate, BusinessErrorKindsCore.Health.TreatmentDateOutputDateInvalid, "Core.Breeding.Inputs.Outputs.Errors.TreatmentDateOutputDateInvalid"
                                        , (resultHealthTreatmentDateLimit.Value[breedingOutput.BreederId.Value].LastTreatmentDate.Value)
                                        );
                                }
                            }
                        }

                    }

                    // Vérifications pour les entités ajoutées
                    foreach (var breedingOutput in addedEntities)
                    {
                        // Find returns null when the breeder is absent from the list.
                        // CheckBreedingOutput then reports BreederUnknown and stops for that
                        // entity.
                        OutputCheckBreeder checkBreeder = breeders.Find(item => GuidHelper.IsEqual(item.BreederId, breedingOutput.BreederId.Value));

                        // An empty CullingCause is passed when no cause id is set.
                        // CheckCullingCauseId ignores it in that case. A cause id that is set but
                        // not loaded makes Find return null, which is reported as unknown.
                        var checkCullingCause = new CullingCause();
                        if (breedingOutput.CullingCauseId != null && resultLoadCullingCauses.Value != null)
                        {
                            checkCullingCause = resultLoadCullingCauses.Value.Find(item => GuidHelper.IsEqual(item.Id, breedingOutput.CullingCauseId.Value));
                        }

                        // Recipients follow the same pattern: an empty Third when no id is set,
                        // and null from Find when the id is set but was not loaded.
                        var checkThird = new Third();
                        if (breedingOutput.RecipientThirdId != null && resultLoadThirds.Value != null)
                        {
                            checkThird = resultLoadThirds.Value.Find(item => GuidHelper.IsEqual(item.Id, breedingOutput.RecipientThirdId.Value));
                        }

                        // The trailing true marks an addition. This enables the already-output
                        // check and the weaning update inside CheckBreedingOutput.
                        var resultCheckOutput = CheckBreedingOutput(domainId, poContext.ProductionUnitId.GetValueOrDefault(), breedingOutput, checkBreeder, checkCullingCause, checkThird, sucklingDurationMax, true, preferenceLimit, preferenceInput);
                        result.Merge(resultCheckOutput);
                    }

                    // Vérifications pour les entités modifiées
                    foreach (var breedingOutput in updatedEntities)
                    {
                        OutputCheckBreeder checkBreeder = breeders.Find(item => GuidHelper.IsEqual(item.BreederId, breedingOutput.BreederId.Value));

                        var checkCullingCause = new CullingCause();
                        if (breedingOutput.CullingCauseId != null && resultLoadCullingCauses.Value != null)
                        {
                            checkCullingCause = resultLoadCullingCauses.Value.Find(item => GuidHelper.IsEqual(item.Id, breedingOutput.CullingCauseId.Value));
                        }

                        var checkThird = new Third();
                        if (breedingOutput.RecipientThirdId != null && resultLoadThirds.Value != null)
                        {
                            checkThird = resultLoadThirds.Value.Find(item => GuidHelper.IsEqual(item.Id, breedingOutput.RecipientThirdId.Value));
                        }

                        // The trailing false marks an update. The already-output check is skipped
                        // because the breeder's own existing output is expected, and no weaning
                        // update is run.
                        var resultCheckOutput = CheckBreedingOutput(domainId, poContext.ProductionUnitId.GetValueOrDefault(), breedingOutput, checkBreeder, checkCullingCause, checkThird, sucklingDurationMax, false, preferenceLimit, preferenceInput);
                        result.Merge(resultCheckOutput);
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifier les données
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitId">Id unité</param>
        /// <param name="breedingOutput">Entité sortie</param>
        /// <param name="checkBreeder">Infos reproducteur associé</param>
        /// <param name="checkCullingCause">Réforme associée</param>
        /// <param name="checkThird">Tiers associé</param>        
        /// <param name="sucklingDurationMax">Timito</param>
        /// <param name="lAdding">true si ajout sinon modification</param>
        /// <param name="preferenceLimit">Limites préférences calcules</param>
        /// <param name="preferenceInput">Saisies préférences calcules</param>
        /// <returns>liste des erreurs</returns>
        internal static BusinessResult CheckBreedingOutput(int domainId, Guid productionUnitId, IPC.Breeding.Inputs.Outputs.BreedingOutput breedingOutput, OutputCheckBreeder checkBreeder, CullingCause checkCullingCause, Third checkThird, int? sucklingDurationMax, bool lAdding, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInput)
        {
            // This method validates one output against the breeder snapshot. resultTemp is reused
            // for each sub-check, so only the latest sub-result is held there, while every error
            // is merged into result.
            var result = new BusinessResult();
            var resultTemp = new BusinessResult();

            // Id du reproducteur obligatoire
            if (checkBreeder == null)
            {
                // A missing snapshot ends the check at once, because every later rule reads
                // checkBreeder.
                result.AddError(() => breedingOutput.BreederId, BusinessErrorKindsCore.BreederUnknown, "//Core.Breeding.Inputs.Outputs.Errors.MissingBreederId");
                return result;
            }

            // Premier evenement entree
            if (GuidHelper.IsNullOrEmpty(checkBreeder.BreederId) || !checkBreeder.EntryDate.HasValue)
            {
                // A breeder without an id or an entry date ends the check here as well. The error
                // carries the AdditionalNo.
                result.AddError(() => breedingOutput.BreederId, BusinessErrorKindsCore.MissingEntryEvent, "//Core.Breeding.Inputs.Outputs.Errors.MissingEntryEvent", checkBreeder.AdditionalNo);
                return result;
            }

            // Date de l'event est après ou egale à l'event entrée
            if (checkBreeder.EntryDate.HasValue)
            {
                // Only the dates are compared, and the entry date must be strictly later to fail.
                // Example: entry on 5 January with output on 4 January gives an error, while an
                // output on 5 January passes.
                if (breedingOutput.OutputDate.HasValue
                    && checkBreeder.EntryDate.IsGreaterThan(breedingOutput.OutputDate, DateComparisonType.DateOnly))
                {
                    result.AddError(() => breedingOutput.OutputDate, BusinessErrorKindsCore.OutputDateInvalid, "Core.Breeding.Inputs.Outputs.Errors.OutputDateBeforeEntry");
                }
            }

            if (lAdding)
            {
                // When an output is being added, any output date already stored for the breeder
                // means an output already exists. The error carries the RegisterNo.
                if (checkBreeder.OutputDate.HasValue)
                {
                    result.AddError(() => breedingOutput.OutputDate, BusinessErrorKindsCore.OutputEventAllreadyExists, "Core.Breeding.Inputs.Outputs.Errors.OutputEventAllreadyExists", checkBreeder.RegisterNo);
                }
            }
            resultTemp = CheckCullingCauseId(breedingOutput, checkBreeder, checkCullingCause);
            result.Merge(resultTemp);

            resultTemp = CheckRecipientThirdId(breedingOutput, checkBreeder, checkThird);
            result.Merge(resultTemp);

            // The leaving mode is checked against the kind and nature of the breeder's last event.
            // Its violations are re-attached to the LeavingReason property so they show on that
            // field.
            resultTemp = BreedingOutputRule.CheckLeavingMode(breedingOutput.LeavingReason, checkBreeder.LastEventKind, checkBreeder.LastEventNature);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<LeavingMode>(() => breedingOutput.LeavingReason, resultTemp));

            // Truie
            if (resultTemp.IsSuccess && checkBreeder.Sex == Sex.Female)
            {
                // Il ne doit pas exister d'evenement après date sortie entrée
                if (checkBreeder.LastEventDate.HasValue
                    && checkBreeder.LastEventDate.IsGreaterThan(breedingOutput.OutputDate, DateComparisonType.DateOnly))
                {
                    // A sow whose last event is dated strictly after the output date gets an error
                    // naming that event's kind and date. The kind is read with .Value on the
                    // assumption that it comes from the same joined event row as the date.
                    result.AddError(() => breedingOutput.OutputDate, BusinessErrorKindsCore.NextEventAllreadyExists, "Core.Breeding.Inputs.Outputs.Errors.NextEventAllreadyExistError"
                        , EnumHelper.GetResourceString(checkBreeder.LastEventKind.Value), checkBreeder.LastEventDate.Value);
                }

                // Mettre à jour le sevrage si sortie en cours d'allaitement
                if (lAdding)
                {
                    // Only additions can adjust weaning. An update never calls
                    // CheckFarrowingWeaning.
                    resultTemp = CheckFarrowingWeaning(domainId, productionUnitId, breedingOutput, checkBreeder, sucklingDurationMax, preferenceLimit, preferenceInput);
                    result.Merge(resultTemp);
                }
            }
            else
            {
                // This branch runs for boars and also for sows whose leaving-mode check failed. It
                // compares the output date with the last natural and last other insemination
                // dates. LoadCheckBreeders fills these two dates only for males.
                resultTemp = BreedingOutputRule.CheckBoarLastEvent(breedingOutput.OutputDate, checkBreeder.LastNaturalInseminationDate, checkBreeder.LastOtherInseminationDate);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => breedingOutput.OutputDate, resultTemp));
            }

            return result;
        }

        internal static BusinessResult CheckCullingCauseId(IPC.Breeding.Inputs.Outputs.BreedingOutput breedingOutput, OutputCheckBreeder checkBreeder, CullingCause checkCullingCause)
        {
            var result = new BusinessResult();

            // A culling cause is validated only when an id is set, so outputs without a cause
            // pass.
            if (!GuidHelper.IsNullOrEmpty(breedingOutput.CullingCauseId))
            {
                // A null cause or one with an empty id means the id was not found among the loaded
                // causes. The error carries the RegisterNo.
                if (checkCullingCause == null || GuidHelper.IsNullOrEmpty(checkCullingCause.Id))
                {
                    result.AddError(() => breedingOutput.CullingCauseId, BusinessErrorKindsCore.CullingCauseIdNotFound, "//Core.Breeding.Inputs.Outputs.Errors.CullingCauseUnknown", new object[] { checkBreeder.RegisterNo });
                }
                else
                {
                    // A cause must be allowed for the breeder's sex. Only Female and Male are
                    // tested. Example: a sow with a cause whose IsUsedForSow is false gets
                    // CullingCauseSexInvalid.
                    if ((checkBreeder.Sex == Sex.Female && !checkCullingCause.IsUsedForSow)
                        || (checkBreeder.Sex == Sex.Male && !checkCullingCause.IsUsedForBoar))
                    {
                        result.AddError(() => breedingOutput.CullingCauseId, BusinessErrorKindsCore.CullingCauseSexInvalid, "//Core.Breeding.Inputs.Outputs.Errors.CullingCauseSexInvalid");
                    }
                }
            }

            return result;
        }

        internal static BusinessResult CheckRecipientThirdId(IPC.Breeding.Inputs.Outputs.BreedingOutput breedingOutput, OutputCheckBreeder checkBreeder, Third checkThird)
        {
            var result = new BusinessResult();

            // A recipient is validated only when an id is set.
            if (!GuidHelper.IsNullOrEmpty(breedingOutput.RecipientThirdId))
            {
                if (checkThird == null || GuidHelper.IsNullOrEmpty(checkThird.Id))
                {
                    result.AddError(() => breedingOutput.RecipientThirdId, BusinessErrorKindsCore.ThirdIdNotFound, "//Core.Breeding.Inputs.Outputs.Errors.ThirdUnknown", new object[] { checkBreeder.RegisterNo });
                }
                else
                {
                    // The recipient must be a Company. This check does not stop the function check
                    // below, so one recipient can raise both errors.
                    if (checkThird.ThirdType != Thirds.ThirdType.Company)
                    {
                        result.AddError(() => breedingOutput.RecipientThirdId, BusinessErrorKindsCore.RecipientThirdInvalid, "//Core.Breeding.Inputs.Outputs.Errors.RecipientThirdCompanyNeeded", new object[] { checkBreeder.RegisterNo });
                    }

                    // The recipient passes if any of its functions is one of these five. The loop
                    // stops at the first match, and ThirdFunctions is read without a null check.
                    var thirdFunctionNeeded = new List<IPC.Thirds.ThirdFunction>() { IPC.Thirds.ThirdFunction.Slaughterhous, ThirdFunction.CollectionCenter, ThirdFunction.AssemblyCenter, ThirdFunction.FatteningCenter, ThirdFunction.Trader };
                    bool hasFunction = false;

                    foreach (var function in checkThird.ThirdFunctions)
                    {
                        if (thirdFunctionNeeded.Contains(function))
                        {
                            hasFunction = true;
                            break;
                        }
                    }

                    if (!hasFunction)
                    {
                        result.AddError(() => breedingOutput.RecipientThirdId, BusinessErrorKindsCore.RecipientThirdInvalid, "//Core.Breeding.Inputs.Outputs.Errors.RecipientThirdFunctionInvalid", new object[] { checkBreeder.RegisterNo });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mise à jour du sevrage si la truie etait pas encore sevrée
        /// </summary>
        /// <param name="domainId">DomainId</param>
        /// <param name="productionUnitId">UnitId</param>
        /// <param name="breedingOutput">donnees sortie</param>
        /// <param name="checkBreeder">infos du reproducteur</param>
        /// <param name="sucklingDurationMax">timito</param>
        /// <param name="preferenceLimit">Limites préférences calcules</param>
        /// <param name="preferenceInput">Saisies préférences calcules</param>
        /// <returns>resultat</returns>
        internal static BusinessResult CheckFarrowingWeaning(int domainId, Guid productionUnitId, IPC.Breeding.Inputs.Outputs.BreedingOutput breedingOutput, OutputCheckBreeder checkBreeder, int? sucklingDurationMax, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInput)
        {
            // This method runs only for added sows. It applies when the last event is a farrowing,
            // or a weaning whose nature is Weaning. In that case the output also records the
            // weaning. Otherwise the output's weaning data is cleared.
            var result = new BusinessResult();

            // Mise à jour du farrowing et du weaning si sortie en cours d'allaitement
            if (checkBreeder.LastEventKind == IPC.Breeding.BreedingEventKind.Farrowing
                || (checkBreeder.LastEventKind == IPC.Breeding.BreedingEventKind.Weaning
                    && checkBreeder.LastEventNature == IPC.Breeding.BreedingEventNature.Weaning))
            {
                // Vérifier que le sevrage ne va pas dépasser la durée max
                if ((breedingOutput.OutputDate.Value.Subtract(checkBreeder.LastEventDate.Value).Days > sucklingDurationMax) && sucklingDurationMax != null)
                {
                    // The gap is the whole number of days from the last event to the output.
                    // Example: last event on 1 March and output on 30 March gives 29 days, which
                    // is over a maximum of 28 and raises an error. With a null maximum the lifted
                    // comparison is false, so no error is raised.
                    result.AddError(() => breedingOutput.OutputDate, BusinessErrorKindsCore.SucklingDurationInvalid, "Core.Breeding.Inputs.Outputs.Errors.SucklingDurationInvalid", checkBreeder.RegisterNo, sucklingDurationMax);
                }

                // The weaning steps run only if no suckling-duration error was added above.
                if (result.IsSuccess)
                {
                    // The output's weaning must point to a farrowing, otherwise
                    // WeaningInformationMandatory is reported against the breeder.
                    if (GuidHelper.IsNullOrEmpty(breedingOutput.BreedingOutputWeaning.FarrowingId))
                    {
                        result.AddError(() => breedingOutput.BreederId, BusinessErrorKindsCore.WeaningInformationMandatory, "Core.Breeding.Inputs.Outputs.Errors.WeaningInformationMandatory");
                    }

                    // The weaning takes the sow id and the output date, so it is recorded on the
                    // day the sow leaves.
                    breedingOutput.BreedingOutputWeaning.SowId = breedingOutput.BreederId.Value;
                    breedingOutput.BreedingOutputWeaning.WeaningDate = breedingOutput.OutputDate;

                    // This writes to the database during the check, through the same
                    // UpdateWeaningFromSows used for sows. Its result is merged into this method's
                    // result.
                    BusinessResult resultUpdateWeaning = BreedingWeaningDal.UpdateWeaningFromSows(domainId, productionUnitId, new List<BreedingWeaning>() { breedingOutput.BreedingOutputWeaning });
                    result.Merge(resultUpdateWeaning);

                    if (result.IsSuccess)
                    {
                        // Remplissage rapide du sevrage
                        if (BreedingWeaningRule.CalculateBalanceStandardWeaning(breedingOutput.BreedingOutputWeaning.LivebornNumber.GetValueOrDefault(),
                            breedingOutput.BreedingOutputWeaning.DeadNumber, breedingOutput.BreedingOutputWeaning.AdoptedNumber,
                            breedingOutput.BreedingOutputWeaning.RemovedNumber,breedingOutput.BreedingOutputWeaning.WeanedByNumber,
                            breedingOutput.BreedingOutputWeaning.PartialWeanedByNumber) != 0)
                        {
                            // When the standard weaning balance is not zero, RemovedNumber is
                            // recomputed as liveborn plus adopted minus dead minus partially
                            // weaned, and WeanedOfNumber is set to 0. Example: 12 liveborn, 1
                            // adopted, 2 dead and 0 partially weaned give 11 removed. These
                            // changes come after the UpdateWeaningFromSows call above.
                            breedingOutput.BreedingOutputWeaning.RemovedNumber = breedingOutput.BreedingOutputWeaning.LivebornNumber.GetValueOrDefault() +
                                breedingOutput.BreedingOutputWeaning.AdoptedNumber - breedingOutput.BreedingOutputWeaning.DeadNumber -
                                breedingOutput.BreedingOutputWeaning.PartialWeanedByNumber;

                            breedingOutput.BreedingOutputWeaning.WeanedOfNumber = 0;                            
                        }
                    }

                    // The weaning rules are run on the adjusted weaning with the given
                    // preferences. Their errors are added to this method's result.
                    result.Merge(BreedingWeaningRule.Check(breedingOutput.BreedingOutputWeaning, true, preferenceInput, preferenceLimit, true));
                }
            }
            else
            {
                // A sow that is not in lactation gets a fresh, empty weaning, so no weaning data
                // from the input is carried with the output.
                breedingOutput.BreedingOutputWeaning = new BreedingWeaning();
            }

            return result;
        }

        /// <summary>
        /// Ajouter des sorties
        /// </summary>
        /// <param name="domainId">domaine</param>
        /// <param name="poContext">Contexte</param>
        /// <param name="breedingOutputs">les sorties à ajouter</param>
        /// <param name="breeders">liste des reproducteurs en sortie</param>
        /// <returns>les erreurs</returns>
        public static BusinessResult AddBreedingOutputs(int domainId, IPC.Common.POContext poContext, List<IPC.Breeding.Inputs.Outputs.BreedingOutput> breedingOutputs, List<OutputCheckBreeder> breeders)
        {
            // This method writes new outputs. It deletes flagged treatments, creates one Output
            // event per output, inserts the output rows, saves remarks and resets the cull flag.
            // Each step runs only if all earlier steps succeeded.
            var result = new BusinessResult();

            if (poContext == null || GuidHelper.IsNullOrEmpty(poContext.ProductionUnitId))
            {
                // A missing context or unit is a programming error here. It throws instead of
                // adding a business error.
                throw new ArgumentNullException("poContext");
            }

            using (var session = new PODataAccessSession(result))
            {
                // Suppression des soins entre la nouvelle date de sortie et l'ancienne 
                var deletesHealthTreatments = breedingOutputs.Where(output => output.IsTreatmentToDelete).ToDictionary(item => item.BreederId.Value, item => item.OutputDate.Value);
                if (deletesHealthTreatments.Count > 0)
                {
                    // The breeders' treatments are deleted using CompareOperator.Superior against
                    // each breeder's new output date.
                    var resultDeleteHealthTreatment = BreederHealthTreatmentDal.DeleteBreederHealthTreatments(domainId, poContext.ProductionUnitId.Value, deletesHealthTreatments, CompareOperator.Superior);
                    result.Merge(resultDeleteHealthTreatment);
                }

                // Récuperer les events à ajouter
                var eventsToAdd = new List<IPC.Breeding.BreedingEvent>();
                if (result.IsSuccess)
                {
                    foreach (var breedingOutput in breedingOutputs)
                    {
                        // The snapshot is matched on breeder id. An output whose breeder is not in
                        // the list gets no event and is not passed to ResetToCull.
                        OutputCheckBreeder checkBreeder = breeders.FirstOrDefault(item => GuidHelper.IsEqual(item.BreederId, breedingOutput.BreederId));
                        if (checkBreeder != null)
                        {
                            // The event reuses the output's Id, because the output row stores it
                            // as BreedingEventId. The parity is the last-parity event's parity
                            // when there is one, otherwise the entry parity. Example: a breeder
                            // that entered at parity 2 with no later event gets parity 2. BatchId
                            // is left null.
                            var breedingEvent = new BreedingEvent
                                                    {
                                                        Id = breedingOutput.Id
                                                        ,
                                                        ProductionUnitId = poContext.ProductionUnitId.Value
                                                        ,
                                                        BreederId = breedingOutput.BreederId.Value
                                                        ,
                                                        EventDate = breedingOutput.OutputDate
                                                        ,
                                                        Kind = BreedingEventKind.Output
                                                        ,
                                                        Nature = BreedingEventNature.Output
                                                        ,
                                                        Parity = checkBreeder.LastEventLastParityParity.HasValue ? checkBreeder.LastEventLastParityParity : checkBreeder.EntryParity
                                                        ,
                                                        BatchId = null
                                                        ,
                                                        IsReal = true
                                                    };
                            eventsToAdd.Add(breedingEvent);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // The events are inserted before the output rows that refer to them.
                    BusinessResult resultAddEvent = BreedingEventDal.AddBreedingEvents(domainId, eventsToAdd);
                    result.Merge(resultAddEvent);
                }

                if (result.IsSuccess)
                {
                    // The rows are inserted from the table-valued parameter. Its columns come from
                    // CreateTableBreedingOutputsSqlParameter, so both lists must stay in the same
                    // order.
                    using (DataAccessCommand cmdSet = session.CreateSqlCommand(@"
                        INSERT INTO po.BreedingOutput (DomainId, BreedingEventId, CullingCauseId, RecipientThirdId, Pregnancy, LeavingReason, InvoiceNumber, VoucherNumber, SalePrice, Weight, SaleReason)
                            SELECT DomainId, BreedingEventId, CullingCauseId, RecipientThirdId, Pregnancy, LeavingReason, InvoiceNumber, VoucherNumber, SalePrice, Weight, SaleReason
                            FROM @tableBreedingOutputs"))
                    {

                        cmdSet.Parameters.Add(CreateTableBreedingOutputsSqlParameter(domainId, breedingOutputs, "tableBreedingOutputs"));
                        cmdSet.ExecuteNonQuery();
                    }
                }

                // Ajout des commentaire aux sorties
                if (result.IsSuccess)
                {
                    // Every output is given the same empty CategoryLimits dictionary.
                    // Dictionary.Add throws if two outputs share an Id.
                    var addedRemarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                    var addedcategoryControlFields = new Dictionary<RemarksCategoryControlField, decimal>();
                    foreach (var item in breedingOutputs)
                    {
                        addedRemarkValuesToSave.Add(item.Id, new RemarkValuesToSave() { CategoryLimits = addedcategoryControlFields, RemarkValues = item.RemarkValues });
                    }
                    // Remarks are saved against the farm, so the context must hold a FarmId.
                    var addedRemarksResult = RemarkDal.AddRemarkValues(domainId,
                        poContext.FarmId.Value,
                        RemarkConceptKind.Reproduction,
                        addedRemarkValuesToSave);
                    result.Merge(addedRemarksResult);
                }

                // Réinitialisation de l'indicateur de réforme des reproducteurs sortis
                if (result.IsSuccess)
                {
                    // ResetToCull receives only the breeders that got an event above.
                    var resetToCullResult = BreederDAL.ResetToCull(domainId, eventsToAdd.Select(item => item.BreederId).ToList());
                    result.Merge(resetToCullResult);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour des sorties
        /// </summary>
        /// <param name="domainId">domaine</param>
        /// <param name="poContext">Context</param>
        /// <param name="breedingOutputs">les sorties à modifier</param>
        /// <param name="breeders">les reproducteurs</param>
        /// <returns>les erreurs</returns>
        public static BusinessResult UpdateBreedingOutputs(int domainId, IPC.Common.POContext poContext, List<IPC.Breeding.Inputs.Outputs.BreedingOutput> breedingOutputs, List<OutputCheckBreeder> breeders)
        {
            // This method rewrites existing outputs. It deletes flagged treatments, updates each
            // Output event, updates the output rows from the table parameter and updates the
            // remarks, each step running only after the previous ones succeeded.
            var result = new BusinessResult();

            if (poContext == null || GuidHelper.IsNullOrEmpty(poContext.ProductionUnitId))
            {
                throw new ArgumentNullException("poContext");
            }

            var breedingEvents = new List<IPC.Breeding.BreedingEvent>();
            using (var session = new PODataAccessSession(result))
            {
                // Suppression des soins entre la nouvelle date de sortie et l'ancienne 
                var deletesHealthTreatments = breedingOutputs.Where(output => output.IsTreatmentToDelete).ToDictionary(item => item.BreederId.Value, item => item.OutputDate.Value);
                if (deletesHealthTreatments.Count > 0)
                {
                    var resultDeleteHealthTreatment = BreederHealthTreatmentDal.DeleteBreederHealthTreatments(domainId, poContext.ProductionUnitId.Value, deletesHealthTreatments, CompareOperator.Superior);
                    result.Merge(resultDeleteHealthTreatment);
                }

                if (result.IsSuccess)
                {
                    foreach (var breedingOutput in breedingOutputs)
                    {
                        OutputCheckBreeder checkBreeder = breeders.FirstOrDefault(item => GuidHelper.IsEqual(item.BreederId, breedingOutput.BreederId));
                        if (checkBreeder != null)
                        {
                            // The event is rebuilt with the output's Id, date and last-parity
                            // parity. Unlike AddBreedingOutputs, there is no fallback to the entry
                            // parity here.
                            var breedingEvent = new BreedingEvent
                            {
                                Id = breedingOutput.Id,
                                ProductionUnitId = poContext.ProductionUnitId.Value,
                                BreederId = breedingOutput.BreederId.Value,
                                EventDate = breedingOutput.OutputDate,
                                Kind = BreedingEventKind.Output,
                                Parity = checkBreeder.LastEventLastParityParity,
                                Nature = BreedingEventNature.Output,
                                IsReal = true
                            };
                            breedingEvents.Add(breedingEvent);
                        }
                    }
                    // The event update is called even when no breeder matched and the list is
                    // empty.
                    var resultUpdateBreedingEvents = BreedingEventDal.UpdateBreedingEvents(domainId, breedingEvents);
                    result.Merge(resultUpdateBreedingEvents);
                }

                if (result.IsSuccess)
                {

                    // Output rows are matched on domain and event id. Rows in the table with no
                    // existing output change nothing, and there is no insert path here.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                            UPDATE bo SET CullingCauseId = t.CullingCauseId
                                , RecipientThirdId = t.RecipientThirdId
                                , InvoiceNumber = t.InvoiceNumber
                                , Pregnancy = t.Pregnancy
                                , LeavingReason = t.LeavingReason
                                , VoucherNumber = t.VoucherNumber
                                , SalePrice = t.SalePrice
                                , Weight = t.Weight
                                , SaleReason = t.SaleReason
                            FROM PO.BreedingOutput bo
                                INNER JOIN @tableBreedingOutputs t ON t.DomainId=bo.DomainId AND t.BreedingEventId = bo.BreedingEventId"))
                                                                                            {
                        command.Parameters.Add(CreateTableBreedingOutputsSqlParameter(domainId, breedingOutputs, "tableBreedingOutputs"));
                        command.ExecuteNonQuery();
                    }
                }

                // Mise à jour des commentaires aux sorties
                if (result.IsSuccess)
                {
                    var updatedRemarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                    var updatedcategoryControlFields = new Dictionary<RemarksCategoryControlField, decimal>();
                    foreach (var item in breedingOutputs)
                    {
                        // The shared CategoryLimits dictionary and the duplicate-Id rule are the
                        // same as in AddBreedingOutputs.
                        updatedRemarkValuesToSave.Add(item.Id, new RemarkValuesToSave() { CategoryLimits = updatedcategoryControlFields, RemarkValues = item.RemarkValues });
                    }
                    var updatedRemarksResult = RemarkDal.UpdateRemarkValues(domainId, poContext.FarmId.Value, RemarkConceptKind.Reproduction, updatedRemarkValuesToSave);
                    result.Merge(updatedRemarksResult);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer des sorties
        /// </summary>
        /// <param name="domainId">domaine</param>
        /// <param name="deletedIds">Id des sorties à supprimer</param>        
        /// <returns>les erreurs</returns>
        public static BusinessResult DeleteBreedingOutputs(int domainId, List<Guid> deletedIds)
        {
            // The ids to delete are event ids, which are also the output ids. The output rows are
            // deleted first, then the remarks, then the events.
            var result = new BusinessResult<List<Guid>>();

            using (var session = new PODataAccessSession(result))
            {
                // The output rows are deleted before the events they refer to through
                // BreedingEventId.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE bo 
                        FROM PO.BreedingOutput bo
                            INNER JOIN @tableIds t ON bo.DomainId = t.DomainId AND bo.BreedingEventId = t.Id"))
                {
                    // The table parameter carries the domain with each id, and both are used in
                    // the join.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, deletedIds, "tableIds"));
                    command.ExecuteNonQuery();
                }

                // Suppression des commentaires des sorties
                if (result.IsSuccess)
                {
                    var removeRemarkResult = RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Reproduction, deletedIds);
                    result.Merge(removeRemarkResult);
                }

                if (result.IsSuccess)
                {
                    // The breeding events go last, after their output rows and remarks have been
                    // removed.
                    var deleteBreedingEventResult = BreedingEventDal.DeleteBreedingEvents(domainId, deletedIds);
                    result.Merge(deleteBreedingEventResult);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les reproducteurs à reformer
        /// </summary>
        /// <param name="domainId">domaine</param>
        /// <param name="productionUnitId">unité</param>
        /// <param name="sex">sexe</param>
        /// <returns>les reproducteurs à réformer et les erreurs</returns>
        internal static BusinessResult<List<ToCullBreeder>> LoadBreedersToCull(int domainId, Guid productionUnitId, Sex sex)
        {
            // This method lists breeders of one sex that are still present in the unit and have
            // their ToCull flag set. Each entry carries the breeder's last event in its last
            // parity.
            var result = new BusinessResult<List<ToCullBreeder>>();
            result.Value = new List<ToCullBreeder>();

            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        using (var cmd = session.CreateSqlCommand(string.Empty))
                        {
                            // Only livestock with no OutputDate is kept. The last-parity event can
                            // be missing, and in SQL Server's ascending order those NULL rows sort
                            // first. After them, rows are ordered by kind, nature, parity, date
                            // and then register number.
                            string query = @"SELECT b.Id, b.AdditionalNo, b.BirthDate
                                , p.RegisterNo, p.EarTagNo, p.LocalizationId
                                , l.EntryDate, l.EntryParity
                                , l.OutputDate
                                , l.FirstCoveringDate
                                , bep.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du rang
                                , bep.Kind AS LastEventLastParityKind
                                , bep.Nature AS LastEventLastParityNature
                                , bep.Parity AS LastEventLastParityParity
                                , CASE WHEN bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE bep.TransferBatchId END AS LastEventLastParityBatchId
                                FROM PO.Livestock l
                                INNER JOIN PO.ProductionUnitBreeder p 
                                    ON l.DomainId = p.DomainId 
                                    AND l.ProductionUnitId = p.ProductionUnitId 
                                    AND l.BreederId = p.BreederId
                                INNER JOIN PO.Breeder b 
                                    ON b.DomainId = l.DomainId 
                                    AND b.Id = l.BreederId
                                LEFT JOIN PO.BreedingEvent bep						-- Dernier évènement du dernier rang (peut être null après une entrée standard ou transfert)
                                    ON bep.DomainId=l.DomainId	
                                    AND bep.Id =l.LastEventLastParityId							
                            WHERE l.DomainId = @domainId
                                AND l.ProductionUnitId = @productionUnitId
                                AND l.OutputDate IS NULL 
                                AND b.ToCull = 1
                                AND b.Sex = '{0}'
                            ORDER BY LastEventLastParityKind, LastEventLastParityNature, LastEventLastParityParity, LastEventLastParityDate, p.RegisterNo";

                            // Only {0}, the sex's data value, is formatted into the text. Domain
                            // and unit are sent as parameters.
                            cmd.CommandText = string.Format(CultureInfo.InvariantCulture, query, EnumHelper.GetDataValue(sex));
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("productionUnitId", productionUnitId);

                            using (var dataReader = cmd.ExecuteReader())
                            {
                                if (result.IsSuccess)
                                {
                                    while (dataReader.Read())
                                    {
                                        var toCullBreeder = new ToCullBreeder();
                                        toCullBreeder.Id = dataReader.GetGuidValue("Id");
                                        toCullBreeder.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                        toCullBreeder.RegisterNo = dataReader.GetStringValue("RegisterNo");
                                        toCullBreeder.EarTagNo = dataReader.GetStringValue("EarTagNo");
                                        toCullBreeder.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
                                        toCullBreeder.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
                                        // A NULL entry parity is read as 0.
                                        toCullBreeder.EntryParity = dataReader.GetValue<short>("EntryParity", 0);
                                        // LastEventDate and the related fields here come from the
                                        // last event of the last parity, not from the latest event
                                        // by date.
                                        toCullBreeder.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
                                        toCullBreeder.LastEventParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
                                        toCullBreeder.LastEventBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");
                                        toCullBreeder.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

                                        var lastEvent = dataReader.GetStringValue("LastEventLastParityKind");
                                        if (!string.IsNullOrEmpty(lastEvent))
                                        {
                                            toCullBreeder.LastEventKind = (IPC.Breeding.BreedingEventKind?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventKind>(lastEvent);
                                        }

                                        var lastEventState = dataReader.GetStringValue("LastEventLastParityNature");
                                        if (!string.IsNullOrEmpty(lastEventState))
                                        {
                                            toCullBreeder.LastEventNature = (IPC.Breeding.BreedingEventNature?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventNature>(lastEventState);
                                        }

                                        // HasCovering is true when a first covering date is stored
                                        // for the livestock.
                                        var coveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
                                        toCullBreeder.HasCovering = coveringDate.HasValue;

                                        result.Value.Add(toCullBreeder);
                                    }
                                }
                            }
                        }
                    }
                    
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les reproducteurs par rapport à un numéro commençant par le texte spécifié
        /// </summary>
        /// <param name="domainId">domaine</param>
        /// <param name="productionUnitId">unité</param>
        /// <param name="text">le texte du numéro de division.</param>
        /// <param name="nb">nombre maximum de résultats attendu</param>
        /// <returns>les reproducteurs et les erreurs</returns>
        internal static BusinessResult<List<OutputBreeder>> LoadBreeders(int domainId, Guid productionUnitId, string text, int nb)
        {
            // This method autocompletes present breeders by the start of their register number,
            // returning at most nb rows. Boar, sow-group and treatment data are added as in
            // LoadBreedingOutputsLoaded.
            var result = new BusinessResult<List<OutputBreeder>>();
            result.Value = new List<OutputBreeder>();

            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    using (var cmd = session.CreateSqlCommand(string.Empty))
                    {
                        // The prefix test compares the first LEN(@text) characters. Example: "12"
                        // matches "1204" but not "3120". LEN ignores trailing spaces, an empty
                        // text matches every register, and a null text matches none. bef takes the
                        // farrowing events of the last event's parity, and bw adds weaning detail
                        // only when the last event is a Weaning of nature Weaning.
                        string query = @"SELECT TOP(@nb) b.Id as BreederId, b.AdditionalNo, b.Sex
                                , p.RegisterNo, p.LocalizationId
                                , l.EntryDate, l.EntryParity, l.EntryNature
                                , l.OutputDate
                                , l.FirstCoveringDate
                                , bep.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                                , bep.Kind AS LastEventLastParityKind
                                , bep.Nature AS LastEventLastParityNature
                                , bep.Parity AS LastEventLastParityParity
                                , CASE WHEN bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE bep.TransferBatchId END AS LastEventLastParityBatchId
                                , le.EventDate AS LastEventDate  -- Informations de dernier évènement en date
                                , le.Kind AS LastEventKind
                                , le.Nature AS LastEventNature
                                , le.Parity AS LastEventParity
                                , CASE WHEN le.ProductionUnitId = l.ProductionUnitId THEN le.BatchId ELSE le.TransferBatchId END AS LastEventBatchId
                                , bef.Id  as FarrowingId, bef.EventDate as FarrowingDate
                                , bf.Liveborn, bf.Adopted, bf.Removed, bf.Dead
                                , bw.WeanedBy
                            FROM PO.Livestock l
                                INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId 
                                    AND p.ProductionUnitId = l.ProductionUnitId 
                                    AND p.BreederId = l.BreederId
                                INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId 
                                    AND b.Id = l.BreederId
                                LEFT JOIN PO.BreedingEvent bep on bep.DomainId=l.DomainId	-- Dernier évènement du dernier rang
                                    AND bep.BreederId = l.BreederId
                                    AND bep.Id =l.LastEventLastParityId							
                                LEFT JOIN PO.BreedingEvent le on le.DomainId=l.DomainId	-- Dernier évènement en date
                                    AND le.BreederId = l.BreederId
                                    AND le.Id =l.LastEventId							
                                LEFT JOIN PO.BreedingEvent bef
                                    ON bef.DomainId=le.DomainId	-- Dernier évènement mise bas
                                    AND bef.BreederId = le.BreederId
                                    AND bef.parity = le.Parity
                                    And bef.Kind = '{0}'
                                LEFT JOIN PO.BreedingFarrowing bf -- Détail mise bas
                                    ON bf.DomainId=bef.DomainId	
                                    AND bf.BreedingEventId = bef.Id
                                LEFT JOIN PO.BreedingWeaning bw -- Détail sevrage partiel
                                    ON le.Kind = '{1}'
                                    AND le.Nature = '{2}'                                
                                    AND bw.DomainId = le.DomainId	
                                    AND bw.BreedingEventId = le.Id
                            WHERE l.DomainId = @domainId
                                AND l.ProductionUnitId = @productionUnitId
                                AND l.OutputDate IS NULL
                                AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text
                            ORDER BY p.RegisterNo";

                        // The placeholders get the Farrowing kind, the Weaning kind and the
                        // Weaning nature, in that order.
                        cmd.CommandText = string.Format(CultureInfo.InvariantCulture, query, EnumHelper.GetDataValue(BreedingEventKind.Farrowing), EnumHelper.GetDataValue(BreedingEventKind.Weaning), EnumHelper.GetDataValue(BreedingEventNature.Weaning));
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("productionUnitId", productionUnitId);
                        cmd.SetParam("text", text);
                        // TOP(@nb) limits the rows before the boar, group and treatment steps, so
                        // those steps work only on the returned breeders.
                        cmd.SetParam("nb", nb);

                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // CreateOutputBreederEntity reads the columns of this query,
                                    // including FarrowingId and WeanedBy, which the output listing
                                    // selects as NULL.
                                    var breedingOutput = CreateOutputBreederEntity(dataReader);
                                    result.Value.Add(breedingOutput);
                                }
                            }
                        }

                        // Pour les verrats, chargement de la dernière insémination ou saillie
                        if (result.IsSuccess && result.Value.Count > 0)
                        {
                            var boarIds = result.Value.Where(entity => entity.Sex == Sex.Male).Select(entity => entity.Id).ToList();
                            if (boarIds.Any())
                            {
                                // Boars' last events are overwritten with their latest covering,
                                // as in the output listing.
                                var resultLoadBoarLastInsemination = LoadBoarLastInsemination(domainId, productionUnitId, session, boarIds,  result.Value);
                                result.Merge(resultLoadBoarLastInsemination);
                            }
                        }
                        // Pour les truies, chargement des lots associés
                        if (result.IsSuccess)
                        {
                            var sowIds = result.Value.Where(entity => entity.Sex == Sex.Female).Select(entity => entity.Id).ToList();
                            var loadSowsGroupsOfSows = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                            result.Merge(loadSowsGroupsOfSows);

                            if (result.IsSuccess)
                            {
                                foreach (var outputBreeder in result.Value)
                                {
                                    if (loadSowsGroupsOfSows.Value != null && loadSowsGroupsOfSows.Value.ContainsKey(outputBreeder.Id))
                                    {
                                        outputBreeder.SowsGroupIds = loadSowsGroupsOfSows.Value[outputBreeder.Id];
                                    }
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // Chargement des soins propres aux reproducteurs
                        var breeders = result.Value.Select(output => output.Id).Distinct().ToList();
                        var loadHealthTreatmentDates = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(domainId, productionUnitId, breeders);
                        result.Merge(loadHealthTreatmentDates);

                        if (result.IsSuccess)
                        {
                            foreach (var outputBreeder in result.Value)
                            {
                                if (loadHealthTreatmentDates.Value != null && loadHealthTreatmentDates.Value.ContainsKey(outputBreeder.Id))
                                {
                                    outputBreeder.LastTreatmentDate = loadHealthTreatmentDates.Value[outputBreeder.Id].LastTreatmentDate;
                                    outputBreeder.EndLastTreatmentDate = loadHealthTreatmentDates.Value[outputBreeder.Id].EndLastTreatmentDate;
                                    outputBreeder.SlaughterDateMin = loadHealthTreatmentDates.Value[outputBreeder.Id].SlaughterDateMin;
                                    outputBreeder.ChineSlaughterDateMin = loadHealthTreatmentDates.Value[outputBreeder.Id].ChineSlaughterDateMin;
                                }
                            }
                            // Here Complete sits inside the treatment step's success branch, so it
                            // is reached only after all steps succeeded.
                            session.Complete();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creer une sortie d'un reproducteur
        /// </summary>
        /// <param name="dataReader">reader</param>
        /// <returns>la sortie</returns>
        internal static OutputBreeder CreateOutputBreederEntity(DataAccessReaderResult dataReader)
        {
            // This method maps one row from either the output listing or the breeder queries.
            // Every column it reads must exist in those queries. The breeder id comes from a
            // column named BreederId, which is why each query exposes that name.
            var outputBreeder = new OutputBreeder();
            outputBreeder.Id = dataReader.GetGuidValue("BreederId");
            outputBreeder.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            outputBreeder.RegisterNo = dataReader.GetStringValue("RegisterNo");
            outputBreeder.Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
            // EntryDate is read as a non-nullable value. The other dates are read as nullable.
            outputBreeder.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            outputBreeder.Outputdate = dataReader.GetNullableValue<DateTime>("OutputDate");
            outputBreeder.EntryParity = dataReader.GetNullableValue<short>("EntryParity");
            outputBreeder.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventDate");
            outputBreeder.LastEventParity = dataReader.GetNullableValue<short>("LastEventParity");
            outputBreeder.LastEventBatchId = dataReader.GetNullableValue<Guid>("LastEventBatchId");

            // Kind and nature stay null when their column is empty. This happens when the
            // left-joined event is missing.
            var lastEvent = dataReader.GetStringValue("LastEventKind");
            if (!string.IsNullOrEmpty(lastEvent))
            {
                outputBreeder.LastEventKind = (IPC.Breeding.BreedingEventKind?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventKind>(lastEvent);
            }

            var lastEventState = dataReader.GetStringValue("LastEventNature");
            if (!string.IsNullOrEmpty(lastEventState))
            {
                outputBreeder.LastEventNature = (IPC.Breeding.BreedingEventNature?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventNature>(lastEventState);
            }

            outputBreeder.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            outputBreeder.LastEventLastParityParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
            outputBreeder.LastEventLastParityBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");

            var lastEventLastParity = dataReader.GetStringValue("LastEventLastParityKind");
            if (!string.IsNullOrEmpty(lastEventLastParity))
            {
                outputBreeder.LastEventLastParityKind = (IPC.Breeding.BreedingEventKind?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventKind>(lastEventLastParity);
            }

            var lastEventStateLastParity = dataReader.GetStringValue("LastEventLastParityNature");
            if (!string.IsNullOrEmpty(lastEventStateLastParity))
            {
                outputBreeder.LastEventLastParityNature = (IPC.Breeding.BreedingEventNature?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventNature>(lastEventStateLastParity);
            }

            // HasCovering depends only on whether a first covering date exists.
            var firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            outputBreeder.HasCovering = firstCoveringDate.HasValue;

            // Informations farrowing
            outputBreeder.LivebornNumber = dataReader.GetNullableValue<short>("Liveborn");
            // The farrowing counts are nullable. They are NULL when no farrowing row was joined.
            outputBreeder.AdoptedNumber = dataReader.GetNullableValue<short>("Adopted");
            outputBreeder.RemovedNumber = dataReader.GetNullableValue<short>("Removed");
            outputBreeder.DeadNumber = dataReader.GetNullableValue<short>("Dead");
            outputBreeder.WeanedBy = dataReader.GetNullableValue<short>("WeanedBy");
            outputBreeder.FarrowingId = dataReader.GetNullableValue<Guid>("FarrowingId");
            outputBreeder.FarrowingDate = dataReader.GetNullableValue<DateTime>("FarrowingDate");
            outputBreeder.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return outputBreeder;
        }

        /// <summary>
        /// Charger plusieurs reproducteurs
        /// </summary>
        /// <param name="domainId">domaine</param>
        /// <param name="productionUnitId">unité</param>
        /// <param name="ids">identifiants des reproducteurs</param>
        /// <returns>les reproducteurs et les erreurs</returns>
        internal static BusinessResult<List<OutputBreeder>> LoadBreeders(int domainId, Guid productionUnitId, List<Guid> ids)
        {
            // This method loads the breeders whose ids are given, including breeders that have
            // already left, since there is no OutputDate filter. Rows come back in no set order.
            // The same boar, sow-group and treatment steps follow.
            var result = new BusinessResult<List<OutputBreeder>>();
            result.Value = new List<OutputBreeder>();

            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull"); 
            }
            
            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    using (var cmd = session.CreateSqlCommand(string.Empty))
                    {
                        // The query starts from the id table, so only breeders with livestock in
                        // the given unit are returned. The joins for the farrowing and the partial
                        // weaning are the same as in the prefix search.
                        string query = @"SELECT b.Id as BreederId, b.AdditionalNo, b.Sex
                                , p.RegisterNo, p.LocalizationId
                                , l.EntryDate, l.EntryParity, l.EntryNature
                                , l.OutputDate
                                , l.FirstCoveringDate
                                , bep.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                                , bep.Kind AS LastEventLastParityKind
                                , bep.Nature AS LastEventLastParityNature
                                , bep.Parity AS LastEventLastParityParity
                                , CASE WHEN bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE bep.TransferBatchId END AS LastEventLastParityBatchId
                                , le.EventDate AS LastEventDate  -- Informations de dernier évènement en date
                                , le.Kind AS LastEventKind
                                , le.Nature AS LastEventNature
                                , le.Parity AS LastEventParity
                                , CASE WHEN le.ProductionUnitId = l.ProductionUnitId THEN le.BatchId ELSE le.TransferBatchId END AS LastEventBatchId
                                , bef.Id  as FarrowingId, bef.EventDate as FarrowingDate
                                , bf.Liveborn, bf.Adopted, bf.Removed, bf.Dead
                                , bw.WeanedBy
                            FROM @tableIds t
                                INNER JOIN PO.Livestock l 
                                    ON l.DomainId = t.DomainId 
                                    AND l.ProductionUnitId = t.ProductionUnitId 
                                    AND l.BreederId = t.Id
                                INNER JOIN PO.ProductionUnitBreeder p 
                                    ON p.DomainId = l.DomainId 
                                    AND p.ProductionUnitId = l.ProductionUnitId 
                                    AND p.BreederId = l.BreederId
                                INNER JOIN PO.Breeder b 
                                    ON b.DomainId = l.DomainId 
                                    AND b.Id = l.BreederId
                                LEFT JOIN PO.BreedingEvent bep 
                                    ON bep.DomainId=l.DomainId	-- Dernier évènement du dernier rang
                                    AND bep.BreederId = l.BreederId
                                    AND bep.Id =l.LastEventLastParityId
                                LEFT JOIN PO.BreedingEvent le
                                    ON le.DomainId=l.DomainId	-- Dernier évènement en date
                                    AND le.BreederId = l.BreederId
                                    AND le.Id =l.LastEventId
                                LEFT JOIN PO.BreedingEvent bef
                                    ON bef.DomainId=le.DomainId	-- Dernier évènement mise bas
                                    AND bef.BreederId = le.BreederId
                                    AND bef.parity = le.Parity
                                    And bef.Kind = '{0}'
                                LEFT JOIN PO.BreedingFarrowing bf -- Détail mise bas
                                    ON bf.DomainId=bef.DomainId	
                                    AND bf.BreedingEventId = bef.Id
                                LEFT JOIN PO.BreedingWeaning bw -- Détail sevrage partiel
                                    ON le.Kind = '{1}'
                                    AND le.Nature = '{2}'                                
                                    AND bw.DomainId = le.DomainId	
                                    AND bw.BreedingEventId = le.Id";

                        cmd.CommandText = string.Format(CultureInfo.InvariantCulture, query, EnumHelper.GetDataValue(BreedingEventKind.Farrowing), EnumHelper.GetDataValue(BreedingEventKind.Weaning), EnumHelper.GetDataValue(BreedingEventNature.Weaning));
                        // This table parameter carries domain, unit and id on each row, and all
                        // three are used in the livestock join.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, ids, "tableIds"));

                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    var breedingOutput = CreateOutputBreederEntity(dataReader);
                                    result.Value.Add(breedingOutput);
                                }

                            }
                        }

                        // Pour les verrats, chargement de la dernière insémination ou saillie
                        if (result.IsSuccess && result.Value.Count > 0)
                        {
                            var boarIds = result.Value.Where(entity => entity.Sex == Sex.Male).Select(entity => entity.Id).ToList();
                            if (boarIds.Any())
                            {
                                var resultLoadBoarLastInsemination = LoadBoarLastInsemination(domainId, productionUnitId, session, boarIds, result.Value);
                                result.Merge(resultLoadBoarLastInsemination);
                            }
                        }
                        // Pour les truies, chargement des lots associés
                        if (result.IsSuccess)
                        {
                            var sowIds = result.Value.Where(entity => entity.Sex == Sex.Female).Select(entity => entity.Id).ToList();
                            var loadSowsGroupsOfSows = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                            result.Merge(loadSowsGroupsOfSows);

                            if (result.IsSuccess)
                            {
                                foreach (var outputBreeder in result.Value)
                                {
                                    if (loadSowsGroupsOfSows.Value != null && loadSowsGroupsOfSows.Value.ContainsKey(outputBreeder.Id))
                                    {
                                        outputBreeder.SowsGroupIds = loadSowsGroupsOfSows.Value[outputBreeder.Id];
                                    }
                                }
                            }
                        }
                    }
                    // Chargement des soins propres aux reproducteurs
                    if (result.IsSuccess)
                    {
                        // Treatment dates are attached the same way as in the prefix search, and
                        // Complete is called only when that step succeeds.
                        var breeders = result.Value.Select(output => output.Id).Distinct().ToList();
                        var loadHealthTreatmentDates = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(domainId, productionUnitId, breeders);
                        result.Merge(loadHealthTreatmentDates);

                        if (result.IsSuccess)
                        {
                            foreach (var outputBreeder in result.Value)
                            {
                                if (loadHealthTreatmentDates.Value != null && loadHealthTreatmentDates.Value.ContainsKey(outputBreeder.Id))
                                {
                                    outputBreeder.LastTreatmentDate = loadHealthTreatmentDates.Value[outputBreeder.Id].LastTreatmentDate;
                                    outputBreeder.EndLastTreatmentDate = loadHealthTreatmentDates.Value[outputBreeder.Id].EndLastTreatmentDate;
                                    outputBreeder.SlaughterDateMin = loadHealthTreatmentDates.Value[outputBreeder.Id].SlaughterDateMin;
                                    outputBreeder.ChineSlaughterDateMin = loadHealthTreatmentDates.Value[outputBreeder.Id].ChineSlaughterDateMin;
                                }
                            }
                            session.Complete();
                        }
                    }                    
                }
            }

            return result;
        }

        /// <summary>
        /// Charger plusieurs reproducteurs pour vérification en Core
        /// </summary>
        /// <param name="domainId">domaine</param>
        /// <param name="productionUnitId">unité</param>
        /// <param name="ids">identifiants des reproducteurs</param>
        /// <returns>les reproducteurs et les erreurs</returns>
        internal static BusinessResult<List<OutputCheckBreeder>> LoadCheckBreeders(int domainId, Guid productionUnitId, List<Guid> ids)
        {
            // This method builds the snapshots that CheckBreedingOutput and the write methods use.
            // The first query loads the entry, output, last-event and last-parity data. A second
            // query adds boars' last natural and other insemination dates.
            var result = new BusinessResult<List<OutputCheckBreeder>>();
            result.Value = new List<OutputCheckBreeder>();

            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        // ProductionUnitBreeder is left-joined here, so a breeder without a
                        // register row is still returned with a null RegisterNo. EntryDate can
                        // also be null, which CheckBreedingOutput reports as a missing entry.
                        using (var cmd = session.CreateSqlCommand(@"
                            SELECT b.Id, b.AdditionalNo, p.RegisterNo, b.Sex, p.LocalizationId
                                , l.EntryDate, l.OutputDate, l.EntryParity
                                , le.EventDate AS LastEventDate  -- Informations de dernier évènement
                                , le.Kind AS LastEventKind
                                , le.Nature AS LastEventNature
                                , le.Parity AS LastEventParity
                                , bep.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du rang
                                , bep.Kind AS LastEventLastParityKind
                                , bep.Nature AS LastEventLastParityNature
                                , bep.Parity AS LastEventLastParityParity
                            FROM @tableIds t
                            INNER JOIN PO.Livestock l 
                                ON l.DomainId = t.DomainId 
                                AND l.ProductionUnitId = t.ProductionUnitId 
                                AND l.BreederId = t.Id
                            INNER JOIN PO.Breeder b 
                                ON b.DomainId = l.DomainId 
                                AND b.Id = l.BreederId
                            LEFT JOIN PO.ProductionUnitBreeder p 
                                ON p.DomainId = l.DomainId 
                                AND p.ProductionUnitId = l.ProductionUnitId 
                                AND p.BreederId = l.BreederId
                            LEFT JOIN PO.BreedingEvent le 
                                ON le.DomainId= l.DomainId	-- Dernier évènement
                                AND le.BreederId = l.BreederId
                                AND le.Id = l.LastEventId
                            LEFT JOIN PO.BreedingEvent bep 
                                ON bep.DomainId= l.DomainId	-- Dernier évènement du dernier rang
                                AND bep.BreederId = l.BreederId
                                AND bep.Id = l.LastEventLastParityId"))
                        {
                            cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, ids, "tableIds"));

                            using (var dataReader = cmd.ExecuteReader())
                            {
                                if (result.IsSuccess)
                                {
                                    while (dataReader.Read())
                                    {
                                        OutputCheckBreeder outputBreeder = new OutputCheckBreeder();
                                        outputBreeder.BreederId = dataReader.GetGuidValue("Id");
                                        outputBreeder.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                        outputBreeder.RegisterNo = dataReader.GetStringValue("RegisterNo");
                                        // Sex is parsed from its stored text through EnumHelper.
                                        outputBreeder.Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
                                        outputBreeder.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
                                        outputBreeder.EntryDate = dataReader.GetNullableValue<DateTime>("EntryDate");
                                        outputBreeder.EntryParity = dataReader.GetNullableValue<short>("EntryParity");
                                        outputBreeder.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");

                                        outputBreeder.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventDate");
                                        outputBreeder.LastEventParity = dataReader.GetNullableValue<short>("LastEventParity");

                                        // Empty kind and nature texts leave the nullable fields
                                        // null, which the rules treat as having no last event.
                                        var lastEvent = dataReader.GetStringValue("LastEventKind");
                                        if (!string.IsNullOrEmpty(lastEvent))
                                        {
                                            outputBreeder.LastEventKind = (IPC.Breeding.BreedingEventKind?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventKind>(lastEvent);
                                        }

                                        var lastEventState = dataReader.GetStringValue("LastEventNature");
                                        if (!string.IsNullOrEmpty(lastEventState))
                                        {
                                            outputBreeder.LastEventNature = (IPC.Breeding.BreedingEventNature?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventNature>(lastEventState);
                                        }

                                        outputBreeder.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
                                        outputBreeder.LastEventLastParityParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");

                                        var lastEventLastParity = dataReader.GetStringValue("LastEventLastParityKind");
                                        if (!string.IsNullOrEmpty(lastEventLastParity))
                                        {
                                            outputBreeder.LastEventLastParityKind = (IPC.Breeding.BreedingEventKind?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventKind>(lastEventLastParity);
                                        }

                                        var lastEventStateLastParity = dataReader.GetStringValue("LastEventLastParityNature");
                                        if (!string.IsNullOrEmpty(lastEventStateLastParity))
                                        {
                                            outputBreeder.LastEventLastParityNature = (IPC.Breeding.BreedingEventNature?)EnumHelper.GetValueOfEnum<IPC.Breeding.BreedingEventNature>(lastEventStateLastParity);
                                        }

                                        result.Value.Add(outputBreeder);
                                    }

                                }
                            }
                        }
                    }

                    // Pour les verrats, chargement de la dernière insémination ou saillie
                    if (result.IsSuccess && result.Value.Count > 0)
                    {
                        // Only boars are sent to the insemination query. Sows keep null
                        // insemination dates.
                        var boarIds = result.Value.Where(entity => entity.Sex == Sex.Male).Select(entity => entity.BreederId).ToList();
                        if (boarIds.Count > 0)
                        {
                            using (var cmd = session.CreateSqlCommand(string.Empty))
                            {
                                // For each boar the query takes two maximum dates. LastNaturalDate
                                // covers coverings with the NaturalVerrat origin. LastOtherDate
                                // covers the fresh-dose and Unknown origins and coverings with no
                                // covering type, because of the left join. A boar with no
                                // coverings has no row here.
                                var query = @"SELECT cb.BreederId
                                        ,Max(case WHEN ct.BoarOrigin = '{0}' then be.EventDate else null end) as LastNaturalDate
                                        , Max(case WHEN ct.BoarOrigin = '{1}' OR ct.BoarOrigin = '{2}' OR ct.BoarOrigin IS NULL then be.EventDate else null end) as LastOtherDate
                                    FROM @tableIds t	
                                    INNER JOIN PO.BreedingCoveringBoar cb 
                                        ON cb.DomainId = t.DomainId
                                        AND cb.BreederId = t.Id
                                    INNER JOIN PO.BreedingCovering c
                                        ON c.DomainId = cb.DomainId
                                        AND c.BreedingEventId = cb.BreedingEventId
                                    INNER JOIN PO.BreedingEvent be
                                        ON be.DomainId = cb.DomainId
                                        and be.Id = cb.BreedingEventId
                                    LEFT JOIN PO.CoveringType ct
                                        ON ct.DomainId = c.DomainId
                                        AND ct.Id = c.CoveringTypeId
                                    GROUP BY cb.DomainId, cb.BreederId";

                                // These placeholders get numeric enum values, unlike the data
                                // values used in the other queries.
                                cmd.CommandText = string.Format(CultureInfo.InvariantCulture, query, EnumHelper.GetNumericValue(CoveringTypeBoarOrigin.NaturalVerrat), EnumHelper.GetNumericValue(CoveringTypeBoarOrigin.SperminDoseFresh), EnumHelper.GetNumericValue(CoveringTypeBoarOrigin.Unknown));
                                cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, boarIds, "tableIds"));

                                using (var dataReader = cmd.ExecuteReader())
                                {
                                    if (result.IsSuccess)
                                    {
                                        while (dataReader.Read())
                                        {
                                            OutputCheckBreeder outputBreeder = new OutputCheckBreeder();
                                            // The new instance created on the previous line is
                                            // replaced by the matching snapshot from the list. A
                                            // row with no match is ignored.
                                            outputBreeder = result.Value.Find(entity => GuidHelper.IsEqual(entity.BreederId,dataReader.GetGuidValue("BreederId")));
                                            if (outputBreeder != null)
                                            {
                                                outputBreeder.LastNaturalInseminationDate = dataReader.GetNullableValue<DateTime>("LastNaturalDate");
                                                outputBreeder.LastOtherInseminationDate = dataReader.GetNullableValue<DateTime>("LastOtherDate");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charger la dernière insémination pour le chargement des reproducteurs à sortir
        /// </summary>
        /// <param name="domainId">nom de domaine</param>
        /// <param name="productionUnitId">id unité de production</param>
        /// <param name="session"></param>
        /// <param name="breederIds"></param>
        /// <param name="outputBreeders"></param>
        /// <returns></returns>        
        private static BusinessResult LoadBoarLastInsemination(int domainId, Guid productionUnitId, IP.Common.PODataAccessSession session, List<Guid> breederIds, List<OutputBreeder> outputBreeders)
        {
            // This method overwrites boars' last-event fields with the date of their latest
            // covering, counting the NaturalVerrat, fresh-dose and Unknown origins as well as
            // coverings with no type. The kind is set to CoveringNatural. It runs on the caller's
            // open session.
            var result = new BusinessResult();

            // An empty list returns success without querying.
            if (breederIds.Count == 0){ return result; }

            using (var cmd = session.CreateSqlCommand(string.Empty))
            {
                // One maximum covering date is taken per boar, over every origin listed plus a
                // NULL origin. Events are limited to the given domain.
                var query = @"SELECT t.Id as BreederId
                                    , Max(be.EventDate) as LastEventDate
                                FROM @tableIds t	
                                    INNER JOIN PO.BreedingCoveringBoar cb 
                                        ON cb.DomainId = t.DomainId
                                        AND cb.BreederId = t.Id
                                    INNER JOIN PO.BreedingCovering c
                                        ON c.DomainId = cb.DomainId
                                        AND c.BreedingEventId = cb.BreedingEventId
                                    INNER JOIN PO.BreedingEvent be
                                        ON be.DomainId = cb.DomainId
                                        and be.Id = cb.BreedingEventId
                                    LEFT JOIN PO.CoveringType ct
                                        ON ct.DomainId = c.DomainId
                                        AND ct.Id = c.CoveringTypeId
                                    WHERE be.DomainId = @domainId 
										and (ct.BoarOrigin = '{0}' 
                                            OR ct.BoarOrigin = '{1}' 
                                            OR ct.BoarOrigin = '{2}' 
                                            OR ct.BoarOrigin IS NULL) 
                                GROUP BY t.DomainId, t.Id";

                cmd.CommandText = string.Format(CultureInfo.InvariantCulture, query, EnumHelper.GetNumericValue(CoveringTypeBoarOrigin.NaturalVerrat), EnumHelper.GetNumericValue(CoveringTypeBoarOrigin.SperminDoseFresh), EnumHelper.GetNumericValue(CoveringTypeBoarOrigin.Unknown));
                cmd.SetParam("domainId", domainId);
                cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));

                using (var dataReader = cmd.ExecuteReader())
                {
                    if (result.IsSuccess)
                    {
                        while (dataReader.Read())
                        {
                            OutputBreeder outputBreeder = new OutputBreeder();
                            // The row is matched back to an existing breeder by id, so the new
                            // instance on the previous line is discarded.
                            outputBreeder = outputBreeders.Find(entity => GuidHelper.IsEqual(entity.Id, dataReader.GetGuidValue("BreederId")));
                            if (outputBreeder != null)
                            {
                                // The date and kind are written to both the last event and the
                                // last-parity event, so either view shows the covering. Boars with
                                // no covering row keep the values from the main query.
                                outputBreeder.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventDate");
                                outputBreeder.LastEventKind = BreedingEventKind.CoveringNatural;
                                outputBreeder.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventDate");
                                outputBreeder.LastEventLastParityKind = BreedingEventKind.CoveringNatural;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Créé un paramètre pour envoyer une table de données
        /// </summary>
        /// <param name="domainId">nom de domaine</param>
        /// <param name="breedingOutputs">liste des sorties</param>
        /// <param name="parameterName">nom du paramètre</param>
        /// <returns>Retour le paramètre SqlParameter</returns>
        internal static SqlParameter CreateTableBreedingOutputsSqlParameter(int domainId, List<IPC.Breeding.Inputs.Outputs.BreedingOutput> breedingOutputs, string parameterName)
        {
            // The name is given an @ prefix when it lacks one, so callers can pass it either way.
            string tableParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                tableParameterName = "@" + parameterName;
            }

            // The parameter is a structured value of the [PO].[TypeTableBreedingOutput] type. The
            // metadata below must list that type's columns in the same order.
            var result = new SqlParameter(tableParameterName, System.Data.SqlDbType.Structured);
            result.Direction = System.Data.ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableBreedingOutput]";

            // ADO.NET rejects an empty sequence of SqlDataRecord, so an empty or null list sends a
            // null value instead.
            if (breedingOutputs != null && breedingOutputs.Count > 0)
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // Create the metadata for the row.
                Microsoft.SqlServer.Server.SqlMetaData[] metadatas = new Microsoft.SqlServer.Server.SqlMetaData[] 
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int)
                    , new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", System.Data.SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("CullingCauseId", System.Data.SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("RecipientThirdId", System.Data.SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Pregnancy", System.Data.SqlDbType.Char, 1)
                    , new Microsoft.SqlServer.Server.SqlMetaData("LeavingReason", System.Data.SqlDbType.Int)
                    , new Microsoft.SqlServer.Server.SqlMetaData("InvoiceNumber", System.Data.SqlDbType.NVarChar, 50)
                    , new Microsoft.SqlServer.Server.SqlMetaData("VoucherNumber", System.Data.SqlDbType.NVarChar, 50)
                    , new Microsoft.SqlServer.Server.SqlMetaData("SalePrice", System.Data.SqlDbType.Decimal, 19, 4)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Weight", System.Data.SqlDbType.Decimal, 19, 4)
                    , new Microsoft.SqlServer.Server.SqlMetaData("SaleReason", System.Data.SqlDbType.Char, 1)
                };

                foreach (var row in breedingOutputs)
                {
                    // A new record starts with every field null. Each optional value below is set
                    // only when present, and the rest are sent as NULL.
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(metadatas);
                    
                    record.SetInt32(0, domainId);
                    // The output's Id is written as BreedingEventId, matching the event created
                    // with the same Id.
                    record.SetGuid(1, row.Id);
                    if (row.CullingCauseId.HasValue)
                    {
                        record.SetGuid(2, row.CullingCauseId.Value);
                    }
                    if (row.RecipientThirdId.HasValue)
                    {
                        record.SetGuid(3, row.RecipientThirdId.Value);
                    }
                    if (row.PregnancyState.HasValue)
                    {
                        record.SetString(4, EnumHelper.GetDataValue(row.PregnancyState.Value));
                    }

                    // LeavingReason is mandatory here, because reading .Value throws if the enum
                    // has no numeric value.
                    record.SetInt32(5, EnumHelper.GetNumericValue(row.LeavingReason).Value);

                    // Empty or null invoice and voucher numbers are stored as NULL, not as empty
                    // text.
                    if (!string.IsNullOrEmpty(row.InvoiceNumber))
                    {
                        record.SetString(6, row.InvoiceNumber);
                    }

                    if (!string.IsNullOrEmpty(row.VoucherNumber))
                    {
                        record.SetString(7, row.VoucherNumber);
                    }

                    if (row.SalePrice.HasValue)
                    {
                        record.SetDecimal(8, row.SalePrice.Value);
                    }

                    if (row.Weight.HasValue)
                    {
                        record.SetDecimal(9, row.Weight.Value);
                    }

                    if (row.SaleReason.HasValue)
                    {
                        record.SetString(10, EnumHelper.GetDataValue(row.SaleReason.Value));
                    }


                    records.Add(record);
                }

                // The list of records becomes the table parameter's value, with one row per output
                // in list order.
                result.Value = records;
            }
            else
            {
                result.Value = null;
            }

            return result;
        }
    }
}
