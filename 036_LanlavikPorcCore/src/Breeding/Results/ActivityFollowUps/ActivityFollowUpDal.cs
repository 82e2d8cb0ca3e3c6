/*
 * Turns sow breeding events into a table-valued parameter and runs a SQL query that yields piglet
 * deaths per day, optionally also per localization, over a date range.
 * PigletMortalityEventsSqlMonitoringG3TActivity picks the query text and binds the domain, the
 * date bounds and the table built by CreateTableActivityFollowUpSqlParameter. It then reads each
 * row into an ActivityFollowUpPigletMortality. The same BusinessResult is handed to the session
 * and checked after reading: only on success is the session completed and the list returned,
 * otherwise the list is set to null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    internal static class ActivityFollowUpDal
    {
        #region Load Activity Follow Up
        /// <summary>
        /// Selection des Mortalités des porcelets en Naissance, sevrage, inventaire
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="sowCareerResultBreedingEvents"></param>
        /// <param name="byLocalization">
        /// <para>true pour grouper les mortalités par localisation, false pour ne pas grouper par localisation</para>
        /// <para>Ex : Si byLocalization est à true alors vous allez avoir en résultat des mortalités par Localisations</para>
        /// <para>Sinon pour une même date vous aurez l'addition des mortalités de toutes les Localisations</para>
        /// </param>
        /// <returns></returns>
        internal static BusinessResult<List<ActivityFollowUpPigletMortality>> PigletMortalityEventsSqlMonitoringG3TActivity(int domainId, DateTime startDate, DateTime endDate,
            List<SowCareerResultBreedingEvent> sowCareerResultBreedingEvents, bool byLocalization)
        {
            // The list starts empty, so a successful call that finds no rows returns an empty list
            // rather than null.
            BusinessResult<List<ActivityFollowUpPigletMortality>> br = new BusinessResult<List<ActivityFollowUpPigletMortality>>
                {
                    Value = new List<ActivityFollowUpPigletMortality>()
                };

            // The session receives br, and Complete is called further down only when br is still
            // successful.
            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                // The command starts with empty text because the query depends on byLocalization
                // and is chosen just below.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    if (byLocalization)
                    {
                        // The first half gives each event's deaths left without a date: its Dead
                        // minus the sum of its dated mortality values, counted on the event date.
                        // The second half adds each dated value on its own date. The outer query
                        // then sums both per date and localization. Example: a farrowing on day D
                        // with 5 dead and dated values of 2 on D+1 and 1 on D+3 gives D: 2, D+1:
                        // 2, D+3: 1. The first half keeps events dated inside the range; the
                        // second keeps values dated inside it, whatever the event date.
                        cmd.CommandText = @"
                        SELECT EventDate,LocalizationId,Sum(Dead) AS Dead 
                        FROM 
                        (
                            --Mortalités sans date
                            SELECT c1.BreedingEventId, c1.EventDate, c1.LocalizationId, c1.Dead-Sum(CASE WHEN c2.Number IS NULL THEN 0 ELSE c2.Number END) AS Dead 
                            FROM @tableActivityFollowUp c1
                                LEFT OUTER JOIN PO.BreedingEventPigletMortalityValue c2 
                                    ON c2.DomainId = c1.DomainId AND c2.BreedingEventId = c1.BreedingEventId AND c2.Date IS NOT NULL 
                            WHERE c1.EventDate >= @startDateSql AND c1.EventDate <= @endDateSql
                            GROUP BY c1.BreedingEventId, c1.EventDate, c1.LocalizationId, c1.Dead
                            UNION ALL 
                            --Mortalités saisies avec une date
                            SELECT null, c2.Date AS EventDate, c1.LocalizationId, Sum(CASE WHEN Number IS NULL THEN 0 ELSE Number END) AS Dead
                            FROM @tableActivityFollowUp c1 
                                INNER JOIN PO.BreedingEventPigletMortalityValue c2 
                                    ON c1.DomainId = c2.DomainId AND c1.BreedingEventId = c2.BreedingEventId 
                            WHERE c2.DomainId = @domainId AND c2.Date IS NOT NULL
                                AND c2.Date >= @startDateSql AND c2.Date <= @endDateSql
                            GROUP BY c2.Date, c1.LocalizationId
                        ) AS cMortality
                        GROUP BY EventDate, LocalizationId ";
                    }
                    else
                    {
                        // This is the same computation without LocalizationId, so for each date
                        // the deaths of every localization are added into a single row.
                        cmd.CommandText = @"
                            SELECT EventDate,Sum(Dead) AS Dead 
                            FROM 
                            (
                                --Mortalités sans date
                                SELECT c1.BreedingEventId, c1.EventDate, c1.Dead-Sum(CASE WHEN c2.Number IS NULL THEN 0 ELSE c2.Number END) AS Dead 
                                FROM @tableActivityFollowUp c1
                                    LEFT OUTER JOIN PO.BreedingEventPigletMortalityValue c2 
                                        ON c2.DomainId = c1.DomainId AND c2.BreedingEventId = c1.BreedingEventId AND c2.Date IS NOT NULL 
                                WHERE c1.EventDate >= @startDateSql AND c1.EventDate <= @endDateSql
                                GROUP BY c1.BreedingEventId, c1.EventDate, c1.Dead
                                UNION ALL 
                                --Mortalités saisies avec une date
                                SELECT null, c2.Date AS EventDate, Sum(CASE WHEN Number IS NULL THEN 0 ELSE Number END) AS Dead
                                FROM @tableActivityFollowUp c1 
                                    INNER JOIN PO.BreedingEventPigletMortalityValue c2 
                                        ON c1.DomainId = c2.DomainId AND c1.BreedingEventId = c2.BreedingEventId 
                                WHERE c2.DomainId = @domainId AND c2.Date IS NOT NULL
                                    AND c2.Date >= @startDateSql AND c2.Date <= @endDateSql
                                GROUP BY c2.Date
                            ) AS cMortality
                            GROUP BY EventDate ";
                    }

                    // Both query texts use these names; @domainId filters only the dated mortality
                    // values, and both date bounds are inclusive.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("startDateSql", startDate);
                    cmd.SetParam("endDateSql", endDate);

                    // The parameter name must match @tableActivityFollowUp in both query texts;
                    // the helper adds the "@" prefix.
                    cmd.Parameters.Add(CreateTableActivityFollowUpSqlParameter(domainId, sowCareerResultBreedingEvents, "tableActivityFollowUp"));

                    using (DataAccessReaderResult sqlReader = cmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            ActivityFollowUpPigletMortality pigletMortality = new ActivityFollowUpPigletMortality();
                            pigletMortality.Date = sqlReader.GetValue<DateTime>("EventDate");
                            pigletMortality.Dead = sqlReader.GetValue<int>("Dead");

                            // LocalizationId is read only when byLocalization is true, because
                            // only that query returns the column; otherwise it stays unset. It is
                            // read as nullable because the table column may hold NULL.
                            if (byLocalization)
                            {
                                pigletMortality.LocalizationId = sqlReader.GetNullableValue<Guid>("LocalizationId");
                            }

                            br.Value.Add(pigletMortality);
                        }
                    }

                    // Because the check runs after reading, a failure recorded during the read
                    // still leaves Value null and the session uncompleted.
                    if (br.IsSuccess)
                        session.Complete();
                    else
                        br.Value = null;
                }
            }
            return br;

        }

        public static SqlParameter CreateTableActivityFollowUpSqlParameter(int domainId, IEnumerable<SowCareerResultBreedingEvent> sowCareerResultBreedingEvents, string parameterName)
        {
            string actualParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                actualParameterName = "@" + parameterName;
            }
            SqlParameter sqlParameter = new SqlParameter(actualParameterName, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            sqlParameter.TypeName = string.Format("[{0}].[{1}]", "PO", "TypeTableActivityFollowUp");

            if (sowCareerResultBreedingEvents != null && !EnumerableHelper.IsNullOrEmpty(sowCareerResultBreedingEvents))
            {
                var recordList = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // The order and types of these columns must match the server table type, and the
                // setters below address them by index 0 to 4.
                var meta = new Microsoft.SqlServer.Server.SqlMetaData[]{
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("EventDate", SqlDbType.DateTime),
                    new Microsoft.SqlServer.Server.SqlMetaData("Dead", SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("LocalizationId", SqlDbType.UniqueIdentifier),
                };

                int nbDead = 0;
                foreach (var sowCareerResultBreedingEvent in sowCareerResultBreedingEvents)
                {
                    // A death count comes only from farrowing and adoptive weaning events; any
                    // other type gets 0. The else branch resets nbDead on every pass, so a value
                    // never carries over from the previous event.
                    if (sowCareerResultBreedingEvent is SowCareerResultBreedingFarrowing)
                        nbDead = (sowCareerResultBreedingEvent as SowCareerResultBreedingFarrowing).DeadNumber;
                    else if (sowCareerResultBreedingEvent is SowCareerResultBreedingAdoptiveWeaning)
                        nbDead = (sowCareerResultBreedingEvent as SowCareerResultBreedingAdoptiveWeaning).DeadNumber;
                    else
                        nbDead = 0;

                    // Events with no deaths produce no row, so they never appear in the undated
                    // half of the query.
                    if (nbDead > 0)
                    {
                        var record = new Microsoft.SqlServer.Server.SqlDataRecord(meta);
                        record.SetInt32(0, domainId);
                        record.SetGuid(1, sowCareerResultBreedingEvent.Id);
                        record.SetDateTime(2, sowCareerResultBreedingEvent.EventDate);
                        // The count is stored in the SmallInt Dead column.
                        record.SetInt16(3, (short)nbDead);
                        // Without a localization, column 4 is left unset and is sent as NULL.
                        if (sowCareerResultBreedingEvent.LocalizationId.HasValue)
                            record.SetGuid(4, sowCareerResultBreedingEvent.LocalizationId.Value);
                        recordList.Add(record);
                    }
                }
                // ADO.NET rejects an empty SqlDataRecord enumeration for a table-valued parameter,
                // so null is sent instead, which the server treats as an empty table and the query
                // then returns no rows.
                if (!EnumerableHelper.IsNullOrEmpty(recordList))
                {
                    sqlParameter.Value = recordList;
                }
                else
                {
                    sqlParameter.Value = null;
                }
            }
            else
            {
                sqlParameter.Value = null;
            }
            return sqlParameter;
        }
        #endregion
    }
}
