/*
 * Reads and writes breeding entries, the events that put a breeder into production, in the SQL
 * Server tables of the PO schema. It loads entries with their breeder, covering before entry,
 * boars, tattoo matches, sows groups, remarks and treatment dates. It adds, updates and deletes
 * entries together with their breeder, production-unit link, event and covering rows, and it runs
 * the parent, sex, register-number and ear-tag checks used before saving. Each routine opens its
 * own PODataAccessSession bound to a BusinessResult, merges every sub-call's result into it and
 * runs the next step only while IsSuccess holds. Helpers such as UpdateEntrySource,
 * AddEntryBreeders or AddCoveringBeforeEntries open their own session while the caller's session
 * is still open. Row sets go to SQL as table-valued parameters built by the
 * CreateTable...SqlParameter helpers, and rows read back are mapped by the Create...Entity
 * helpers.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    using System.Data;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
    using Lanlavik.Progiciel.Data.SqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
    using Lanlavik.Porc.Core.Health;
    using Lanlavik.Resources;

    /// <summary>
    /// Couche d'accès aux données pour les mises en production
    /// </summary>
    public static class BreedingEntryDAL
    {
        #region LoadBreedingEntries
        /// <summary>
        /// Chargement des mises en production d'un élevage
        /// </summary>
        /// <param name="domainId">Identifiant du domaine </param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'élevage </param>
        /// <param name="firstDate">Date de début d'intervention</param>
        /// <param name="lastDate">Date de fin d'intervention</param>
        /// <param name="licenceCountry">Licence pays de l'utlisateur</param>
        /// <returns>Liste de mises en production</returns>
        public static BusinessResult<List<BreedingEntry>> LoadBreedingEntries(int domainId, Guid farmId, Guid productionUnitId, DateTime? firstDate, DateTime? lastDate, string licenceCountry)
        {
            // The value starts as an empty list rather than null, so a caller gets an empty list
            // when no entry matches or when a step fails before the main query runs.
            BusinessResult<List<BreedingEntry>> businessResult = new BusinessResult<List<BreedingEntry>>();
            businessResult.Value = new List<BreedingEntry>();

            // One session covers the source fix-up, the main query and every enrichment query. It
            // is completed only inside the final block, which runs when all earlier steps left the
            // result successful.
            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                #region Mise à jour de la source de l'entrée à Libre ou Tampon si le tatouage a été supprimé

                // The source fix-up runs before anything is read. Entries whose tattoo record no
                // longer exists are then already switched away from Tattoo or FarmSource, and the
                // tattoo search below is not run for them. The fix-up uses the same domain,
                // production unit and date window as the main query, so it touches exactly the
                // rows about to be loaded.
                var updateResult = UpdateEntrySource(domainId, productionUnitId, firstDate, lastDate);
                businessResult.Merge(updateResult);

                #endregion

                #region Chargement des mises en production

                // If the fix-up failed, the main query is skipped and the method returns an empty
                // list with the errors merged in.
                if (businessResult.IsSuccess)
                {
                    //Construction de la requête de chargement des mises en production
                    using (var command = dataAccessSession.CreateSqlCommand(
                        @"
                        SELECT e.BreederId, r.BreedId, r.BirthDate, r.AdditionalNo, r.SpecificNo, r.Sex, r.TeatsNumber, b.BreedingEventId
                            , RegisterNo, r.Name, r.OriginNo, r.BirthThirdId, Father.AdditionalNo as FatherAdditionalNo, Mother.AdditionalNo as MotherAdditionalNo
                            , EarTagNo, e.EventDate, e.Parity, Weight, p.LocalizationId as CurrentLocalizationId
                            , VoucherNumber, InvoiceNumber, OriginThirdId, e.Nature
                            , DeliveryDate, PurchasePrice, b.Source, l.OutputDate
                            , be.EventDate as CoveringDate, be.BatchId as CoveringBatchId, bc.CoveringTypeId, bc.BoarBreedId, BreedingEventCoveringId, e.LocalizationId
                            , cast(CASE WHEN (afterEvent.EventDate IS null OR afterEvent.EventDate < e.EventDate) AND l.OutputDate IS NULL then 0 else 1 END as bit) as ExistAfterEvent
                            -- ExistAfterEvent : on teste afterEvent.EventDate < e.EventDate dans le cas d'une saillie avant entrée car dans ce cas c'est la saillie le dernier évenement repro et comme elle se trouve avant l'entrée, ExistAfterEvent doit renvoyer faux
                        FROM PO.BreedingEntry b
                            INNER JOIN PO.BreedingEvent e ON b.DomainId = e.DomainId AND b.BreedingEventId = e.Id
                            INNER JOIN PO.LiveStock l ON e.DomainId = l.DomainId AND e.ProductionUnitId = l.ProductionUnitId AND e.BreederId = l.BreederId
                            INNER JOIN PO.Breeder r ON e.DomainId = r.DomainId AND e.BreederId = r.Id
                            INNER JOIN PO.ProductionUnitBreeder p ON l.DomainId = p.DomainId AND l.ProductionUnitId = p.ProductionUnitId AND p.BreederId = r.Id
                            LEFT OUTER JOIN PO.BreedingEvent afterEvent ON l.DomainId = afterEvent.DomainId AND l.ProductionUnitId = afterEvent.ProductionUnitId AND l.BreederId = afterEvent.BreederId AND l.LastEventId = afterEvent.Id
                            LEFT OUTER JOIN PO.BreedingCoveringBeforeEntry lb ON lb.DomainId = e.DomainId AND lb.BreedingEventEntryId = e.Id
                            LEFT OUTER JOIN PO.BreedingEvent be ON lb.DomainId = be.DomainId AND lb.BreedingEventCoveringId = be.Id
                            LEFT OUTER JOIN PO.BreedingCovering bc ON be.DomainId = bc.DomainId AND be.Id = bc.BreedingEventId
                            OUTER APPLY (SELECT bM.AdditionalNo 
				                         FROM PO.Genealogy gM
					                        INNER JOIN PO.Breeder bM 
						                        ON gM.DomainId = bM.DomainId 
						                        AND gM.ParentBreederId = bM.Id
				                         WHERE gm.DomainId = e.DomainId 
					                        AND gm.BreederId = e.BreederId 
					                        AND bM.Sex = '{0}') AS Father
                            OUTER APPLY (SELECT bM.AdditionalNo 
				                         FROM PO.Genealogy gM
					                        INNER JOIN PO.Breeder bM 
						                        ON gM.DomainId = bM.DomainId 
						                        AND gM.ParentBreederId = bM.Id
				                         WHERE gm.DomainId = e.DomainId 
					                        AND gm.BreederId = e.BreederId 
					                        AND bM.Sex = '{1}') AS Mother
                        WHERE e.DomainId = @domainId 
                            AND e.ProductionUnitId = @productionUnitId 
                            AND (@firstDate IS NULL OR e.EventDate >= @firstDate) 
                            AND (@lastDate IS NULL OR e.EventDate <= @lastDate) 
                            AND e.Kind = '{2}' AND e.Nature = '{3}'
                        ORDER By e.EventDate desc, RegisterNo", new object[]
                        {
                            EnumHelper.GetDataValue(Sex.Male),
                            EnumHelper.GetDataValue(Sex.Female),
                            EnumHelper.GetDataValue(BreedingEventKind.Entry),
                            EnumHelper.GetDataValue(BreedingEventNature.Normal)
                        }))
                    {
                        // The command text is formatted with the data values of Sex.Male,
                        // Sex.Female, BreedingEventKind.Entry and BreedingEventNature.Normal for
                        // placeholders {0} to {3}. The two OUTER APPLY blocks take the father's
                        // and the mother's AdditionalNo from PO.Genealogy by parent sex, and the
                        // WHERE keeps only normal entry events. ExistAfterEvent is 0 only when the
                        // livestock's last event is missing or dated before the entry and the
                        // breeder has no output date. Example: a covering dated before the entry
                        // leaves it 0, while any OutputDate forces it to 1.
                        command.SetParam("domainId", domainId);
                        command.SetParam("productionUnitId", productionUnitId);
                        // A null firstDate or lastDate switches off that bound through the "@x IS
                        // NULL OR" tests. Passing both as null loads every normal entry of the
                        // production unit, newest first and then by RegisterNo.
                        command.SetParam("firstDate", firstDate);
                        command.SetParam("lastDate", lastDate);

                        // Rows are read only when the result still reports success after the
                        // command has run.
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // CreateEntity builds the entry, its breeder and, when the row
                                    // carries a covering-before-entry id, its covering from the
                                    // same row.
                                    var breedingEntry = CreateEntity(dataReader);
                                    businessResult.Value.Add(breedingEntry);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Chargement des informations IA et saillies des verrats

                // Boar flags are loaded by a separate query over the distinct male breeders, not
                // through a join in the main query.
                if (businessResult.IsSuccess)
                {
                    //ne pas faire de cross apply car la table peut être trés volumineuse sans les ebs propres

                    List<Guid> breederIds = businessResult.Value.Where(entry => entry.Breeder.Sex == Sex.Male).Select(entry => entry.Breeder.Id).Distinct().ToList();

                    // IsBoarAI is 1 when a PO.BoarAI row exists for the breeder. ExistBoarCovering
                    // is 1 when the breeder appears as a boar in at least one
                    // PO.BreedingCoveringBoar row; the DISTINCT inside the OUTER APPLY keeps one
                    // row per breeder.
                    using (var command = dataAccessSession.CreateSqlCommand(@"
                            SELECT t.Id 
                               , cast(CASE WHEN bo.BreederId IS NULL THEN 0 ELSE 1 END as bit) as IsBoarAI
                               , cast(CASE WHEN BoarCovering.IsUse IS NULL THEN 0 ELSE 1 END as bit) as ExistBoarCovering
                            FROM @tableIds t
                                LEFT OUTER JOIN PO.BoarAI bo ON t.DomainId = bo.DomainId AND t.Id = bo.BreederId
                                OUTER APPLY (SELECT Distinct 1 as IsUse FROM PO.BreedingCoveringBoar bcb WHERE t.DomainId = bcb.DomainId AND t.Id = bcb.BreederId) as BoarCovering"))
                    {
                        // The table parameter holds the distinct ids of the male breeders, so each
                        // boar is queried once even if it has several entries.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Each returned boar id is compared with every loaded entry.
                                    // With n entries and m boars this makes n×m comparisons, and
                                    // every entry of that breeder receives the flags.
                                    Guid breederId = dataReader.GetGuidValue("Id");
                                    foreach (BreedingEntry entry in businessResult.Value)
                                    {
                                        if (GuidHelper.IsEqual(entry.Breeder.Id, breederId))
                                        {
                                            // The input list holds male breeder ids only, so this
                                            // loop never sets IsBoarAI or ExistBoarCovering on
                                            // entries of females.
                                            entry.IsBoarAI = dataReader.GetValue<bool>("IsBoarAI");
                                            entry.ExistBoarCovering = dataReader.GetValue<bool>("ExistBoarCovering");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Chargement des verrats

                // This block fills the boar ids of each covering before entry. CreateEntity has
                // already read the covering date, type, batch and boar breed.
                if (businessResult.IsSuccess)
                {
                    //Récupération des saillies avant entrée à charger
                    List<BreedingCovering> coverings = businessResult.Value.Where(entry => entry.Covering.CoveringDate.HasValue).Select(entry => entry.Covering).ToList();
                    // Only coverings with a CoveringDate are kept; the date comes from the
                    // covering event joined in the main query.
                    List<Guid> coveringIds = coverings.Select(covering => covering.Id).ToList();

                    //Chargement des verrats des saillies avant entrée
                    BusinessResult<Dictionary<Guid, List<Guid>>> boarsResult = BreedingCoveringDal.LoadCoveringBoarIds(domainId, coveringIds);
                    // LoadCoveringBoarIds returns, for each covering id, the list of its boar ids.
                    // A failure there stops every later step of the load.
                    businessResult.Merge(boarsResult);
                    if (businessResult.IsSuccess)
                    {
                        foreach (BreedingCovering covering in coverings)
                        {
                            // A covering that is missing from the dictionary keeps its boar fields
                            // unset.
                            if (boarsResult.Value.ContainsKey(covering.Id))
                            {
                                //Mise à jour des identifiants des verrats des saillies avant entrée 
                                if (boarsResult.Value[covering.Id].Count > 0)
                                {
                                    // Up to four boars are copied by position into BoarId1 to
                                    // BoarId4, and a fifth or later id in the list is not stored.
                                    // Example: a list of two ids fills BoarId1 and BoarId2 and
                                    // leaves BoarId3 and BoarId4 as they were.
                                    covering.BoarId1 = boarsResult.Value[covering.Id][0];
                                }
                                if (boarsResult.Value[covering.Id].Count > 1)
                                {
                                    covering.BoarId2 = boarsResult.Value[covering.Id][1];
                                }
                                if (boarsResult.Value[covering.Id].Count > 2)
                                {
                                    covering.BoarId3 = boarsResult.Value[covering.Id][2];
                                }
                                if (boarsResult.Value[covering.Id].Count > 3)
                                {
                                    covering.BoarId4 = boarsResult.Value[covering.Id][3];
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Recherche des tatouages pour les mises en production qui n'ont pas de tatouage

                // Value stays null when the search is skipped. The update loop reads it only for
                // Tattoo or FarmSource entries, and the search is skipped exactly when the list of
                // such entries is empty or an earlier step failed, in which case the loop does not
                // run.
                BusinessResult<Dictionary<string, List<EntryTattooing>>> searchTattooingsResult = new BusinessResult<Dictionary<string, List<EntryTattooing>>>();
                if (businessResult.IsSuccess)
                {
                    // Récupération des identifiants des femelles à importer de sources TATOUAGE ou FERME_SOURCE
                    List<string> additionalNos = businessResult.Value.Where(item => item.Source == BreedingEntrySource.Tattoo || item.Source == BreedingEntrySource.FarmSource).Select(item => item.Breeder.AdditionalNo).ToList();

                    // Recherche de tatouages pour ces femelles
                    if (!EnumerableHelper.IsNullOrEmpty(additionalNos))
                    {
                        // SearchTattooings groups tattoo rows by TattooingNo, so the dictionary
                        // keys are the breeder AdditionalNo values that the update loop looks up.
                        searchTattooingsResult = SearchTattooings(domainId, additionalNos);
                        businessResult.Merge(searchTattooingsResult);
                    }
                }
                #endregion

                #region Recherche les identifiants de rattachement si besoin

                // Value also stays null when this lookup is skipped, which is why the update loop
                // checks it for null before use.
                BusinessResult<Dictionary<Guid, List<Guid>>> sowsGroupsOfSowsResult = new BusinessResult<Dictionary<Guid, List<Guid>>>();
                // These are the distinct female breeder ids among the loaded entries, so a sow
                // with several entries is sent once.
                List<Guid> sowIds = businessResult.Value.Where(entry => entry.Breeder.Sex == Sex.Female).Select(entry => entry.Breeder.Id).Distinct().ToList();
                if (businessResult.IsSuccess)
                {
                    // The result is keyed by sow id, and each value is the list of sows-group ids
                    // that the update loop copies into SowsGroupIds.
                    sowsGroupsOfSowsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                    businessResult.Merge(sowsGroupsOfSowsResult);
                }

                #endregion

                #region Chargement des remarques
                //Lancement du chargement par l'interface LoadRemarkValues
                BusinessResult<Dictionary<Guid, RemarkValues>> loadRemarksResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                // Value stays null unless the threshold-date step runs, so the update loop checks
                // it before use.
                BusinessResult<Dictionary<Guid, HealthTreatmentDate>> limitBreederDatesResult = new BusinessResult<Dictionary<Guid, HealthTreatmentDate>>();

                if (businessResult.IsSuccess)
                {
                    // Entries with a null or empty id are left out of the remark lookup, and their
                    // RemarkValues are left as they are.
                    List<Guid> breedingEntryIds = businessResult.Value
                        .Where(breedingEntry => !GuidHelper.IsNullOrEmpty(breedingEntry.Id))
                        .Select(breedingEntry => breedingEntry.Id).ToList();

                    //Lancement du chargement des remarques
                    loadRemarksResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event,
                        RemarkSubConceptKind.Entry, breedingEntryIds);
                    // Remarks are requested for the Event concept and the Entry sub-concept and
                    // are keyed by the entry's event id.
                    businessResult.Merge(loadRemarksResult);
                }
                #endregion

                #region Chargement des dates seuils
                if (businessResult.IsSuccess)
                {
                    // Every loaded breeder is sent here, males and females alike, once each.
                    List<Guid> breederIds = businessResult.Value.Select(entry => entry.Breeder.Id).Distinct().ToList();
                    // The result is keyed by breeder id; the update loop keeps only the first
                    // treatment date from it.
                    limitBreederDatesResult = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(domainId, productionUnitId, breederIds);
                    businessResult.Merge(limitBreederDatesResult);
                }
                #endregion

                #region Update des entrées de mise en production
                // Only the entries in memory change here; the sole database write of the load is
                // the source fix-up at the start.
                if (businessResult.IsSuccess)
                {
                    foreach (BreedingEntry breedingEntry in businessResult.Value)
                    {

                        // Tattoo matching applies only to entries whose source is Tattoo or
                        // FarmSource. For any other source, ExistTattooing and
                        // OnlyOneTattooedAndInFarm are not set here.
                        if (breedingEntry.Source == BreedingEntrySource.Tattoo || breedingEntry.Source == BreedingEntrySource.FarmSource)
                        {
                            //si le tatouage existe, il y a des chances que le boucle et le sexe corresponde
                            if (searchTattooingsResult.Value.ContainsKey(breedingEntry.Breeder.AdditionalNo))
                            {
                                //si on n'a trouvé qu'un seul tatouage pour la truie et qu'il est vivant et actif sur la ferme
                                if (searchTattooingsResult.Value[breedingEntry.Breeder.AdditionalNo].Count == 1 &&
                                    GuidHelper.IsEqual(searchTattooingsResult.Value[breedingEntry.Breeder.AdditionalNo][0].FarmId, farmId))
                                {
                                    // The flag needs exactly one tattoo row for the number, and
                                    // that row's FarmId, the farm of the mother of its farrowing,
                                    // must be the current farm. Example: two rows for one number
                                    // leave the flag unset even if one of them is on this farm.
                                    breedingEntry.OnlyOneTattooedAndInFarm = true;
                                }

                                //Les tatouages sont multiplateforme en France
                                //la boucle nationale n'est pas unique, on doit donc intervenir si la boucle n'est pas sur une autre plateforme
                                if (POCountryHelper.GetCountryCode(licenceCountry) == CountryCode.France)
                                {
                                    // With a French licence, any matching tattoo counts as
                                    // existing. In other countries at least one match must carry
                                    // the current FarmId. Example: a single match on another farm
                                    // gives true in France and false elsewhere.
                                    breedingEntry.ExistTattooing = true;
                                }
                                else
                                {
                                    //si le tatouage est sur la ferme en cours
                                    breedingEntry.ExistTattooing = searchTattooingsResult.Value[breedingEntry.Breeder.AdditionalNo].Any(item =>
                                        GuidHelper.IsEqual(item.FarmId, farmId));
                                }
                            }
                        }
                        // This is skipped when the group lookup did not run. A breeder with no
                        // groups keeps the SowsGroupIds her entry was created with.
                        if (sowsGroupsOfSowsResult.Value != null)
                        {
                            if (sowsGroupsOfSowsResult.Value.ContainsKey(breedingEntry.Breeder.Id))
                            {
                                // The breeder's group id list is assigned, so every entry of the
                                // same sow gets that same list.
                                breedingEntry.SowsGroupIds = sowsGroupsOfSowsResult.Value[breedingEntry.Breeder.Id];
                            }
                        }

                        //Mise à jour des remarques
                        if (loadRemarksResult.Value.ContainsKey(breedingEntry.Id))
                        {
                            // Remarks are matched by entry id, and an entry without stored remarks
                            // keeps its current RemarkValues.
                            breedingEntry.RemarkValues = loadRemarksResult.Value[breedingEntry.Id];
                        }

                        //Mise à jour de la première date renseignée parmi les dates seuils
                        if (limitBreederDatesResult.Value != null)
                        {
                            if (limitBreederDatesResult.Value.ContainsKey(breedingEntry.Breeder.Id))
                            {
                                // Only FirstTreatmentDate is taken from the breeder's threshold
                                // dates; a breeder without a record leaves the field unset.
                                breedingEntry.FirstHealthTreatmentDate = limitBreederDatesResult.Value[breedingEntry.Breeder.Id].FirstTreatmentDate;
                            }
                        }
                    }

                    //Validation de la transaction
                    dataAccessSession.Complete();
                }

                #endregion
            }

            // The list is returned even when a later step failed, so after a failure it may hold
            // entries that are only partly enriched.
            return businessResult;
        }
        #endregion

        #region LoadBreedingEntrySource
        /// <summary>
        /// Chargement de la source de la mise en production correspondant à la truie spécifiée
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="breederId">Id de la truie</param>
        /// <returns>Source d'une mise en production</returns>
        public static BusinessResult<BreedingEntrySource?> LoadBreedingEntrySource(int domainId, Guid breederId)
        {
            // The value is null when the breeder has no normal entry event; otherwise it is the
            // stored source code mapped back to the enum.
            BusinessResult<BreedingEntrySource?> businessResult = new BusinessResult<BreedingEntrySource?>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                // The batch first stores a matching entry event id in @entryId. It runs the second
                // SELECT only when one was found, so a breeder without an entry yields no row at
                // all.
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        declare @entryId uniqueidentifier = null 
                    
                        --Récupération de l'identifiant de l'entrée
                        SELECT @entryId = Id
                        FROM PO.BreedingEvent
                        WHERE DomainId = @domainId AND BreederId = @breederId AND Kind = @entryKind AND Nature = @entryStandard

                        IF (@entryId IS NOT NULL)
                        SELECT Source
                        FROM PO.BreedingEntry
                        WHERE DomainId = @domainId AND BreedingEventId = @entryId
                    "))
                {
                    // Kind and nature are bound as real parameters here, unlike the placeholders
                    // formatted into the loading query's text.
                    command.SetParam("domainId", domainId);
                    command.SetParam("entryKind", EnumHelper.GetDataValue(BreedingEventKind.Entry));
                    command.SetParam("entryStandard", EnumHelper.GetDataValue(BreedingEventNature.Normal));
                    command.SetParam("breederId", breederId);

                    // ExecuteScalar yields the first column of the first row, here the Source
                    // code, or no value when the IF branch did not select anything.
                    DataAccessScalarResult dataResult = command.ExecuteScalar();

                    // A null CommandResult gives a null Value, so "no entry" and "no source"
                    // cannot be told apart by the caller.
                    if (dataResult.CommandResult == null)
                    {
                        businessResult.Value = null;
                    }
                    else
                    {
                        // Source is stored as a one-character code. The scalar is cast to string
                        // and converted back by GetValueOfEnum, the reverse of the GetDataValue
                        // used when writing.
                        businessResult.Value = EnumHelper.GetValueOfEnum<BreedingEntrySource>((string)dataResult.CommandResult);
                    }
                }

                dataAccessSession.Complete();
            }

            return businessResult;
        }
        #endregion

        #region CheckDeleteEntries
        /// <summary>
        /// Renvoi la liste des identifiants des mises en production suivies d'un autre événement ou dont le reproducteur a servi en saillie
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="entryIds">Liste des identifiants des mises en production à vérifier</param>
        /// <returns>Identifiants des mises en production concernées</returns>
        public static BusinessResult<List<Guid>> CheckDeleteEntries(int domainId, List<Guid> entryIds)
        {
            // The result is the subset of entryIds whose entry has a later event, a culled breeder
            // or a breeder used as a boar. Ids with no matching event or livestock row are dropped
            // by the inner joins and so never appear.
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                // ExistAfterEvent uses the same rule as the loading query. ExistBoarCovering is 1
                // when the entry's breeder appears in any PO.BreedingCoveringBoar row; the
                // DISTINCT in the OUTER APPLY keeps one row per entry.
                using (var command = dataAccessSession.CreateSqlCommand(@"
                    SELECT t.Id
                        , cast(CASE WHEN (afterEvent.EventDate IS null OR afterEvent.EventDate < e.EventDate) AND l.OutputDate IS NULL then 0 else 1 END as bit) as ExistAfterEvent
                        -- ExistAfterEvent : on teste afterEvent.EventDate < e.EventDate dans le cas d'une saillie avant entrée car dans ce cas c'est la saillie le dernier évenement repro et comme elle se trouve avant l'entrée, ExistAfterEvent doit renvoyer faux
                        , cast(CASE WHEN BoarCovering.IsUse IS NULL THEN 0 ELSE 1 END as bit) as ExistBoarCovering
                    FROM @tableIds t
                        INNER JOIN PO.BreedingEvent e ON t.DomainId = e.DomainId AND t.Id = e.Id
                        INNER JOIN PO.LiveStock l ON e.DomainId = l.DomainId AND e.ProductionUnitId = l.ProductionUnitId AND e.BreederId = l.BreederId
                        LEFT OUTER JOIN PO.BreedingEvent afterEvent ON l.DomainId = afterEvent.DomainId AND l.ProductionUnitId = afterEvent.ProductionUnitId AND l.BreederId = afterEvent.BreederId AND l.LastEventId = afterEvent.Id
                        OUTER APPLY (SELECT Distinct 1 as IsUse FROM PO.BreedingCoveringBoar bcb WHERE e.DomainId = bcb.DomainId AND e.BreederId = bcb.BreederId) as BoarCovering"))
                {
                    // The table parameter carries the entry event ids with the domain, and the
                    // query joins it to PO.BreedingEvent by Id.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, entryIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                bool existAfterEvent = dataReader.GetValue<bool>("ExistAfterEvent");
                                bool existBoarCovering = dataReader.GetValue<bool>("ExistBoarCovering");
                                // An entry is reported when either flag is set. Example: a culled
                                // sow with no later event still has ExistAfterEvent 1 and is
                                // reported.
                                if (existAfterEvent || existBoarCovering)
                                {
                                    businessResult.Value.Add(dataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }

                // The session is completed only on success, after the reader has been disposed.
                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region CreateEntity
        /// <summary>
        /// Création d'une entité à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader sur la structure de données BreedingEntry</param>
        /// <returns>Entité BreedingEntry</returns>
        private static BreedingEntry CreateEntity(DataAccessReaderResult dataReader)
        {
            // Columns are read by the names and aliases of the LoadBreedingEntries query, so
            // renaming an alias there needs the same change here.
            BreedingEntry breedingEntry = new BreedingEntry();
            // The entry id is the id of its PO.BreedingEvent row, the same value stored as
            // BreedingEventId in PO.BreedingEntry.
            breedingEntry.Id = dataReader.GetGuidValue("BreedingEventId");
            breedingEntry.EntryDate = dataReader.GetValue<DateTime>("EventDate");
            breedingEntry.Parity = dataReader.GetNullableValue<short>("Parity");
            // Nature and Source are stored as string codes and mapped back with GetValueOfEnum.
            breedingEntry.Nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            breedingEntry.OriginThirdId = dataReader.GetNullableValue<Guid>("OriginThirdId");
            breedingEntry.Weight = dataReader.GetNullableValue<decimal>("Weight");
            breedingEntry.VoucherNumber = dataReader.GetStringValue("VoucherNumber");
            breedingEntry.InvoiceNumber = dataReader.GetStringValue("InvoiceNumber");
            breedingEntry.DeliveryDate = dataReader.GetNullableValue<DateTime>("DeliveryDate");
            breedingEntry.PurchasePrice = dataReader.GetNullableValue<decimal>("PurchasePrice");
            breedingEntry.Source = EnumHelper.GetValueOfEnum<BreedingEntrySource>(dataReader.GetStringValue("Source"));
            // ExistAfterEvent is computed in SQL from the livestock's last event, its date and the
            // output date.
            breedingEntry.ExistAfterEvent = dataReader.GetValue<bool>("ExistAfterEvent");
            DateTime? outputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            // IsCulled follows the livestock OutputDate: any non-null date marks the breeder as
            // culled.
            breedingEntry.IsCulled = outputDate.HasValue;
            // The three temp-herd flags are reset to false because nothing in this query provides
            // them.
            breedingEntry.ExistTempHerdBirthDate = false;
            breedingEntry.ExistTempHerdFather = false;
            breedingEntry.ExistTempHerdMother = false;
            // This is the entry event's localization (e.LocalizationId in the query). The
            // breeder's current localization is read separately from CurrentLocalizationId.
            breedingEntry.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            //création d'un objet reproducteur
            breedingEntry.Breeder = CreateEntryBreederEntity(dataReader);

            // A covering exists only when the left join to PO.BreedingCoveringBeforeEntry matched.
            // Otherwise Covering keeps whatever the BreedingEntry constructor gave it.
            Guid? coveringId = dataReader.GetNullableValue<Guid>("BreedingEventCoveringId");
            if (coveringId != null)
            {
                BreedingCovering breedingCovering = new BreedingCovering();
                breedingCovering.Id = coveringId.Value;
                // The covering belongs to the sow being entered, so SowId is the entry's breeder
                // id. Boar ids are filled in later from LoadCoveringBoarIds.
                breedingCovering.SowId = breedingEntry.Breeder.Id;
                breedingCovering.CoveringDate = dataReader.GetNullableValue<DateTime>("CoveringDate");
                breedingCovering.CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId");
                breedingCovering.BatchId = dataReader.GetNullableValue<Guid>("CoveringBatchId");
                breedingCovering.BoarBreedId = dataReader.GetNullableValue<Guid>("BoarBreedId");
                breedingEntry.Covering = breedingCovering;
            }

            return breedingEntry;
        }

        /// <summary>
        /// Création d'une entité de base de EntryBreeder à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader sur la structure de données EntryBreeder</param>
        /// <returns>Entité EntryBreeder</returns>
        private static EntryBreeder CreateEntryBreederEntity(DataAccessReaderResult dataReader)
        {
            // Father and mother numbers come from the OUTER APPLY columns and are null when no
            // genealogy parent of that sex exists. LocalizationId is the breeder's current place
            // from ProductionUnitBreeder, which is not the entry event's localization read by
            // CreateEntity.
            EntryBreeder breedingEntryBreeder = new EntryBreeder
            {
                Id = dataReader.GetGuidValue("BreederId"),
                FatherAdditionalNo = dataReader.GetStringValue("FatherAdditionalNo"),
                MotherAdditionalNo = dataReader.GetStringValue("MotherAdditionalNo"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId"),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                OriginNo = dataReader.GetStringValue("OriginNo"),
                Name = dataReader.GetStringValue("Name"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                TeatsNumber = dataReader.GetNullableValue<short>("TeatsNumber"),
                LocalizationId = dataReader.GetNullableValue<Guid>("CurrentLocalizationId")
            };

            return breedingEntryBreeder;
        }

        #endregion

        #region UpdateEntrySource
        /// <summary>
        /// Mise à jour de la source des mises en production (si le tatouage a été supprimé)
        /// </summary>
        /// <param name="domainId">Identifiant du domaine </param>
        /// <param name="productionUnitId">Identifiant de l'élevage </param>
        /// <param name="firstDate">Date de début d'intervention</param>
        /// <param name="lastDate">Date de fin d'intervention</param>
        private static BusinessResult UpdateEntrySource(int domainId, Guid productionUnitId, DateTime? firstDate, DateTime? lastDate)
        {
            // This runs in its own session, which is completed only when the update succeeded, and
            // the caller reads the rows it has just changed.
            BusinessResult businessResult = new BusinessResult();
            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(
                        @"
                        -- Passage de la source Tatouage à Libre pour une entrée dont la fiche tatouage n'existe plus
                        -- Passage de la source TatouageTampon à Tampon pour une entrée dont la fiche tatouage n'existe plus
                        UPDATE b 
                        SET b.Source = case When b.Source = '{1}' Then '{0}' WHEN b.Source = '{3}' THEN '{2}' END
                        FROM PO.BreedingEntry b 
                            INNER JOIN PO.BreedingEvent e ON b.DomainId = e.DomainId and b.BreedingEventId = e.Id 
                            INNER JOIN PO.Breeder r ON e.DomainId = r.DomainId and e.BreederId = r.Id
                            LEFT OUTER JOIN PO.Tattooing t ON r.DomainId = t.DomainId and r.AdditionalNo = t.TattooingNo
                        WHERE 
                            e.DomainId = @domainId 
                            AND e.ProductionUnitId = @productionUnitId
                            AND (@firstDate IS NULL OR e.EventDate >= @firstDate) 
                            AND (@lastDate IS NULL OR e.EventDate <= @lastDate)
                            AND e.Kind = '{4}'
                            AND (b.Source = '{1}' OR b.Source = '{3}')
                            AND t.Id IS NULL", new object[]
                        {
                            EnumHelper.GetDataValue(BreedingEntrySource.Free),
                            EnumHelper.GetDataValue(BreedingEntrySource.Tattoo),
                            EnumHelper.GetDataValue(BreedingEntrySource.Counter),
                            EnumHelper.GetDataValue(BreedingEntrySource.FarmSource),
                            EnumHelper.GetDataValue(BreedingEventKind.Entry)
                        }))
                {
                    // Placeholders {0} to {4} are the data values of Free, Tattoo, Counter,
                    // FarmSource and the Entry kind. A Tattoo source becomes Free and a FarmSource
                    // source becomes Counter, but only when no PO.Tattooing row of the domain has
                    // a TattooingNo equal to the breeder's AdditionalNo. Unlike the loading query,
                    // Nature is not filtered here.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("firstDate", firstDate);
                    command.SetParam("lastDate", lastDate);
                    // The count of affected rows is not read; zero changed rows is a normal
                    // outcome.
                    command.ExecuteNonQuery();
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            return businessResult;
        }
        #endregion

        #region Add
        /// <summary>
        /// Ajoute les mises en production spécifiées
        /// </summary>
        /// <param name="domainId">identifiant de domaine</param>
        /// <param name="farmId">identifiant de l'exploitation courante</param>
        /// <param name="productionUnitId">identifiant de l'éleveage courant</param>
        /// <param name="breedingEntries">Liste des mises en production</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult AddBreedingEntries(int domainId, Guid farmId, Guid productionUnitId, List<BreedingEntry> breedingEntries)
        {
            // A null list throws at once. Every later step reads entry.Breeder, so each entry must
            // carry a breeder.
            if (breedingEntries == null)
            {
                throw new ArgumentNullException("breedingEntries");
            }

            BusinessResult businessResult = new BusinessResult();
            BusinessResult<List<Guid>> businessResultGuids = new BusinessResult<List<Guid>>();

            // Steps run in a fixed order. Numbers are freed and duplicates removed first, then
            // PO.Breeder rows are inserted before the events that carry their BreederId, events
            // before the PO.BreedingEntry rows keyed by the event id, and then coverings, remarks
            // and group links.
            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                #region Numéros de repère à modifier

                // The current register numbers of breeders flagged IsRegisterNoToRenumber are sent
                // to BreederDAL.RenumberRegisterNos for this production unit.
                List<string> renumberRegisterNos = breedingEntries.Where(entry => entry.Breeder.IsRegisterNoToRenumber).Select(entry => entry.Breeder.RegisterNo).ToList();
                if (renumberRegisterNos.Count > 0)
                {
                    var businessResultRenumberRegisterNo = BreederDAL.RenumberRegisterNos(domainId, productionUnitId, renumberRegisterNos);
                    businessResult.Merge(businessResultRenumberRegisterNo);
                    if (businessResult.IsSuccess)
                    {
                        // After renumbering, the RegisterNo of every entry is checked again. A
                        // number still in use adds a RegisterNoExistWithNo error on that breeder's
                        // RegisterNo, which makes every later IsSuccess block skip.
                        List<string> registerNos = breedingEntries.Select(entry => entry.Breeder.RegisterNo).ToList();
                        var businessResultExistRegisterNos = BreederDAL.ExistRegisterNos(domainId, productionUnitId, registerNos);
                        businessResult.Merge(businessResultExistRegisterNos);
                        if (businessResult.IsSuccess)
                        {
                            foreach (BreedingEntry entry in breedingEntries)
                            {
                                if (!EnumerableHelper.IsNullOrEmpty(entry.Breeder.RegisterNo) && businessResultExistRegisterNos.Value != null)
                                {
                                    // A match needs exact string equality, and the first
                                    // RegisterNoUse with the same number decides.
                                    RegisterNoUse registerNoUse = businessResultExistRegisterNos.Value.FirstOrDefault(item => item.RegisterNo == entry.Breeder.RegisterNo);
                                    if (registerNoUse != null && registerNoUse.IsRegisterNoUse)
                                    {
                                        // The error is attached to the entry's RegisterNo, and the
                                        // number is passed as the message argument.
                                        businessResult.AddError(() => entry.Breeder.RegisterNo, BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistByRenumber", new object[] { entry.Breeder.RegisterNo });
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Suppression de boucle nationale
                if (businessResult.IsSuccess)
                {
                    // Ear tags flagged IsEarTagNoToDelete are sent to BreederDAL.DeleteEarTagNos
                    // for this production unit before the new links are written.
                    List<string> eartagNosToDelete = breedingEntries.Where(entry => entry.Breeder.IsEarTagNoToDelete).Select(entry => entry.Breeder.EarTagNo).ToList();
                    if (eartagNosToDelete.Count > 0)
                    {
                        var businessResultDeleteEarTagNo = BreederDAL.DeleteEarTagNos(domainId, productionUnitId, eartagNosToDelete);
                        businessResult.Merge(businessResultDeleteEarTagNo);
                    }
                }
                #endregion

                #region Suppression de fiches tampons en doublon

                if (businessResult.IsSuccess)
                {
                    // Entries with an AdditionalNo are checked against the farm's breeders, and
                    // ExistAdditionalNos returns the ids that the next steps delete.
                    List<string> additionalNos = breedingEntries.Where(entry => !String.IsNullOrEmpty(entry.Breeder.AdditionalNo)).Select(entry => entry.Breeder.AdditionalNo).ToList();
                    if (additionalNos.Count > 0)
                    {
                        businessResultGuids = BreederDAL.ExistAdditionalNos(domainId, farmId, additionalNos);
                        // The list is taken before the merge; a null list skips both deletions.
                        List<Guid> idsToDelete = businessResultGuids.Value;
                        businessResult.Merge(businessResultGuids);

                        if (businessResult.IsSuccess)
                        {
                            if (idsToDelete != null)
                            {
                                // Genealogy rows of those breeders are removed first, then
                                // DeleteFarmBreeders runs only if that succeeded.
                                var businessResultGenalogies = BreederDAL.DeleteGenealogies(domainId, idsToDelete);
                                businessResult.Merge(businessResultGenalogies);
                                if (businessResult.IsSuccess)
                                {
                                    var deleteFarmBreedersResult = BreederDAL.DeleteFarmBreeders(domainId, idsToDelete);
                                    businessResult.Merge(deleteFarmBreedersResult);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Création des fiches quand besoin, mise à jour de l'existant sinon
                if (businessResult.IsSuccess)
                {
                    // AddEntryBreeders inserts one PO.Breeder row per entry's breeder, stamped
                    // with this farm id.
                    List<EntryBreeder> entryBreeders = breedingEntries.Select(entry => entry.Breeder).ToList();
                    var businessResultBreeder = AddEntryBreeders(domainId, farmId, entryBreeders);
                    businessResult.Merge(businessResultBreeder);                    
                }
                #endregion

                #region Evènements
                if (businessResult.IsSuccess)
                {
                    List<Core.Breeding.BreedingEvent> BreedingEvents = new List<Core.Breeding.BreedingEvent>();
                    foreach (BreedingEntry entry in breedingEntries)
                    {
                        // Each entry becomes a real, normal entry event whose id is the entry id.
                        // That is why the PO.BreedingEntry rows below can use entry.Id as
                        // BreedingEventId.
                        Core.Breeding.BreedingEvent ev = new Core.Breeding.BreedingEvent
                        {
                            Id = entry.Id,
                            ProductionUnitId = productionUnitId,
                            BreederId = entry.Breeder.Id,
                            EventDate = entry.EntryDate,
                            Kind = Core.Breeding.BreedingEventKind.Entry, //Mise en production
                            Parity = entry.Parity,
                            Nature = Core.Breeding.BreedingEventNature.Normal,
                            LocalizationId = entry.LocalizationId,
                            IsReal = true
                        };

                        BreedingEvents.Add(ev);
                    }
                    // All events are sent to AddBreedingEvents in one call.
                    var businessResultEvent = Core.Breeding.BreedingEventDal.AddBreedingEvents(domainId, BreedingEvents);
                    businessResult.Merge(businessResultEvent);
                }

                #endregion

                #region Lien fiche reproductrice / élevage
                if (businessResult.IsSuccess)
                {
                    List<EntryBreeder> entryBreeders = breedingEntries.Select(entry => entry.Breeder).ToList();
                    // This links each breeder to the production unit with its register number, ear
                    // tag and localization.
                    var businessResultProductionUnitBreeder = AddProductionUnitBreeders(domainId, productionUnitId, entryBreeders);
                    businessResult.Merge(businessResultProductionUnitBreeder);
                }
                #endregion

                #region Entrées

                if (businessResult.IsSuccess)
                {
                    using (var command = dataAccessSession.CreateSqlCommand(@"
                            INSERT INTO PO.BreedingEntry(DomainId, BreedingEventId, OriginThirdId, Weight, VoucherNumber, InvoiceNumber, DeliveryDate, PurchasePrice, Source)
                            SELECT DomainId, BreedingEventId, OriginThirdId, Weight, VoucherNumber, InvoiceNumber, DeliveryDate, PurchasePrice, Source
                            FROM @tableBreedingEntries"))
                    {
                        // One PO.BreedingEntry row is inserted per entry, keyed by the event id
                        // added just before. Optional values that are null or empty reach SQL as
                        // NULL.
                        command.Parameters.Add(CreateTableBreedingEntriesSqlParameter(domainId, breedingEntries, "tableBreedingEntries"));
                        command.ExecuteNonQuery();
                    }
                }

                #endregion

                #region Création ou mise à jour des saillies avant entrée

                if (businessResult.IsSuccess)
                {
                    //Filtrage des entrées ayant une saillie
                    List<BreedingEntry> entries = breedingEntries.Where(entry => entry.Covering.CoveringDate.HasValue).ToList();
                    // Only entries with a covering date get a covering and a link row; with none,
                    // AddCoveringBeforeEntries is not called.
                    if (entries.Count > 0)
                    {
                        var businessResultCoverings = AddCoveringBeforeEntries(domainId, farmId, productionUnitId, entries);
                        businessResult.Merge(businessResultCoverings);
                    }
                }

                #endregion

                #region Remarques

                if (businessResult.IsSuccess)
                {
                    //Définition des valeurs de remarques à sauvegarder
                    Dictionary<Guid, RemarkValuesToSave> remarkValuesToSaves = new Dictionary<Guid, RemarkValuesToSave>();
                    // One empty limits dictionary is shared by every entry's remark set.
                    Dictionary<RemarksCategoryControlField, decimal> categoryLimits = new Dictionary<RemarksCategoryControlField, decimal>();
                    foreach (var entry in breedingEntries)
                    {
                        // Dictionary.Add throws on a repeated key, so entry ids must be unique
                        // within the list.
                        remarkValuesToSaves.Add(entry.Id, new RemarkValuesToSave
                        {
                            CategoryLimits = categoryLimits,
                            RemarkValues = entry.RemarkValues
                        });
                    }

                    //Sauvegarde des remarques de toutes les mises en production
                    var businessResultRemarkValues = RemarkDal.AddRemarkValues(domainId, farmId, RemarkConceptKind.Event, remarkValuesToSaves);
                    businessResult.Merge(businessResultRemarkValues);
                }

                #endregion

                #region Attachement aux lots

                if (businessResult.IsSuccess)
                {
                    var breederIds = new Dictionary<Guid, List<Guid>>();
                    foreach (var breedingEntry in breedingEntries)
                    {
                        // Only breeders with at least one group are sent, and SowsGroupIds must
                        // not be null here because Any() is called on it.
                        if (breedingEntry.SowsGroupIds.Any())
                        {
                            // The key is the breeder id, so two entries for the same breeder with
                            // groups would make Add throw.
                            breederIds.Add(breedingEntry.Breeder.Id, breedingEntry.SowsGroupIds);
                        }
                    }

                    if (breederIds.Any())
                    {
                        var businessResultSowsGroups = SowsGroupDal.AddSowsOfSowsGroups(domainId, productionUnitId, breederIds);
                        businessResult.Merge(businessResultSowsGroups);
                    }
                }

                #endregion
    
                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region AddProductionUnitBreeders
        /// <summary>
        /// Ajout dans la table productionUnitBreeder des reproducteurs importés en mise en production
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="productionUnitId">identinfiant de l'élevage</param>
        /// <param name="breeders">liste des reproducteurs à importer</param>
        private static BusinessResult AddProductionUnitBreeders(int domainId, Guid productionUnitId, List<EntryBreeder> breeders)
        {
            // Mise à jour du résultat métier
            BusinessResult businessResult = new BusinessResult();

            // One ProductionUnitBreeder row is inserted per breeder; the Id column of the table
            // becomes BreederId.
            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                //Mise à jour la liste des productionUnitBreeders
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        INSERT INTO PO.ProductionUnitBreeder(DomainId,ProductionUnitId,BreederId,RegisterNo,EarTagNo,LocalizationId)
                        SELECT DomainId,ProductionUnitId,Id,RegisterNo,EarTagNo,LocalizationId
                        FROM @tableBreeders"))
                {
                    // farmId is passed as null, so FarmId stays NULL in the table; the INSERT does
                    // not read that column.
                    command.Parameters.Add(CreateTableEntryBreederSqlParameter(domainId, null, productionUnitId, breeders, "tableBreeders"));
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region Update
        #region UpdateEntryBreeders
        /// <summary>
        /// Met à jour la liste des EntryBreeders
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="breeders">liste des reproducteurs à mettre à jour</param>
        public static BusinessResult UpdateEntryBreeders(int domainId, Guid farmId, List<EntryBreeder> breeders)
        {
            // Mise à jour du résultat métier
            BusinessResult businessResult = new BusinessResult();

            // The core PO.Breeder columns are overwritten from the table, matched on domain and
            // id. Register number, ear tag and localization are kept in PO.ProductionUnitBreeder
            // and updated elsewhere.
            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                //Mise à jour la liste des reproducteurs
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        UPDATE b 
                        SET BreedId = t.BreedId,
                            BirthThirdId = t.BirthThirdId,
                            BirthDate = t.BirthDate,
                            AdditionalNo = t.AdditionalNo,
                            SpecificNo = t.SpecificNo,
                            Sex = t.Sex,
                            OriginNo = t.OriginNo,
                            Name = t.Name,
                            TeatsNumber = t.TeatsNumber
                        FROM PO.Breeder b
                        INNER JOIN @tableBreeders t ON b.DomainId = t.DomainId AND t.Id = b.Id "))
                {
                    // Each column is overwritten even when the new value is NULL, because unset
                    // record fields reach SQL as NULL. Clearing a field in the entry therefore
                    // clears it in the database.
                    command.Parameters.Add(CreateTableBreederSqlParameter(domainId, farmId, breeders, "tableBreeders"));
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region UpdateEntryBreeding Events
        /// <summary>
        /// met à jour les événements de mise en production
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="productionUnitId">identifiant de l'élevage</param>
        /// <param name="breedingEntries">liste des breedingEntries à mettre à jour</param>
        public static BusinessResult UpdateBreedingEntrys(int domainId, Guid farmId, Guid productionUnitId, List<BreedingEntry> breedingEntries)
        {

            // Mise à jour du résultat métier
            BusinessResult businessResult = new BusinessResult();

            // The entry columns are rewritten first, then coverings before entry are reconciled:
            // existing ones are updated, missing ones added, and those of entries that no longer
            // have a covering date deleted.
            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                //Mise à jour la liste des entrées
                using (var command = dataAccessSession.CreateSqlCommand(@"
                            UPDATE be 
                            SET OriginThirdId = t.OriginThirdId
                                ,Weight = t.Weight
                                ,VoucherNumber = t.VoucherNumber
                                ,InvoiceNumber = t.InvoiceNumber
                                ,DeliveryDate = t.DeliveryDate
                                ,PurchasePrice = t.PurchasePrice
                                ,Source = t.Source
                            FROM PO.BreedingEntry be
                                INNER JOIN @tableBreedingEntries t ON be.DomainId = t.DomainId AND be.BreedingEventId = t.BreedingEventId"))
                {
                    // The rows are matched on BreedingEventId, and an entry without a row is
                    // ignored.
                    command.Parameters.Add(CreateTableBreedingEntriesSqlParameter(domainId, breedingEntries, "tableBreedingEntries"));
                    command.ExecuteNonQuery();
                }

                // Covering reconciliation runs only when the entry update succeeded.
                if (businessResult.IsSuccess)
                {
                    //Mise à jour des saillies avant entrée
                    List<BreedingEntry> breedingEntriesWithCovering = breedingEntries.Where(entry => entry.Covering.CoveringDate.HasValue).ToList();

                    //Il y a des saillies
                    if (breedingEntriesWithCovering.Count > 0)
                    {
                        //Récupération des identifiants des saillies
                        List<Guid> breedingCoveringIds = breedingEntriesWithCovering.Select(entry => entry.Covering.Id).ToList();

                        //Recherche des saillies existantes
                        BusinessResult<List<Guid>> businessResultExistCoverings = ExistCoveringBeforeEntries(domainId, breedingCoveringIds);
                        // ExistCoveringBeforeEntries returns the covering ids that already have a
                        // link row. This list splits the coverings into those to update and those
                        // to add.
                        businessResult.Merge(businessResultExistCoverings);

                        // When at least one covering is already linked, UpdateBreedingCoverings
                        // receives every dated covering of the list, not only the linked ones.
                        if (businessResult.IsSuccess && businessResultExistCoverings.Value != null && businessResultExistCoverings.Value.Count > 0)
                        {
                            //Mise à jour des saillies avant entrée
                            var businessResultUpdateCoverings = BreedingCoveringDal.UpdateBreedingCoverings(domainId, farmId, productionUnitId, breedingEntriesWithCovering.Select(entry => entry.Covering).ToList(), true);
                            businessResult.Merge(businessResultUpdateCoverings);
                        }

                        if (businessResult.IsSuccess)
                        {
                            //Mise à jour des saillies avant entrée non trouvées
                            List<BreedingEntry> entries = new List<BreedingEntry>();
                            foreach (BreedingEntry entry in breedingEntriesWithCovering)
                            {
                                // Coverings whose id is not yet linked are inserted with their
                                // link. Example: entries A and B both have a date and only A's
                                // covering is linked, so A's covering is updated and B's is added.
                                if (!businessResultExistCoverings.Value.Contains(entry.Covering.Id))
                                {
                                    entries.Add(entry);
                                }
                            }
                            if (entries.Count > 0)
                            {
                                var businessResultAddCoverings = AddCoveringBeforeEntries(domainId, farmId, productionUnitId, entries);
                                businessResult.Merge(businessResultAddCoverings);
                            }
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        //Filter des entrées sans saillie
                        List<BreedingEntry> entriesWithoutCoverings = breedingEntries.Except(breedingEntriesWithCovering).ToList();
                        // The entries without a covering date have their links and coverings
                        // removed; for an entry that never had one, the lookup finds nothing and
                        // nothing is deleted.
                        List<Guid> entryIds = entriesWithoutCoverings.Select(entry => entry.Id).ToList();

                        //Si il y a des entrées sans saillie
                        if (entriesWithoutCoverings.Count > 0)
                        {
                            //Suppression des saillies avant entrée et des saillies sur les entrées sans saillie avant
                            var businessResultDelete = DeleteCoveringBeforeEntries(domainId, entryIds);
                            businessResult.Merge(businessResultDelete);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region UpdateProductionUnitBreeders
        /// <summary>
        /// Met à jour la liste des EntryBreeders de la table PO.ProductionUnitBreeder
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="productionUnitId">identifiant de l'élevage</param>
        /// <param name="breeders">liste des breeders à mettre à jour</param>
        public static BusinessResult UpdateProductionUnitBreeders(int domainId, Guid productionUnitId, List<EntryBreeder> breeders)
        {
            // Mise à jour du résultat métier
            BusinessResult businessResult = new BusinessResult();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                //Mise à jour la liste des reproducteurs
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        UPDATE pb
                        SET RegisterNo = t.RegisterNo
                            , EarTagNo = t.EarTagNo
                            , LocalizationId = t.LocalizationId 
                        FROM PO.ProductionUnitBreeder pb
                        INNER JOIN @tableBreeders t ON pb.DomainId = t.DomainId AND pb.ProductionUnitId = t.ProductionUnitId AND pb.BreederId = t.Id "))
                {
                    // Rows are matched on domain, production unit and breeder id, and unset values
                    // overwrite with NULL.
                    command.Parameters.Add(CreateTableEntryBreederSqlParameter(domainId, null, productionUnitId, breeders, "tableBreeders"));
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion
        #endregion

        #region ExistRegisterNos
        /// <summary>
        /// Renvoi la liste des identifiants des reproducteurs dont le repere existe déja sur l'élevage
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="breeders">Liste des reproducteurs à vérifier</param>
        /// <returns>liste des EntryBreeder dont le numéro de repère existe déjà dans l'élevage</returns>
        public static BusinessResult<List<EntryBreeder>> ExistRegisterNos(int domainId, Guid productionUnitId, List<EntryBreeder> breeders)
        {
            // For each given breeder whose register number is already used by another breeder of
            // the unit, a stub holding the id and the number is returned. The condition BreederId
            // != Id keeps a breeder from clashing with itself.
            BusinessResult<List<EntryBreeder>> businessResult = new BusinessResult<List<EntryBreeder>>();
            businessResult.Value = new List<EntryBreeder>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        SELECT t.Id, pb.RegisterNo
                        FROM @table t
                        INNER JOIN PO.ProductionUnitBreeder pb
                        ON pb.DomainId = t.DomainId AND pb.ProductionUnitId = t.ProductionUnitId AND pb.RegisterNo = t.RegisterNo AND pb.BreederId != t.Id"))
                {
                    // productionUnitId fills the ProductionUnitId column that the join matches on.
                    // A breeder without a register number sends NULL, which matches no row.
                    command.Parameters.Add(CreateTableEntryBreederSqlParameter(domainId, null, productionUnitId, breeders, "table"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid id = dataReader.GetGuidValue("Id");
                                string registerNo = dataReader.GetStringValue("RegisterNo");
                                businessResult.Value.Add(new EntryBreeder
                                {
                                    Id = id,
                                    RegisterNo = registerNo
                                });
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region ExistEarTagNos
        /// <summary>
        /// Renvoi la liste des identifiants des reproducteurs dont la boucle existe déja sur l'élevage
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="breeders">Liste des reproducteurs à vérifier</param>
        /// <returns>liste des EntryBreeder dont la boucle existe déjà dans l'élevage</returns>
        public static BusinessResult<List<EarTagNoUse>> ExistEarTagNos(int domainId, Guid productionUnitId, List<EntryBreeder> breeders)
        {
            // Each row is an ear tag already used by another breeder of the unit. The returned
            // objects hold the tag, IsEarTagNoUse set to true and that breeder's livestock
            // OutputDate.
            BusinessResult<List<EarTagNoUse>> businessResult = new BusinessResult<List<EarTagNoUse>>();
            businessResult.Value = new List<EarTagNoUse>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(@"
 
                        SELECT t.Id, pb.EarTagNo, l.OutputDate
                        FROM @table t
                            INNER JOIN PO.ProductionUnitBreeder pb 
                        ON pb.DomainId = t.DomainId AND pb.ProductionUnitId = t.ProductionUnitId AND pb.EarTagNo = t.EarTagNo AND pb.BreederId != t.Id
                        LEFT JOIN PO.Livestock l ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId"))
                {
                    command.Parameters.Add(CreateTableEntryBreederSqlParameter(domainId, null, productionUnitId, breeders, "table"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                string eartagNo = dataReader.GetStringValue("EarTagNo");
                                var earTagNoUse = new EarTagNoUse();
                                if (earTagNoUse != null)
                                {
                                    earTagNoUse.EarTagNo = eartagNo;
                                    earTagNoUse.IsEarTagNoUse = true;
                                    // OutputDate is null when the other breeder has no livestock
                                    // row or has not left, which lets callers tell a tag held by a
                                    // present animal from one held by a departed animal.
                                    earTagNoUse.EarTagNoOutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
                                    businessResult.Value.Add(earTagNoUse);
                                }                                
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region AddCoveringBeforeEntries
        /// <summary>
        /// Sauvegarde des saillies avant entrée et les saillies associées aux entrées spécifiées
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="breedingEntries">Liste des entrées</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult AddCoveringBeforeEntries(int domainId, Guid farmId,Guid productionUnitId, List<BreedingEntry> breedingEntries)
        {
            // The coverings and their link rows are written in this routine's own session.
            BusinessResult businessResult = new BusinessResult();
            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {  
                //Sauvegarde des saillies avant entrée
                businessResult.Merge(BreedingCoveringDal.AddBreedingCoverings(domainId, farmId, productionUnitId, breedingEntries.Where(entry => entry.Covering.CoveringDate.HasValue).Select(entry => entry.Covering).ToList(), true));

                // Coverings are inserted first, then the link rows pointing to them, and the
                // second step runs only if the first succeeded.
                if (businessResult.IsSuccess)
                {
                    //Sauvegarde des liaisons saillies avant entrée et mises en production
                    using (var command = dataAccessSession.CreateSqlCommand(@"
                    INSERT INTO po.BreedingCoveringBeforeEntry (DomainId, BreedingEventEntryId, BreedingEventCoveringId)
                        SELECT DomainId, BreedingEventEntryId, BreedingEventCoveringId
                        FROM @tableBreedingCoveringBeforeEntries"))
                    {
                        // Each entry in the list yields a link row, so the list must hold only
                        // entries with a dated covering, as both callers in this class supply.
                        command.Parameters.Add(CreateTableBreedingCoveringBeforeEntriesSqlParameter(domainId, breedingEntries, "tableBreedingCoveringBeforeEntries"));
                        command.ExecuteNonQuery();
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region UpdateBreedingEntries
        /// <summary>
        /// Met à jour les événements et leur pariétale de mise en production spécifiées
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="breedingEntries">Liste des mises en production</param>
        public static BusinessResult UpdateBreedingEntries(int domainId, Guid farmId, Guid productionUnitId, List<BreedingEntry> breedingEntries)
        {
            // A null list throws before any session is opened.
            if (breedingEntries == null)
            {
                throw new ArgumentNullException("breedingEntries");
            }

            BusinessResult businessResult = new BusinessResult();

            //Extraction des informations nécessaires pour mise à jour des breeders
            var breeders = breedingEntries.Select(entry => entry.Breeder).ToList();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                #region Suppression de Boucle nationale
                //Suppression de boucles nationale
                List<string> eartagNosToDelete = breedingEntries.Where(entry => entry.Breeder.IsEarTagNoToDelete).Select(entry => entry.Breeder.EarTagNo).ToList();
                // Ear tags flagged for removal are deleted first, without an IsSuccess check in
                // front.
                if (eartagNosToDelete.Count > 0)
                {
                    var businessResultDeleteEarTagNo = BreederDAL.DeleteEarTagNos(domainId, productionUnitId, eartagNosToDelete);
                    businessResult.Merge(businessResultDeleteEarTagNo);
                }
                #endregion
                #region Suppression des traitements

                //Récupération des identifiants des femelles pour la suppression des traitements
                Dictionary<Guid, DateTime> sowIdToDelete = breedingEntries.Where(entry => entry.IsTreatmentToDelete).ToDictionary(item => item.Breeder.Id, item => item.EntryDate.Value);
                // Flagged entries map breeder id to entry date. ToDictionary throws when two
                // flagged entries share a breeder, and EntryDate.Value throws when the date is
                // missing. The map is passed with CompareOperator.Greater.
                if (sowIdToDelete.Count > 0)
                {
                    //Suppression des traitements
                    var businessResultSowToDelete = BreederHealthTreatmentDal.DeleteBreederHealthTreatments(domainId, productionUnitId, sowIdToDelete, CompareOperator.Greater);
                    businessResult.Merge(businessResultSowToDelete);
                }

                #endregion
                #region Mise a jour des breeders
                // Breeders are updated from the list built before the session was opened.
                if (businessResult.IsSuccess)
                {
                    //Mise à jour des reproducteurs
                    var businessResultUpdateBreeders = UpdateEntryBreeders(domainId, farmId, breeders);
                    businessResult.Merge(businessResultUpdateBreeders);
                }
                #endregion

                #region Caractéristiques des Evénements 

                if (businessResult.IsSuccess)
                {
                    //lancement de la mise à jour des évenements
                    List<Core.Breeding.BreedingEvent> BreedingEvents = new List<Core.Breeding.BreedingEvent>();
                    foreach (BreedingEntry entry in breedingEntries)
                    {
                        // The event is rebuilt with the same fields as in AddBreedingEntries, so
                        // edits to date, parity and localization are carried by
                        // UpdateBreedingEvents.
                        Core.Breeding.BreedingEvent ev = new Core.Breeding.BreedingEvent()
                        {
                            Id = entry.Id,
                            ProductionUnitId = productionUnitId,
                            BreederId = entry.Breeder.Id,
                            EventDate = entry.EntryDate,
                            Kind = Core.Breeding.BreedingEventKind.Entry,
                            Parity = entry.Parity,
                            Nature = Core.Breeding.BreedingEventNature.Normal,
                            IsReal = true,
                            LocalizationId = entry.LocalizationId
                        };

                        BreedingEvents.Add(ev);
                    }

                    var businessResultEvent = Core.Breeding.BreedingEventDal.UpdateBreedingEvents(domainId,BreedingEvents);
                    businessResult.Merge(businessResultEvent);
                }

                #endregion

                #region Lien fiche reproductrice / élevage

                // The production-unit link gets the new register number, ear tag and localization.
                if (businessResult.IsSuccess)
                {
                    //Mise à jour du lien fiche reproductrice / élevage
                    var businessResultProductionUnitBreeder = UpdateProductionUnitBreeders(domainId, productionUnitId, breeders);
                    businessResult.Merge(businessResultProductionUnitBreeder);
                }

                #endregion

                #region Entrées

                // UpdateBreedingEntrys writes the entry columns and reconciles the coverings
                // before entry.
                if (businessResult.IsSuccess)
                {
                    //Mise à jour des entrées
                    var businessResultUpdateEntries = UpdateBreedingEntrys(domainId, farmId, productionUnitId, breedingEntries);
                    businessResult.Merge(businessResultUpdateEntries);
                }

                #endregion

                #region Remarques
                if (businessResult.IsSuccess)
                {
                    //Définition des valeurs de remarques à sauvegarder
                    var remarkValuesToSaves = new Dictionary<Guid, RemarkValuesToSave>();
                    var categoryLimits = new Dictionary<RemarksCategoryControlField, decimal>();
                    foreach (var entry in breedingEntries)
                    {
                        // Dictionary.Add throws on a repeated entry id, and one shared empty
                        // limits dictionary is used.
                        remarkValuesToSaves.Add(entry.Id, new RemarkValuesToSave
                        {
                            CategoryLimits = categoryLimits,
                            RemarkValues = entry.RemarkValues
                        });
                    }

                    //Sauvegarde des remarques de toutes les mises en production
                    var businessResultRemarkValues = RemarkDal.UpdateRemarkValues(domainId, farmId,
                        RemarkConceptKind.Event, remarkValuesToSaves);
                    businessResult.Merge(businessResultRemarkValues);
                }
                #endregion

                #region Attachement aux lots
                // Group links are replaced: every breeder is first detached from its groups in
                // this unit and then reattached to its current SowsGroupIds. This detach step runs
                // without an IsSuccess check.
                List<Guid> sowIds = breedingEntries.Select(entry => entry.Breeder.Id).ToList();
                var businessResultDeleteSowsGroups = SowsGroupDal.DeleteSowsOfSowsGroups(domainId, productionUnitId, sowIds);
                businessResult.Merge(businessResultDeleteSowsGroups);
                if (businessResult.IsSuccess)
                {
                    var breederIds = new Dictionary<Guid, List<Guid>>();
                    foreach (var breedingEntry in breedingEntries)
                    {
                        // SowsGroupIds must not be null. A breeder with an empty list stays
                        // detached from every group.
                        if (breedingEntry.SowsGroupIds.Count > 0)
                        {
                            breederIds.Add(breedingEntry.Breeder.Id, breedingEntry.SowsGroupIds);
                        }
                    }

                    if (breederIds.Count > 0)
                    {
                        var businessResultSowsGroups = SowsGroupDal.AddSowsOfSowsGroups(domainId, productionUnitId, breederIds);
                        businessResult.Merge(businessResultSowsGroups);
                    }
                }

                #endregion

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region ExistCoveringsBeforeEntries
        /// <summary>
        /// Renvoi la liste des identifiants des événements de saillies avant entrées
        /// déjà existants
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="coveringIds">Liste des identifiants des saillies à vérifier</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult<List<Guid>> ExistCoveringBeforeEntries(int domainId, List<Guid> coveringIds)
        {
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                // The query returns the given covering ids that already have a link row; ids
                // without a link are absent.
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @table t
                        INNER JOIN PO.BreedingCoveringBeforeEntry b
                        ON t.DomainId = b.DomainId AND t.Id = b.BreedingEventCoveringId"))
                {

                    // The result is a flat list with one id per link row found.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "table"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                businessResult.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region DeleteBreedingEntries
        /// <summary>
        /// Supprime les mises en production, leurs saillies avant entrée (et leurs branches associées) et les événements associées, génisses et fiches tampons associées
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="ids">Liste des identifiants des mises en production à supprimer (nulll-interdit)</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult DeleteBreedingEntries(int domainId, Guid productionUnitId, List<Guid> ids)
        {
            // breederAdult collects the breeders of the given entry events, and removal goes
            // through BreederDAL.DeleteBreeders on those breeders.
            BusinessResult businessResult = new BusinessResult();
            var breederAdult = new List<Guid>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                #region Récupération de l'identifiant du reproducteur attaché à l'événement de mise en production
                // The entry ids are joined to PO.BreedingEvent to find their breeders, and ids not
                // found are skipped.
                using (var command = dataAccessSession.CreateSqlCommand(
                        @"
                    SELECT BreederId
                    FROM PO.BreedingEvent b
                        INNER JOIN @tableIds t ON b.Id = t.Id AND b.DomainId = t.DomainId"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Guid breederId = dataReader.GetGuidValue("BreederId");
                            // A breeder with several of the given entries is added once per entry.
                            breederAdult.Add(breederId);
                        }
                    }
                }

                #endregion

                #region Suppression de l'identifiant de naissance des tatouages associés aux femelles à supprimer
                // The tattoo lookup joins through PO.Breeder, so it must run before the breeders
                // are deleted. Matching tattoos are then passed to SetTattooingAreRenewal with 0.
                if (businessResult.IsSuccess)
                {
                    //Récupération des tatouages des femelles sélectionnées
                    BusinessResult<List<Guid>> searchTattoo = SearchBreederTattooings(domainId, breederAdult);
                    businessResult.Merge(searchTattoo);

                    if (businessResult.IsSuccess)
                    {
                        // Mettre la donnée tatouage relatif à la naissance à NULL
                        businessResult.Merge(TattooingDal.SetTattooingAreRenewal(domainId, searchTattoo.Value, 0));
                    }
                }

                #endregion

                #region Suppression des truies adultes importées

                //Suppression
                if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(breederAdult))
                {
                    // This is skipped when no breeder was found, and false is passed as the third
                    // argument.
                    businessResult.Merge(BreederDAL.DeleteBreeders(domainId, breederAdult, false));
                }
                #endregion

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion
        #region DeleteCoveringBeforeEntries
        /// <summary>
        /// Suppression des saillies avant entrée et des saillies sur les entrées sans saillie avant
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="entryIds">Identifiant des entrées à mettre à jour</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult DeleteCoveringBeforeEntries(int domainId, List<Guid> entryIds)
        {
            // Mise à jour du résultat métier
            BusinessResult businessResult = new BusinessResult();
            // The covering event ids are read before the link rows are deleted, because the links
            // are the only way to find them from the entries.
            var breedingEventIds = new List<Guid>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                #region Suppression des saillies

                // The query returns the covering ids of every link row of the given entries.
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        SELECT BreedingEventCoveringId FROM PO.BreedingCoveringBeforeEntry b
                            INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND t.Id = BreedingEventEntryId "))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, entryIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                breedingEventIds.Add(dataReader.GetValue<Guid>("BreedingEventCoveringId"));
                            }
                        }
                    }
                }

                // Without any link, neither the link delete nor the covering delete runs.
                if (breedingEventIds.Count > 0)
                {
                    using (var command = dataAccessSession.CreateSqlCommand(@"
                        DELETE b
                        FROM PO.BreedingCoveringBeforeEntry b
                            INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND b.BreedingEventEntryId = t.Id "))
                    {
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, entryIds, "tableIds"));
                        command.ExecuteNonQuery();
                    }

                    // The coverings are deleted through BreedingCoveringDal only after their links
                    // are gone.
                    if (businessResult.IsSuccess)
                    {
                        //Suppression des saillies avant entrée dans le cas de la suppression des mises en production
                        var businessResultDelete = BreedingCoveringDal.DeleteBreedingCoverings(domainId, breedingEventIds, true);
                        businessResult.Merge(businessResultDelete);
                    }
                }

                #endregion

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region LoadTempHerdItems
        /// <summary>
        /// chargement des fiches génisses de la ferme courante
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="productionUnitId">identifiant de l'élevage</param>
        /// <param name="filter">filtre de chargement</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filter", Justification = "En prévision de l'ajout d'un filtre sur l'écran")]
        internal static BusinessResult<List<EntryTempHerdItem>> LoadTempHerdItems(int domainId, Guid productionUnitId, EntryTempHerdParams filter)
        {

            // Mise à jour du résultat métier
            BusinessResult<List<EntryTempHerdItem>> businessResult = new BusinessResult<List<EntryTempHerdItem>>();
            // The value starts as an empty list, so a unit without temp-herd records returns an
            // empty list.
            businessResult.Value = new List<EntryTempHerdItem>();


            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                if (businessResult.IsSuccess)
                {
                    //Récupération de la liste des reproducteurs
                    using (var command = dataAccessSession.CreateSqlCommand(@"
                        SELECT t.Id, t.ProductionUnitId, t.RepositoryEditorId, t.AdditionalNo, t.OriginNo, t.OriginSiteNumber, t.SpecificNo, t.RegisterNo, t.EarTagNo,
                            t.Sex, t.BreedCode, t.TeatsNumber, t.BirthDate, 
                            t.FatherBreederId, tgF.BreedCode as FatherBreedCode, t.MotherBreederId, tgM.BreedCode as MotherBreedCode, 
                            t.DeliveryDate, t.DeliveryNumber,
                            t.CoveringParity, t.CoveringDate, t.CoveringTypeCode, t.CoveringBoarAdditionalNo,
                            t.Weight, s.Number as SiteNumber
                        FROM PO.TempHerd t
                            INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.Id = t.ProductionUnitId
                            INNER JOIN PO.Site s on s.DomainId = pu.DomainId AND s.Id = pu.SiteId
	                        LEFT JOIN PO.TempHerdGenealogy tgF ON t.DomainId = tgF.DomainId AND t.ProductionUnitId = tgF.ProductionUnitId AND t.FatherBreederId = tgF.Id
	                        LEFT JOIN PO.TempHerdGenealogy tgM ON t.DomainId = tgM.DomainId AND t.ProductionUnitId = tgM.ProductionUnitId AND t.MotherBreederId = tgM.Id
                        WHERE t.DomainId = @domainId
                            AND t.ProductionUnitId = @productionUnitId
                        ORDER BY t.AdditionalNo"))
                    {
                        // Every temp-herd record of the unit is read, ordered by AdditionalNo,
                        // with its unit's site number and the breed codes of the recorded father
                        // and mother. Those codes are null when no genealogy row exists. filter is
                        // not read.
                        command.SetParam("domainId", domainId);
                        command.SetParam("productionUnitId", productionUnitId);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Création de l'entité à partir du dataReader
                                    EntryTempHerdItem tempHerd = CreateTempHerdItemEntity(dataReader);
                                    businessResult.Value.Add(tempHerd);
                                }
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region LoadTempHerdItems
        /// <summary>
        /// chargement d'une liste de fiches génisses de la ferme courante
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="tempHerdItemIds">Liste des identifiants des fiches génisses à charger</param>
        internal static BusinessResult<List<EntryTempHerdItem>> LoadTempHerdItems(int domainId, List<Guid> tempHerdItemIds)
        {

            // Mise à jour du résultat métier
            BusinessResult<List<EntryTempHerdItem>> businessResult = new BusinessResult<List<EntryTempHerdItem>>();
            businessResult.Value = new List<EntryTempHerdItem>();


            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                if (businessResult.IsSuccess)
                {
                    //Récupération de la liste des reproducteurs
                    using (var command = dataAccessSession.CreateSqlCommand(@"
                        SELECT t.Id, t.ProductionUnitId, t.RepositoryEditorId, t.AdditionalNo, t.OriginNo, t.OriginSiteNumber, t.SpecificNo, t.RegisterNo, t.EarTagNo,
                            t.Sex, t.BreedCode, t.TeatsNumber, t.BirthDate, 
                            t.FatherBreederId, tgF.BreedCode as FatherBreedCode, t.MotherBreederId, tgM.BreedCode as MotherBreedCode, 
                            t.DeliveryDate, t.DeliveryNumber,
                            t.CoveringParity, t.CoveringDate, t.CoveringTypeCode, t.CoveringBoarAdditionalNo,
                            t.Weight, s.Number as SiteNumber
                        FROM @tableIds ti
                            INNER JOIN PO.TempHerd t ON t.DomainId = ti.DomainId AND t.Id = ti.Id
                            INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.Id = t.ProductionUnitId
                            INNER JOIN PO.Site s on s.DomainId = pu.DomainId AND s.Id = pu.SiteId
	                        LEFT JOIN PO.TempHerdGenealogy tgF ON t.DomainId = tgF.DomainId AND t.ProductionUnitId = tgF.ProductionUnitId AND t.FatherBreederId = tgF.Id
	                        LEFT JOIN PO.TempHerdGenealogy tgM ON t.DomainId = tgM.DomainId AND t.ProductionUnitId = tgM.ProductionUnitId AND t.MotherBreederId = tgM.Id "))
                    {
                        // Records are loaded by id. Ids not found are absent, and the rows come
                        // back in no set order.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, tempHerdItemIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Création de l'entité à partir du dataReader
                                    EntryTempHerdItem tempHerd = CreateTempHerdItemEntity(dataReader);
                                    businessResult.Value.Add(tempHerd);
                                }
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region LoadTempHerdItems
        /// <summary>
        /// chargement des fiches génisses de la ferme courante
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="additionalNo">Identifiant de la fiche à trouver</param>
        internal static BusinessResult<List<EntryTempHerdItem>> LoadTempHerdItems(int domainId, Guid farmId, string additionalNo)
        {
            // Mise à jour du résultat métier
            BusinessResult<List<EntryTempHerdItem>> businessResult = new BusinessResult<List<EntryTempHerdItem>>();
            businessResult.Value = new List<EntryTempHerdItem>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                //Récupération de la liste des reproducteurs
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        SELECT t.Id, t.ProductionUnitId, t.RepositoryEditorId, t.AdditionalNo, t.OriginNo, t.OriginSiteNumber, t.SpecificNo, t.RegisterNo, t.EarTagNo,
                            t.Sex, t.BreedCode, t.TeatsNumber, t.BirthDate,
                            t.FatherBreederId, tgF.BreedCode as FatherBreedCode, t.MotherBreederId, tgM.BreedCode as MotherBreedCode, 
                            t.DeliveryDate, t.DeliveryNumber, 
                            t.CoveringParity, t.CoveringDate, t.CoveringTypeCode, t.CoveringBoarAdditionalNo,
                            t.Weight, s.Number as SiteNumber
                        FROM PO.TempHerd t
                            INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.Id = t.ProductionUnitId
                            INNER JOIN PO.Site s on s.DomainId = pu.DomainId AND s.Id = pu.SiteId
	                        LEFT JOIN PO.TempHerdGenealogy tgF ON t.DomainId = tgF.DomainId AND t.ProductionUnitId = tgF.ProductionUnitId AND t.FatherBreederId = tgF.Id
	                        LEFT JOIN PO.TempHerdGenealogy tgM ON t.DomainId = tgM.DomainId AND t.ProductionUnitId = tgM.ProductionUnitId AND t.MotherBreederId = tgM.Id
                        WHERE pu.DomainId = @domainId
                            AND pu.farmId = @farmId
                            AND t.AdditionalNo = @additionalNo"))
                {
                    // Every production unit of the farm is searched for this exact AdditionalNo,
                    // so several units can each return a record.
                    command.SetParam("domainId", domainId);
                    command.SetParam("farmId", farmId);
                    command.SetParam("additionalNo", additionalNo);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Création de l'entité à partir du dataReader
                                businessResult.Value.Add(CreateTempHerdItemEntity(dataReader));
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region LoadTempHerdParents
        /// <summary>
        /// Chargement des généalogies de fiches génisse
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="parentIds">liste génalogies à charger</param>
        internal static BusinessResult<List<EntryTempHerdParent>> LoadTempHerdParents(int domainId, List<Guid> parentIds)
        {
            // Mise à jour du résultat métier
            BusinessResult<List<EntryTempHerdParent>> businessResult = new BusinessResult<List<EntryTempHerdParent>>();
            businessResult.Value = new List<EntryTempHerdParent>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                //Récupération de la liste des reproducteurs
                using (var command = dataAccessSession.CreateSqlCommand(@"
                        SELECT g.Id, g.AdditionalNo, g.OriginSiteNumber, g.Sex, g.BreedCode, g.BirthDate
                        FROM @table t 
                            INNER JOIN PO.TempHerdGenealogy g ON g.DomainId = t.DomainId AND g.Id = t.Id"))
                {
                    // Genealogy rows are loaded by id, and ids not found are absent.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, parentIds, "table"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Création de l'entité à partir du dataReader
                                businessResult.Value.Add(CreateTempHerdParentEntity(dataReader));
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region CreateEntity

        /// <summary>
        /// Création d'une entité à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader sur la structure de données TempHerd</param>
        /// <returns>Entité TempHerdItem</returns>
        private static EntryTempHerdItem CreateTempHerdItemEntity(DataAccessReaderResult dataReader)
        {
            // SiteNumber is the site of the record's production unit, while OriginSiteNumber is
            // stored on the record itself.
            EntryTempHerdItem entity = new EntryTempHerdItem
            {
                Id = dataReader.GetGuidValue("Id"),
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                RepositoryEditorId = dataReader.GetNullableValue<short>("RepositoryEditorId"),
                SiteNumber = dataReader.GetStringValue("SiteNumber"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                OriginNo = dataReader.GetStringValue("OriginNo"),
                OriginSiteNumber = dataReader.GetStringValue("OriginSiteNumber"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                BreedCode = dataReader.GetStringValue("BreedCode"),
                TeatsNumber = dataReader.GetNullableValue<short>("TeatsNumber"),
                FatherBreederId = dataReader.GetNullableValue<Guid>("FatherBreederId"),
                FatherBreedCode = dataReader.GetStringValue("FatherBreedCode"),
                MotherBreederId = dataReader.GetNullableValue<Guid>("MotherBreederId"),
                MotherBreedCode = dataReader.GetStringValue("MotherBreedCode"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                DeliveryDate = dataReader.GetNullableValue<DateTime>("DeliveryDate"),
                DeliveryNumber = dataReader.GetStringValue("DeliveryNumber"),
                CoveringParity = dataReader.GetNullableValue<short>("CoveringParity"),
                CoveringDate = dataReader.GetNullableValue<DateTime>("CoveringDate"),
                CoveringTypeCode = dataReader.GetStringValue("CoveringTypeCode"),
                CoveringBoarAdditionalNo = dataReader.GetStringValue("CoveringBoarAdditionalNo"),
                Weight = dataReader.GetNullableValue<decimal>("Weight")
            };

            return entity;
        }

        /// <summary>
        /// Création d'une entité à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader sur la structure de données TempHerdGenealogy</param>
        /// <returns>Entité TempHerdParent</returns>
        private static EntryTempHerdParent CreateTempHerdParentEntity(DataAccessReaderResult dataReader)
        {
            // Sex is stored as a code and mapped back with GetValueOfEnum.
            EntryTempHerdParent entity = new EntryTempHerdParent
            {
                Id = dataReader.GetGuidValue("Id"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                OriginSiteNumber = dataReader.GetStringValue("OriginSiteNumber"),
                BreedCode = dataReader.GetStringValue("BreedCode"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate")
            };

            return entity;
        }

        #endregion

        /// <summary>
        /// Charge les identifiants de race et d'élévage à partir des identifiants de tatouage
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="tattooIds">identifiants des tatouages</param>
        /// <returns>dictionnaire associant la race à une liste d'identifiant de production à traiter par race</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "En prévision des tatouages")]
        internal static BusinessResult<Dictionary<Guid, List<Guid>>> LoadBreedWithRepositoryLinkFromTattoos(int domainId, List<Guid> tattooIds)
        {
            // Pour l'instant pas de chargement de race
            var businessResult = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            // The method returns an empty dictionary without querying; neither argument is read.
            businessResult.Value = new Dictionary<Guid, List<Guid>>();
            return businessResult;
        }


        /// <summary>
        /// Fonction publique appelée par le service. Effectue la gestion de la généalogie à la suppression des patriarches.
        /// </summary>
        /// <param name="domainId">Domaine Id.</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="entryBreeders">Liste des Entree.</param>
        /// <returns>Résultat métier.</returns>
        internal static BusinessResult ManageGenealogy(int domainId, Guid farmId, List<EntryBreeder> entryBreeders)
        {
            var result = new BusinessResult();
            var parentBreederList = new List<ParentBreeder>();
            // This set makes the parents of a father or mother shared by several breeders get
            // queued once.
            var processedParentIds = new HashSet<Guid>(); // Collection to keep track of processed parent IDs

            using (var session = new PODataAccessSession(result))
            {
                // Deleting old genealogy data (initial deletion is mandatory)
                result.Merge(
                    BreederDAL.DeleteGenealogiesChild(
                        domainId, entryBreeders.Select(breeder => breeder.Id).ToList()));

                // If successful, iterate through each EntryBreeder
                if (result.IsSuccess)
                {
                    // Old child genealogy rows were deleted above for all breeders, so
                    // ManageGenealogies rebuilds them from this list. Each breeder adds up to six
                    // rows: its father and mother by number, and the parents of its known father
                    // and mother, keyed by that parent's id. Example: two siblings with the same
                    // FatherId queue the father's parents once.
                    foreach (var breeder in entryBreeders)
                    {
                        // Manage direct parent-child relationship
                        if (!string.IsNullOrEmpty(breeder.FatherAdditionalNo))
                        {
                            parentBreederList.Add(
                            new ParentBreeder
                            {
                                BreederId = breeder.Id,
                                ParentAdditionalNo = breeder.FatherAdditionalNo,
                                ParentSex = Sex.Male,
                            });
                        }

                        if (!string.IsNullOrEmpty(breeder.MotherAdditionalNo))
                        {
                            parentBreederList.Add(
                            new ParentBreeder
                            {
                                BreederId = breeder.Id,
                                ParentAdditionalNo = breeder.MotherAdditionalNo,
                                ParentSex = Sex.Female,
                            });
                        }

                        // Manage parent's own parents (parents to the newly added breeder)
                        if (!GuidHelper.IsNullOrEmpty(breeder.FatherId))
                        {
                            // Grandparent rows use the father's id as the child, not the breeder's
                            // id.
                            if (!processedParentIds.Contains(breeder.FatherId.Value))
                            {
                                if (!string.IsNullOrEmpty(breeder.FatherMotherAdditionalNo))
                                {
                                    parentBreederList.Add(
                                    new ParentBreeder
                                    {
                                        BreederId = breeder.FatherId.Value,
                                        ParentAdditionalNo = breeder.FatherMotherAdditionalNo,
                                        ParentSex = Sex.Female,
                                    });
                                }

                                if (!string.IsNullOrEmpty(breeder.FatherFatherAdditionalNo))
                                {
                                    parentBreederList.Add(
                                    new ParentBreeder
                                    {
                                        BreederId = breeder.FatherId.Value,
                                        ParentAdditionalNo = breeder.FatherFatherAdditionalNo,
                                        ParentSex = Sex.Male,
                                    });
                                }

                                // The id is marked even when both of its parent numbers were
                                // empty, so a later breeder with the same father cannot add
                                // grandparents for it.
                                processedParentIds.Add(breeder.FatherId.Value);
                            }
                        }

                        // The mother is handled like the father and shares the same processed set.
                        if (!GuidHelper.IsNullOrEmpty(breeder.MotherId))
                        {
                            if (!processedParentIds.Contains(breeder.MotherId.Value))
                            {
                                if (!string.IsNullOrEmpty(breeder.MotherMotherAdditionalNo))
                                {
                                    parentBreederList.Add(
                                    new ParentBreeder
                                    {
                                        BreederId = breeder.MotherId.Value,
                                        ParentAdditionalNo = breeder.MotherMotherAdditionalNo,
                                        ParentSex = Sex.Female,
                                    });
                                }

                                if (!string.IsNullOrEmpty(breeder.MotherFatherAdditionalNo))
                                {
                                    parentBreederList.Add(
                                    new ParentBreeder
                                    {
                                        BreederId = breeder.MotherId.Value,
                                        ParentAdditionalNo = breeder.MotherFatherAdditionalNo,
                                        ParentSex = Sex.Male,
                                    });
                                }

                                processedParentIds.Add(breeder.MotherId.Value);
                            }
                        }
                    }

                    // Managing genealogy with the collected parent-child relationships
                    var genealogyResult = BreederDAL.ManageGenealogies(domainId, farmId, parentBreederList, true);

                    // Merge the result of the genealogy management into the original busniness result
                    result.Merge(genealogyResult);
                }

                if (result.IsSuccess)
                {
                    //Validation de la transaction
                    session.Complete();
                }
            }
            // Returning the result
            return result;
        }

        /// <summary>
        /// Contrôle des événements sur les mères 
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="breederIds">Liste des identifiants des truies à vérifier</param>
        /// <returns>Liste des informations sur les mères</returns>
        public static BusinessResult<List<EntryBreederEvent>> LoadEntryBreeders(int domainId, Guid productionUnitId, List<Guid> breederIds)
        {
            BusinessResult<List<EntryBreederEvent>> businessResult = new BusinessResult<List<EntryBreederEvent>>();
            businessResult.Value = new List<EntryBreederEvent>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(@"
                    SELECT t.Id
                        , cast(CASE WHEN (afterEvent.EventDate IS null OR afterEvent.EventDate < l.EntryDate) AND l.OutputDate IS NULL then 0 else 1 END as bit) as ExistAfterEvent
                        -- ExistAfterEvent : on teste afterEvent.EventDate < l.EntryDate dans le cas d'une saillie avant entrée car dans ce cas c'est la saillie le dernier évenement repro et comme elle se trouve avant l'entrée, ExistAfterEvent doit renvoyer faux
                        , cast(CASE WHEN BoarCovering.IsUse IS NULL THEN 0 ELSE 1 END as bit) as ExistBoarCovering
                        FROM @table t
                        INNER JOIN PO.Livestock l
                        ON t.DomainId = l.DomainId AND t.ProductionUnitId = l.ProductionUnitId AND t.Id = l.BreederId
                        LEFT OUTER JOIN PO.BreedingEvent afterEvent ON l.DomainId = afterEvent.DomainId 
                        AND l.BreederId = afterEvent.BreederId 
                        AND l.LastEventId = afterEvent.Id
                        OUTER APPLY (SELECT Distinct 1 as IsUse FROM PO.BreedingCoveringBoar bcb WHERE t.DomainId = bcb.DomainId AND t.Id = bcb.BreederId) as BoarCovering"))
                {
                    // This overload puts productionUnitId in each table row for the Livestock
                    // join. ExistAfterEvent compares the last event with the livestock EntryDate,
                    // and the afterEvent join here does not filter on production unit.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "table"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // There is one result per breeder that has a livestock row in the
                                // unit; others are dropped by the inner join.
                                EntryBreederEvent entryBreederEvent = new EntryBreederEvent();
                                entryBreederEvent.BreederId = dataReader.GetGuidValue("Id");
                                entryBreederEvent.ExistAfterEvent = dataReader.GetValue<bool>("ExistAfterEvent");
                                entryBreederEvent.ExistBoarCovering = dataReader.GetValue<bool>("ExistBoarCovering");
                                businessResult.Value.Add(entryBreederEvent);
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }

            }

            return businessResult;
        }

        /// <summary>
        /// Sauvegarde des reproducteurs importés ou maj des reproducteurs existants
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="breeders">liste des reproducteurs à importer</param>
        public static BusinessResult AddEntryBreeders(int domainId, Guid farmId, List<EntryBreeder> breeders)
        {
            // Mise à jour du résultat métier
            BusinessResult businessResult = new BusinessResult();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                //Ajout des reproducteurs dans la liste des reproducteurs
                using (var command = dataAccessSession.CreateSqlCommand(@"
                            INSERT INTO PO.Breeder(DomainId,Id,FarmId,BreedId,BirthThirdId,BirthDate,AdditionalNo,SpecificNo,Sex,OriginNo,Name,TeatsNumber) 
                            SELECT DomainId,Id,FarmId,BreedId,BirthThirdId,BirthDate,AdditionalNo,SpecificNo,Sex,OriginNo,Name,TeatsNumber
                            FROM @tableBreeders"))
                {
                    // A plain INSERT is used, so a breeder id that already exists in PO.Breeder
                    // fails. ToCull and IsValidCareer from the table are not among the inserted
                    // columns.
                    command.Parameters.Add(CreateTableBreederSqlParameter(domainId, farmId, breeders, "tableBreeders"));
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        #region DeleteTempHerdItems

        /// <summary>
        /// Suppression des génisses importées
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="country">Pays de l'utilisateur</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="preferenceFarm">Préférences de l'exploitation</param>
        /// <param name="preferenceProductionUnit">Préférences de l'élevage</param>
        /// <param name="entries">Liste des entrées en production</param>
        /// <returns>Réusltat métier</returns>
        internal static BusinessResult DeleteTempHerdItems(int domainId, CountryCode country, Guid farmId,
            Core.Breeding.Preferences.PreferenceInputFarm preferenceFarm,
            Core.Breeding.Preferences.PreferenceInputProductionUnit preferenceProductionUnit,
            List<BreedingEntry> entries)
        {
            // Mise à jour du résultat métier
            BusinessResult businessResult = new BusinessResult();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                // Suppression des entrées venant des génisses en quittant les contrôles de cohérence avec les données de la fiche génisse
                var entryIdsImportedFromTempHerd = entries.Where(entry => entry.EntryTempHerdItemId.HasValue).Select(entry => entry.EntryTempHerdItemId.Value);
                // Entries created from a temp-herd record delete that record directly by its id.
                if (!EnumerableHelper.IsEmpty(entryIdsImportedFromTempHerd))
                {
                    using (var command = dataAccessSession.CreateSqlCommand(@"
                            DELETE th
                            FROM @table t
                                INNER JOIN PO.TempHerd th ON th.DomainId = t.DomainId AND th.Id = t.Id"))
                    {
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, entryIdsImportedFromTempHerd.ToList(), "table"));
                        command.ExecuteNonQuery();
                    }
                }

                // Suppression des autres entrées importées
                if (businessResult.IsSuccess)
                {
                    // The other entries are matched to temp-herd records by content. The query is
                    // lazy and is enumerated again by each use below.
                    var commonEntries = entries.Where(entry => !entry.EntryTempHerdItemId.HasValue);
                    if (!EnumerableHelper.IsEmpty(commonEntries))
                    {
                        // With a French country code, only AdditionalNo is compared. The string
                        // table carries the farm id in its Id column and the number in Value, and
                        // records in every production unit of the farm are deleted.
                        if (country == CountryCode.France)
                        {
                            // Suppression des fiches génisses de l'exploitation portant la boucle nationale des entrées
                            var registerNo = commonEntries.Select(entry => entry.Breeder.AdditionalNo);
                            using (var command = dataAccessSession.CreateSqlCommand(@"
                                DELETE th
                                FROM @table t
                                    INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.FarmId = t.Id
                                    INNER JOIN PO.TempHerd th ON th.DomainId = t.DomainId AND th.ProductionUnitId = pu.Id AND th.AdditionalNo = t.Value"))
                            {
                                command.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, registerNo.ToList(), "table"));
                                command.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // On fonctionne sur le matching avec la fiche génisse
                            // pour chaque entrée on récupère la fiche génisse correspondante et on la supprime
                            using (var command = dataAccessSession.CreateSqlCommand(@"
                                DELETE the
                                FROM @table t
                                    INNER JOIN PO.ProductionUnit pu ON pu.DomainId = t.DomainId AND pu.FarmId = t.FarmId
                                    INNER JOIN PO.TempHerd the ON the.DomainId = pu.DomainId AND the.ProductionUnitId = pu.Id
                                    LEFT OUTER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.Id = t.BreedId
                                    LEFT OUTER JOIN PO.Third o ON o.DomainId = t.DomainId AND o.Id = t.OriginThirdId
                                    LEFT OUTER JOIN PO.Third bi ON bi.DomainId = t.DomainId AND bi.Id = t.BirthThirdId
                                WHERE
                                    the.AdditionalNo = t.AdditionalNo
                                    AND the.Sex = t.Sex
                                    AND (t.BirthDate IS NULL OR the.BirthDate IS NULL OR the.BirthDate = t.BirthDate)
                                    AND (t.BreedId IS NULL OR the.BreedCode IS NULL OR the.BreedCode = b.Code)
                                    AND ((t.OriginThirdId IS NULL AND t.BirthThirdId IS NULL) OR the.OriginSiteNumber IS NULL OR the.OriginSiteNumber = ISNULL(o.SiteNumber, bi.SiteNumber))"))
                            {
                                // Elsewhere, AdditionalNo and Sex must match, and birth date,
                                // breed code and origin site must each match or be NULL on either
                                // side. The origin site comes from the origin third, or from the
                                // birth third when that is null. Example: an entry with no birth
                                // date and breed B deletes a record of breed B, or with no breed,
                                // whatever its birth date.
                                command.Parameters.Add(CreateTableDeleteTempHerdSqlParameter(domainId, farmId, preferenceFarm, preferenceProductionUnit, commonEntries.ToList(), "table"));
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }

                // On supprime aussi toutes les lignes de généalogie devenues inutiles (orphelines)
                if (businessResult.IsSuccess)
                {
                    // Genealogy rows no longer used as father or mother by any temp-herd record of
                    // the domain are deleted, across all production units.
                    using (var command = dataAccessSession.CreateSqlCommand(@"
                            DELETE g
                            FROM PO.TempHerdGenealogy g 
                            WHERE g.DomainId = @domainId
                                AND NOT EXISTS(SELECT TOP 1 1 
                                                FROM PO.TempHerd t 
                                                WHERE t.DomainId = g.DomainId 
                                                    AND (t.FatherBreederId = g.Id
                                                        OR t.MotherBreederId = g.Id))"))
                    {
                        command.SetParam("domainId", domainId);
                        command.ExecuteNonQuery();
                    }
                }

                // Validation de la transaction
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// This builds the rows of the content-matching delete, one per entry. A criterion is sent
        /// only when its preference is on and the value exists; otherwise NULL makes the SQL treat
        /// it as matching.
        /// </summary>
        public static SqlParameter CreateTableDeleteTempHerdSqlParameter(int domainId, Guid farmId, Core.Breeding.Preferences.PreferenceInputFarm preferenceFarm, Core.Breeding.Preferences.PreferenceInputProductionUnit preferenceProductionUnit, List<BreedingEntry> entries, string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException(nameof(parameterName));
            }

            // Names with or without the "@" prefix give the same parameter, for example "table"
            // and "@table".
            string sqlParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                sqlParameterName = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(sqlParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableDeleteTempHerd]";
            // Preferences are required only when there are rows to build; a null or empty list
            // yields a NULL table value and the preferences are not checked.
            if (entries != null && entries.Count > 0)
            {
                if (preferenceFarm == null)
                {
                    throw new ArgumentNullException(nameof(preferenceFarm));
                }

                if (preferenceProductionUnit == null)
                {
                    throw new ArgumentNullException(nameof(preferenceProductionUnit));
                }

                List<Microsoft.SqlServer.Server.SqlDataRecord> sqlRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // Column order, types and sizes must match the server table type
                // [PO].[TypeTableDeleteTempHerd].
                Microsoft.SqlServer.Server.SqlMetaData[] metaDataColumns = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("Sex", SqlDbType.Char, 1),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.Date),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("OriginThirdId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthThirdId", SqlDbType.UniqueIdentifier)
                };
                foreach (BreedingEntry entry in entries)
                {
                    // Remplissage des données à sauvegarder
                    Microsoft.SqlServer.Server.SqlDataRecord sqlRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metaDataColumns);
                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, farmId);
                    // When IsInputAdditionalNo is off, the farm identifies animals by RegisterNo,
                    // and that number is compared with the temp-herd AdditionalNo column.
                    if (preferenceFarm.IsInputAdditionalNo)
                    {
                        sqlRecord.SetString(2, entry.Breeder.AdditionalNo);
                    }
                    else
                    {
                        sqlRecord.SetString(2, entry.Breeder.RegisterNo);
                    }
                    sqlRecord.SetString(3, EnumHelper.GetDataValue(entry.Breeder.Sex));
                    // A birth date is sent only when the unit records birth dates and the breeder
                    // has one.
                    if (preferenceProductionUnit.IsInputBirthDate && entry.Breeder.BirthDate.HasValue)
                    {
                        sqlRecord.SetDateTime(4, entry.Breeder.BirthDate.Value);
                    }
                    else
                    {
                        sqlRecord.SetDBNull(4);
                    }
                    if (preferenceProductionUnit.IsInputBreed && entry.Breeder.BreedId.HasValue)
                    {
                        sqlRecord.SetGuid(5, entry.Breeder.BreedId.Value);
                    }
                    else
                    {
                        sqlRecord.SetDBNull(5);
                    }
                    // Origin and birth thirds are each sent only when their preference is on, and
                    // the SQL uses them to find the origin site number.
                    if (preferenceProductionUnit.IsInputStockFarmOfOrigin && entry.OriginThirdId.HasValue)
                    {
                        sqlRecord.SetGuid(6, entry.OriginThirdId.Value);
                    }
                    else
                    {
                        sqlRecord.SetDBNull(6);
                    }
                    if (preferenceProductionUnit.IsInputStockFarmOfBirth && entry.Breeder.BirthThirdId.HasValue)
                    {
                        sqlRecord.SetGuid(7, entry.Breeder.BirthThirdId.Value);
                    }
                    else
                    {
                        sqlRecord.SetDBNull(7);
                    }

                    sqlRecords.Add(sqlRecord);
                }

                parameter.Value = sqlRecords;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        #endregion

        #region SearchTattooings
        /// <summary>
        /// Recherche dans l'historique des tatouages toutes les lignes matchant avec les boucles nationales spécifiées
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="additionalNos">Liste des identifiants à rechercher</param>
        /// <returns>Dictionnaire associant à chaque identifiant tatouage une liste d'identifiant d'évènement reproduction</returns>
        internal static BusinessResult<Dictionary<string, List<EntryTattooing>>> SearchTattooings(int domainId, List<string> additionalNos)
        {
            // Each value is a list because one number can match several tattoo rows.
            BusinessResult<Dictionary<string, List<EntryTattooing>>> businessResult = new BusinessResult<Dictionary<string, List<EntryTattooing>>>();
            businessResult.Value = new Dictionary<string, List<EntryTattooing>>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(@"
                            SELECT t.Id, t.Sex, t.TattooingNo, t.SpecificNo, t.RegisterNo, t.EarTagNo, t.IsDead, t.IsCastrated
                                , t.IsSold, t.BreedingEventId, t.GoodTeatsNumber, t.GoodLeftTeatsNumber, t.GoodRightTeatsNumber
                                , e.BreederId as MotherId, e.EventDate, e.ProductionUnitId
                                , f.ChildBreedId
                                , b.AdditionalNo as MotherAdditionalNo, b.FarmId
                                , br.Code as ChildBreedCode
                                , s.Number as OriginSiteNumber
                                , d.DeliveryDate, d.Number as DeliveryNumber, th.SiteNumber as DeliveryRecipientSiteNumber
                            FROM @table a
                                INNER JOIN PO.Tattooing t
                                    ON t.DomainId = a.DomainId
                                    AND t.TattooingNo = a.Value
                                INNER JOIN PO.BreedingEvent e
                                    ON e.DomainId = t.DomainId 
                                    AND e.Id = t.BreedingEventId
                                INNER JOIN PO.ProductionUnit p
                                    ON p.DomainId = e.DomainId 
                                    AND p.Id = e.ProductionUnitId
                                INNER JOIN PO.Site s
                                    ON s.DomainId = p.DomainId 
                                    AND s.Id = p.SiteId
                                INNER JOIN PO.BreedingFarrowing f
                                    ON e.DomainId = f.DomainId 
                                    AND e.Id = f.BreedingEventId
                                INNER JOIN PO.Breeder b
                                    ON e.DomainId = b.DomainId 
                                    AND e.BreederId = b.Id
                                LEFT OUTER JOIN PO.Breed br
                                    ON f.DomainId = br.DomainId 
                                    AND f.ChildBreedId = br.Id 
                                LEFT OUTER JOIN PO.Delivery d
                                    ON t.DomainId = d.DomainId 
                                    AND t.DeliveryId = d.Id
                                LEFT OUTER JOIN PO.Third th
                                    ON d.DomainId = th.DomainId
                                    AND d.RecipientThirdId = th.Id
                            WHERE t.DomainId = @domainId ", // pour le moment on a pas la notion d'élevage sur les tatouages
                    new object[] { EnumHelper.GetDataValue(Sex.Male), EnumHelper.GetDataValue(Sex.Female) }))
                {

                    // The numbers are loaded into the table parameter line by line with the
                    // domain. The inner joins drop tattoos without a farrowing event, a
                    // PO.BreedingFarrowing row, a production unit, a site or a mother breeder.
                    var parameter = new DataAccessTableParameterDomainString("table");
                    foreach (string additionalNo in additionalNos)
                    {
                        parameter.AddLine(domainId, additionalNo);
                    }

                    command.SetParam(parameter);
                    command.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Rows are grouped by TattooingNo as stored, so lookups must use
                                // the same string as the AdditionalNo sent.
                                string additionalNo = dataReader.GetStringValue("TattooingNo");
                                if (!businessResult.Value.ContainsKey(additionalNo))
                                {
                                    businessResult.Value.Add(additionalNo, new List<EntryTattooing>());
                                }

                                businessResult.Value[additionalNo].Add(CreateEntryTattooing(dataReader));
                            }
                        }
                    }
                }

                dataAccessSession.Complete();
            }

            return businessResult;
        }
        #endregion

        #region SearchBreederTattooings
        /// <summary>
        /// Recherche dans l'historique des tatouages toutes les lignes matchant avec les identifiants reproducteurs spécifiés
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="breederIds">Liste des identifiants à rechercher</param>
        /// <returns>Liste d'identifiant de tatouage</returns>
        internal static BusinessResult<List<Guid>> SearchBreederTattooings(int domainId, List<Guid> breederIds)
        {
            // The ids of tattoos whose number equals a given breeder's AdditionalNo are returned.
            // A breeder without a number matches nothing, since NULL never equals.
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(@"
                            SELECT tat.Id
                            FROM @table t
                                INNER JOIN PO.Breeder b
                                    ON t.DomainId = b.DomainId 
                                    AND t.Value = b.Id
                                INNER JOIN PO.Tattooing tat
                                    ON tat.DomainId = b.DomainId
                                    AND tat.TattooingNo = b.AdditionalNo "))
                {

                    var parameter = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid id in breederIds)
                    {
                        parameter.AddLine(domainId, id);
                    }

                    command.SetParam(parameter);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // On renvoi la liste des identifiants tatouages
                                businessResult.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                dataAccessSession.Complete();
            }
            return businessResult;
        }
        #endregion

        #region LoadTattooingFathers
        /// <summary>
        /// Charge les pères associés aux tatouages spécifiés
        /// Utilisé aussi pour charger les pères d'entrée à partir des tatouages
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="tattooings">Informations sur les tatouages à charger</param>
        /// <returns>Liste des informations sur les tatouages chargés</returns>
        internal static BusinessResult LoadTattooingFathers(int domainId, List<EntryTattooing> tattooings)
        {
            // The value stays an empty list. The useful output is the FatherId and
            // FatherAdditionalNo written onto the given tattoo objects.
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    // For each farrowing, the query finds coverings of the same breeder and parity
                    // that have no later covering of that parity, because the LEFT JOIN to c2 with
                    // c2.Id IS NULL keeps the latest. It returns every boar of those coverings,
                    // one row per boar.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, @"  SELECT t.Value, b.Id, b.AdditionalNo 
                        FROM @tablesIds t
	                        INNER JOIN PO.BreedingEvent f
		                        ON f.DomainId = t.DomainId
		                        AND f.Id = t.Value
                            INNER JOIN PO.BreedingEvent c
                                ON c.DomainId = f.DomainId 
                                AND c.BreederId = f.BreederId 
                            INNER JOIN PO.BreedingCoveringBoar cb
                                ON cb.DomainId = c.DomainId 
                                AND cb.BreedingEventId = c.Id
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = cb.DomainId 
                                AND b.Id = cb.BreederId
                            LEFT JOIN PO.BreedingEvent c2
                                ON c2.DomainId = c.DomainId 
                                AND c2.BreederId = c.BreederId 
                                AND c2.Kind = '{0}' 
                                AND c2.Parity = c.Parity 
                                AND c2.EventDate > c.EventDate
                        WHERE c.DomainId = @domainId
                            AND c.Kind = '{0}' 
	                        AND c.Parity = f.Parity 
	                        AND c2.Id IS NULL",
                        EnumHelper.GetDataValue(BreedingEventKind.Covering));

                    // Et envoi des identifiants des mises bas associées à chaque tatouage
                    var parameter = new DataAccessTableParameterDomainGuid("tablesIds");
                    // FarrowingId.Value throws for a tattoo without a farrowing id, and each
                    // farrowing is sent once.
                    foreach (Guid farrowingId in tattooings.Select(item => item.FarrowingId.Value).Distinct())
                    {
                        parameter.AddLine(domainId, farrowingId);
                    }

                    command.SetParam(parameter);
                    command.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            // fatherIds records the farrowings already given a boar. The first row
                            // sets the father on every linked tattoo, and any further row for the
                            // same farrowing clears it. Example: one boar keeps that boar, while
                            // two boars leave FatherId and FatherAdditionalNo null.
                            HashSet<Guid> fatherIds = new HashSet<Guid>();
                            while (dataReader.Read())
                            {
                                Guid farrowingId = dataReader.GetGuidValue("Value");
                                bool isFirstBoar = !fatherIds.Contains(farrowingId);
                                // Each row scans the whole tattoo list for the farrowing's
                                // tattoos.
                                var linkedTattooings = tattooings.Where(item => GuidHelper.IsEqual(item.FarrowingId, farrowingId)).ToList();

                                foreach (var tattoo in linkedTattooings)
                                {
                                    if (tattoo != null)
                                    {
                                        if (isFirstBoar)
                                        {
                                            tattoo.FatherId = dataReader.GetGuidValue("Id");
                                            tattoo.FatherAdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                            fatherIds.Add(farrowingId);
                                        }
                                        else
                                        {
                                            // je passe le père à null si existant mais pas unique
                                            tattoo.FatherId = null;
                                            tattoo.FatherAdditionalNo = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                dataAccessSession.Complete();
            }

            return businessResult;
        }
        #endregion

        #region CreateEntity
        /// <summary>
        /// Créé une entité à partir du dataReader spécifié
        /// </summary>
        /// <param name="dataReader">dataReader à lire pour créer l'entité</param>
        /// <returns>Entité de type Tattooing</returns>
        private static EntryTattooing CreateEntryTattooing(DataAccessReaderResult dataReader)
        {
            // BirthDate is the farrowing event date, and FarmId is the farm of the mother breeder.
            EntryTattooing tattooing = new EntryTattooing();
            tattooing.Id = dataReader.GetGuidValue("Id");
            tattooing.FarmId = dataReader.GetGuidValue("FarmId");
            tattooing.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            tattooing.Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
            tattooing.AdditionalNo = dataReader.GetStringValue("TattooingNo");
            tattooing.SpecificNo = dataReader.GetStringValue("SpecificNo");
            tattooing.EarTagNo = dataReader.GetStringValue("EarTagNo");
            tattooing.BirthDate = dataReader.GetValue<DateTime>("EventDate");
            tattooing.BreedId = dataReader.GetNullableValue<Guid>("ChildBreedId");
            tattooing.BreedCode = dataReader.GetStringValue("ChildBreedCode");
            tattooing.OriginSiteNumber = dataReader.GetStringValue("OriginSiteNumber");
            short? goodNumber = dataReader.GetNullableValue<short>("GoodTeatsNumber");
            short? goodLeft = dataReader.GetNullableValue<short>("GoodLeftTeatsNumber");
            short? goodRight = dataReader.GetNullableValue<short>("GoodRightTeatsNumber");
            // GoodTeatsNumber takes precedence. Otherwise left and right are added with a missing
            // side counted as 0, so left 6 and right null give 6. When all three are null,
            // TeatsNumber is left unset.
            if (goodNumber.HasValue)
            {
                tattooing.TeatsNumber = goodNumber;
            }
            else if (goodLeft.HasValue || goodRight.HasValue)
            {
                tattooing.TeatsNumber = goodLeft.GetValueOrDefault() + goodRight.GetValueOrDefault();
            }

            tattooing.IsDead = dataReader.GetValue<bool>("IsDead");
            tattooing.IsCastrated = dataReader.GetValue<bool>("IsCastrated");
            tattooing.IsSold = dataReader.GetValue<bool>("IsSold");
            tattooing.MotherId = dataReader.GetGuidValue("MotherId");
            tattooing.MotherAdditionalNo = dataReader.GetStringValue("MotherAdditionalNo");
            tattooing.FarrowingId = dataReader.GetGuidValue("BreedingEventId");
            tattooing.DeliveryDate = dataReader.GetNullableValue<DateTime>("DeliveryDate");
            tattooing.DeliveryNumber = dataReader.GetStringValue("DeliveryNumber");
            tattooing.DeliveryRecipientSiteNumber = dataReader.GetStringValue("DeliveryRecipientSiteNumber");

            return tattooing;
        }
        #endregion

        #region CheckParents
        /// <summary>
        /// Vérification de la mère (même numéro que la femelle, cohérence de la date de naissance du père et de la mère)
        /// </summary>
        /// <param name="entries">Liste d'entrées</param>
        /// <param name="preferenceInputFarm">Préférence de saisie pour l'exploitation</param>
        /// <returns>Identifiants des entrées en erreur</returns>
        internal static BusinessResult<List<Guid>> CheckParents(List<BreedingEntry> entries, Core.Breeding.Preferences.PreferenceInputFarm preferenceInputFarm)
        {
            // Value collects the ids of entries in error, and an entry appears once per error
            // found.
            var businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();

            var mothers = entries.Where(entry => !string.IsNullOrEmpty(entry.Breeder.MotherAdditionalNo)).Select(entry => entry.Breeder.MotherAdditionalNo);
            var fathers = entries.Where(entry => !string.IsNullOrEmpty(entry.Breeder.FatherAdditionalNo)).Select(entry => entry.Breeder.FatherAdditionalNo);

            // collision holds the numbers used both as a mother and as a father within the batch.
            // It is lazy and is recomputed on each Contains call.
            IEnumerable<string> collision = mothers.Intersect(fathers);

            // On check le couple
            foreach (BreedingEntry entry in entries)
            {
                // An entry whose father number is someone's mother is flagged on its
                // MotherAdditionalNo. Otherwise, one whose mother number is someone's father is
                // flagged on its FatherAdditionalNo. Example: A has mother M and B has father M,
                // so B is caught by this branch and A by the next.
                if (collision.Contains(entry.Breeder.FatherAdditionalNo))
                {
                    businessResult.AddError(() => entry.Breeder.MotherAdditionalNo, BusinessErrorKindsCore.AdditionalNoMotherFatherInvalid, "Core.Breeding.Inputs.Entries.Errors.AdditionalNoMotherFather", new[] { entry.Breeder.MotherAdditionalNo });
                    businessResult.Value.Add(entry.Id);
                }
                else
                {
                    if (collision.Contains(entry.Breeder.MotherAdditionalNo))
                    {
                        businessResult.AddError(() => entry.Breeder.FatherAdditionalNo, BusinessErrorKindsCore.AdditionalNoMotherFatherInvalid, "Core.Breeding.Inputs.Entries.Errors.AdditionalNoFatherMother", new[] { entry.Breeder.FatherAdditionalNo });
                        businessResult.Value.Add(entry.Id);
                    }

                    // Vérifier la corrélation de l'année du n° d'identification nationale avec l'article de datation (date de naissance) si le pays de l'élevage est la France
                    // Car le pays de l'utilisateur n'est pas défini dans cette couche
                    if (preferenceInputFarm.IdentificationKind == Breeding.IdentificationKind.Decimal
                        && preferenceInputFarm.IsInputAdditionalNo)
                    {
                        // The birth-year checks run only for entries not caught by the father
                        // test, and only with decimal identification and AdditionalNo input.
                        int year;
                        string orderNo;
                        string specificNo;

                        if (!string.IsNullOrEmpty(entry.Breeder.MotherAdditionalNo))
                        {
                            // Le n° d'identification ne peut être en simple et la date toujours renseignée
                            BreederRule.DecodeFrenchIdentificationAdditionalNo(entry.Breeder.MotherAdditionalNo, out orderNo, out year, out specificNo);
                            // The parent's year decoded from its number must not be later than the
                            // breeder's birth year. Example: a mother number decoding to 2021 for
                            // a breeder born in 2020 is an error. BirthDate must be set here,
                            // because .Value throws otherwise.
                            if (year > entry.Breeder.BirthDate.Value.Year)
                            {
                                businessResult.AddError(() => entry.Breeder.MotherAdditionalNo, BusinessErrorKindsCore.AdditionalNoMotherInvalid, "Core.Breeding.Inputs.Entries.Errors.AdditionalNoMotherInvalid", new[] { entry.Breeder.MotherAdditionalNo });
                                businessResult.Value.Add(entry.Id);
                            }
                        }

                        if (!string.IsNullOrEmpty(entry.Breeder.FatherAdditionalNo))
                        {
                            // Le n° d'identification ne peut être en simple et la date toujours renseignée
                            BreederRule.DecodeFrenchIdentificationAdditionalNo(entry.Breeder.FatherAdditionalNo, out orderNo, out year, out specificNo);
                            // The same year rule is applied to the father's number.
                            if (year > entry.Breeder.BirthDate.Value.Year)
                            {
                                businessResult.AddError(() => entry.Breeder.FatherAdditionalNo, BusinessErrorKindsCore.AdditionalNoFatherInvalid, "Core.Breeding.Inputs.Entries.Errors.AdditionalNoFatherInvalid", new[] { entry.Breeder.FatherAdditionalNo });
                                businessResult.Value.Add(entry.Id);
                            }
                        }
                    }
                }
            }

            return businessResult;
        }
        #endregion


        #region CheckMother
        /// <summary>
        /// Vérification de la limite du nombre de descendant d'une femelle 
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="entries">Liste d'entrées</param>
        /// <param name ="preferenceLimit">Préférence client de limite</param>
        /// <returns>Identifiants des entrées en erreur</returns>
        internal static BusinessResult<List<Guid>> CheckMothers(int domainId, Guid farmId, List<BreedingEntry> entries, Core.Breeding.Preferences.PreferenceLimit preferenceLimit)
        {
            var businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();
            var productionUnitList = new List<Core.Company.ProductionUnit>();
            var thirdList = new List<Third>();

            // uniqueMotherAdditionalNo is a lazy distinct query. It is enumerated by IsEmpty and
            // passed unevaluated to LoadMothers.
            var uniqueMotherAdditionalNo = entries
                .Where(entry => !string.IsNullOrEmpty(entry.Breeder.MotherAdditionalNo))
                .Select(entry => entry.Breeder.MotherAdditionalNo).Distinct();

            // Si on a des meres renseignées
            if (!EnumerableHelper.IsEmpty(uniqueMotherAdditionalNo))
            {
                // Birth thirds are loaded only for entries that name a mother and have a birth
                // third.
                var uniqueMothersBirthThirdIds = entries
                    .Where(entry => !string.IsNullOrEmpty(entry.Breeder.MotherAdditionalNo)
                        && !GuidHelper.IsNullOrEmpty(entry.Breeder.BirthThirdId))
                    .Select(entry => entry.Breeder.BirthThirdId.Value).Distinct().ToList();

                var businessResultOfThirdList = ThirdDAL.LoadThirds(domainId, uniqueMothersBirthThirdIds, ThirdPart.DataObject);

                businessResult.Merge(businessResultOfThirdList);


                if (businessResult.IsSuccess)
                {
                    thirdList = businessResultOfThirdList.Value;
                }

                if (businessResult.IsSuccess)
                {
                    // The units are keyed by farm id; the farm's list is passed on, or an empty
                    // list when the farm has none.
                    var businessResultOfProductionUnit = ProductionUnitDal.LoadProductionUnits(domainId, new List<Guid> { farmId }, Core.Company.ProductionUnitPart.DataObject);
                    businessResult.Merge(businessResultOfProductionUnit);
                    if (businessResult.IsSuccess)
                    {
                        if (!EnumerableHelper.IsNullOrEmpty(businessResultOfProductionUnit.Value) && businessResultOfProductionUnit.Value.ContainsKey(farmId))
                        {
                            productionUnitList = businessResultOfProductionUnit.Value[farmId];
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    var businessResultMothers = BreederDAL.LoadMothers(domainId, farmId, uniqueMotherAdditionalNo);

                    // Gestion des erreurs
                    businessResult.Merge(businessResultMothers);

                    // Si au moins une mère est renseignée
                    if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(businessResultMothers.Value))
                    {
                        // Pour chaque entree
                        foreach (BreedingEntry entry in entries)
                        {
                            //On fait la verif que si le numéro de mère est renseigné et que la dictionary contient effectievemtn des mères dont le numéro de mère renseigné
                            if (!string.IsNullOrEmpty(entry.Breeder.MotherAdditionalNo) && businessResultMothers.Value.ContainsKey(entry.Breeder.MotherAdditionalNo))
                            {
                                // currentBirthThird is null when the entry has no birth third or
                                // it was not loaded.
                                Third currentBirthThird = thirdList.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, entry.Breeder.BirthThirdId));

                                // Violations are attached to the entry's MotherAdditionalNo. Value
                                // is not filled here, only errors are added.
                                businessResult.Merge(
                                    POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Breeder.MotherAdditionalNo,
                                    BreederRule.CheckMother(businessResultMothers.Value[entry.Breeder.MotherAdditionalNo],
                                    entry.Breeder.BirthDate, currentBirthThird, productionUnitList, preferenceLimit)));
                            }
                        }
                    }
                }

            }

            return businessResult;
        }

        #endregion

        #region CheckFather
        /// <summary>
        /// Vérification de la limite du nombre de descendant d'un mâle 
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="entries">liste des entrées</param>
        /// <param name ="preferenceLimit">Préférence client pour les limites</param>
        /// <returns>Identifiants des entrées en erreur</returns>
        internal static BusinessResult<List<Guid>> CheckFathers(int domainId, Guid farmId, List<BreedingEntry> entries, Core.Breeding.Preferences.PreferenceLimit preferenceLimit)
        {
            var businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();

            var uniqueFatherAdditionalNo = entries
                .Where(entry => !string.IsNullOrEmpty(entry.Breeder.FatherAdditionalNo))
                .Select(entry => entry.Breeder.FatherAdditionalNo).Distinct();

            // Si on a des pères renseignés
            if (!EnumerableHelper.IsEmpty(uniqueFatherAdditionalNo))
            {
                // Fathers are looked up by distinct number; unlike mothers, no third or production
                // unit is involved.
                var businessResultOfFathers = BreederDAL.LoadFathers(domainId, farmId, uniqueFatherAdditionalNo);

                // Gestion des erreurs
                businessResult.Merge(businessResultOfFathers);

                // Si au moins un père est renseigné
                if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(businessResultOfFathers.Value))
                {
                    foreach (BreedingEntry entry in entries)
                    {
                        if (!string.IsNullOrEmpty(entry.Breeder.FatherAdditionalNo) && businessResultOfFathers.Value.ContainsKey(entry.Breeder.FatherAdditionalNo))
                        {
                            // Errors go on FatherAdditionalNo, and Value stays empty.
                            businessResult.Merge(
                                POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Breeder.FatherAdditionalNo,
                                BreederRule.CheckFather(businessResultOfFathers.Value[entry.Breeder.FatherAdditionalNo], entry.Breeder.BirthDate, preferenceLimit)));
                        }
                    }
                }
            }

            return businessResult;

        }
        #endregion

        #region CheckSex
        /// <summary>
        /// Contrôle sur le sexe
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="farmId">Identifiant de la ferme pour la prise en compte des objets tampons</param>
        /// <param name="breeders">Liste des reproducteurs à importer</param>
        internal static BusinessResult<List<EntryBreeder>> CheckSex(int domainId, Guid farmId, List<EntryBreeder> breeders)
        {
            BusinessResult<List<EntryBreeder>> businessResult = new BusinessResult<List<EntryBreeder>>();
            businessResult.Value = new List<EntryBreeder>();

            using (var dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (var command = dataAccessSession.CreateSqlCommand(@"
                            SELECT t.AdditionalNo, t.Sex
                            FROM @table t
                                INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.FarmId = t.FarmId AND b.AdditionalNo = t.AdditionalNo AND b.Sex != t.Sex"))
                {
                    // farmId fills FarmId and ProductionUnitId is left NULL. The result holds each
                    // given AdditionalNo that exists on the farm with another sex, together with
                    // the sex sent in (t.Sex), not the stored one.
                    command.Parameters.Add(CreateTableEntryBreederSqlParameter(domainId, farmId, null, breeders, "table"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                string additionalNo = dataReader.GetStringValue("AdditionalNo");
                                Sex sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
                                businessResult.Value.Add(
                                    new EntryBreeder
                                    {
                                        AdditionalNo = additionalNo,
                                        Sex = sex
                                    }
                                );
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    //Validation de la transaction
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }
        #endregion

        #region CreateTableEntryBreederSqlParameter
        /// <summary>
        /// Crée un paramètre de tablevalued
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="breeders">Liste des informations sur les reproducteurs</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL correspondant</returns>
        public static SqlParameter CreateTableEntryBreederSqlParameter(int domainId, Guid? farmId, Guid? productionUnitId, List<EntryBreeder> breeders, string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException(nameof(parameterName));
            }

            string sqlParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                sqlParameterName = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(sqlParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingEntryBreeder]";
            // Unset record fields stay DBNull, so null values and empty strings reach SQL as NULL.
            if (breeders != null && breeders.Count > 0)
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> sqlRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] metaDataColumns = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("Sex", SqlDbType.Char, 1),
                    new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("OriginNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthThirdId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.DateTime),
                    new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 100),
                    new Microsoft.SqlServer.Server.SqlMetaData("LocalizationId", SqlDbType.UniqueIdentifier)
                };
                foreach (EntryBreeder breeder in breeders)
                {
                    // Remplissage des données à sauvegarder
                    Microsoft.SqlServer.Server.SqlDataRecord sqlRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metaDataColumns);
                    sqlRecord.SetInt32(0, domainId);
                    // Callers pass either a farm id (CheckSex) or a production unit id (the
                    // production-unit queries), and the other column stays NULL.
                    if (farmId.HasValue)
                    {
                        sqlRecord.SetGuid(1, farmId.Value);
                    }
                    if (productionUnitId.HasValue)
                    {
                        sqlRecord.SetGuid(2, productionUnitId.Value);
                    }
                    sqlRecord.SetGuid(3, breeder.Id);
                    if (!string.IsNullOrEmpty(breeder.AdditionalNo))
                    {
                        sqlRecord.SetString(4, breeder.AdditionalNo);
                    }
                    // Sex is written on every row, and its data value must fit Char(1).
                    sqlRecord.SetString(5, EnumHelper.GetDataValue(breeder.Sex));
                    if (!string.IsNullOrEmpty(breeder.RegisterNo))
                    {
                        sqlRecord.SetString(6, breeder.RegisterNo);
                    }
                    if (!string.IsNullOrEmpty(breeder.EarTagNo))
                    {
                        sqlRecord.SetString(7, breeder.EarTagNo);
                    }
                    if (!string.IsNullOrEmpty(breeder.OriginNo))
                    {
                        sqlRecord.SetString(8, breeder.OriginNo);
                    }
                    if (breeder.BreedId.HasValue)
                    {
                        sqlRecord.SetGuid(9, breeder.BreedId.Value);
                    }
                    if (breeder.BirthThirdId.HasValue)
                    {
                        sqlRecord.SetGuid(10, breeder.BirthThirdId.Value);
                    }
                    if (breeder.BirthDate.HasValue)
                    {
                        sqlRecord.SetDateTime(11, breeder.BirthDate.Value);
                    }
                    if (!string.IsNullOrEmpty(breeder.Name))
                    {
                        sqlRecord.SetString(12, breeder.Name);
                    }
                    if (breeder.LocalizationId.HasValue)
                    {
                        sqlRecord.SetGuid(13, breeder.LocalizationId.Value);
                    }

                    sqlRecords.Add(sqlRecord);
                }

                parameter.Value = sqlRecords;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Crée un paramètre de tablevalued pour le stockage des informations sur les reproducteurs entrée en prod
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="breeders">Liste des informations sur les reproducteurs</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL correspondant</returns>
        private static SqlParameter CreateTableBreederSqlParameter(int domainId, Guid? farmId, List<EntryBreeder> breeders, string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException(nameof(parameterName));
            }

            string sqlParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                sqlParameterName = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(sqlParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreeder]";
            if (breeders != null && breeders.Count > 0)
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> sqlRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] metaDataColumns = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthThirdId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.DateTime),
                    new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("Sex", SqlDbType.Char, 1),
                    new Microsoft.SqlServer.Server.SqlMetaData("OriginNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 100),
                    new Microsoft.SqlServer.Server.SqlMetaData("ToCull", SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("IsValidCareer", SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("SpecificNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("TeatsNumber", SqlDbType.SmallInt)
                };
                foreach (EntryBreeder breeder in breeders)
                {
                    // Remplissage des données à sauvegarder
                    Microsoft.SqlServer.Server.SqlDataRecord sqlRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metaDataColumns);
                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, breeder.Id);
                    // farmId.Value throws for a null farm id; the callers in this class pass a
                    // non-nullable farm id.
                    sqlRecord.SetGuid(2, farmId.Value);
                    if (breeder.BreedId.HasValue)
                    {
                        sqlRecord.SetGuid(3, breeder.BreedId.Value);
                    }
                    if (breeder.BirthThirdId.HasValue)
                    {
                        sqlRecord.SetGuid(4, breeder.BirthThirdId.Value);
                    }
                    if (breeder.BirthDate.HasValue)
                    {
                        sqlRecord.SetDateTime(5, breeder.BirthDate.Value);
                    }
                    if (!string.IsNullOrEmpty(breeder.AdditionalNo))
                    {
                        sqlRecord.SetString(6, breeder.AdditionalNo);
                    }
                    sqlRecord.SetString(7, EnumHelper.GetDataValue(breeder.Sex));
                    if (!string.IsNullOrEmpty(breeder.OriginNo))
                    {
                        sqlRecord.SetString(8, breeder.OriginNo);
                    }
                    if (!string.IsNullOrEmpty(breeder.Name))
                    {
                        sqlRecord.SetString(9, breeder.Name);
                    }
                    // Every row is sent with ToCull false and IsValidCareer true; neither the
                    // INSERT nor the UPDATE here reads those two columns.
                    sqlRecord.SetBoolean(10, false);
                    sqlRecord.SetBoolean(11, true);
                    if (!string.IsNullOrEmpty(breeder.SpecificNo))
                    {
                        sqlRecord.SetString(12, breeder.SpecificNo);
                    }
                    if (breeder.TeatsNumber.HasValue)
                    {
                        // TeatsNumber is written as SmallInt.
                        sqlRecord.SetInt16(13, (short)breeder.TeatsNumber.Value);
                    }
                    sqlRecords.Add(sqlRecord);
                }

                parameter.Value = sqlRecords;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Crée un paramètre de tablevalued pour le stockage des informations sur les entrées en prod
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="breedingEntries">Liste des informations sur les entrées en prod</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL correspondant</returns>
        internal static SqlParameter CreateTableBreedingEntriesSqlParameter(int domainId, List<BreedingEntry> breedingEntries, string parameterName)
        {
            // parameterName must not be null, since StartsWith is called on it without a check.
            string sqlParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                sqlParameterName = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(sqlParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingEntry]";
            // A null or empty list sends a NULL table, so the INSERT or UPDATE then changes
            // nothing.
            if (breedingEntries != null && breedingEntries.Count > 0)
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> sqlRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] metaDataColumns = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("OriginThirdId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Weight", SqlDbType.Decimal, 19, 4),
                    new Microsoft.SqlServer.Server.SqlMetaData("VoucherNumber", SqlDbType.NVarChar, 50),
                    new Microsoft.SqlServer.Server.SqlMetaData("InvoiceNumber", SqlDbType.NVarChar, 50),
                    new Microsoft.SqlServer.Server.SqlMetaData("DeliveryDate", SqlDbType.DateTime),
                    new Microsoft.SqlServer.Server.SqlMetaData("PurchasePrice", SqlDbType.Decimal, 19, 4),
                    new Microsoft.SqlServer.Server.SqlMetaData("Source", SqlDbType.Char, 1)
                };
                foreach (BreedingEntry breedingEntry in breedingEntries)
                {
                    // Remplissage des données à sauvegarder
                    Microsoft.SqlServer.Server.SqlDataRecord sqlRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metaDataColumns);
                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, breedingEntry.Id);
                    if (breedingEntry.OriginThirdId.HasValue)
                    {
                        sqlRecord.SetGuid(2, breedingEntry.OriginThirdId.Value);
                    }
                    if (breedingEntry.Weight.HasValue)
                    {
                        sqlRecord.SetDecimal(3, breedingEntry.Weight.Value);
                    }
                    if (!string.IsNullOrEmpty(breedingEntry.VoucherNumber))
                    {
                        sqlRecord.SetString(4, breedingEntry.VoucherNumber);
                    }
                    if (!string.IsNullOrEmpty(breedingEntry.InvoiceNumber))
                    {
                        sqlRecord.SetString(5, breedingEntry.InvoiceNumber);
                    }
                    if (breedingEntry.DeliveryDate.HasValue)
                    {
                        sqlRecord.SetDateTime(6, breedingEntry.DeliveryDate.Value);
                    }
                    if (breedingEntry.PurchasePrice.HasValue)
                    {
                        sqlRecord.SetDecimal(7, breedingEntry.PurchasePrice.Value);
                    }
                    // Source is written on every row as its one-character data value.
                    sqlRecord.SetString(8, EnumHelper.GetDataValue(breedingEntry.Source));

                    sqlRecords.Add(sqlRecord);
                }

                parameter.Value = sqlRecords;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Crée un paramètre de tablevalued pour relier les saillies avant entrée
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="breedingEntries">Liste des entrées ayant une saillie avant entrée</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL correspondant</returns>
        internal static SqlParameter CreateTableBreedingCoveringBeforeEntriesSqlParameter(int domainId, List<BreedingEntry> breedingEntries, string parameterName)
        {
            string sqlParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                sqlParameterName = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(sqlParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingCoveringBeforeEntry]";
            if (breedingEntries != null && breedingEntries.Count > 0)
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> sqlRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] metaDataColumns = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventEntryId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventCoveringId", SqlDbType.UniqueIdentifier)
                };
                foreach (BreedingEntry breedingEntry in breedingEntries)
                {
                    // Remplissage des données à sauvegarder
                    Microsoft.SqlServer.Server.SqlDataRecord sqlRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metaDataColumns);
                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, breedingEntry.Id);
                    // entry.Covering must be set for every entry, because its Id becomes
                    // BreedingEventCoveringId.
                    sqlRecord.SetGuid(2, breedingEntry.Covering.Id);
                    sqlRecords.Add(sqlRecord);
                }

                parameter.Value = sqlRecords;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        #endregion

        #region CreateEntitParent
        /// <summary>
        /// Création d'une entité à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader sur la structure de données Breeder</param>
        /// <returns>Entité parent</returns>
        private static BreedingEntryMother CreateEntityParent(DataAccessReaderResult dataReader)
        {
            // This reads a mother row with EntryDate, EntryParity, ProductionUnitId and
            // LeavingReason columns; FarrowingDates keeps the empty list from the constructor.
            BreedingEntryMother entity = new BreedingEntryMother
            {
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                EntryDate = dataReader.GetNullableValue<DateTime>("EntryDate"),
                EntryParity = dataReader.GetNullableValue<short>("EntryParity"),
                EntryProductionUnitId = dataReader.GetNullableValue<Guid>("ProductionUnitId"),
                OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate")
            };
            int? leavingReason = dataReader.GetNullableValue<int>("LeavingReason");
            // A null LeavingReason becomes the LeavingMode value 0; otherwise the integer is
            // mapped through EnumHelper.
            entity.LeavingReason = leavingReason == null ? 0 : EnumHelper.GetValueOfEnum<Breeding.LeavingMode>(leavingReason.Value);

            return entity;
        }
        #endregion

        #region CreateEntitParent
        /// <summary>
        /// Représente la mère d'une entrée en production
        /// </summary>
        private class BreedingEntryMother
        {
            /// <summary>
            /// Gets or sets le n° de boucle nationale de la mère
            /// </summary>
            public string AdditionalNo
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets le sexe de la mère
            /// Si c'est un male, la mère n'est plus en élevage
            /// </summary>
            public Sex Sex
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets la date de naissance de la mère
            /// </summary>
            public DateTime? BirthDate
            {
                get;
                set;
            }

            /// <summary>
            /// Liste des dates de mise bas de la mère
            /// </summary>
            public List<DateTime> FarrowingDates
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets la date de l'entrée en production de la mère
            /// </summary>
            public DateTime? EntryDate
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets la parité de l'entrée en production de la mère
            /// </summary>
            public int? EntryParity
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets l'identifiant de l'élevage de l'entrée en production de la mère
            /// </summary>
            public Guid? EntryProductionUnitId
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets la date de sortie du cheptel de la mère
            /// </summary>
            public DateTime? OutputDate
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets la raison de la sortie du cheptel
            /// </summary>
            public Core.Breeding.LeavingMode LeavingReason
            {
                get;
                set;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="BreedingEntryMother"/> class.
            /// </summary>
            public BreedingEntryMother()
            {
                // The list starts empty, so readers can enumerate FarrowingDates without a null
                // check.
                FarrowingDates = new List<DateTime>();
            }
        }
        #endregion
    }
}
