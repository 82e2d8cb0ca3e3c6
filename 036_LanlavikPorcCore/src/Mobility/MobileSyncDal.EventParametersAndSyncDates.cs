/*
 * Turns mobile breeding data into SQL Server table-valued parameters and runs the SQL that
 * deletes, updates and reads breeding records for one domain. Each Create helper maps a sequence
 * of mobile objects to SqlDataRecord rows shaped like a [PO] table type, and stamps every row with
 * the caller's domain id. DeleteBreedingEventsAfterDate reads the events of animals still present
 * in a production unit and picks, for each breeder, a tail of events to remove. It then deletes
 * those events and their child rows through a table of ids. UpdateFarrowings pushes farrowing
 * counts through a table parameter, and GetLastSynchronisationDateTime reads the newest treatment
 * report end time. Each of the three internal methods passes its BusinessResult to its
 * PODataAccessSession.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Classe d'accès aux données pour la synchronisation mobile
    /// </summary>
    static partial class MobileSyncDal
    {
        #region METHODES PRIVEES

        private static SqlParameter CreateTableBreedingUltrasonographySqlParameter(int domainId, IEnumerable<MobileBreedingEvent> breedingUltrasonographies, string parameterName)
        {
            // A missing "@" is added in front of the name, so "tableIds" becomes "@tableIds" and
            // "@tableIds" is kept as given.
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            // The column order in the definition below must follow the order of the [PO] table
            // type, because table-valued parameter columns are matched by position and each
            // SqlDataRecord field is set by index.
            var param = new SqlParameter(paramName, SqlDbType.Structured) { Direction = ParameterDirection.Input, TypeName = "[PO].[TypeTableBreedingUltrasonography]" };

            // A null or empty input sets Value to null. SqlClient rejects an empty SqlDataRecord
            // sequence and treats null as a table with no rows.
            if (!breedingUltrasonographies.IsNullOrEmpty())
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var definition = new[]
                    {
                        new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                        new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                        new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                    };

                foreach (var breedingUltrasonography in breedingUltrasonographies)
                {
                    // Each item gets its own record because the list keeps references. Reusing a
                    // single record would make every row carry the last item's values.
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(definition);
                    // Every row carries the same domainId, so the SQL joins on DomainId can match
                    // the target rows.
                    record.SetInt32(0, domainId);
                    // The event's Id goes into the BreedingEventId column.
                    record.SetGuid(1, breedingUltrasonography.Id);
                    records.Add(record);
                }

                param.Value = records;
            }
            else
                param.Value = null;

            return param;
        }

        private static SqlParameter CreateTableBreedingAbortionsSqlParameter(int domainId, IEnumerable<MobileBreedingAbortion> breedingAbortions, string parameterName)
        {
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            var param = new SqlParameter(paramName, SqlDbType.Structured) { Direction = ParameterDirection.Input, TypeName = "[PO].[TypeTableBreedingAbortion]" };

            if (!breedingAbortions.IsNullOrEmpty())
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var definition = new[]
                    {
                        new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                        new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                        new Microsoft.SqlServer.Server.SqlMetaData("Runt", SqlDbType.SmallInt),
                    };

                foreach (var breedingAbortion in breedingAbortions)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(definition);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, breedingAbortion.BreedingEventId);
                    // Runt is written only when it has a value. A field left unset in a new
                    // SqlDataRecord stays DBNull, so a missing Runt reaches SQL as NULL. The cast
                    // narrows the value to fit the SmallInt column.
                    if (breedingAbortion.Runt.HasValue)
                        record.SetInt16(2, (short)breedingAbortion.Runt.Value);
                    records.Add(record);
                }

                param.Value = records;
            }
            else
                param.Value = null;

            return param;
        }

        /// <summary>
        /// Only the event id, culling cause, pregnancy state and leaving reason are copied from
        /// each item into the [PO].[TypeTableBreedingOutput] rows.
        /// </summary>
        private static SqlParameter CreateTableBreedingOutputsSqlParameter(int domainId, IEnumerable<MobileBreedingOutput> breedingOutputs, string parameterName)
        {
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            var param = new SqlParameter(paramName, SqlDbType.Structured) { Direction = ParameterDirection.Input, TypeName = "[PO].[TypeTableBreedingOutput]" };

            if (!breedingOutputs.IsNullOrEmpty())
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var definition = new[]
                                     {
                                         new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                         new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                                         new Microsoft.SqlServer.Server.SqlMetaData("CullingCauseId", SqlDbType.UniqueIdentifier),
                                         new Microsoft.SqlServer.Server.SqlMetaData("RecipientThirdId", SqlDbType.UniqueIdentifier),
                                         new Microsoft.SqlServer.Server.SqlMetaData("Pregnancy", SqlDbType.Char, 1),
                                         new Microsoft.SqlServer.Server.SqlMetaData("LeavingReason", SqlDbType.Int),
                                         new Microsoft.SqlServer.Server.SqlMetaData("InvoiceNumber", SqlDbType.NVarChar, 50),
                                         new Microsoft.SqlServer.Server.SqlMetaData("VoucherNumber", SqlDbType.NVarChar, 50),
                                         new Microsoft.SqlServer.Server.SqlMetaData("SalePrice", SqlDbType.Decimal, 19, 4),
                                         new Microsoft.SqlServer.Server.SqlMetaData("Weight", SqlDbType.Decimal, 19, 4),
                                         new Microsoft.SqlServer.Server.SqlMetaData("SaleReason", SqlDbType.Char, 1),
                                     };

                foreach (var breedingOutput in breedingOutputs)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(definition);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, breedingOutput.BreedingEventId);
                    record.SetGuid(2, breedingOutput.CullingCauseId);

                    // Null, empty or whitespace-only state ids are skipped, so the one-character
                    // Pregnancy column stays NULL instead of holding a blank.
                    if (!String.IsNullOrWhiteSpace(breedingOutput.PregnancyStateId))
                        record.SetString(4, breedingOutput.PregnancyStateId);

                    // LeavingReasonId is written for every item, with no presence check.
                    record.SetInt32(5, breedingOutput.LeavingReasonId);

                    records.Add(record);
                }

                param.Value = records;
            }
            else
                param.Value = null;

            return param;
        }

        private static SqlParameter CreateBreedingEventRemarkValueTableParameter(int domainId, IEnumerable<MobileBreedingEventRemarkValue> remarkValues, string parameterName)
        {
            // The name is passed to SqlParameter as given, without the "@" check the other helpers
            // make.
            var param = new SqlParameter(parameterName, SqlDbType.Structured) { Direction = ParameterDirection.Input, TypeName = "[PO].[TypeTableRemarkValue]" };

            if (!remarkValues.IsNullOrEmpty())
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var definition = new[]
                                     {
                                         new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                         new Microsoft.SqlServer.Server.SqlMetaData("ConceptId", SqlDbType.UniqueIdentifier),
                                         new Microsoft.SqlServer.Server.SqlMetaData("RemarkId", SqlDbType.UniqueIdentifier),
                                         new Microsoft.SqlServer.Server.SqlMetaData("RemarkListValueId", SqlDbType.UniqueIdentifier),
                                         new Microsoft.SqlServer.Server.SqlMetaData("BoolValue", SqlDbType.Bit),
                                         new Microsoft.SqlServer.Server.SqlMetaData("NumericValue", SqlDbType.Decimal, 19, 4),
                                         new Microsoft.SqlServer.Server.SqlMetaData("TextValue", SqlDbType.VarChar, 100),
                                         new Microsoft.SqlServer.Server.SqlMetaData("DateValue", SqlDbType.Date),
                                         new Microsoft.SqlServer.Server.SqlMetaData("TimeValue", SqlDbType.Decimal, 7, 0),
                                     };

                foreach (var remarkValue in remarkValues)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(definition);
                    record.SetInt32(0, domainId);
                    // The ConceptId column carries the breeding event id, which ties each remark
                    // value to its event.
                    record.SetGuid(1, remarkValue.BreedingEventId);
                    record.SetGuid(2, remarkValue.RemarkId);

                    // The list value is written only when GuidHelper.IsNullOrEmpty does not flag
                    // it. Otherwise the column stays NULL.
                    if (!GuidHelper.IsNullOrEmpty(remarkValue.RemarkListValueId))
                        record.SetGuid(3, remarkValue.RemarkListValueId.Value);

                    // Each typed value is optional and is set only when present. The value columns
                    // that are not set stay NULL in the row.
                    if (remarkValue.BoolValue.HasValue)
                        record.SetBoolean(4, remarkValue.BoolValue.Value);

                    if (remarkValue.NumericValue.HasValue)
                        record.SetDecimal(5, remarkValue.NumericValue.Value);

                    // Only null is skipped here. An empty string is still sent, and the column is
                    // VarChar(100).
                    if (remarkValue.TextValue != null)
                        record.SetString(6, remarkValue.TextValue);

                    if (remarkValue.DateValue.HasValue)
                        record.SetDateTime(7, remarkValue.DateValue.Value);

                    // Time text is parsed with the default time format into a decimal for the
                    // Decimal(7,0) column. If parsing yields no value, the column stays NULL and
                    // no error is raised.
                    if (remarkValue.TimeValue != null)
                    {
                        var value = StringFormatHelper.ParseTimeText(remarkValue.TimeValue, StringFormatHelper.DefaultTimeFormatText);
                        if (value.HasValue)
                            record.SetDecimal(8, value.Value);
                    }

                    records.Add(record);
                }

                param.Value = records;
            }
            else
                param.Value = null;

            return param;
        }

        /// <summary>
        /// Id and BreedingEventId are always written. PigletMortalityId, Number, Date and Weight
        /// are each written only when they have a value.
        /// </summary>
        private static SqlParameter CreateTableBreedingEventPigletMortalityValueSqlParameter(int domainId, IEnumerable<MobileBreedingEventPigletMortalityValue> pigletMortalityValues, string parameterName)
        {
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            var param = new SqlParameter(paramName, SqlDbType.Structured) { Direction = ParameterDirection.Input, TypeName = "[PO].[TypeTableBreedingEventPigletMortalityValue]" };

            if (!pigletMortalityValues.IsNullOrEmpty())
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var definition = new[]
                    {
                        new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                        new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                        new Microsoft.SqlServer.Server.SqlMetaData("PigletMortalityId", SqlDbType.UniqueIdentifier),
                        new Microsoft.SqlServer.Server.SqlMetaData("Number", SqlDbType.SmallInt),
                        new Microsoft.SqlServer.Server.SqlMetaData("Date", SqlDbType.DateTime),
                        new Microsoft.SqlServer.Server.SqlMetaData("Weight", SqlDbType.Decimal, 19, 4),
                    };

                foreach (var pigletMortalityValue in pigletMortalityValues)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(definition);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, pigletMortalityValue.Id);
                    record.SetGuid(2, pigletMortalityValue.BreedingEventId);

                    if (pigletMortalityValue.PigletMortalityId.HasValue)
                        record.SetGuid(3, pigletMortalityValue.PigletMortalityId.Value);

                    // Number is narrowed to fit the SmallInt column.
                    if (pigletMortalityValue.Number.HasValue)
                        record.SetInt16(4, (short)pigletMortalityValue.Number.Value);

                    if (pigletMortalityValue.Date.HasValue)
                        record.SetDateTime(5, pigletMortalityValue.Date.Value);

                    if (pigletMortalityValue.Weight.HasValue)
                        record.SetDecimal(6, pigletMortalityValue.Weight.Value);

                    records.Add(record);
                }

                param.Value = records;
            }
            else
                param.Value = null;

            return param;
        }
        #endregion METHODES PRIVEES

        /// <summary>
        /// Deletes, for one production unit, the health treatments dated from deleteDate onward. It
        /// also deletes the newest breeding events of each present animal, back to the last event
        /// that has to be kept, along with the child rows of those events.
        /// </summary>
        internal static BusinessResult DeleteBreedingEventsAfterDate(int domainId, Guid productionUnitId, DateTime deleteDate)
        {
            var result = new BusinessResult();
            var breedingEvents = new List<BreedingEvent>();
            var breedingEventIds = new List<Guid>();

            using (var scope = new PODataAccessSession(result))
            {
                // Breeder and piglet treatments dated on or after deleteDate are removed for the
                // whole unit. This step does not depend on which breeding events are selected
                // below.
                if (result.IsSuccess)
                {
                    // Supprimer les traitements
                    using (var cmd = scope.CreateSqlCommand(@"
                            -- Supprimer les traitements reproducteurs
                            DELETE PO.BreederHealthTreatment
                            WHERE DomainId = @domainId AND ProductionUnitId = @productionUnitId AND TreatmentDate >= @treatmentDate

                            -- Supprimer les traitements porcelets
                            DELETE PO.PigletHealthTreatment
                            WHERE DomainId = @domainId AND ProductionUnitId = @productionUnitId AND TreatmentDate >= @treatmentDate
                        "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("productionUnitId", productionUnitId);
                        cmd.SetParam("treatmentDate", deleteDate);
                        cmd.ExecuteNonQuery();
                    }
                }

                // Only animals whose Livestock row in this unit has no OutputDate are read, so
                // events of animals that have left the unit are never candidates for deletion.
                using (var cmd = scope.CreateSqlCommand(@"
                        SELECT e.Id, e.BreederId, e.Kind, e.Nature, e.EventDate, e.Parity
                        FROM PO.Livestock l
                            INNER JOIN PO.BreedingEvent e
                                ON e.DomainId = l.DomainId AND e.BreederId = l.BreederId AND e.ProductionUnitId = l.ProductionUnitId
                        WHERE l.DomainId = @domainId
                            AND l.ProductionUnitId = @productionUnitId
                            AND l.OutputDate IS NULL"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Rows are read only while result still reports success, so after a
                        // failure breedingEvents stays empty and nothing is selected.
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                var breedingEvent = new BreedingEvent
                                                                         {
                                                                             Id = reader.GetGuidValue("Id"),
                                                                             BreederId = reader.GetGuidValue("BreederId"),
                                                                             EventDate = reader.GetValue<DateTime>("EventDate"),
                                                                             Kind = reader.GetStringValue("Kind").GetValueOfEnum<BreedingEventKind>(),
                                                                             Parity = reader.GetNullableValue<short>("Parity"),
                                                                             Nature = reader.GetStringValue("Nature").GetValueOfEnum<BreedingEventNature>()
                                                                         };

                                breedingEvents.Add(breedingEvent);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // The events are handled one breeder at a time. Distinct gives each BreederId
                    // a single pass.
                    foreach (var breederId in breedingEvents.Select(item => item.BreederId).Distinct().ToList())
                    {
                        // Events are sorted by date, and events on the same date are sorted by the
                        // enum order of Kind. The backward scan below relies on this order to know
                        // which events come after which.
                        var events = breedingEvents.Where(item => GuidHelper.IsEqual(item.BreederId, breederId)).OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();
                        // iDelFrom is the index of the first event to delete. If it stays 0, all
                        // of this breeder's events are deleted. If it equals events.Count, none
                        // are deleted.
                        var iDelFrom = 0;

                        // The scan walks back from the newest event and stops at the first one
                        // that must be kept. That event and everything before it survive. For
                        // example, with dates 1, 5, 10 and 15, deleteDate 8 and rising parities:
                        // i=3 and i=2 pass, then at i=1 date 5 is before 8, so iDelFrom=2 and the
                        // events dated 10 and 15 are deleted.
                        for (var i = events.Count - 1; i >= 0; i--)
                        {
                            // An event is kept, together with everything before it, if it is
                            // marked as removed, if it is a farrowing flagged as a wrong entry
                            // into farrowing, or if DateHelper.IsLessThan holds for its date
                            // against deleteDate.
                            if (events[i].Kind == BreedingEventKind.MarkedAsRemoved || (events[i].Kind == BreedingEventKind.BreederFarrowing && events[i].Nature == BreedingEventNature.WrongEntryIntoFarrowing) || DateHelper.IsLessThan(events[i].EventDate, deleteDate))
                                iDelFrom = i + 1;

                            if (i != 0)
                            {
                                // An event is also kept if any earlier event has a higher parity.
                                // For example, parities 2, 3, 1 make index 2 a keep point, because
                                // 3 > 1. If either Parity is null, the lifted comparison is false
                                // and does not set a keep point.
                                for (var j = i - 1; j >= 0; j--)
                                {
                                    if (events[j].Parity > events[i].Parity)
                                    {
                                        iDelFrom = i + 1;
                                        break;
                                    }
                                }
                            }

                            // The first keep point found from the end fixes the cut. A kept event
                            // at index 0 gives iDelFrom=1, so only the later events go.
                            if (iDelFrom != 0)
                                break;
                        }

                        // If the newest event is itself kept, iDelFrom equals events.Count and
                        // nothing is added for this breeder.
                        if (iDelFrom < events.Count)
                        {
                            for (var i = iDelFrom; i < events.Count; i++)
                                breedingEventIds.Add(events[i].Id);
                        }
                    }

                    // The delete batch runs only when at least one event was selected.
                    if (!breedingEventIds.IsNullOrEmpty())
                    {
                        // Rows in the tables that point at an event through BreedingEventId are
                        // deleted first, and PO.BreedingEvent is deleted last. Every statement
                        // joins on both DomainId and the id, so only this domain's rows are
                        // touched.
                        using (var cmd = scope.CreateSqlCommand(@"
                            -- Supprimer les valeurs de remarques
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingEventRemarkValue c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les verrats en saillie
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingCoveringBoar c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les saillies
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingCovering c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les échographies
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingUltrasonography c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les mortalités porcelets
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingEventPigletMortalityValue c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les tatouages
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.Tattooing c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les mises bas
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingFarrowing c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les sevrages
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingWeaning c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les sevrages adoptifs
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingAdoptiveWeaning c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les avortements
                            DELETE c
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingAbortion c ON c.DomainId = t.DomainId AND c.BreedingEventId = t.Id

                            -- Supprimer les événements
                            DELETE e
                            FROM @tableIds t
                                INNEr JOIN PO.BreedingEvent e ON e.DomainId = t.DomainId AND e.Id = t.Id "))
                        {
                            // The id table is named to match @tableIds in the SQL. Each row pairs
                            // domainId with one event id, and each join reads them as t.DomainId
                            // and t.Id.
                            cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // Complete is called only when result still reports success after all steps.
                if (result.IsSuccess)
                    scope.Complete();
            }

            return result;
        }

        /// <summary>
        /// Overwrites the adopted, removed, dead and kept piglet counts of existing farrowing
        /// records with the values sent from mobile.
        /// </summary>
        internal static BusinessResult UpdateFarrowings(int domainId, List<MobileBreedingFarrowing> farrowings)
        {
            var result = new BusinessResult();

            using (var scope = new PODataAccessSession(result))
            {
                // Only existing farrowing rows that match on domain and event id are updated.
                // Items without a matching row change nothing, and no row is inserted.
                using (var cmd = scope.CreateSqlCommand(@"                    
                        UPDATE f
                        SET f.Adopted = t.Adopted
                            , f.Removed = t.Removed
                            , f.Dead = t.Dead
                            , f.kept = t.Kept
                        FROM @table t
                            INNER JOIN PO.BreedingFarrowing f 
                                ON f.DomainId = t.DomainId 
                                AND f.BreedingEventId = t.BreedingEventId
                    "))
                {
                    // The parameter is named "table" so that it binds to @table in the UPDATE.
                    cmd.Parameters.Add(CreateTableBreedingFarrowingsSqlParameter(domainId, farrowings, "table"));
                    cmd.ExecuteNonQuery();
                }

                // The session is completed only if result still reports success after the update.
                if (result.IsSuccess)
                    scope.Complete();
            }

            return result;
        }

        /// <summary>
        /// Récupère la date de dernière synchronisation en lisant les rapports de traitements
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="productionUnitId">Atelier</param>
        /// <returns>Date de dernière synchronisation</returns>
        internal static BusinessResult<DateTime?> GetLastSynchronisationDateTime(int domainId, Guid productionUnitId)
        {
            var result = new BusinessResult<DateTime?>();

            using (var scope = new PODataAccessSession(result))
            {
                // TOP(1) with EndDt descending returns only the latest report for the unit.
                // Grouping is compared as text, so the unit id is passed as a string.
                using (var cmd = scope.CreateSqlCommand(@"
                        SELECT Top(1) EndDt
                        FROM IP.TreatmentReport
                        WHERE DomainId = @domainId
	                        AND Grouping = @productionUnitId
                        ORDER BY EndDt DESC
                    "))
                {
                    cmd.SetParam("domainId", domainId);
                    // Guid.ToString() gives the hyphenated 36-character form, and Grouping has to
                    // hold the id in that same text form to match.
                    cmd.SetParam("productionUnitId", productionUnitId.ToString());

                    using (var reader = cmd.ExecuteReader())
                    {
                        // If no report exists, or EndDt is NULL, Value stays null and the caller
                        // gets no date.
                        if (result.IsSuccess && reader.Read())
                            result.Value = reader.GetNullableValue<DateTime>("EndDt");
                    }
                }

                // Complete is called here without checking IsSuccess, unlike in the two methods
                // above.
                scope.Complete();
            }

            return result;
        }
    }
}
