/*
 * Builds the rows of a piglet mortality analysis: one or more rows per farrowing or adoptive
 * weaning, and each row splits the litter's dead piglets by recorded cause. The public entry point
 * picks one of three SQL loaders from the filter: farrowing period, weaning period or batch list.
 * It then loads the recorded mortality values and the farm's cause names, and clones each loaded
 * row once per cause, plus a remainder row when needed. The loaders share keyset paging: rows are
 * ordered by breeding event id, the next page starts after the last id, and the key is cleared on
 * the last page.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Modèle de logique d'accès aux données.
    /// </summary>
    public static class PigletMortalityAnalysisDal
    {
        /// <summary>
        /// Chargement de la liste des animaux pour l'analyse de mortalité des porcelets.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="filter">Filtre</param>
        /// <param name="firstBreedingEventId">Identifiant de la première mise bas à partir de laquelle les mises bas sont chargées</param>
        /// <param name="nbMax">Nombre maximum de mises bas à charger</param>
        /// <returns>Un résultat pagniné contenant la clé pour la recherche suivante, et les mises bas</returns>
        public static PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> LoadPigletMortalityAnalysisAnimals(int domainId, Guid farmId, FilterPigletMortalityAnalysis filter, Guid? firstBreedingEventId, int? nbMax)
        {
            // Vérification du filtre.
            if (filter == null)
                throw new ArgumentNullException("filter");

            // The accumulated result starts with an empty list, so callers get a list even when no
            // loader runs or nothing is found.
            PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> result = new PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>>() { Value = new List<PigletMortalityAnalysisAnimal>() };
            // Stays a fresh result with no loaded list when no branch below matches, such as when
            // no period is selected and the batch list is empty.
            PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> tmpResult = new PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>>();
            // Stays null when the loader returned no rows; the expansion loop runs only when rows
            // exist, so it never reads this null.
            BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> resultPigletMortalityValues = null;
            BusinessResult<List<PigletMortality>> resultPigletMortalities = null;

            // Chargement des animaux
            if (filter.IsPeriodSelected && filter.PeriodEvent == PigletMortalityPeriodEvent.Farrowing)
            {
                // Branches are tested in order, so a selected period takes priority over a batch
                // selection.
                tmpResult = LoadPigletMortalityAnalysisAnimalsFarrowing(domainId, filter, firstBreedingEventId, nbMax);
            }
            else if (filter.IsPeriodSelected && filter.PeriodEvent == PigletMortalityPeriodEvent.Weaning)
            {
                tmpResult = LoadPigletMortalityAnalysisAnimalsWeaning(domainId, filter, firstBreedingEventId, nbMax);
            }
            else if (filter.IsBatchSelected && !filter.BatchIds.IsNullOrEmpty())
            {
                // Batch mode needs at least one batch id, because the batch query inner-joins on
                // the batch table parameter and returns nothing without one.
                tmpResult = LoadPigletMortalityAnalysisAnimalsBatches(domainId, filter, firstBreedingEventId, nbMax);
            }

            // Merging the loader's outcome first means a failed load stops the later loads, since
            // each step below is gated on IsSuccess.
            result.Merge(tmpResult);
            // Chargement des estimations de mortalité
            if (result.IsSuccess)
            {
                if (!tmpResult.Value.IsNullOrEmpty())
                {
                    // The values come back keyed by breeding event id, the same key each loaded
                    // row carries, which lets the loop below look them up per farrowing.
                    resultPigletMortalityValues = PigletMortalityDal.LoadPigletMortalityValues(domainId, tmpResult.Value.Select(item => item.BreedingEventId).ToList(), false);
                }
                // Runs even when the list was empty, in which case null is merged.
                result.Merge(resultPigletMortalityValues);
            }

            // Chargement des causes de mortalité.
            if (result.IsSuccess)
            {
                // Cause names are loaded for the farm's farrowing part only; they are used just to
                // turn cause ids into display names.
                resultPigletMortalities = PigletMortalityDal.LoadPigletMortalities(domainId, farmId, PigletMortalityPart.Farrowing);
                // A failure here also clears the split step, so the result then holds only the
                // empty list.
                result.Merge(resultPigletMortalities);
            }

            // On découpe par causes de mortalité
            if (result.IsSuccess && !tmpResult.Value.IsNullOrEmpty())
            {
                // Reused for each generated row; every assignment replaces it with a new deep
                // copy, so rows never share an instance.
                PigletMortalityAnalysisAnimal animalTmp = null;
                // RAPPEL : comme il n'y a pas de lien direct entre les causes de mortalité et les animaux
                // on rattache la totalité des causes de mortalités de la mise bas à chaque porcelet
                foreach (PigletMortalityAnalysisAnimal animal in tmpResult.Value)
                {
                    // A farrowing with no recorded values yields a single row that puts all its
                    // dead under the unspecified label, so the dead of every farrowing are counted
                    // in the output.
                    if (!resultPigletMortalityValues.Value.ContainsKey(animal.BreedingEventId))
                    {
                        // s'il n'y a pas de cause renseignée pour l'animal, on reprend l'animal avec la totalité des morts
                        animal.PigletMortalityNumber = animal.TotalDead;
                        // The same resource key serves as the fallback label here, in the
                        // remainder row and in GetPigletMortalityCause.
                        animal.PigletMortalityCause = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Unspecified");
                        // Here the loaded row itself is added, not a copy, since it is used only
                        // once.
                        result.Value.Add(animal);
                    }
                    else
                    {
                        // Sums the piglets given per cause, to compare with the litter's TotalDead
                        // after the loop.
                        int mortalitiesTotal = 0;
                        // création d'autant d'animaux que de causes de mortalités saisies
                        foreach (PigletMortalityValue mortality in resultPigletMortalityValues.Value[animal.BreedingEventId])
                        {
                            animalTmp = new PigletMortalityAnalysisAnimal();
                            // A deep copy lets each cause row take its own cause, date, age,
                            // number and weight without changing the source row or the rows
                            // already added.
                            animalTmp = CloneableManager.DeepCopy(animal);
                            animalTmp.PigletMortalityId = mortality.PigletMortalityId;
                            // Unknown or missing cause ids fall back to the unspecified label
                            // instead of failing.
                            animalTmp.PigletMortalityCause = GetPigletMortalityCause(resultPigletMortalities.Value, mortality.PigletMortalityId);
                            animalTmp.PigletMortalityDate = mortality.Date;
                            // With no death date, the age stays as copied from the source row.
                            if (mortality.Date.HasValue)
                            {
                                // Farrowing-based rows have a farrowing date, so the age is
                                // counted from birth: a death on 10 March after a farrowing on 3
                                // March gives 7 days.
                                if (animal.FarrowingDate.HasValue)
                                {
                                    // calcul de l'age du porcelet : [Date mortalité] - [Date naissance]
                                    animalTmp.PigletMortalityAge = (mortality.Date.Value.Subtract(animal.FarrowingDate.Value)).Days;
                                }
                                else if (animal.WeaningDate.HasValue)
                                {
                                    // age d'allaitement
                                    animalTmp.PigletMortalityAge = animal.WeaningAge - (animal.WeaningDate.Value.Subtract(mortality.Date.Value)).Days;
                                }
                            }
                            // A value with no number counts as zero, both in the row and in the
                            // running total.
                            animalTmp.PigletMortalityNumber = mortality.Number ?? 0;
                            animalTmp.PigletMortalityWeight = mortality.Weight;
                            // Example: TotalDead 5 with causes of 2 and 1 gives a total of 3 here,
                            // and the block below adds a row holding the other 2.
                            mortalitiesTotal += animalTmp.PigletMortalityNumber;
                            // One output row per recorded value, so a farrowing with three
                            // recorded causes yields at least three rows.
                            result.Value.Add(animalTmp);
                        }
                        // on complète quand il y a un decalage avec le nombre de morts total avec le restant que l'on considère inconnu
                        if (mortalitiesTotal != animal.TotalDead)
                        {
                            // Runs whenever the sum differs from TotalDead in either direction, so
                            // the rows of one farrowing add up to TotalDead.
                            animalTmp = new PigletMortalityAnalysisAnimal();
                            animalTmp = CloneableManager.DeepCopy(animal);
                            animalTmp.PigletMortalityCause = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Unspecified");
                            // The remainder row keeps the copied cause id, date and age from the
                            // source row and only carries the difference of TotalDead minus the
                            // recorded sum.
                            animalTmp.PigletMortalityNumber = (animal.TotalDead - mortalitiesTotal);
                            result.Value.Add(animalTmp);
                        }
                    }
                }
            }
            // The paging key comes from the loader, so the next page resumes after the last
            // farrowing or weaning event read, whatever the number of expanded rows.
            result.NextKey = tmpResult.NextKey;
            // nbMax limits the events loaded, not the rows returned, so one page can hold more
            // than nbMax rows.
            return result;
        }

        /// <summary>
        /// Récupère une cause de mortalité.
        /// </summary>
        /// <param name="pigletMortalities">Liste des causes de mortalités</param>
        /// <param name="pigletMortalityId">Identifiant de la cause de mortalité</param>
        private static string GetPigletMortalityCause(List<PigletMortality> pigletMortalities, Guid? pigletMortalityId)
        {
            // Fallback label, returned when the id is null or when no loaded cause matches it.
            string result = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Unspecified");
            if (pigletMortalityId.HasValue && pigletMortalityId.HasValue)
            {
                // Matches by id through GuidHelper.IsEqual against the nullable id; the first
                // match wins if the list repeats an id.
                PigletMortality pigletMortality = pigletMortalities.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, pigletMortalityId));
                if (pigletMortality != null)
                {
                    // The cause's own Name is shown as is.
                    result = pigletMortality.Name;
                }
            }
            // Never returns null unless the matched cause or the resource lookup has a null name.
            return result;
        }

        /// <summary>
        /// Chargement de la liste des animaux pour l'analyse de mortalité des porcelets, selon la sélection par période sur les mise bas.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="filter">Filtre</param>
        /// <param name="firstBreedingEventId">Identifiant de la première mise bas à partir de laquelle les mises bas sont chargées</param>
        /// <param name="nbMax">Nombre maximum de mises bas à charger</param>
        /// <returns>Un résultat pagniné contenant la clé pour la recherche suivante, et les mises bas</returns>
        public static PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> LoadPigletMortalityAnalysisAnimalsFarrowing(int domainId, FilterPigletMortalityAnalysis filter, Guid? firstBreedingEventId, int? nbMax)
        {
            // Vérification du filtre
            if (filter == null)
                throw new ArgumentNullException("filter");

            // Value starts as an empty list and is replaced by the read rows only on success, so a
            // failed read returns an empty list.
            PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> result = new PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>>() { Value = new List<PigletMortalityAnalysisAnimal>() };
            // Rows are gathered here first and moved into the result only after the read succeeds.
            List<PigletMortalityAnalysisAnimal> tmpResult = new List<PigletMortalityAnalysisAnimal>();

            // The session is built around the result, and the code checks the result's IsSuccess
            // after running the query to see whether the read went through.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command text starts empty and is built in steps below; the parameters are
                // added to match the fragments that are appended.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // With a maximum, TOP applies to the final ordered rows after every join and
                    // filter, so each page holds at most nbMax farrowings.
                    string sqlNbMax = !nbMax.HasValue ? "SELECT " : "SELECT TOP(@nbMax) ";

                    // Liste des animaux (= les truies)
                    command.CommandText = sqlNbMax + @"
                            b.AdditionalNo, b.BreedId, pub.RegisterNo, pub.EarTagNo, br.Code as BreedCode,
                            be.DomainId, be.ProductionUnitId, be.BreederId, be.Parity, be.BatchId, be.Id as BreedingEventId, be.EventDate AS FarrowingDate, 
                            be.LocalizationId as FarrowingLocalizationId, be2.LocalizationId as WeaningLocalizationId, 
                            bf.LiveBorn + bf.Adopted - bf.Removed AS TotalLiveborn, bf.Dead AS TotalDead, bf.OperatorThirdId, 
                            be2.EventDate as WeaningDate, null as WeaningAge,
                            ba.Name as BatchName, ba.EventDate as BatchEventDate
                        FROM @productionUnitIds p
                            INNER JOIN PO.BreedingEvent be ON be.DomainId = p.DomainId AND be.ProductionUnitId = p.Id       
                            INNER JOIN PO.BreedingFarrowing bf ON be.DomainId = bf.DomainId AND be.Id = bf.BreedingEventId 
                            LEFT JOIN PO.BreedingEvent be2 ON be2.DomainId = be.DomainId AND be2.ProductionUnitId = be.ProductionUnitId 
                                AND be2.BreederId = be.BreederId AND be2.Parity = be.Parity AND be2.Kind = '{1}' AND be2.Nature='{2}'
                            INNER JOIN PO.Breeder b ON b.DomainId = be.DomainId AND b.Id = be.BreederId
                            INNER JOIN PO.ProductionUnitBreeder pub ON pub.DomainId = be.DomainId AND pub.ProductionUnitId = be.ProductionUnitId AND pub.BreederId = be.BreederId 
                            LEFT JOIN PO.Breed br ON br.DomainId = b.DomainId AND br.Id = b.BreedId
                            LEFT JOIN PO.Batch ba ON be.DomainId = ba.DomainId AND be.BatchId = ba.Id ";

                    // The breed filter is an inner join on a table parameter, so rows whose
                    // breeder has no breed are dropped once any breed id is given.
                    if (!filter.BreedIds.IsNullOrEmpty())
                    {
                        command.CommandText += " INNER JOIN @tableBreedIds tb ON tb.DomainId = br.DomainId AND tb.Id = br.Id ";
                        // Table parameters pair each id with the domain id, which is why every
                        // such join matches on DomainId as well as Id.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "tableBreedIds"));
                    }

                    // Both localization joins are LEFT joins; the WHERE clause added later keeps a
                    // row if either the farrowing place or the weaning place is in the list.
                    if (!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        command.CommandText += @"LEFT JOIN @tableLocalizationIds flo 
                                        ON flo.DomainId = be.DomainId
                                            AND flo.Id = be.LocalizationId 
                                     LEFT JOIN @tableLocalizationIds wlo 
                                        ON wlo.DomainId = be2.DomainId
                                            AND wlo.Id = be2.LocalizationId ";

                        // One table parameter serves both the farrowing-place alias and the
                        // weaning-place alias.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    // The {0} placeholder is filled with the farrowing kind further down; literal
                    // braces anywhere in this text would need doubling for string.Format.
                    command.CommandText += "WHERE be.DomainId = @domainId AND be.Kind = '{0}' ";
                    // The farrowing period filter applies to the farrowing event date, with both
                    // bounds inclusive and each bound optional.
                    if (filter.FirstDate.HasValue)
                        command.CommandText += " AND be.EventDate >= @firstDate ";
                    if (filter.LastDate.HasValue)
                        command.CommandText += " AND be.EventDate <= @lastDate ";

                    // Keeps only sows that belong to one of the selected groups within the same
                    // production unit as the event.
                    if (!filter.SowsGroupIds.IsNullOrEmpty())
                    {
                        command.CommandText += @"
                                AND be.BreederId IN (
		                            SELECT grp.BreederId 
		                            FROM PO.SowsGroupSow grp
			                            INNER JOIN @tableSowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                            WHERE grp.DomainId = be.DomainId AND grp.ProductionUnitId = be.ProductionUnitId ) ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Keyset paging: a later page asks for events with an id above the last one
                    // read, which matches the ORDER BY on the same column.
                    if (firstBreedingEventId.HasValue)
                        command.CommandText += " AND be.Id > @firstBreedingEventId ";

                    // Completes the localization filter: with both joins LEFT, this condition
                    // keeps a row when either place matched.
                    if (!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        command.CommandText += "AND (flo.Id IS NOT NULL OR  wlo.Id IS NOT NULL) ";
                    }

                    // Ordering by event id lets the last id read act as the start key of the next
                    // page.
                    command.CommandText += " ORDER By be.Id ";

                    // Fills the kind and nature placeholders with the enums' data values as SQL
                    // literals; every {n} in the text must have a matching argument here.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                        command.CommandText,
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                        EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                        EnumHelper.GetDataValue(BreedingEventNature.Weaning)
                    );

                    // Every parameter is set whether or not its fragment was appended.
                    command.SetParam("domainId", domainId);
                    // The production unit id goes in as a one-row table parameter, which the FROM
                    // clause uses as its starting table.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, new List<Guid> { filter.ProductionUnitId }, "productionUnitIds"));
                    command.SetParam("firstDate", filter.FirstDate);
                    command.SetParam("lastDate", filter.LastDate);
                    command.SetParam("nbMax", nbMax);
                    command.SetParam("firstBreedingEventId", firstBreedingEventId);

                    // Cleared before the read, so a failed read leaves no stale key.
                    result.NextKey = null;

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // The reader is opened before this check, and rows are read only if the
                        // command reported success.
                        if (result.IsSuccess)
                        {
                            PigletMortalityAnalysisAnimal animal = null;
                            while (dataReader.Read())
                            {
                                // Builds each row from the column aliases in the SELECT, so
                                // renaming an alias there requires the same change in
                                // CreatePigletMortalityAnalysisAnimal.
                                animal = CreatePigletMortalityAnalysisAnimal(dataReader);
                                // After the loop this holds the id of the last row, which is the
                                // largest id on the page because of the ORDER BY.
                                result.NextKey = animal.BreedingEventId;
                                tmpResult.Add(animal);
                            }

                            // Fewer rows than asked means the last page, so the key is cleared;
                            // with no nbMax the lifted comparison is false and the key stays at
                            // the last id.
                            if (tmpResult.Count < nbMax)
                            {
                                result.NextKey = null;
                            }
                        }
                    }
                }

                // The session is completed only on success, with the read rows placed in Value.
                if (result.IsSuccess)
                {
                    result.Value = tmpResult;
                    session.Complete();
                }
                else
                {
                    // On failure the key is cleared, so the caller does not ask for another page.
                    result.NextKey = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement de la liste des animaux pour l'analyse de mortalité des porcelets, selon la sélection par période sur les sevrages.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="filter">Filtre</param>
        /// <param name="firstBreedingEventId">Identifiant de la première mise bas à partir de laquelle les mises bas sont chargées</param>
        /// <param name="nbMax">Nombre maximum de mises bas à charger</param>
        /// <returns>Un résultat pagniné contenant la clé pour la recherche suivante, et les mises bas</returns>
        public static PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> LoadPigletMortalityAnalysisAnimalsWeaning(int domainId, FilterPigletMortalityAnalysis filter, Guid? firstBreedingEventId, int? nbMax)
        {
            // Vérification du filtre
            if (filter == null)
                throw new ArgumentNullException("filter");

            // Same result setup as the farrowing loader: an empty list until a successful read
            // replaces it.
            PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> result = new PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>>() { Value = new List<PigletMortalityAnalysisAnimal>() };
            List<PigletMortalityAnalysisAnimal> tmpResult = new List<PigletMortalityAnalysisAnimal>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // TOP applies to the outer query, after the union and the later joins and
                    // filters.
                    string sqlNbMax = !nbMax.HasValue ? "SELECT " : "SELECT TOP(@nbMax) ";

                    // Liste des animaux (= les truies)
                    command.CommandText = sqlNbMax + @"
                            b.AdditionalNo, b.BreedId, pub.RegisterNo, pub.EarTagNo, br.Code as BreedCode,
		                    c1.BreederId, c1.Parity, c1.BatchId, c1.BreedingEventId, c1.FarrowingDate, c1.TotalLiveborn, 
                            c1.TotalDead, c1.OperatorThirdId, c1.WeaningDate, c1.WeaningAge, 
                            ba.Name as BatchName, ba.EventDate as BatchEventDate, 
                            c1.DomainId, c1.FarrowingLocalizationId, c1.WeaningLocalizationId
                        FROM (
                            SELECT be.DomainId, be.ProductionUnitId, be.BreederId, be.Parity, be.BatchId, be.Id as BreedingEventId, be.EventDate AS FarrowingDate, 
                                bf.LiveBorn + bf.Adopted - bf.Removed AS TotalLiveborn, bf.Dead AS TotalDead, bf.OperatorThirdId, 
                                be2.EventDate as WeaningDate, null as WeaningAge, 
                                be.LocalizationId as FarrowingLocalizationId, be2.LocalizationId as WeaningLocalizationId 
                            FROM @productionUnitIds p
                                INNER JOIN PO.BreedingEvent be ON be.DomainId = p.DomainId AND be.ProductionUnitId = p.Id
                                INNER JOIN PO.BreedingFarrowing bf ON be.DomainId = bf.DomainId AND be.Id = bf.BreedingEventId 
                                INNER JOIN PO.BreedingEvent be2 ON be2.DomainId = be.DomainId AND be2.ProductionUnitId = be.ProductionUnitId AND be2.BreederId = be.BreederId ";

                    // The first branch keeps farrowings that have a weaning of the same breeder
                    // and parity, since be2 is inner-joined and then restricted to the weaning
                    // kind and nature.
                    command.CommandText += @"WHERE be.DomainId = @domainId
                                AND be.Kind = '{0}' 
                                AND be2.Parity = be.Parity 
                                AND be2.Kind = '{1}' 
                                AND be2.Nature = '{2}' ";

                    // In weaning mode the period filters the weaning date, not the farrowing date,
                    // with both bounds inclusive and each bound optional.
                    if (filter.FirstDate.HasValue)
                        command.CommandText += " AND be2.EventDate >= @firstDate ";
                    if (filter.LastDate.HasValue)
                        command.CommandText += " AND be2.EventDate <= @lastDate ";

                    // The second branch adds adoptive weanings, which have no farrowing date or
                    // operator; their live count is adopted minus removed, and their weaning age
                    // comes from the recorded average age.
                    command.CommandText += @" 
                            UNION 
                            SELECT be.DomainId, be.ProductionUnitId, be.BreederId, be.Parity, be.BatchId, be.Id as BreedingEventId, null AS FarrowingDate, 
                                baw.Adopted - baw.Removed AS TotalLiveborn, baw.Dead AS TotalDead, null,
                                be.EventDate as WeaningDate, baw.WeanedAverageAge as WeaningAge, 
                                NULL as FarrowingLocalizationId, be.LocalizationId as WeaningLocalizationId  
                            FROM @productionUnitIds p
                                INNER JOIN PO.BreedingEvent be ON be.DomainId = p.DomainId AND be.ProductionUnitId = p.Id 
                                INNER JOIN PO.BreedingAdoptiveWeaning baw ON baw.DomainId = be.DomainId AND baw.BreedingEventId = be.Id ";

                    // In the adoptive branch the localization list is applied directly by an inner
                    // join on the event's place.
                    if (!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        command.CommandText += @"INNER JOIN @tableAdoptiveWeaningLocalizationIds lo ON lo.DomainId = be.DomainId 
                                        AND lo.Id = be.LocalizationId ";

                        // A separate parameter name is used because the same localization list
                        // also fills @tableLocalizationIds below.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableAdoptiveWeaningLocalizationIds"));
                    }

                    // Placeholder {3} is the adoptive-weaning nature, so this branch takes only
                    // weaning-kind events of that nature.
                    command.CommandText += @"WHERE be.DomainId = @domainId
                                AND be.Kind = '{1}' 
                                AND be.Nature = '{3}' ";

                    // The adoptive weaning's own event date is its weaning date, so the same
                    // period bounds apply to it.
                    if (filter.FirstDate.HasValue)
                        command.CommandText += " AND be.EventDate >= @firstDate ";
                    if (filter.LastDate.HasValue)
                        command.CommandText += " AND be.EventDate <= @lastDate ";

                    // Closes the derived table and adds the sow, production unit registration,
                    // breed and batch details, matched on the domain and production unit of each
                    // row.
                    command.CommandText += @") as c1
                        INNER JOIN PO.Breeder b ON b.DomainId = c1.DomainId AND b.Id = c1.BreederId
                        INNER JOIN PO.ProductionUnitBreeder pub ON pub.DomainId = c1.DomainId AND pub.ProductionUnitId = c1.ProductionUnitId AND pub.BreederId = c1.BreederId 
                        LEFT JOIN PO.Breed br ON br.DomainId = b.DomainId AND br.Id = b.BreedId
                        LEFT JOIN PO.Batch ba ON c1.DomainId = ba.DomainId AND c1.BatchId = ba.Id ";

                    // The breed filter is an inner join, as in the farrowing loader, so breeders
                    // with no breed are left out when any breed id is given.
                    if (!filter.BreedIds.IsNullOrEmpty())
                    {
                        command.CommandText += " INNER JOIN @tableBreedIds tb ON tb.DomainId = br.DomainId AND tb.Id = br.Id ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "tableBreedIds"));
                    }

                    // These LEFT joins test the place columns exposed by c1; adoptive rows have no
                    // farrowing place, so only their weaning place can match.
                    if (!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        command.CommandText += @"LEFT JOIN @tableLocalizationIds flo 
                                        ON flo.DomainId = c1.DomainId
                                            AND flo.Id = c1.FarrowingLocalizationId 
                                     LEFT JOIN @tableLocalizationIds wlo 
                                        ON wlo.DomainId = c1.DomainId
                                            AND wlo.Id = c1.WeaningLocalizationId ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    // Opens the outer WHERE so the optional conditions below can all start with
                    // AND.
                    command.CommandText += " WHERE b.DomainId = @domainId ";

                    // The group filter applies to c1's breeder and production unit, covering both
                    // branches of the union.
                    if (!filter.SowsGroupIds.IsNullOrEmpty())
                    {
                        command.CommandText += @"
                                AND c1.BreederId IN (
		                            SELECT grp.BreederId 
		                            FROM PO.SowsGroupSow grp
			                            INNER JOIN @tableSowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                            WHERE grp.DomainId = c1.DomainId AND grp.ProductionUnitId = c1.ProductionUnitId ) ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Paging uses c1's event id, which is the farrowing id in the first branch and
                    // the adoptive weaning id in the second.
                    if (firstBreedingEventId.HasValue)
                        command.CommandText += " AND c1.BreedingEventId > @firstBreedingEventId ";
                    if (!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        command.CommandText += "AND (flo.Id IS NOT NULL OR wlo.Id IS NOT NULL) ";
                    }
                    // Ordering by the same column as the paging condition keeps the pages in step.
                    command.CommandText += " ORDER By c1.BreedingEventId ";

                    // Four placeholders are used here, including the adoptive-weaning nature for
                    // {3}.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                        command.CommandText,
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                        EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                        EnumHelper.GetDataValue(BreedingEventNature.Weaning),
                        EnumHelper.GetDataValue(BreedingEventNature.AdoptiveWeaning)
                    );

                    command.SetParam("domainId", domainId);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, new List<Guid> { filter.ProductionUnitId }, "productionUnitIds"));
                    command.SetParam("firstDate", filter.FirstDate);
                    command.SetParam("lastDate", filter.LastDate);
                    command.SetParam("nbMax", nbMax);
                    command.SetParam("firstBreedingEventId", firstBreedingEventId);

                    // Cleared before reading, so any failure path ends with no key.
                    result.NextKey = null;

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            PigletMortalityAnalysisAnimal animal = null;
                            while (dataReader.Read())
                            {
                                animal = CreatePigletMortalityAnalysisAnimal(dataReader);
                                result.NextKey = animal.BreedingEventId;
                                tmpResult.Add(animal);
                            }

                            // The page is the last one when fewer rows than asked were read; with
                            // no nbMax the comparison is false.
                            if (tmpResult.Count < nbMax)
                            {
                                result.NextKey = null;
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result.Value = tmpResult;
                    session.Complete();
                }
                else
                {
                    result.NextKey = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement de la liste des animaux pour l'analyse de mortalité des porcelets, selon la sélection par lot.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="filter">Filtre</param>
        /// <param name="firstBreedingEventId">Identifiant de la première mise bas à partir de laquelle les mises bas sont chargées</param>
        /// <param name="nbMax">Nombre maximum de mises bas à charger</param>
        /// <returns>Un résultat pagniné contenant la clé pour la recherche suivante, et les mises bas</returns>
        public static PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> LoadPigletMortalityAnalysisAnimalsBatches(int domainId, FilterPigletMortalityAnalysis filter, Guid? firstBreedingEventId, int? nbMax)
        {
            // Vérification du filtre
            if (filter == null)
                throw new ArgumentNullException("filter");

            // Same result setup as the other loaders.
            PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> result = new PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>>() { Value = new List<PigletMortalityAnalysisAnimal>() };
            List<PigletMortalityAnalysisAnimal> tmpResult = new List<PigletMortalityAnalysisAnimal>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    string sqlNbMax = !nbMax.HasValue ? "SELECT " : "SELECT TOP(@nbMax) ";

                    // Unlike the period loaders, neither branch has a date filter; rows are
                    // selected only by membership of their batch in the batch list.
                    command.CommandText = sqlNbMax + @"
                            b.AdditionalNo, b.BreedId, pub.RegisterNo, pub.EarTagNo, br.Code as BreedCode,
		                    c1.BreederId, c1.Parity, c1.BatchId, c1.BreedingEventId, c1.FarrowingDate, c1.TotalLiveborn, 
                            c1.TotalDead, c1.OperatorThirdId, c1.WeaningDate, c1.WeaningAge, 
                            ba.Name as BatchName, ba.EventDate as BatchEventDate, 
                            c1.DomainId, FarrowingLocalizationId, WeaningLocalizationId
                        FROM (
                            SELECT be.DomainId, be.ProductionUnitId, be.BreederId, be.Parity, be.BatchId, be.Id as BreedingEventId, be.EventDate AS FarrowingDate, 
                                bf.LiveBorn + bf.Adopted - bf.Removed AS TotalLiveborn, bf.Dead AS TotalDead, bf.OperatorThirdId, 
                                be2.EventDate as WeaningDate, null as WeaningAge, 
                                be.LocalizationId as FarrowingLocalizationId, be2.LocalizationId as WeaningLocalizationId 
                            FROM @productionUnitIds p
                                INNER JOIN PO.BreedingEvent be ON be.DomainId = p.DomainId AND be.ProductionUnitId = p.Id
                                INNER JOIN PO.BreedingFarrowing bf ON be.DomainId = bf.DomainId AND be.Id = bf.BreedingEventId 
                                LEFT JOIN PO.BreedingEvent be2 
                                    ON be2.DomainId = be.DomainId 
                                    AND be2.ProductionUnitId = be.ProductionUnitId 
                                    AND be2.BreederId = be.BreederId 
                                    AND be2.Parity = be.Parity 
                                    AND be2.Kind = '{1}' 
                                    AND be2.Nature = '{2}'                            
                            WHERE be.DomainId = @domainId
                                AND be.Kind = '{0}' 
                            UNION 
                            SELECT be.DomainId, be.ProductionUnitId, be.BreederId, be.Parity, be.BatchId, be.Id as BreedingEventId, null AS FarrowingDate, 
                                baw.Adopted - baw.Removed AS TotalLiveborn, baw.Dead AS TotalDead, null,
                                be.EventDate as WeaningDate, baw.WeanedAverageAge as WeaningAge, 
                                NULL as FarrowingLocalizationId, be.LocalizationId as WeaningLocalizationId 
                            FROM @productionUnitIds p
                                INNER JOIN PO.BreedingEvent be ON be.DomainId = p.DomainId AND be.ProductionUnitId = p.Id 
                                INNER JOIN PO.BreedingAdoptiveWeaning baw ON baw.DomainId = be.DomainId AND baw.BreedingEventId = be.Id 
                            WHERE be.DomainId = @domainId
                                AND be.Kind = '{1}' 
                                AND be.Nature = '{3}' 
                            ) as c1
                            INNER JOIN @tableBatchIds tba ON tba.DomainId = c1.DomainId AND tba.Id = c1.BatchId
                            INNER JOIN PO.Breeder b ON b.DomainId = c1.DomainId AND b.Id = c1.BreederId
                            INNER JOIN PO.ProductionUnitBreeder pub ON pub.DomainId = c1.DomainId AND pub.ProductionUnitId = c1.ProductionUnitId AND pub.BreederId = c1.BreederId 
                            LEFT JOIN PO.Breed br ON br.DomainId = b.DomainId AND br.Id = b.BreedId
                            LEFT JOIN PO.Batch ba ON c1.DomainId = ba.DomainId AND c1.BatchId = ba.Id ";

                    // The optional breed, localization and group filters below work as in the
                    // weaning loader.
                    if (!filter.BreedIds.IsNullOrEmpty())
                    {
                        command.CommandText += " INNER JOIN @tableBreedIds tb ON tb.DomainId = br.DomainId AND tb.Id = br.Id ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "tableBreedIds"));
                    }

                    // The LEFT joins plus the OR condition added later keep a row when either its
                    // farrowing place or its weaning place is listed.
                    if (!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        command.CommandText += @"LEFT JOIN @tableLocalizationIds flo 
                                        ON flo.DomainId = c1.DomainId
                                            AND flo.Id = c1.FarrowingLocalizationId 
                                     LEFT JOIN @tableLocalizationIds wlo 
                                        ON wlo.DomainId = c1.DomainId
                                            AND wlo.Id = c1.WeaningLocalizationId ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    // Opens the outer WHERE so the optional conditions can be added with AND.
                    command.CommandText += " WHERE b.DomainId = @domainId ";

                    if (!filter.SowsGroupIds.IsNullOrEmpty())
                    {
                        command.CommandText += @"
                                AND c1.BreederId IN (
		                            SELECT grp.BreederId 
		                            FROM PO.SowsGroupSow grp
			                            INNER JOIN @tableSowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                            WHERE grp.DomainId = c1.DomainId AND grp.ProductionUnitId = c1.ProductionUnitId ) ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Keyset paging on c1's event id, matching the ORDER BY below.
                    if (firstBreedingEventId.HasValue)
                        command.CommandText += " AND c1.BreedingEventId > @firstBreedingEventId ";
                    if (!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        command.CommandText += "AND (flo.Id IS NOT NULL OR wlo.Id IS NOT NULL) ";
                    }
                    command.CommandText += " ORDER By c1.BreedingEventId ";

                    // Fills all four kind and nature placeholders; {3} is the adoptive-weaning
                    // nature.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                        command.CommandText,
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                        EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                        EnumHelper.GetDataValue(BreedingEventNature.Weaning),
                        EnumHelper.GetDataValue(BreedingEventNature.AdoptiveWeaning)
                    );

                    command.SetParam("domainId", domainId);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, new List<Guid> { filter.ProductionUnitId }, "productionUnitIds"));
                    // The batch list is always bound here, because the join on @tableBatchIds is
                    // always part of the text.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    command.SetParam("nbMax", nbMax);
                    command.SetParam("firstBreedingEventId", firstBreedingEventId);

                    // Cleared before the read so a failure leaves no key.
                    result.NextKey = null;

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            PigletMortalityAnalysisAnimal animal = null;
                            while (dataReader.Read())
                            {
                                animal = CreatePigletMortalityAnalysisAnimal(dataReader);
                                result.NextKey = animal.BreedingEventId;
                                tmpResult.Add(animal);
                            }
                        }
                        // This check sits outside the success test, but a failed read is cleared
                        // again below, so either way a short or failed page ends with a null key.
                        if (tmpResult.Count < nbMax)
                        {
                            result.NextKey = null;
                        }
                    }
                }

                // The rows are kept and the session completed only on success; otherwise the key
                // stays null and Value stays empty.
                if (result.IsSuccess)
                {
                    result.Value = tmpResult;
                    session.Complete();
                }
                else
                {
                    result.NextKey = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Création d'une liste de mortalité de porcelets
        /// </summary>
        /// <param name="dataReader">Reader</param>
        /// <returns>Liste</returns>
        private static PigletMortalityAnalysisAnimal CreatePigletMortalityAnalysisAnimal(DataAccessReaderResult dataReader)
        {
            // Maps one reader row by column alias; all three loaders must expose each alias read
            // here, with TotalLiveBorn and TotalDead read as non-nullable shorts and the others
            // allowed to be null.
            PigletMortalityAnalysisAnimal result = new PigletMortalityAnalysisAnimal()
            {
                BreederId = dataReader.GetGuidValue("BreederId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                BreedCode = dataReader.GetStringValue("BreedCode"),
                Parity = dataReader.GetNullableValue<short>("Parity"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                BatchName = dataReader.GetStringValue("BatchName"),
                BatchEventDate = dataReader.GetNullableValue<DateTime>("BatchEventDate"),
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                FarrowingDate = dataReader.GetNullableValue<DateTime>("FarrowingDate"),
                FarrowingOperatorId = dataReader.GetNullableValue<Guid>("OperatorThirdId"),
                WeaningDate = dataReader.GetNullableValue<DateTime>("WeaningDate"),
                WeaningAge = dataReader.GetNullableValue<short>("WeaningAge"),
                TotalLiveBorn = dataReader.GetValue<short>("TotalLiveBorn"),
                TotalDead = dataReader.GetValue<short>("TotalDead"),
                FarrowingLocalizationId = dataReader.GetNullableValue<Guid>("FarrowingLocalizationId"),
                WeaningLocalizationId = dataReader.GetNullableValue<Guid>("WeaningLocalizationId")
            };
            // The cause fields are not set here; LoadPigletMortalityAnalysisAnimals fills them on
            // the rows or their copies.
            return result;
        }
    }
}
