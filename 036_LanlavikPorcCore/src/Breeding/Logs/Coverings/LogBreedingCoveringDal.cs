/*
 * Builds the sow covering log: a default filter that spans three months back from a production
 * unit's latest covering, then one SQL query over covering events narrowed by whichever filter
 * lists and dates are set. The query text is assembled piece by piece. Optional table-parameter
 * joins and WHERE clauses are appended only for non-empty filters, and event-kind codes are
 * formatted into the numbered placeholders last. Each returned row becomes an entity that also
 * records which event ended that pregnancy, and remarks are then attached by event id. Every step
 * reports into one shared BusinessResult, and later steps check it before going on.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Data;
using System.Globalization;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings {
    /// <summary>
    /// Holds only static methods, so no state is kept between calls.
    /// </summary>
    internal class LogBreedingCoveringDal {

        /// <summary>
        /// Chargement du filtre par défaut pour les saillies
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitId"></param>
        /// <param name="today"></param>
        /// <returns></returns>
        internal static BusinessResult<FilterLogBreedingCovering> LoadDefaultFilter(int domainId, Guid productionUnitId, DateTime today) {

            var result = new BusinessResult<FilterLogBreedingCovering>();
            // The filter object exists before any lookup, so the caller gets a filter even when
            // the lookup below fails.
            result.Value = new FilterLogBreedingCovering();

            // On sélectionne l'unité de production par défaut
            result.Value.ProductionUnitIds.Add(productionUnitId);

            // Date de fin --> derniere saillie
            var lastCoveringBusinessResult = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.Covering);
            // Merging copies the lookup's errors into the result, but the dates below are still
            // filled in, so a failed lookup still yields a usable range.
            result.Merge(lastCoveringBusinessResult);
            if (lastCoveringBusinessResult.IsSuccess) {
                // The check below covers both a failed lookup and one that left DateTo without a
                // value.
                result.Value.DateTo = lastCoveringBusinessResult.Value;
            }
            // si aucune saillie n'a été trouvée
            if (!result.Value.DateTo.HasValue) {
                // Falls back to the supplied day, so DateTo always has a value before DateFrom is
                // derived from it.
                result.Value.DateTo = today;
            }

            // Date de début par défaut = DateTo - 3 mois
            result.Value.DateFrom = result.Value.DateTo.Value.AddMonths(-3);

            // DateFrom came from AddMonths(-3), which clamps the day: a DateTo on day 31 gives the
            // last day of the target month when that month is shorter.
            return result;
        }

        /// <summary>
        /// Chargement la liste des saillies à suivre, en fonction du filtre actuel
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        internal static BusinessResult<List<LogBreedingCovering>> LoadLogBreedingCoverings(int domainId, FilterLogBreedingCovering filter) {

            var result = new BusinessResult<List<LogBreedingCovering>>();
            // The list starts empty so callers get a non-null list even when validation fails.
            result.Value = new List<LogBreedingCovering>();

            // Controle le filtre de recherche des saillies
            result.Merge(LogBreedingCoveringRule.CheckLogBreedingCoveringFilter(filter));
            if (!result.IsSuccess) {
                // Returns before any database session is opened, so an invalid filter costs no
                // query.
                return result;
            }

            // The session is given the result so it can report into it; Complete is called further
            // down only if every step succeeded.
            using (var session = new PODataAccessSession(result)) {
                // Created with no text; CommandText is set once the fields, joins, filters and
                // sort have been assembled and their parameters added.
                using ( DataAccessCommand cmd = session.CreateSqlCommand(string.Empty) ) {

                    // Requete de recherche des saillies
                    String fields = @"
                            SELECT be.Id, 
                                    be.BreederId, 
                                    be.ProductionUnitId, 
                                    be.EventDate, 
                                    be.Parity, 
                                    be.BatchId, 
                                    be.isReal, 
                                    be.Nature
                                 , be.LocalizationId
                                 , bc.DayMoment, 
                                    bc.CoveringTypeId, 
                                    bc.OperatorThirdId, 
                                    bc.BoarBreedId
                                 , p.RegisterNo, 
                                    p.EarTagNo
                                 , b.AdditionalNo, 
                                    b.BreedId, 
                                    b.SpecificNo
                                 , cast(cb.BoarId1 as uniqueidentifier) as BoarId1
	                             , cast(cb.BoarId2 as uniqueidentifier) as BoarId2
	                             , cast(cb.BoarId3 as uniqueidentifier) as BoarId3
	                             , cast(cb.BoarId4 as uniqueidentifier) as BoarId4
                                 , rg.CoveringNo
                                 , abo.AbortionDate
                                 , far.FarrowingDate
                                 , nc.NextCoveringDate  ";

                    // Requete de recherche des liaisons entre l'exploitation et les truies
                    String jointure = @"
                            FROM @tableProductionUnitIds pu 
                            INNER JOIN PO.BreedingEvent be
                                ON be.DomainId = pu.DomainId AND be.ProductionUnitId = pu.Id
                            INNER JOIN PO.BreedingCovering bc
                                ON be.DomainId = bc.DomainId AND be.Id = bc.BreedingEventId
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = be.DomainId AND b.Id = be.BreederId
                            INNER JOIN PO.ProductionUnitBreeder p
                                ON p.DomainId = be.DomainId AND p.ProductionUnitId = be.ProductionUnitId AND p.BreederId = be.BreederId
                            ";

                    // The production unit table parameter is the driving table of the FROM clause,
                    // so only events of the listed units can come back; its DomainId and Id
                    // columns are what the joins use.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableProductionUnitIds"));

                    // Ajout de filtre : Bande
                    if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds)) {
                        // An inner join on the batch table keeps only events in the listed
                        // batches; when the list is null or empty the join is omitted, so no batch
                        // restriction applies.
                        jointure += "INNER JOIN @tableBatchIds ba ON ba.DomainId = be.DomainId AND ba.Id = be.BatchId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    // Ajout de filtre : Type de saillie
                    if (!EnumerableHelper.IsNullOrEmpty(filter.CoveringTypeIds)) {
                        // Same pattern as batches, matched on the covering's type.
                        jointure += "INNER JOIN @tableCoveringTypeIds c ON c.DomainId = bc.DomainId AND c.Id = bc.CoveringTypeId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.CoveringTypeIds, "tableCoveringTypeIds"));
                    }
                    // Ajout de filtre : Localisation
                    if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds)) {
                        // Same pattern, matched on the event's localization; events with a null
                        // LocalizationId drop out whenever this filter is set.
                        jointure += "INNER JOIN @tableLocalizationIds lo ON lo.DomainId = be.DomainId AND lo.Id = be.LocalizationId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    // Ajout de filtre : Lieux Saillie
                    if (!EnumerableHelper.IsNullOrEmpty(filter.OperatorThirdIds)) {
                        // Same pattern, matched on the covering's operator; a covering with no
                        // operator is excluded once this filter is set.
                        jointure += "INNER JOIN @tableOperatorThirdIds rt ON rt.DomainId = bc.DomainId AND rt.Id = bc.OperatorThirdId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OperatorThirdIds, "tableOperatorThirdIds"));
                    }

                    // Multi-verats
                    jointure += @"
	                        LEFT OUTER JOIN
		                        (SELECT DomainId, BreedingEventId, [1] as boarId1, [2] as boarId2, [3] as boarId3, [4] as boarId4
		                        FROM 
			                        (SELECT DomainId, BreedingEventId, cast(BreederId as varchar(36)) as BreederId, OrderNo
			                        FROM PO.BreedingCoveringBoar) b
			                        PIVOT
			                        (
				                        min(BreederId) For OrderNo IN ([1], [2], [3], [4])
			                        ) AS pvt
			                    ) as cb
		                        ON cb.DomainId = be.DomainId AND cb.BreedingEventId = be.Id ";

                    // Avortement, prochaine saillie, mise bas et numéro de saillie
                    jointure += @"
                            CROSS APPLY 
                                ( -- Date mini d''un avortement sur le rang postérieur à la saillie courante (peu importe l''UP)
                                    SELECT MIN(abo.EventDate) as AbortionDate           
                                    FROM PO.BreedingEvent abo
                                    WHERE abo.DomainId = be.DomainId 
                                    AND abo.BreederId = be.BreederId
                                    AND abo.Kind = '{0}'
                                    AND abo.Parity = be.Parity
                                    AND abo.EventDate > be.EventDate
                                    ) abo
                            CROSS APPLY 
                                ( -- Date mini d''une saillie sur le rang postérieure à la saillie courante (peu importe l''UP)
                                    SELECT MIN(nc.EventDate) as NextCoveringDate
                                    FROM PO.BreedingEvent nc
                                    WHERE nc.DomainId = be.DomainId 
                                    AND nc.BreederId = be.BreederId
                                    AND nc.Kind = '{2}'
                                    AND nc.Parity = be.Parity
                                    AND nc.EventDate > be.EventDate
                                    ) nc
                            CROSS APPLY 
                                ( -- Date de la mise bas sur le rang (peu importe l''UP)
                                    SELECT MIN(far.EventDate) as FarrowingDate
                                    FROM PO.BreedingEvent far
                                    WHERE far.DomainId = be.DomainId 
                                    AND far.BreederId = be.BreederId
                                    AND far.Kind = '{1}'
                                    AND far.Parity = be.Parity
                                    ) far    
                            CROSS APPLY 
	                            ( -- No de la saillie dans le rang
	                             SELECT COUNT(be2.Id) as CoveringNo           
                                 FROM PO.BreedingEvent be2
                                 WHERE be2.DomainId = be.DomainId 
                                    AND be2.BreederId = be.BreederId
                                    AND be2.Kind = '{2}'
                                    AND be2.Parity = be.Parity
                                    AND be2.EventDate <= be.EventDate
                                 ) rg
                            ";


                    // Clause Where
                    String where = @"
                            WHERE be.DomainId = @domainId 
                                AND be.Kind = '{2}' 
                                AND be.Nature != '{3}' ";

                    // Parametres
                    cmd.SetParam("domainId", domainId);
                    
                    // Ajout de filtre : date debut
                    if (filter.DateFrom.HasValue) {
                        where += " AND be.EventDate >= @dateStart ";
                        // Both date bounds are inclusive and compare against the full EventDate
                        // value.
                        cmd.SetParam("dateStart", filter.DateFrom);
                    }

                    // Ajout de filtre : date fin
                    if (filter.DateTo.HasValue) {
                        where += " AND be.EventDate <= @dateEnd ";
                        // If DateTo carries a time of day, events later on that day are excluded.
                        cmd.SetParam("dateEnd", filter.DateTo);
                    }

                    // Ajout de filtre : Verrat
                    if (!GuidHelper.IsNullOrEmpty(filter.BoarId)) {
                        where += @" AND (cb.boarId1 = @boarId 
                                        OR cb.boarId2 = @boarId 
                                        OR cb.boarId3 = @boarId 
                                        OR cb.boarId4 = @boarId)";
                        // The boar columns come from the pivot on PO.BreedingCoveringBoar, which
                        // spreads boars with order numbers 1 to 4 into four columns. A boar with
                        // any other order number never appears, and a covering with no boar rows
                        // has all four columns null, so it cannot match this filter.
                        cmd.SetParam("boarId", filter.BoarId);
                    }

                    // Ajout de filtre : Groupe de truie
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds)) {
                        where += @"
                                AND be.BreederId IN 
                                    (
		                            SELECT grp.BreederId 
		                            FROM PO.SowsGroupSow grp
			                            INNER JOIN @tableSowsGroupIds sgs 
				                            ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                            WHERE grp.DomainId = pu.DomainId AND grp.ProductionUnitId = pu.Id
		                            ) ";
                        // The subquery refers to the pu alias, so group membership counts only
                        // within the same production unit as the event row.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Tri
                    string sort = " ORDER BY be.ProductionUnitId, be.EventDate DESC, p.RegisterNo ";

                    // Construction de la requête
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture,
                                fields + jointure + where + sort,
                                    EnumHelper.GetDataValue(BreedingEventKind.Abortion),
                                    EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                                    EnumHelper.GetDataValue(BreedingEventKind.Covering),
                                    EnumHelper.GetDataValue(BreedingEventNature.Important));

                    // Every piece went through string.Format, so any literal brace added to the
                    // SQL must be doubled. Placeholder 0 is the abortion code, 1 farrowing, 2
                    // covering and 3 the Important nature, which the WHERE clause excludes. The
                    // CROSS APPLY blocks give, for the same sow and parity, the first abortion
                    // after this covering, the first farrowing at any date, the first later
                    // covering and the covering rank.
                    using ( DataAccessReaderResult dataReader = cmd.ExecuteReader() ) {
                        // Rows are read only if the result is still successful after execution, so
                        // a failed query leaves the list empty.
                        if ( result.IsSuccess ) {

                            // Lecture des saillies
                            while ( dataReader.Read() ) {
                                // Lecture d'une saillie
                                var logBreedingCovering = CreateLogBreedingCoveringEntity(dataReader);

                                // The list keeps the query's order: production unit, then newest
                                // covering first, then register number.
                                result.Value.Add(logBreedingCovering);
                            }
                        }
                    }
                }
                // Charger les remarques
                var ids = result.Value.Select(item => item.Id).ToList();
                // Remarks are fetched in one call for all covering ids, inside the same session,
                // even when the list is empty.
                var remarksResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeding, RemarkSubConceptKind.Covering, ids);
                // A failed remark load marks the whole result as failed, so the session is then
                // not completed.
                result.Merge(remarksResult);
                if (result.IsSuccess) {
                    foreach (var item in result.Value) {
                        // Not every covering has remarks; coverings without an entry keep whatever
                        // RemarkValues the entity already holds.
                        if (remarksResult.Value.ContainsKey(item.Id)) {
                            item.RemarkValues = remarksResult.Value[item.Id];
                        }
                    }
                }

                if ( result.IsSuccess ) {
                    // Completing only on full success keeps a partial load from being committed
                    // through the session.
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Création d'une entité de saillie
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        internal static LogBreedingCovering CreateLogBreedingCoveringEntity(DataAccessReaderResult dataReader) {

            // Maps the reader's current row, so the caller must already have called Read and got
            // true.
            var logBreedingCovering = new LogBreedingCovering();

            // Identifiant        
            logBreedingCovering.Id = dataReader.GetGuidValue("Id");

            // Fait référence à :
            logBreedingCovering.BreederId = dataReader.GetGuidValue("BreederId");
            logBreedingCovering.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");

            // Num animal :
            logBreedingCovering.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            logBreedingCovering.RegisterNo = dataReader.GetStringValue("RegisterNo");
            logBreedingCovering.SpecificNo = dataReader.GetStringValue("SpecificNo");
            logBreedingCovering.EarTagNo = dataReader.GetStringValue("EarTagNo");
            // Columns that can be null are read as nullable values; identifiers and strings go
            // through dedicated getters.
            logBreedingCovering.BreedId = dataReader.GetNullableValue<Guid>("BreedId");

            logBreedingCovering.CoveringDate = dataReader.GetValue<DateTime>("EventDate");
            // CoveringNo counts the same sow's coverings in the same parity dated up to and
            // including this one. Coverings on days 1, 3 and 3 get 1, 3 and 3, because same-date
            // coverings count each other.
            logBreedingCovering.CoveringNo = dataReader.GetValue<int>("CoveringNo");
            logBreedingCovering.Parity = dataReader.GetNullableValue<short>("Parity");
            logBreedingCovering.CoveringTypeId = dataReader.GetGuidValue("CoveringTypeId");
            var dayMoment = dataReader.GetStringValue("DayMoment");
            if (!EnumerableHelper.IsNullOrEmpty(dayMoment)) {
                // DayMoment is parsed only when the column has text; otherwise the property keeps
                // its default.
                logBreedingCovering.DayMoment = EnumHelper.GetValueOfEnum<DayMoment>(dayMoment);
            }
            logBreedingCovering.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            logBreedingCovering.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            // A MIN over no rows returns NULL, which is mapped to DateTime.MaxValue so that a
            // missing event compares as never happening.
            var abortionDate = dataReader.GetValue<DateTime>("AbortionDate", DateTime.MaxValue);
            var farrowingDate = dataReader.GetValue<DateTime>("FarrowingDate", DateTime.MaxValue);
            var nextCoveringDate = dataReader.GetValue<DateTime>("NextCoveringDate", DateTime.MaxValue);
            // Entered only when at least one of the three dates exists. Abortion and next covering
            // are searched only after this covering, while farrowing is any farrowing in the
            // parity.
            if (!DateHelper.IsEqualTo(abortionDate, DateTime.MaxValue)
                || !DateHelper.IsEqualTo(farrowingDate, DateTime.MaxValue)
                || !DateHelper.IsEqualTo(nextCoveringDate, DateTime.MaxValue)) {
                // si date avortement et date prochaine saillie : si date avortemnet <= date prochaine saillie
                if (DateHelper.IsLessThanOrEqualTo(abortionDate, nextCoveringDate)
                    || DateHelper.IsLessThanOrEqualTo(farrowingDate, nextCoveringDate)) {
                    // si date avortement et date mise bas : date avortement <= date mise bas
                    if (DateHelper.IsLessThanOrEqualTo(abortionDate, farrowingDate)) {
                        // la gestation de la truie s'arrete sur un avortement
                        logBreedingCovering.PregnancyEndDate = abortionDate;
                        // Abortion wins whenever it is on or before the farrowing, ties included.
                        // For example, a farrowing on day 114 with no abortion and no next
                        // covering gives MaxValue <= 114 as false, so the farrowing is used.
                        logBreedingCovering.PregnancyEndEventKind = BreedingEventKind.Abortion;
                    } else {
                        // la geatation de la truie s'arrete sur une mise bas
                        logBreedingCovering.PregnancyEndDate = farrowingDate;
                        // Reached when the farrowing is earlier than any abortion, or when there
                        // is no abortion at all.
                        logBreedingCovering.PregnancyEndEventKind = BreedingEventKind.Farrowing;
                    }
                }
            }

            // Boar slots follow pivot order 1 to 4. BoarBreedId is taken from the covering row as
            // is, and may be null here.
            logBreedingCovering.BoarId1 = dataReader.GetNullableValue<Guid>("BoarId1");
            logBreedingCovering.BoarBreedId = dataReader.GetNullableValue<Guid>("BoarBreedId");
            logBreedingCovering.BoarId2 = dataReader.GetNullableValue<Guid>("BoarId2");
            logBreedingCovering.BoarId3 = dataReader.GetNullableValue<Guid>("BoarId3");
            logBreedingCovering.BoarId4 = dataReader.GetNullableValue<Guid>("BoarId4");
            logBreedingCovering.IsReal = dataReader.GetValue<bool>("IsReal");
            // Nature is parsed from its stored code; because the WHERE clause excludes the
            // Important code, that value never appears here.
            logBreedingCovering.CoveringNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            logBreedingCovering.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            // Pregnancy end fields stay unset when no abortion or farrowing precedes the next
            // covering.
            return logBreedingCovering;
        }
    }
}
