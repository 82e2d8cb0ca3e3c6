/*
 * Loads one page of a farm's sows for a production unit, together with each sow's full
 * breeding-event history, and computes career criteria counters from those events.
 * LoadSowsCareerPerformances calls LoadListEventSows and passes its breeder key by reference, so
 * the key where the page ended becomes the next page's start. LoadListEventSows runs in one
 * data-access session and works in stages. It first selects the candidate sows with SQL filters
 * and then filters them on remark values in memory. Next it reads the sows' events and applies
 * event, batch, parity and gilt filters while paging. Last, it adds farrowing, weaning and output
 * details to the events it kept. Each stage runs only while the shared BusinessResult is still
 * successful. The private factory helpers create the event subclass instances that the detail
 * queries later fill in.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
	#region Usings
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using Data;
	using Data.AdvancedFilter;
	using Data.Expressions;
	using Data.SqlClient;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Remarks;
	using System.Globalization;
	using Porc.Common;
	#endregion

	/// <summary>
	/// Data Access Layer - Given a list of sows, it returns all information from their career.
	/// </summary>
	internal static class SowsCareerPerformanceDal
	{
		#region Public
		/// <summary>
		/// Loads the sows career performances.
		/// </summary>
		/// <param name="domainId">The domain id.</param>
		/// <param name="farmId">The farm id.</param>
		/// <param name="filter">The filter.</param>
		/// <param name="coveringFarrowingIntervalMax"></param>
		/// <param name="coveringAbortionNewParityIntervalMin"></param>
		/// <param name="numberOfDaysToSowConsideredPregnantMin"></param>
		/// <param name="firstBreederId"></param>
		/// <param name="nbMax"></param>
		/// <returns></returns>
		public static PaginatedBusinessResult<Guid?, SowsCareerPerformance> LoadSowsCareerPerformances(int domainId, Guid farmId, SowFilterResult filter
            , int coveringFarrowingIntervalMax, int coveringAbortionNewParityIntervalMin, int numberOfDaysToSowConsideredPregnantMin
            , Guid? firstBreederId, int nbMax)
		{
			// Wraps the page in a paginated result whose NextKey tells the caller where the
			// following page starts.
			PaginatedBusinessResult<Guid?, SowsCareerPerformance> businessResultSow = new PaginatedBusinessResult<Guid?, SowsCareerPerformance> { Value = new SowsCareerPerformance() };
			businessResultSow.Value.SowCareerPerformances = new List<SowCareerPerformance>();
            // The ref call overwrites this copy with the breeder id of the first sow not returned,
            // or with null when the events ran out before nbMax sows were accepted.
            Guid? firstBreederIdReturn = firstBreederId;

			// Building des SowCareerPerformance avec les éléments de la sow : driver
            BusinessResult<SowCareerPerformanceResultBreedingEvent> businessResultFilter = LoadListEventSows(domainId, farmId, filter, ref firstBreederIdReturn, nbMax);
			// Exposes the accepted sows and records the resume key before merging, so the caller
			// still gets both when the load reports errors.
			businessResultSow.Value.SowCareerPerformances = businessResultFilter.Value.SowCareerPerformances;
            businessResultSow.NextKey = firstBreederIdReturn;
			businessResultSow.Merge(businessResultFilter);

			// Criteria are computed only when the merged load succeeded; otherwise the page
			// carries the sows list and the load status without SemiElaboratedCriteria.
			if (businessResultSow.IsSuccess)
			{
				// Building elaborated criteria
                List<SowCareerResultBreedingEvent> orderedList = businessResultFilter.Value.SowCareerResultBreedingEvents
					.Where(
					delegate(SowCareerResultBreedingEvent item)
					{
						// Hormonal and Other events are left out of the criteria calculation,
						// although the sows' event lists still contain them.
						return ((item.Nature != BreedingEventNature.Hormonal) && (item.Nature != BreedingEventNature.Other));
					}).OrderBy(
					delegate(SowCareerResultBreedingEvent item)
					{
						// Groups the events per sow and then sorts them by parity, date and kind,
						// which is the order the events query uses; the criteria rule receives the
						// events already in this order.
						return item.BreederId;
					}).ThenBy(
					delegate(SowCareerResultBreedingEvent item)
					{
						return item.Parity;
					}).ThenBy(
					delegate(SowCareerResultBreedingEvent item)
					{
						return item.EventDate;
					}).ThenBy(
					delegate(SowCareerResultBreedingEvent item)
					{
						return item.Kind;
					}).ToList();

				// filter.Today must have a value, because reading Value on an empty nullable
				// throws; the three interval settings are passed through to the criteria rule
				// unchanged.
				businessResultSow.Value.SemiElaboratedCriteria = SowCareerCriterionRule.CalculationCareerCriteriaCounters(orderedList, filter.Today.Value, coveringFarrowingIntervalMax, coveringAbortionNewParityIntervalMin, numberOfDaysToSowConsideredPregnantMin, false);
			}

			return businessResultSow;
		}

        /// <summary>
        /// Fills one result holding the accepted sows and the flat list of all their events, and
        /// returns through firstBreederId the breeder at which paging stopped. On entry, a non-null
        /// firstBreederId restricts the first query to breeders at or after that id; on return, it
        /// is null unless the nbMax limit cut the page short.
        /// </summary>
        public static BusinessResult<SowCareerPerformanceResultBreedingEvent> LoadListEventSows(int domainId, Guid farmId, SowFilterResult filter, ref Guid? firstBreederId, int nbMax)
        { 
        #region LoadListEventSows
            // Both lists start empty, so callers can read them even when a stage fails and nothing
            // is added.
            BusinessResult<SowCareerPerformanceResultBreedingEvent> businessResult = new BusinessResult<SowCareerPerformanceResultBreedingEvent>
            {
                Value = new SowCareerPerformanceResultBreedingEvent
                {
                    SowCareerPerformances = new List<SowCareerPerformance>(),
                    SowCareerResultBreedingEvents = new List<SowCareerResultBreedingEvent>()
                }
            };

            List<SowCareerPerformance> sowCareerPerformances = new List<SowCareerPerformance>();
            // Holds the sows that passed the SQL filters and the remark filter, keyed by SowId;
            // the events query is restricted to these keys and later looks sows up here by the
            // breeder id of each row.
            Dictionary<Guid, SowCareerPerformance> sowCareerPerformancesDic = new Dictionary<Guid, SowCareerPerformance>();

            // All queries share this session, and passing businessResult lets data-access failures
            // show up in its IsSuccess, which each later stage checks.
            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // Extracting Generic Sows
                using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
                {
                    sqlCommand.SetParam("domainId", domainId);
                    sqlCommand.SetParam("farmId", farmId);
                    // Only the first production unit in the filter is used, so ProductionUnitIds
                    // must hold at least one entry.
                    sqlCommand.SetParam("productionUnitId", filter.ProductionUnitIds[0]);
                    sqlCommand.SetParam("nbMax", nbMax);
                    // Set even when null; the SQL refers to it only when the paging clause below
                    // is appended.
                    sqlCommand.SetParam("breederId", firstBreederId);

                    // {0} and {1} receive the stored male and female sex codes, {2} the extra
                    // joins and {3} the extra conditions. Father and Mother are left joins, so a
                    // sow without genealogy rows still appears with null parent numbers. Because
                    // string.Format processes this text, any literal brace added to it must be
                    // doubled.
                    string sqlText = @"
                    SELECT l.ProductionUnitId, l.BreederId, l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature
                        , b.BreedId, b.BirthThirdId, b.BirthDate, b.AdditionalNo, b.ToCull
                        , pb.RegisterNo, pb.EarTagNo, Father.AdditionalNo as AdditionalNoFather, Mother.AdditionalNo as AdditionalNoMother
                    FROM PO.Breeder b
                    INNER JOIN PO.ProductionUnitBreeder pb
                        ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                    INNER JOIN PO.Livestock l
                        ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId 

                    LEFT OUTER JOIN 
                        (SELECT bM.DomainId, gm.BreederId as BreederId, bM.AdditionalNo 
                        FROM PO.Genealogy gM
                            INNER JOIN PO.Breeder bM ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
                        WHERE bm.DomainId = @domainId AND bm.FarmId = @farmId AND bM.Sex = '{0}') AS Father
                            ON Father.DomainId = pb.DomainId and Father.BreederId = pb.BreederId
                    LEFT OUTER JOIN 
                        (SELECT bF.DomainId, gF.BreederId as BreederId, bF.AdditionalNo 
                        FROM PO.Genealogy gF
                            INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
                        WHERE bf.DomainId = @domainId AND bf.FarmId = @farmId AND bF.Sex = '{1}') AS Mother
                            ON Mother.DomainId = pb.DomainId and Mother.BreederId = pb.BreederId

                    {2}

                    WHERE l.DomainId = @domainId AND l.ProductionUnitId = @productionUnitId
                    And b.Sex = '{1}'

                    {3}                  

                    ORDER BY l.BreederId";

                    // Optional joins and conditions are collected here and spliced into the query
                    // text at the end; every dynamic value goes through a named parameter and
                    // never into the text itself.
                    string plusFrom = string.Empty;
                    string plusWhere = string.Empty;

                    // Restarts paging at the breeder given by the previous page, inclusive, which
                    // relies on the query's ORDER BY l.BreederId.
                    if (firstBreederId != null) plusWhere = " AND l.BreederId >= @breederId ";
                    if (!filter.RegisterNo.IsNullOrEmpty())
                    {
                        plusWhere += " AND RegisterNo = @registerNo";
                        sqlCommand.SetParam("registerNo", filter.RegisterNo);
                    }

                    #region Plus Where
                    // Alive keeps sows with no output date, Career keeps sows that have left, and
                    // Gilts keeps sows still present that entered at parity 0; any other presence
                    // adds no condition.
                    switch (filter.Presence)
                    {
                        case SowFilterPresence.Alive:
                            plusWhere += " AND l.OutputDate IS NULL ";
                            break;
                        case SowFilterPresence.Career:
                            plusWhere += " AND l.OutputDate IS NOT NULL ";
                            break;
                        case SowFilterPresence.Gilts:
                            plusWhere += " AND l.OutputDate IS NULL AND l.EntryParity = 0 ";
                            break;
                    }

                    // The nullable flag is sent as 1 or 0 to match the stored bit column.
                    if (filter.ToCull != null)
                    {
                        plusWhere += " AND b.ToCull = @toCull";
                        sqlCommand.SetParam("toCull", filter.ToCull.Value ? 1 : 0);
                    }

                    // The group filter applies only when both an operator and at least one group
                    // id are given; Equal keeps members of the chosen groups, and any other
                    // operator keeps non-members.
                    if (filter.OperatorGroup != null)
                    {
                        if (!filter.SowsGroupIds.IsNullOrEmpty())
                        { 
                            if (filter.OperatorGroup == CompareOperator.Equal)
                                plusWhere += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
                            else
                                plusWhere += @" AND l.BreederId NOT IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";

                            // The group ids travel as a table-valued parameter that the subquery
                            // joins as @sowsGroupIds.
                            sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "sowsGroupIds"));
                        }
                    }

                    // Inner joins to table parameters act as IN filters: a sow must match one of
                    // the listed breeds, and an empty or null list adds no join.
                    if (filter.BreedIds != null && filter.BreedIds.Count > 0)
                    {
                        plusFrom += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId AND br.Id = b.BreedId ";
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "breedIds"));
                    }

                    // Both entry-date bounds are inclusive and each one is optional.
                    if (filter.EntryDateMin != null)
                    {
                        plusWhere += " AND l.EntryDate >= @entryDateMin";
                        sqlCommand.SetParam("entryDateMin", filter.EntryDateMin.Value);
                    }

                    if (filter.EntryDateMax != null)
                    {
                        plusWhere += " AND l.EntryDate <= @entryDateMax";
                        sqlCommand.SetParam("entryDateMax", filter.EntryDateMax.Value);
                    }

                    // Restricts the sows to the listed birth thirds; an empty list means no
                    // restriction.
                    if (filter.BirthThirdIds != null && filter.BirthThirdIds.Count > 0)
                    {
                        plusFrom += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId AND b.BirthThirdId = bt.Id ";
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "birthThirdIds"));
                    }

                    // Always bound, because the parity clauses below refer to @parity whenever
                    // they are appended.
                    sqlCommand.SetParam("parity", filter.Parity);

                    // The current parity is the parity of the livestock's last event of the last
                    // parity, or the entry parity when that event is missing. For example, a sow
                    // that entered at parity 2 and has no later event compares as 2. The join is
                    // also added for the In operator, which the next block relies on.
                    if (filter.OperatorParity != null && filter.Parity != null)
                    {
                        // A left join, so that sows without a last event are kept and fall back to
                        // EntryParity in the CASE.
                        plusFrom += " LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId AND l.BreederId = lastEventLastParity.BreederId AND l.LastEventLastParityId = lastEventLastParity.Id ";
                        switch (filter.OperatorParity)
                        {
                            case CompareOperator.Equal:
                                plusWhere += @"  AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END = @parity ";
                                break;
                            case CompareOperator.Different:
                                plusWhere += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END != @parity ";
                                break;
                            case CompareOperator.Superior:
                                plusWhere += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END > @parity ";
                                break;
                            case CompareOperator.SuperiorOrEqual:
                                plusWhere += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity ";
                                break;
                            case CompareOperator.Inferior:
                                plusWhere += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END < @parity ";
                                break;
                            case CompareOperator.InferiorOrEqual:
                                plusWhere += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parity ";
                                break;
                        }
                    }

                    // In is an inclusive range from Parity to ParityMax. For example, Parity 1 and
                    // ParityMax 3 keep current parities 1, 2 and 3. With In and no ParityMax, no
                    // parity condition is added.
                    if (filter.OperatorParity == CompareOperator.In && filter.Parity != null && filter.ParityMax != null)
                    {
                        plusWhere += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity 
                                        AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parityMax ";
                        sqlCommand.SetParam("parityMax", filter.ParityMax);
                    }

                    // Localizations are matched on the production-unit breeder row, and the table
                    // parameter is built for the first production unit.
                    if (filter != null && !filter.LocalizationIds.IsNullOrEmpty())
                    {
                        plusFrom += " INNER JOIN @localizationIds loc ON loc.DomainId = pb.DomainId AND loc.Id = pb.LocalizationId ";
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds.First(), filter.LocalizationIds, "localizationIds"));
                    }
                    #endregion

                    // The sex codes come from EnumHelper data values, and they are inserted as
                    // text because they sit inside quoted literals in the SQL.
                    sqlCommand.CommandText = string.Format(CultureInfo.InvariantCulture, sqlText, EnumHelper.GetDataValue(Sex.Male), EnumHelper.GetDataValue(Sex.Female), plusFrom, plusWhere);

                    using (DataAccessReaderResult dataResult = sqlCommand.ExecuteReader())
                    {
                        SowCareerPerformance sowCareerPerformance = null;

                        // Extracting all the event sows from the database:
                        while (dataResult.Read())
                        {
                            // Rows keep the SQL order by BreederId, and sowCareerPerformances
                            // keeps that order too.
                            sowCareerPerformance = CreateSowCareerPerformanceEntity(dataResult);
                            sowCareerPerformances.Add(sowCareerPerformance);
                        }
                    }
                }

                // On travaille avec le résultat du driver de la requête
                if (businessResult.IsSuccess)
                {
                    // Remark values are loaded for every sow returned by SQL, before any remark
                    // filtering.
                    List<Guid> sowIds = sowCareerPerformances.Select(item => item.SowId).ToList();
                    BusinessResult<Dictionary<Guid, RemarkValues>> businessResultSowRemarkValues = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                    BusinessResult<List<Remark>> businessResultSowRemarks = new BusinessResult<List<Remark>>();

                    // Chargement des valeurs de remarques de la truie
                    businessResultSowRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.SowCareerRemark, RemarkSubConceptKind.Sow, sowIds);
                    // A failed remark load leaves sowCareerPerformancesDic empty and the result
                    // unsuccessful, so every later stage is skipped.
                    businessResult.Merge(businessResultSowRemarkValues);

                    // When no remark filter is given, the else branch keeps every sow; otherwise
                    // only the sows whose remark values satisfy the built predicate are kept.
                    if (businessResult.IsSuccess)
                    {
                        // Filtre sur les remarques, filtre pouvant être remplit uniquement si besoin est
                        if (!filter.Remarks.IsNullOrEmpty())
                        {
                            // Chargement des entêtes de remarques de la ferme pour connaître le domain de valeurs des remarques de type liste
                            businessResultSowRemarks = RemarkDal.LoadRemarks(domainId, farmId, RemarkConceptKind.SowCareerRemark);
                            // The farm's remark headers are needed to know each remark's kind and
                            // the value domain of list remarks before the filter expression can be
                            // built.
                            businessResult.Merge(businessResultSowRemarks);

                            // On a header load failure no sow is added, so the result ends with no
                            // sows.
                            if (businessResult.IsSuccess)
                            {
                                // Adjusts the filter's remark entries against the farm's headers
                                // before they are turned into an expression.
                                RemarkValueRule.UpdateRemarkFilters(filter.Remarks, businessResultSowRemarks.Value);

                                // Compiles the remark filter into a predicate over one
                                // RemarkValues object. The template that follows holds one null
                                // entry per remark used for sows, so that every remark the
                                // predicate refers to exists even when a sow has no value for it.
                                Predicate<RemarkValues> expressionFilter = ExpressionManager.GetPredicate<RemarkValues>(ExpressionHelper.BuildExpression(filter.Remarks, RemarkValueRule.GetFilterFields(businessResultSowRemarks.Value, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.FilterRemarkChapterName"))));

                                // Mapping de la/les valeur(s) de remarques selon le filtre passé pour simplifier le filtre
                                RemarkValues remarkValues = new RemarkValues
                                {
                                    Values = businessResultSowRemarks.Value.Where(item => item.IsUsedForSow.GetValueOrDefault(false))
                                        .Select(item => new RemarkValue { RemarkId = item.Id, ValueKind = item.Kind, Value = null }).ToList()
                                };

                                // Filtre remarques
                                foreach (SowCareerPerformance sow in sowCareerPerformances)
                                {
                                    // For each sow, its stored values are copied into the shared
                                    // template by RemarkId, the predicate is tested, and the
                                    // copied values are set back to null. The reset keeps one
                                    // sow's values from leaking into the next sow's test. A
                                    // repeated SowId would make the dictionary Add throw.
                                    if (businessResultSowRemarkValues.Value.ContainsKey(sow.SowId))
                                        sow.SowRemarkValues = businessResultSowRemarkValues.Value[sow.SowId];

                                    // Valeur de remarque à vérifier
                                    foreach (RemarkValue remarkValue in sow.SowRemarkValues.Values)
                                        remarkValues.Values.First(item => item.RemarkId.IsEqual(remarkValue.RemarkId)).Value = remarkValue.Value;

                                    // Filtre sur les valeurs de remarques
                                    if (expressionFilter(remarkValues))
                                        sowCareerPerformancesDic.Add(sow.SowId, sow);

                                    // Remise à null pour ne rien garder en mémoire
                                    foreach (RemarkValue remarkValue in sow.SowRemarkValues.Values)
                                        remarkValues.Values.First(item => item.RemarkId.IsEqual(remarkValue.RemarkId)).Value = null;
                                }
                            }
                        }
                        else
                        {
                            // Without a remark filter, each sow keeps its remark values when any
                            // exist and is accepted as it is.
                            foreach (SowCareerPerformance sow in sowCareerPerformances)
                            {
                                if (businessResultSowRemarkValues.Value.ContainsKey(sow.SowId))
                                    sow.SowRemarkValues = businessResultSowRemarkValues.Value[sow.SowId];

                                // SowId must be unique among the first query's rows, because
                                // Dictionary.Add throws on a key that already exists.
                                sowCareerPerformancesDic.Add(sow.SowId, sow);
                            }
                        }
                    }
                }

                #region Extraction des évènements de la carrière
                // Indexes every event read, including the events of sows later rejected, by event
                // id; the detail queries below use it to reach the same instances that sit in the
                // result lists.
                Dictionary<Guid, SowCareerResultBreedingEvent> eventsSowDic = new Dictionary<Guid, SowCareerResultBreedingEvent>();

                if (businessResult.IsSuccess)
                {
                    // The events query covers only the sows that survived the SQL and remark
                    // filters.
                    List<Guid> sowIds = sowCareerPerformancesDic.Keys.ToList();
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
                    {
                        // Reads each sow's whole career on any production unit. The sow must have
                        // an entry event on the current unit, and that entry gives OriginThirdId.
                        // BatchId is the event's own batch on this unit and its transfer batch
                        // elsewhere. EventInUP is true only for events on this unit that are not
                        // both a sow covering and a link-gilts nature. Rows come ordered by
                        // breeder, parity, date and kind, which the grouping loop needs.
                        const string sqlText =
                            @"
                                SELECT @productionUnitId as ProductionUnitId, be.ProductionUnitId as ProductionUnitEventId, be.BreederId, be.Id, be.EventDate
                                    , be.Kind, be.Nature, be.Parity, bEntry.OriginThirdId
                                    , CASE WHEN be.ProductionUnitId = @productionUnitId THEN be.BatchId ELSE be.TransferBatchId END as BatchId
                			            , Cast(CASE WHEN (be.ProductionUnitId=@productionUnitId AND (be.Kind!='{2}' OR be.Nature != '{3}')) THEN 1 ELSE 0 END AS bit) AS EventInUP                                                     --  à vrai SSI évènement saisi sur l UP
                                FROM @tableIds t
	                            INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.Id = be.BreederId   -- Evènements de toute la carrière des truies

                                INNER JOIN PO.BreedingEvent eventEntry ON t.DomainId = eventEntry.DomainId AND eventEntry.ProductionUnitId = @productionUnitId AND t.Id = eventEntry.BreederId   -- Evènement Entrée sur l'UP
                                    AND eventEntry.Kind = '{0}'
                                INNER JOIN PO.BreedingEntry bEntry ON eventEntry.DomainId = bEntry.DomainId AND eventEntry.Id = bEntry.BreedingEventId
                                
                                {1}

                                WHERE be.DomainId = @domainId

                                ORDER BY be.BreederId, be.Parity, be.EventDate, be.Kind";

                        // Despite its name, this holds an optional join that goes in the {1} slot,
                        // before the WHERE.
                        string plusWhere = string.Empty;

                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.SetParam("productionUnitId", filter.ProductionUnitIds[0]);
                        // An empty id list leads to an empty result, so the loop never runs and no
                        // sow is returned.
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, sowIds, "tableIds"));

                        #region Plus Where
                        // Keeps only sows whose entry record on the unit has one of the listed
                        // origin thirds.
                        if (filter.OriginThirdIds != null && filter.OriginThirdIds.Count > 0)
                        {
                            plusWhere += " INNER JOIN @originThirdIds ot ON bEntry.DomainId = ot.DomainId AND bEntry.OriginThirdId = ot.Id ";
                            sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds, "originThirdIds"));
                        }
                        #endregion

                        // The placeholder order here is not the textual order: {0} entry kind, {1}
                        // the extra join, {2} covering kind, {3} link-gilts nature.
                        sqlCommand.CommandText = string.Format(CultureInfo.InvariantCulture, sqlText, EnumHelper.GetDataValue(BreedingEventKind.EntryOfSow), plusWhere,
                            EnumHelper.GetDataValue(BreedingEventKind.CoveringSow), EnumHelper.GetDataValue(BreedingEventNature.LinkGilts));

                        using (DataAccessReaderResult dataResult = sqlCommand.ExecuteReader())
                        {
                            // State for the sow whose rows are being read. breederId is the
                            // previous row's breeder, eventSows collects that sow's events, and
                            // the three flags record whether the sow has passed the batch and
                            // event-kind filters so far.
                            Guid? breederId = null;
                            SowCareerPerformance sowCPerf = null;
                            SowCareerResultBreedingEvent eventSow = null;
                            List<SowCareerResultBreedingEvent> eventSows = new List<SowCareerResultBreedingEvent>();
                            bool filterValidForEventDate = false;
                            bool filterValidForEventInUp = false;
                            bool add = false;
                            bool? isGilt = null;
                            // Reset so that a page which is not cut short reports null, meaning no
                            // further page exists.
                            firstBreederId = null;

                            #region while read
                            // Events are grouped by breeder: a sow is flushed into the result only
                            // when the first row of the next breeder arrives, or after the loop
                            // for the last breeder. Worked case with nbMax 2 and sows A, B, C: the
                            // first B row flushes A and the first C row flushes B, which makes the
                            // count 2. The C row then records C as the next key and stops the
                            // loop.
                            while (dataResult.Read())
                            {
                                // Après navigation de tous les évènements d'une truie si le filtre des évènements est valide on les ajoute au résultat final
                                if ((breederId != null) && !breederId.IsEqual(dataResult.GetGuidValue("BreederId")) && filterValidForEventDate && add)
                                {
                                    // The gilt test uses the entry parity and whether any covering
                                    // event was seen for this sow.
                                    isGilt = SowRule.IsGilt(sowCPerf.EntryParity, sowCPerf.HasCovering);
                                    // Reads as Presence other than Gilts, or the sow is a gilt
                                    // that has not left; for the Gilts presence, this repeats in
                                    // memory the SQL condition with HasCovering taken into
                                    // account.
                                    if (filter.Presence != SowFilterPresence.Gilts || isGilt.Value && sowCPerf.OutputDate == null)
                                        AfterNavigateAllEventsSow(filter, eventSow, sowCPerf, businessResult.Value, eventSows);
                                }

                                // The flags are reset on a breeder change before the nbMax check.
                                // After a break, the final flush below then finds add false and
                                // does not add the previous sow a second time.
                                if (breederId == null || !breederId.IsEqual(dataResult.GetGuidValue("BreederId")))
                                {
                                    filterValidForEventDate = false;
                                    filterValidForEventInUp = false;
                                    add = false;
                                }

                                // Only accepted sows count toward nbMax. The count can grow only
                                // at a flush, so the break always happens on the first row of a
                                // new breeder, which is not included and becomes the next page's
                                // start; nbMax 0 stops on the very first row.
                                if (businessResult.Value.SowCareerPerformances.Count >= nbMax)
                                {
                                    // Hands the resume key back to the caller through the ref
                                    // parameter.
                                    firstBreederId = dataResult.GetGuidValue("BreederId");
                                    break;
                                }

                                // Nouvelle truie
                                if (breederId == null || !breederId.IsEqual(dataResult.GetGuidValue("BreederId")))
                                {
                                    // The lookup always succeeds, because the query's @tableIds
                                    // holds exactly the dictionary's keys.
                                    sowCPerf = sowCareerPerformancesDic[dataResult.GetGuidValue("BreederId")];
                                    sowCPerf.OriginThirdId = dataResult.GetNullableValue<Guid>("OriginThirdId");
                                    // Starts false for each sow and turns true below when any
                                    // covering event is read.
                                    sowCPerf.HasCovering = false;
                                    eventSows = new List<SowCareerResultBreedingEvent>();
                                    isGilt = null;
                                }

                                // The instance created matches the event's kind and nature, so
                                // that the detail queries can later fill in its subtype fields.
                                eventSow = CreateSowCareerResultBreedingEventsEntity(dataResult);
                                // Mapping du lié à l'évènement(l'ajout en base est mise au niveau du BreedingEntry)
                                eventSow.BirthDate = sowCPerf.BirthDate;
                                eventSow.AdditionalNo = sowCPerf.AdditionalNo;
                                // Birth date, additional number and sex are copied from the sow
                                // onto each event.
                                eventSow.Sex = Sex.Female;

                                // eventSows holds only this sow's events, while eventsSowDic holds
                                // events of every sow read.
                                eventSows.Add(eventSow);

                                // Each event id must be unique across the rows, because Add throws
                                // on a duplicate; a sow with several entry events on the unit
                                // would repeat its events.
                                eventsSowDic.Add(eventSow.Id, eventSow);

                                // HasCovering is sticky for the rest of this sow's rows.
                                if (eventSow.Kind == BreedingEventKind.CoveringSow)
                                    sowCPerf.HasCovering = true;

                                // Si mise à jour des informations de dernier évènement possible : UP en cours = UP évènement & ce n'est pas un évènement d'entrée (ND1649)
                                if (dataResult.GetGuidValue("ProductionUnitEventId").IsEqual(dataResult.GetGuidValue("ProductionUnitId")) && eventSow.Kind != BreedingEventKind.EntryOfSow)
                                {
                                    // Only events recorded on the current unit, other than entry
                                    // and output, update the last-event fields. Because rows are
                                    // sorted, the final values come from the latest such event.
                                    if (eventSow.Kind != BreedingEventKind.Output) // On exclut l'évènement de sortie
                                    {
                                        sowCPerf.LastEventLastParityDate = eventSow.EventDate;
                                        sowCPerf.LastEventLastParityKind = eventSow.Kind;
                                        sowCPerf.LastEventLastParityNature = eventSow.Nature;
                                        sowCPerf.LastEventLastParityParity = eventSow.Parity;
                                        sowCPerf.LastEventLastParityBatchId = eventSow.BatchId;
                                    }

                                    // OutputParity is set only while the latest non-entry event on
                                    // this unit is an output, and then it takes the parity of the
                                    // event just before it. For example, the events covering
                                    // parity 2, farrowing parity 2 and output give 2; any later
                                    // non-entry event on the unit sets it back to null.
                                    sowCPerf.OutputParity = eventSow.Kind == BreedingEventKind.Output ? sowCPerf.LastEventLastParityParity : null;
                                }

                                // Filtre pouvant être vérifié par la requête
                                if (filter.BatchId == null || eventSow.BatchId.IsEqual(filter.BatchId))
                                    filterValidForEventDate = true;

                                // Cas où aucun type d'évènement n'est spécifié : le filtre est à vrai pour la suite
                                if (filter.EventKind == null || filter.EventKind == BreedingEventKind.Other)
                                {
                                    // With no event-kind filter, or with Other, every sow passes
                                    // the kind test as soon as it has any event. The sow is still
                                    // subject to the batch test, which the flush checks.
                                    filterValidForEventInUp = true;
                                    add = true;
                                }
                                else
                                {
                                    // Valeur ajouté tenant compte des conditions si nécessaire
                                    if ((eventSow.Kind == filter.EventKind.Value && (filter.EventDateMin == null || eventSow.EventDate.IsGreaterThanOrEqualTo(filter.EventDateMin, DateComparisonType.DateOnly)) && eventSow.ProductionUnitEventId.IsEqual(filter.ProductionUnitIds[0])) &&
                                        (eventSow.Kind == filter.EventKind.Value && (filter.EventDateMax == null || eventSow.EventDate.IsLessThanOrEqualTo(filter.EventDateMax, DateComparisonType.DateOnly)) && eventSow.ProductionUnitEventId.IsEqual(filter.ProductionUnitIds[0])))
                                    {
                                        // An event matches when its kind equals the filter, its
                                        // date falls within the optional bounds compared by date
                                        // only, and it belongs to the first production unit of the
                                        // filter.
                                        filterValidForEventInUp = true;
                                    }

                                    // Filtre d'add vérifié au fur et à mesure de la navigation à la base : ajout de l'evènement
                                    if (filterValidForEventDate && filterValidForEventInUp)
                                        add = true;
                                }

                                // Nouvelle truie
                                breederId = dataResult.GetGuidValue("BreederId");
                            }
                            #endregion

                            // Après la navigation de tous les évènements de la dernières truie si le filtre des évènements est valide on les ajoute au résultat final
                            if ((breederId != null) && filterValidForEventDate && add)
                            {
                                // Flushes the last breeder read when the loop ended without a
                                // break, applying the same gilt and presence rule as inside the
                                // loop.
                                isGilt = SowRule.IsGilt(sowCPerf.EntryParity, sowCPerf.HasCovering);
                                if (filter.Presence != SowFilterPresence.Gilts || isGilt.Value && sowCPerf.OutputDate == null)
                                    AfterNavigateAllEventsSow(filter, eventSow, sowCPerf, businessResult.Value, eventSows);
                            }
                        }
                    }
                }
                #endregion

                #region Extraction des évènements supplémentaires
                // The detail queries cover only the events of accepted sows, and each one mutates
                // an event that is already in the result through eventsSowDic.
                if (businessResult.IsSuccess)
                {
                    // Sources
                    List<Guid> evtIds = businessResult.Value.SowCareerResultBreedingEvents.Where(item => item.Kind == BreedingEventKind.Farrowing).Select(item => item.Id).ToList();
                    // Farrowing counts are read for the selected farrowing events; the inner join
                    // skips events that have no farrowing row.
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(
                        @"
                        SELECT BreedingEventId, LiveBorn, LiveBornWeight, MaleLiveBorn, StillBorn, Mummified, bf.Adopted, bf.Removed, Kept, Dead    -- Attributaire évènementiel mise-bas
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingFarrowing bf ON t.DomainId = bf.DomainId AND t.Id = bf.BreedingEventId
                            WHERE bf.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        // Every id passed here comes from an accepted sow, so the dictionary
                        // lookups below always find an instance.
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, evtIds, "tableIds"));
                        using (DataAccessReaderResult dataResult = sqlCommand.ExecuteReader())
                        {
                            while (dataResult.Read())
                            {
                                // The factory fills the existing instance in place, so the
                                // returned reference adds nothing beyond the mutation.
                                SowCareerResultBreedingEvent eventSow = eventsSowDic[dataResult.GetGuidValue("BreedingEventId")];
                                // The farrowing branch ignores the nature argument, so Other is
                                // passed only to fill the parameter.
                                eventSow = SowCareerResultBreedingEventFactory(BreedingEventKind.Farrowing, BreedingEventNature.Other, dataResult, eventSow);
                            }
                        }
                    }

                    // Standard weanings and adoptive weanings read different tables and columns,
                    // so they are split by nature.
                    evtIds = businessResult.Value.SowCareerResultBreedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature != BreedingEventNature.Adoption).Select(item => item.Id).ToList();
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(
                        @"
                        SELECT BreedingEventId, bw.WeanedBy, bw.WeanedTotalWeight	    -- Attributaire évènementiel sevrage
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingWeaning bw ON t.DomainId = bw.DomainId AND t.Id = bw.BreedingEventId
                            WHERE bw.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, evtIds, "tableIds"));
                        using (DataAccessReaderResult dataResult = sqlCommand.ExecuteReader())
                        {
                            while (dataResult.Read())
                            {
                                SowCareerResultBreedingEvent eventSow = eventsSowDic[dataResult.GetGuidValue("BreedingEventId")];
                                eventSow = SowCareerResultBreedingEventFactory(BreedingEventKind.Weaning, eventSow.Nature, dataResult, eventSow);
                            }
                        }
                    }

                    // Adoptive weaning columns are aliased so that the factory's adoption branch
                    // can read them under distinct names.
                    evtIds = businessResult.Value.SowCareerResultBreedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.Adoption).Select(item => item.Id).ToList();
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(
                        @"
                        SELECT BreedingEventId, baw.WeanedBy as AdoptiveWeanedBy, WeanedAverageAge, baw.WeanedTotalWeight as AdoptiveWeanedTotalWeight
	                        , baw.Adopted as AdoptiveWeaningAdopted, baw.Removed as AdoptiveWeaningRemoved  -- Attributaire évènementiel sevrage adoptif
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingAdoptiveWeaning baw ON t.DomainId = baw.DomainId AND t.Id = baw.BreedingEventId
                            WHERE baw.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, evtIds, "tableIds"));
                        using (DataAccessReaderResult dataResult = sqlCommand.ExecuteReader())
                        {
                            while (dataResult.Read())
                            {
                                SowCareerResultBreedingEvent eventSow = eventsSowDic[dataResult.GetGuidValue("BreedingEventId")];
                                eventSow = SowCareerResultBreedingEventFactory(BreedingEventKind.Weaning, BreedingEventNature.Adoption, dataResult, eventSow);
                            }
                        }
                    }

                    // Output details give the pregnancy state and, through the leaving reason and
                    // culling cause columns, also the sow's exit data.
                    evtIds = businessResult.Value.SowCareerResultBreedingEvents.Where(item => item.Kind == BreedingEventKind.Output).Select(item => item.Id).ToList();
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(
                        @"
                        SELECT BreedingEventId, Pregnancy, bo.LeavingReason, bo.CullingCauseId	    -- Attributaire évènementiel réforme
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingOutput bo ON t.DomainId = bo.DomainId AND t.Id = bo.BreedingEventId
                            WHERE bo.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, evtIds, "tableIds"));
                        using (DataAccessReaderResult dataResult = sqlCommand.ExecuteReader())
                        {
                            while (dataResult.Read())
                            {
                                SowCareerResultBreedingEvent eventSow = eventsSowDic[dataResult.GetGuidValue("BreedingEventId")];
                                eventSow = SowCareerResultBreedingEventFactory(BreedingEventKind.Output, eventSow.Nature, dataResult, eventSow);
                                // Leaving reason and culling cause are copied to the sow only for
                                // outputs recorded on the current unit; outputs on other units
                                // fill in the event alone.
                                if (eventSow.ProductionUnitId.IsEqual(eventSow.ProductionUnitEventId))
                                {
                                    Guid sowId = eventSow.BreederId;
                                    int? leavingReason = dataResult.GetNullableValue<int>("LeavingReason");
                                    // Looks the sow up among the accepted sows, where it is always
                                    // present because the event ids came from that set.
                                    SowCareerPerformance sowCareerPerformance = businessResult.Value.SowCareerPerformances.Find(item => item.SowId.IsEqual(sowId));
                                    // A null leaving reason leaves the sow's LeavingReason as it
                                    // was, while CullingCauseId is overwritten, with null when the
                                    // column is empty.
                                    if (leavingReason.HasValue)
                                        sowCareerPerformance.LeavingReason = EnumHelper.GetValueOfEnum<LeavingMode>(leavingReason.Value);
                                    sowCareerPerformance.CullingCauseId = dataResult.GetNullableValue<Guid>("CullingCauseId");
                                }
                            }
                        }
                    }
                }
                #endregion

                // Reached only when no exception escaped the stages, whether or not businessResult
                // is still successful.
                session.Complete();
            }

            return businessResult;
        #endregion
        }
        #endregion

		#region Private
		/// <summary>
		/// Called after navigating all the breeding events of a sow
		/// </summary>
		/// <param name="filter">Status filter</param>
		/// <param name="eventSow">Breeding event of the sow</param>
		/// <param name="sow">Career performances of the sow</param>
		/// <param name="sowCareerPerformanceResultBreedingEvent"></param>
		private static void AfterNavigateAllEventsSow(SowFilterResult filter, SowCareerResultBreedingEvent eventSow, SowCareerPerformance sow, SowCareerPerformanceResultBreedingEvent sowCareerPerformanceResultBreedingEvent, List<SowCareerResultBreedingEvent> eventSows)
		{
            // Decides whether a sow whose events passed the event filters is finally added, by
            // testing its parity against the filter.
            bool eligible = false;
			// Valeur à retourner seulement s'il y a des critères explicite sur la parité
			if (filter.OperatorParity == null || filter.Parity == null)
			{
                // Without an explicit parity operator and value, every sow that reaches this
                // method is added.
                eligible = true;
			}
			else
			{
				// The parity tested is that of eventSow, the last event read for the sow in
				// parity, date and kind order, which may lie on any production unit. For example,
				// Superior 2 accepts a sow whose last event is at parity 3.
				switch (filter.OperatorParity)
				{
					case CompareOperator.Equal:
						if (eventSow.Parity == filter.Parity)
						{ eligible = true; }
						break;
					case CompareOperator.Different:
						if (eventSow.Parity != filter.Parity)
						{ eligible = true; }
						break;
					case CompareOperator.Superior:
						if (eventSow.Parity > filter.Parity)
						{ eligible = true; }
						break;
					case CompareOperator.SuperiorOrEqual:
						if (eventSow.Parity >= filter.Parity)
						{ eligible = true; }
						break;
					case CompareOperator.Inferior:
						if (eventSow.Parity < filter.Parity)
						{ eligible = true; }
						break;
					case CompareOperator.InferiorOrEqual:
						if (eventSow.Parity <= filter.Parity)
						{ eligible = true; }
						break;
				}
				// In is handled after the switch, which has no In case: the range is inclusive,
				// and with ParityMax null the sow is rejected.
				if (filter.OperatorParity == CompareOperator.In && filter.Parity != null && filter.ParityMax != null)
				{
					if (eventSow.Parity >= filter.Parity && eventSow.Parity <= filter.ParityMax)
					{ eligible = true; }
				}
			}

            // The sow and its own events are added together, so the flat event list only ever
            // holds events of the sows returned.
            if (eligible)
            {
                sowCareerPerformanceResultBreedingEvent.SowCareerPerformances.Add(sow);
                sowCareerPerformanceResultBreedingEvent.SowCareerResultBreedingEvents.AddRange(eventSows);
            }
		}

        /// <summary>
        /// Creates the sow career performance entity from source data.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns></returns>
        private static SowCareerPerformance CreateSowCareerPerformanceEntity(DataAccessReaderResult dataReader)
        {
			// Maps one row of the sow query by column name, so these names must match the SELECT
			// aliases, including AdditionalNoFather and AdditionalNoMother.
			SowCareerPerformance sow = new SowCareerPerformance();
			sow.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
			sow.SowId = dataReader.GetGuidValue("BreederId");
			sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
			sow.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
			sow.BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId");
			sow.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
			sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
			// EntryParity is read as Int16, so the column must be a smallint.
			sow.EntryParity = dataReader.GetValue<Int16>("EntryParity");
			sow.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
			// The output nature is parsed only when the column holds text, which leaves the
			// property untouched for sows still present.
			string outputNature = dataReader.GetStringValue("OutputNature");
			if (!String.IsNullOrEmpty(outputNature))
				sow.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNature);
			sow.ToCull = dataReader.GetValue<bool>("ToCull");
			sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            sow.EarTagNo = dataReader.GetStringValue("EarTagNo");
			sow.FatherAdditionalNo = dataReader.GetStringValue("AdditionalNoFather");
            sow.MotherAdditionalNo = dataReader.GetStringValue("AdditionalNoMother");
            
			return sow;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SowCareerResultBreedingEvent"/> class.
        /// </summary>
        /// <param name="dataReader">Instance of the <see cref="DataAccessReaderResult"/> class.</param>
        /// <returns>An instance of the <see cref="BreedingEvent"/> class.</returns>
		public static SowCareerResultBreedingEvent CreateSowCareerResultBreedingEventsEntity(DataAccessReaderResult dataReader)
        {
			// Covering events map to the base type here; only callers that pass addCovering get
			// the covering subtype.
			return CreateSowCareerResultBreedingEventsEntity(dataReader, false);
        }

		/// <summary>
		/// Creates a new instance of the <see cref="SowCareerResultBreedingEvent"/> class.
		/// </summary>
		/// <param name="dataReader">Instance of the <see cref="DataAccessReaderResult"/> class.</param>
		/// <param name="addCovering"></param>
		/// <returns>An instance of the <see cref="BreedingEvent"/> class.</returns>
		public static SowCareerResultBreedingEvent CreateSowCareerResultBreedingEventsEntity(DataAccessReaderResult dataReader, bool addCovering)
		{
			// Kind and Nature are parsed from their stored codes before the subtype is chosen, and
			// both are needed for that choice.
			BreedingEventKind kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
			BreedingEventNature nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
			// Stays the instance returned for weaning events whose nature is not Weaning, Split or
			// Adoption, because the weaning case does not reassign it then.
			SowCareerResultBreedingEvent sow = new SowCareerResultBreedingEvent();
			
			switch (kind)
			{					
				// The subtype chosen here must match the cast in
				// SowCareerResultBreedingEventFactory, which uses the same kind and nature rules.
				case BreedingEventKind.CoveringSow:
					if (addCovering)
						sow = new SowCareerResultBreedingCovering();
					else
						sow = new SowCareerResultBreedingEvent();
					break;
				case BreedingEventKind.Farrowing:						
					sow = new SowCareerResultBreedingFarrowing();
					break;
				case BreedingEventKind.Weaning:
					if (nature == BreedingEventNature.Weaning || nature == BreedingEventNature.Split)
						sow = new SowCareerResultBreedingWeaning();
					else if (nature == BreedingEventNature.Adoption)
						sow = new SowCareerResultBreedingAdoptiveWeaning();						
					break;
				case BreedingEventKind.Output:						
					sow = new SowCareerResultBreedingOutput();
					break;
				default:
					sow = new SowCareerResultBreedingEvent();
					break;
			}

			//------------------------------------
			// Valeurs saisi sur l'evt
			//------------------------------------
			sow.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
			// ProductionUnitId is the unit the query ran for, while ProductionUnitEventId is where
			// the event was recorded; the two are compared to find events on the current unit.
			sow.ProductionUnitEventId = dataReader.GetGuidValue("ProductionUnitEventId");
			sow.Id = dataReader.GetGuidValue("Id");
			sow.BreederId = dataReader.GetGuidValue("BreederId");
			sow.EventDate = dataReader.GetValue<DateTime>("EventDate");
			sow.Kind = kind;
			sow.Nature = nature;
			sow.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
			sow.Parity = dataReader.GetValue<Int16>("Parity");
			// EventInUP comes already computed by the query as a bit.
			sow.EventInUP = dataReader.GetValue<bool>("EventInUP");

			return sow;
		}

		/// <summary>
		/// Factory - Complete les attributaires sur l'évènement
		/// </summary>
		/// <param name="kind"></param>
		/// <param name="nature"></param>
		/// <param name="dataReader"></param>
		/// <param name="eventSow"></param>
        /// <returns></returns>
		public static SowCareerResultBreedingEvent SowCareerResultBreedingEventFactory(BreedingEventKind kind, BreedingEventNature nature, DataAccessReaderResult dataReader, SowCareerResultBreedingEvent eventSow)
		{
			// Covering details are skipped here, and covering events come back unchanged.
			return SowCareerResultBreedingEventFactory(kind, nature, dataReader, eventSow, false);
		}

		/// <summary>
		/// Factory - Complete les attributaires sur l'évènement
		/// </summary>
		/// <param name="kind"></param>
		/// <param name="nature"></param>
		/// <param name="dataReader"></param>
		/// <param name="eventSow"></param>
		/// <param name="addCovering"></param>
		/// <returns></returns>
		public static SowCareerResultBreedingEvent SowCareerResultBreedingEventFactory(BreedingEventKind kind, BreedingEventNature nature, DataAccessReaderResult dataReader, SowCareerResultBreedingEvent eventSow, bool addCovering)
		{
			// Fills the subtype fields of an event built by
			// CreateSowCareerResultBreedingEventsEntity, reading from the reader the columns that
			// its detail query selects, and returns the same instance.
			SowCareerResultBreedingEvent eventSowReturned = null;
			switch (kind)
			{
				case BreedingEventKind.CoveringSow:
					// Only with addCovering are covering columns read, and no query in this class
					// passes it, so none of them selects these columns.
					if (addCovering)
					{
						SowCareerResultBreedingCovering eventSowReturnedCovering = eventSow as SowCareerResultBreedingCovering;
						eventSowReturnedCovering.CoveringId = dataReader.GetGuidValue("BreedingEventId");
						eventSowReturnedCovering.CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId");

						string dayMoment = dataReader.GetStringValue("DayMoment");
						if (!dayMoment.IsNullOrEmpty())
							eventSowReturnedCovering.DayMoment = EnumHelper.GetValueOfEnum<DayMoment>(dayMoment);
						eventSowReturned = eventSowReturnedCovering;
					}
					else
					{
						eventSowReturned = eventSow;
					}
				break;
				case BreedingEventKind.Farrowing:
				{
					// The cast succeeds because farrowing events are always created as
					// SowCareerResultBreedingFarrowing.
					SowCareerResultBreedingFarrowing eventSowReturnedFarrowing = eventSow as SowCareerResultBreedingFarrowing;
					eventSowReturnedFarrowing.LivebornNumber = dataReader.GetValue<Int16>("LiveBorn");
					eventSowReturnedFarrowing.LivebornTotalWeight = dataReader.GetNullableValue<decimal>("LiveBornWeight");
					eventSowReturnedFarrowing.MaleLivebornNumber = dataReader.GetNullableValue<Int16>("MaleLiveBorn");
					// Female live born is the live born count minus the male live born count, and
					// it is null when the male count is null. For example, 12 live born with 5
					// males gives 7 females.
					eventSowReturnedFarrowing.FemaleLivebornNumber = eventSowReturnedFarrowing.LivebornNumber - eventSowReturnedFarrowing.MaleLivebornNumber;
					eventSowReturnedFarrowing.StillbornNumber = dataReader.GetValue<Int16>("StillBorn");
					// Total born adds live born and stillborn and leaves out mummified. For
					// example, 12 live born and 2 stillborn give 14.
					eventSowReturnedFarrowing.TotalBornNumber = eventSowReturnedFarrowing.LivebornNumber + eventSowReturnedFarrowing.StillbornNumber;
					eventSowReturnedFarrowing.MummifiedNumber = dataReader.GetNullableValue<Int16>("Mummified");
					eventSowReturnedFarrowing.AdoptedNumber = dataReader.GetValue<Int16>("Adopted");
					eventSowReturnedFarrowing.RemovedNumber = dataReader.GetValue<Int16>("Removed");
					eventSowReturnedFarrowing.KeptNumber = dataReader.GetNullableValue<Int16>("Kept");
					eventSowReturnedFarrowing.DeadNumber = dataReader.GetValue<Int16>("Dead");
					eventSowReturned = eventSowReturnedFarrowing;
					break;
				}
				case BreedingEventKind.Weaning:
					// The natures tested here match those used at creation, so each cast meets the
					// subtype that was built for that nature.
					if (nature == BreedingEventNature.Weaning || nature == BreedingEventNature.Split)
					{
						(eventSow as SowCareerResultBreedingWeaning).WeanedByNumber = dataReader.GetValue<Int16>("WeanedBy");
						(eventSow as SowCareerResultBreedingWeaning).WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");
						eventSowReturned = eventSow as SowCareerResultBreedingWeaning;
					}
					else if (nature == BreedingEventNature.Adoption)
					{
						(eventSow as SowCareerResultBreedingAdoptiveWeaning).WeanedByNumber = dataReader.GetValue<Int16>("AdoptiveWeanedBy");
						SowCareerResultBreedingAdoptiveWeaning eventSowReturnedAdoption = eventSow as SowCareerResultBreedingAdoptiveWeaning;
						eventSowReturnedAdoption.WeanedAverageAge = dataReader.GetNullableValue<Int16>("WeanedAverageAge");
						eventSowReturnedAdoption.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("AdoptiveWeanedTotalWeight");
						eventSowReturnedAdoption.AdoptedNumber = dataReader.GetValue<Int16>("AdoptiveWeaningAdopted");
						eventSowReturnedAdoption.RemovedNumber = dataReader.GetValue<Int16>("AdoptiveWeaningRemoved");
						eventSowReturned = eventSowReturnedAdoption;
					}
					break;
				// The pregnancy column is parsed with EnumHelper from its stored code.
				case BreedingEventKind.Output:
					(eventSow as SowCareerResultBreedingOutput).PregnancyState = EnumHelper.GetValueOfEnum<PregnancyState>(dataReader.GetStringValue("Pregnancy"));
					eventSowReturned = eventSow as SowCareerResultBreedingOutput;
					break;
				// Other kinds carry no extra attributes, and the event is returned as it is.
				default:
					eventSowReturned = eventSow;
					break;
			}
			return eventSowReturned;
		}
		#endregion
	}
}
