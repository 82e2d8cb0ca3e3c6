/*
 * Loads the farrowing log for one domain: farrowing events with litter counts, sow identifiers,
 * gestation length and attached remarks. LoadDefaultFilter proposes a three-month window ending at
 * the latest recorded farrowing of a production unit, or at the supplied day when none is found.
 * LoadLogBreedingFarrowings validates a filter, builds the SQL piece by piece from the filter's
 * optional lists, maps each row through CreateLogBreedingFarrowingEntity, then loads two kinds of
 * remarks keyed by farrowing event id. Each step merges its outcome into one BusinessResult, and
 * later steps check that result before going on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    /// <summary>
    /// Holds no state; all members are static and pass data only through their parameters and the
    /// returned BusinessResult values.
    /// </summary>
    internal class LogBreedingFarrowingDal
    {
        /// <summary>
        /// Retourne le filtre par défaut des performances de mise bas.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de maternité.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Le filtre par défaut.</returns>
        internal static BusinessResult<FilterLogBreedingFarrowing> LoadDefaultFilter(int domainId, Guid productionUnitId, DateTime today)
        {
            BusinessResult<FilterLogBreedingFarrowing> result = new BusinessResult<FilterLogBreedingFarrowing>();
            result.Value = new FilterLogBreedingFarrowing();
            // The default filter starts with only the given production unit and no other
            // restriction.
            result.Value.ProductionUnitIds.Add(productionUnitId);

            // Looks up the date of the latest farrowing event for this unit. Its outcome is
            // merged, so a lookup failure reaches the caller, yet the filter is still filled in
            // below.
            BusinessResult<DateTime?> businessResultLastExitDate = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.Farrowing);
            result.Merge(businessResultLastExitDate);

            if (businessResultLastExitDate.IsSuccess)
            {
                // The value may be null when the unit has no farrowing yet.
                result.Value.DateTo = businessResultLastExitDate.Value;
            }

            // Falls back to today both when the lookup failed and when it succeeded without a
            // date, so DateTo always has a value before the window start is derived from it.
            if (!result.Value.DateTo.HasValue)
            {
                result.Value.DateTo = today;
            }

            // The window covers three calendar months back from DateTo. AddMonths clamps to the
            // last valid day, so a DateTo on the 31st of a month whose third predecessor has 30
            // days starts on the 30th.
            result.Value.DateFrom = result.Value.DateTo.Value.AddMonths(-3);

            return result;
        }

        /// <summary>
        /// Retourne les mises bas correspondant au filtre passé en paramètre.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="filter">Filtre de sélection.</param>
        /// <returns>Liste des mises basé sur les filtres.</returns>
        internal static BusinessResult<List<LogBreedingFarrowing>> LoadLogBreedingFarrowings(int domainId, FilterLogBreedingFarrowing filter)
        {
            BusinessResult<List<LogBreedingFarrowing>> result = new BusinessResult<List<LogBreedingFarrowing>>();
            result.Value = new List<LogBreedingFarrowing>();

            // An invalid filter returns at once with an empty list, and no database session is
            // opened.
            result.Merge(LogBreedingFarrowingRule.CheckLogBreedingFarrowingFilter(filter));
            if (!result.IsSuccess)
            {
                return result;
            }

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The CROSS APPLY takes the latest covering date strictly before each
                    // farrowing of the same breeder in the domain. An aggregate without GROUP BY
                    // always returns one row, so farrowings with no earlier covering are kept and
                    // get a null GestationLength. {0} and {1} are filled by string.Format at the
                    // end, so the text must not contain any other braces.
                    string sql = @"
                        SELECT be.Id,  be.BreederId, be.ProductionUnitId, be.EventDate, be.Parity, be.BatchId, be.isReal, be.Nature
                            , be.LocalizationId
                            , bf.Liveborn, bf.Stillborn, bf.Liveborn, bf.Stillborn, bf.Mummified, bf.MaleLiveborn, bf.Adopted
                            , bf.Removed, bf.Dead, bf.Kept, bf.LivebornWeight, bf.OperatorThirdId
                            , p.RegisterNo, p.EarTagNo
                            , b.AdditionalNo, b.BreedId, b.SpecificNo
                            , DATEDIFF(DAY, Covering.EventDate, be.EventDate) as GestationLength
                        FROM @tableProductionUnitIds pu 
                            INNER JOIN PO.BreedingEvent be
                                ON be.DomainId = PU.DomainId AND be.ProductionUnitId = pu.Id
                            INNER JOIN PO.BreedingFarrowing bf
                                ON be.DomainId = bf.DomainId AND be.Id = bf.BreedingEventId
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = be.DomainId AND b.Id = be.BreederId
                            INNER JOIN PO.ProductionUnitBreeder p
                                ON p.DomainId = be.DomainId AND p.ProductionUnitId = be.ProductionUnitId AND p.BreederId = be.BreederId 
                            CROSS APPLY (SELECT Max(beCovering.EventDate) as EventDate    -- Identifiant de la saillie la plus récente
                                        FROM PO.BreedingEvent beCovering
                                        WHERE beCovering.DomainId = be.DomainId 
                                            AND beCovering.BreederId  = be.BreederId                                   
                                            AND beCovering.Kind = '{0}'
                                            AND beCovering.EventDate < be.EventDate) AS Covering ";

                    // Starting from the production unit table parameter restricts events to the
                    // filter's units. Each row of that table carries domainId, which the join also
                    // matches.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableProductionUnitIds"));

                    // Optional table joins must be appended here, before the WHERE clause. An
                    // empty or null list adds no join and so leaves that field unrestricted.
                    if (!EnumerableHelper.IsNullOrEmpty<Guid>(filter.BatchIds))
                    {
                        sql += " INNER JOIN @tableBatchIds ba ON ba.DomainId = be.DomainId AND ba.Id = be.BatchId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty<Guid>(filter.LocalizationIds))
                    {
                        sql += "INNER JOIN @tableLocalizationIds lo ON lo.DomainId = be.DomainId AND lo.Id = be.LocalizationId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }                    

                    if (!EnumerableHelper.IsNullOrEmpty<Guid>(filter.OperatorIds))
                    {
                        // This restriction matches the operator stored on the farrowing record,
                        // not a field of the event.
                        sql += " INNER JOIN @tableOperatorIds rt ON rt.DomainId = bf.DomainId AND rt.Id = bf.OperatorThirdId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OperatorIds, "tableOperatorIds"));
                    }
                    
                    sql += @"
                        WHERE be.DomainId = @domainId 
                            AND be.Kind = '{1}' ";

                    // Each date bound is inclusive, and a missing bound leaves that side of the
                    // range open.
                    if (filter.DateFrom.HasValue)
                    {
                        sql += " AND be.EventDate >= @dateStart ";
                    }
                    if (filter.DateTo.HasValue)
                    {
                        sql += " AND be.EventDate <= @dateEnd ";
                    }
                    // The subquery is correlated with the outer pu row. A sow qualifies only if
                    // she belongs to one of the chosen groups within the same production unit as
                    // the event.
                    if (!EnumerableHelper.IsNullOrEmpty<Guid>(filter.SowsGroupIds))
                    {
                        sql += @"
                            AND be.BreederId IN (
		                        SELECT grp.BreederId 
		                        FROM PO.SowsGroupSow grp
			                        INNER JOIN @tableSowsGroupIds sgs 
				                        ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                        WHERE grp.DomainId = pu.DomainId AND grp.ProductionUnitId = pu.Id) ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }
                    // Rows are grouped by unit, with the newest farrowing first and then ordered
                    // by register number.
                    sql += " ORDER BY be.ProductionUnitId, be.EventDate DESC, p.RegisterNo ";

                    // Kind codes are inserted as literals from the enum data values. {0} is the
                    // covering kind used in the CROSS APPLY, and {1} is the farrowing kind used in
                    // the WHERE clause.
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, sql, BreedingEventKind.Covering.GetDataValue(), BreedingEventKind.Farrowing.GetDataValue());
                    cmd.SetParam("domainId", domainId);
                    // Both date parameters are set whatever the filter holds. The SQL refers to
                    // each one only when its matching condition was appended.
                    cmd.SetParam("dateStart", filter.DateFrom);
                    cmd.SetParam("dateEnd", filter.DateTo);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row becomes one entity, so the column names read there must
                                // match the aliases selected above.
                                LogBreedingFarrowing farrowing = CreateLogBreedingFarrowingEntity(dataReader);
                                result.Value.Add(farrowing);
                            }
                        }
                    }
                }

                // Remarks are keyed by farrowing event id. Both lookups are issued even when no
                // rows were read.
                List<Guid> farrowingIds = result.Value.Select(item => item.Id).ToList();
                // Sow-side remarks use the pre-farrowing log subconcept, while piglet remarks use
                // the piglets concept with no subconcept.
                BusinessResult<Dictionary<Guid, RemarkValues>> resultSowRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.BreedingFarrowing, RemarkSubConceptKind.LogPreFarrowing, farrowingIds);
                result.Merge(resultSowRemarkValues);
                BusinessResult<Dictionary<Guid, RemarkValues>> resultPigletRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Piglets, RemarkSubConceptKind.None, farrowingIds);
                result.Merge(resultPigletRemarkValues);

                // Remarks are attached only when every step so far succeeded. An event with no
                // entry in a dictionary keeps that property as it was constructed.
                if (result.IsSuccess)
                {
                    foreach (LogBreedingFarrowing farrowing in result.Value)
                    {
                        if (resultSowRemarkValues.Value.ContainsKey(farrowing.Id))
                        {
                            farrowing.RemarkValues = resultSowRemarkValues.Value[farrowing.Id];
                        }

                        if (resultPigletRemarkValues.Value.ContainsKey(farrowing.Id))
                        {
                            farrowing.PigletsRemarkValues = resultPigletRemarkValues.Value[farrowing.Id];
                        }
                    }
                }

                // The session is completed only when the query and both remark loads succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the current reader row to an entity. FarrowingDate is read as a required DateTime,
        /// while counts, weight, gestation length and optional ids are read as nullable values.
        /// </summary>
        internal static LogBreedingFarrowing CreateLogBreedingFarrowingEntity(DataAccessReaderResult dataReader)
        {
            LogBreedingFarrowing logBreedingFarrowing = new LogBreedingFarrowing();
            logBreedingFarrowing.Id = dataReader.GetGuidValue("Id");
            logBreedingFarrowing.BreederId = dataReader.GetGuidValue("BreederId");
            logBreedingFarrowing.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            logBreedingFarrowing.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            logBreedingFarrowing.RegisterNo = dataReader.GetStringValue("RegisterNo");
            logBreedingFarrowing.SpecificNo = dataReader.GetStringValue("SpecificNo");
            logBreedingFarrowing.EarTagNo = dataReader.GetStringValue("EarTagNo");
            logBreedingFarrowing.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            logBreedingFarrowing.FarrowingDate = dataReader.GetValue<DateTime>("EventDate");
            logBreedingFarrowing.Parity = dataReader.GetNullableValue<short>("Parity");
            logBreedingFarrowing.OperatorId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            logBreedingFarrowing.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            logBreedingFarrowing.LivebornNumber = dataReader.GetNullableValue<short>("Liveborn");
            logBreedingFarrowing.StillbornNumber = dataReader.GetNullableValue<short>("Stillborn");
            logBreedingFarrowing.MummifiedNumber = dataReader.GetNullableValue<short>("Mummified");
            logBreedingFarrowing.MaleLivebornNumber = dataReader.GetNullableValue<short>("MaleLiveborn");
            logBreedingFarrowing.AdoptedNumber = dataReader.GetNullableValue<short>("Adopted");
            logBreedingFarrowing.RemovedNumber = dataReader.GetNullableValue<short>("Removed");
            logBreedingFarrowing.DeadNumber = dataReader.GetNullableValue<short>("Dead");
            logBreedingFarrowing.KeptNumber = dataReader.GetNullableValue<short>("Kept");
            // This is computed in SQL as whole days from the latest earlier covering to the
            // farrowing, and is null when there was none. A covering 115 days before the farrowing
            // gives 115.
            logBreedingFarrowing.GestationLength = dataReader.GetNullableValue<int>("GestationLength");
            logBreedingFarrowing.LivebornTotalWeight = dataReader.GetNullableValue<decimal>("LivebornWeight");
            logBreedingFarrowing.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return logBreedingFarrowing;
        }
    }
}
