/*
 * Writes breeding event details received from the mobile application into the PO schema tables,
 * one bulk insert per kind of event. Each public Save method opens a PODataAccessSession bound to
 * a new BusinessResult, runs an INSERT ... SELECT FROM @table statement, and fills @table with a
 * table-valued parameter from a matching Create...SqlParameter helper. That helper turns the
 * mobile objects into SqlDataRecord rows shaped like a PO table type. The session is completed
 * only when the result still reports success after the insert, and that same result is returned to
 * the caller. Every helper shown follows one pattern: make sure the name starts with "@", declare
 * the columns in the table type's order, fill one record per item, and leave the value null when
 * there are no items.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Classe d'accès a la base de données permettant de sauvegarder les données receptionnés de l'application mobile
    /// </summary>
    internal static partial class MobileSyncDal
    {
        #region Saves

        /// <summary>
        /// Inserts one PO.BreedingUltrasonography row per item with a single set-based statement.
        /// The caller's domainId is passed to the table builder next to the items.
        /// </summary>
        public static Lanlavik.Data.BusinessResult SaveBreedingUltrasonographies(
            int domainId,
            IEnumerable<MobileBreedingEvent> breedingUltrasonographies
            )
        {
            // Nothing in this method writes to the result itself, so any change to IsSuccess below
            // can only come through the session it is handed to.
            var localResult = new BusinessResult();

            using (var dal = new PODataAccessSession(localResult))
            {
                // The SELECT reads columns from the table-valued parameter by name, and the INSERT
                // pairs them with its own column list by position. Both lists must stay in the
                // same order.
                using (var sqlCommand = dal.CreateSqlCommand(@"                    
                        INSERT INTO PO.BreedingUltrasonography (DomainId, BreedingEventId, OperatorThirdId)
                            SELECT DomainId, BreedingEventId, OperatorThirdId
                            FROM @table")
                )
                {
                    // "table" becomes the parameter that the @table reference in the statement
                    // resolves to.
                    sqlCommand.Parameters.Add(CreateTableBreedingUltrasonographySqlParameter(domainId, breedingUltrasonographies, "table"));
                    sqlCommand.ExecuteNonQuery();
                }

                // Complete is called only while the result is still successful. Otherwise the
                // using block disposes the session without Complete ever being called.
                if (localResult.IsSuccess)
                {
                    dal.Complete();
                }
            }

            // The result is returned whether or not Complete ran, so callers need to check
            // IsSuccess themselves.
            return localResult;
        }

        /// <summary>
        /// Bulk-inserts farrowing details. Each row carries the caller's domainId, the
        /// BreedingEventId and the litter counts built by
        /// CreateTableBreedingFarrowingsSqlParameter.
        /// </summary>
        public static Lanlavik.Data.BusinessResult SaveBreedingFarrowings(
            int domainId,
            IEnumerable<MobileBreedingFarrowing> breedingFarrowings
            )
        {
            var localResult = new BusinessResult();

            using (var dal = new PODataAccessSession(localResult))
            {
                // Columns are picked from @table by name. Their order here follows the INSERT
                // list, not the metadata order in the builder, where ChildBreedId is the third
                // column.
                using (var sqlCommand = dal.CreateSqlCommand(@"                    
                        INSERT INTO PO.BreedingFarrowing(DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId)
                            SELECT DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId
                            FROM @table")
                )
                {
                    // The builder adds the "@" prefix, so "table" binds as "@table" to match the
                    // FROM clause.
                    sqlCommand.Parameters.Add(CreateTableBreedingFarrowingsSqlParameter(domainId, breedingFarrowings, "table"));
                    sqlCommand.ExecuteNonQuery();
                }

                // The commit decision has the same shape as in every Save method here: it depends
                // only on the shared result after the command has run.
                if (localResult.IsSuccess)
                {
                    dal.Complete();
                }
            }

            return localResult;
        }

        /// <summary>
        /// Bulk-inserts weaning details for the listed breeding events. Each row gets the domainId
        /// passed in, not a value carried by the mobile object.
        /// </summary>
        public static Lanlavik.Data.BusinessResult SaveBreedingWeanings(
            int domainId,
            IEnumerable<MobileBreedingWeaning> breedingWeanings
            )
        {
            var localResult = new BusinessResult();

            using (var dal = new PODataAccessSession(localResult))
            {
                // The SELECT and INSERT lists must keep the same order, because the INSERT maps
                // values by position.
                using (var sqlCommand = dal.CreateSqlCommand(@"                    
                        INSERT INTO PO.BreedingWeaning(DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight)
                                    SELECT DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight
                                    FROM @table")
                )
                {
                    // When the collection has no items, the builder leaves the parameter value
                    // null instead of attaching an empty row list.
                    sqlCommand.Parameters.Add(CreateTableBreedingWeaningsSqlParameter(domainId, breedingWeanings, "table"));
                    sqlCommand.ExecuteNonQuery();
                }

                // The session is only completed on success, so a failed weaning insert is not
                // followed by Complete.
                if (localResult.IsSuccess)
                {
                    dal.Complete();
                }
            }

            return localResult;
        }

        /// <summary>
        /// Bulk-inserts adoptive weaning details: piglet movements plus weaning count, average age
        /// and total weight for each breeding event.
        /// </summary>
        public static Lanlavik.Data.BusinessResult SaveBreedingAdoptiveWeanings(
            int domainId,
            IEnumerable<MobileBreedingAdoptiveWeaning> breedingAdoptiveWeanings
            )
        {
            var localResult = new BusinessResult();

            using (var dal = new PODataAccessSession(localResult))
            {
                // All nine listed columns come from the PO.TypeTableBreedingAdoptiveWeaning rows
                // built below, selected by name.
                using (var sqlCommand = dal.CreateSqlCommand(@"                    
                        INSERT INTO PO.BreedingAdoptiveWeaning(DomainId, BreedingEventId, OperatorThirdId, Adopted, Removed, Dead, WeanedBy, WeanedAverageAge, WeanedTotalWeight)
                                    SELECT DomainId, BreedingEventId, OperatorThirdId, Adopted, Removed, Dead, WeanedBy, WeanedAverageAge, WeanedTotalWeight
                                    FROM @table")
                )
                {
                    sqlCommand.Parameters.Add(CreateTableBreedingAdoptiveWeaningsSqlParameter(domainId, breedingAdoptiveWeanings, "table"));
                    sqlCommand.ExecuteNonQuery();
                }

                // Same rule as the other saves: Complete runs only when the shared result is still
                // successful.
                if (localResult.IsSuccess)
                {
                    dal.Complete();
                }
            }

            return localResult;
        }

        /// <summary>
        /// Bulk-inserts abortion records with only three columns: domain, breeding event and Runt.
        /// </summary>
        public static Lanlavik.Data.BusinessResult SaveBreedingAbortions(
            int domainId,
            IEnumerable<MobileBreedingAbortion> breedingAbortions
            )
        {
            var localResult = new BusinessResult();

            using (var dal = new PODataAccessSession(localResult))
            {
                // Runt is read from the table parameter like the other columns, so the table type
                // built for it must expose a column with that name.
                using (var sqlCommand = dal.CreateSqlCommand(@"                    
                        INSERT INTO PO.BreedingAbortion(DomainId, BreedingEventId, Runt)
                                    SELECT DomainId, BreedingEventId, Runt
                                    FROM @table")
                )
                {
                    sqlCommand.Parameters.Add(CreateTableBreedingAbortionsSqlParameter(domainId, breedingAbortions, "table"));
                    sqlCommand.ExecuteNonQuery();
                }

                // Complete is skipped when the result reports a failure.
                if (localResult.IsSuccess)
                {
                    dal.Complete();
                }
            }

            return localResult;
        }

        /// <summary>
        /// Bulk-inserts output records for breeding events, such as culling, recipient, invoice and
        /// sale data, in one statement.
        /// </summary>
        public static Lanlavik.Data.BusinessResult SaveBreedingOutputs(
            int domainId,
            IEnumerable<MobileBreedingOutput> breedingOutputs)
        {
            var localResult = new BusinessResult();

            using (var dal = new PODataAccessSession(localResult))
            {
                // Eleven columns are copied in the listed order. Adding a column means changing
                // both the INSERT and the SELECT lists, and the table type behind @table.
                using (var sqlCommand = dal.CreateSqlCommand(@"                    
                        INSERT INTO PO.BreedingOutput (DomainId, BreedingEventId, CullingCauseId, RecipientThirdId, Pregnancy, LeavingReason, InvoiceNumber, VoucherNumber, SalePrice, Weight, SaleReason)
                            SELECT DomainId, BreedingEventId, CullingCauseId, RecipientThirdId, Pregnancy, LeavingReason, InvoiceNumber, VoucherNumber, SalePrice, Weight, SaleReason
                            FROM @table")
                )
                {
                    sqlCommand.Parameters.Add(CreateTableBreedingOutputsSqlParameter(domainId, breedingOutputs, "table"));
                    sqlCommand.ExecuteNonQuery();
                }

                // The outputs are only confirmed through Complete when the result remains
                // successful.
                if (localResult.IsSuccess)
                {
                    dal.Complete();
                }
            }

            return localResult;
        }

        /// <summary>
        /// Bulk-inserts remark values attached to breeding events. The value is held in one of
        /// several typed columns (list, bool, numeric, text, date, time).
        /// </summary>
        public static Lanlavik.Data.BusinessResult SaveBreedingEventRemarkValues(
            int domainId,
            IEnumerable<MobileBreedingEventRemarkValue> remarkValues)
        {
            var localResult = new BusinessResult();

            using (var dal = new PODataAccessSession(localResult))
            {
                // The table parameter's ConceptId column is inserted into BreedingEventId, so the
                // table type here names the event key differently from the target table.
                using (var sqlCommand = dal.CreateSqlCommand(@"                    
                        INSERT INTO PO.BreedingEventRemarkValue(DomainId, BreedingEventId, RemarkId, RemarkListValueId, BoolValue, NumericValue, TextValue, DateValue, TimeValue)
						        SELECT DomainId, ConceptId, RemarkId, RemarkListValueId, BoolValue, NumericValue, TextValue, DateValue, TimeValue 
                            FROM @table")
                )
                {
                    sqlCommand.Parameters.Add(CreateBreedingEventRemarkValueTableParameter(domainId, remarkValues, "table"));
                    sqlCommand.ExecuteNonQuery();
                }

                // Complete is called only on success, in the same way as the other saves.
                if (localResult.IsSuccess)
                {
                    dal.Complete();
                }
            }

            return localResult;
        }

        /// <summary>
        /// Bulk-inserts piglet mortality values per breeding event, each with a number, date and
        /// weight.
        /// </summary>
        public static Lanlavik.Data.BusinessResult SaveBreedingEventPigletMortalityValues(
            int domainId,
            IEnumerable<MobileBreedingEventPigletMortalityValue> pigletMortalityValues)
        {
            var localResult = new BusinessResult();

            using (var dal = new PODataAccessSession(localResult))
            {
                // Id is copied from @table, so the row identifiers come from the data sent rather
                // than being created by the insert.
                using (var sqlCommand = dal.CreateSqlCommand(@"                    
                        INSERT INTO PO.BreedingEventPigletMortalityValue (DomainId, Id, BreedingEventId, PigletMortalityId, Number, Date, Weight) 
                        SELECT DomainId, Id, BreedingEventId, PigletMortalityId, Number, Date, Weight
	                        FROM @table")
                )
                {
                    sqlCommand.Parameters.Add(CreateTableBreedingEventPigletMortalityValueSqlParameter(domainId, pigletMortalityValues, "table"));
                    sqlCommand.ExecuteNonQuery();
                }

                // The session is completed only when the result still reports success.
                if (localResult.IsSuccess)
                {
                    dal.Complete();
                }
            }

            return localResult;
        }

        #endregion Saves

        #region Private methods

        /// <summary>
        /// Builds the PO.TypeTableBreedingEvent parameter: one record per mobile event, with the
        /// domain, keys, date, kind, parity, nature and a fixed IsReal flag.
        /// </summary>
        private static SqlParameter CreateTableBreedingEventsSqlParameter(
            int domainId,
            IEnumerable<MobileBreedingEvent> breedingEvents,
            string parameterName)
        {
            // The name is normalised so callers can pass either "table" or "@table". Both give
            // "@table".
            string parameter = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameter = "@" + parameterName;
            }

            // Structured marks a table-valued parameter, and TypeName must name the server-side
            // table type the records are shaped for.
            var param = new SqlParameter(parameter, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBreedingEvent]";

            // SqlClient rejects an empty enumeration of SqlDataRecord, so a row list is only built
            // when IsNullOrEmpty reports there are items.
            if (!breedingEvents.IsNullOrEmpty())
            {
                var rows = new List<SqlDataRecord>();

                // Values are set by ordinal, so this array must follow the column order of
                // PO.TypeTableBreedingEvent. Each index below refers to a position in it.
                var metaData = new SqlMetaData[] 
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("BatchId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("EventDate", SqlDbType.DateTime),
                    new SqlMetaData("Kind", SqlDbType.Char, 1),
                    new SqlMetaData("Parity", SqlDbType.SmallInt),
                    new SqlMetaData("Nature", SqlDbType.Char, 1),
                    new SqlMetaData("IsReal", SqlDbType.Bit),
                    new SqlMetaData("TransferBatchId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("LocalizationId", SqlDbType.UniqueIdentifier)
                };

                foreach (var breedingEvent in breedingEvents)
                {
                    // A new record is needed for each item because the list keeps every record
                    // until the command runs.
                    var dataRecord = new SqlDataRecord(metaData);

                    dataRecord.SetInt32(0, domainId);
                    dataRecord.SetGuid(1, breedingEvent.Id);

                    // BatchId is optional. When it is absent, ordinal 2 is left unset.
                    if (breedingEvent.BatchId.HasValue)
                    {
                        dataRecord.SetGuid(2, breedingEvent.BatchId.Value);
                    }

                    // The mobile LivestockId goes into the BreederId column (ordinal 3).
                    dataRecord.SetGuid(3, breedingEvent.LivestockId);
                    dataRecord.SetGuid(4, breedingEvent.ProductionUnitId);
                    dataRecord.SetDateTime(5, breedingEvent.EventDate);
                    // The kind is written through ToString into a one-character Char column.
                    dataRecord.SetString(6, breedingEvent.EventKind.ToString());
                    dataRecord.SetInt16(7, (short)breedingEvent.EventParity);

                    // Weighing events always get the Actual nature, whatever EventNature the
                    // mobile sent. All other kinds keep their own nature.
                    if (breedingEvent.EventKind.GetValueOfEnum<BreedingEventKind>() == BreedingEventKind.Weighing)
                    {
                        dataRecord.SetString(8, BreedingEventNature.Actual.GetDataValue());
                    }
                    else
                    {
                        dataRecord.SetString(8, breedingEvent.EventNature.ToString());
                    }

                    // Every event built here is flagged IsReal = true.
                    dataRecord.SetBoolean(9, true);

                    // The localization is written at ordinal 11 only when BreederLocalizationId
                    // has a value.
                    if (breedingEvent.BreederLocalizationId.HasValue == true)
                    {
                        dataRecord.SetGuid(11, breedingEvent.BreederLocalizationId.Value);
                    }

                    rows.Add(dataRecord);
                }

                // The list is assigned as the parameter value, and SqlClient streams each record
                // as one row of the table type.
                param.Value = rows;
            }
            else
            {
                // A null value is attached when there are no items, which avoids sending an empty
                // record list.
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the PO.TypeTableBreedingCovering parameter. Each record holds the domain and
        /// breeding event, plus the covering type and boar breed when the mobile object carries
        /// them.
        /// </summary>
        private static SqlParameter CreateTableBreedingCoveringsSqlParameter(
            int domainId,
            IEnumerable<MobileBreedingCovering> breedingCoverings,
            string parameterName)
        {
            // "table" and "@table" both end up as "@table".
            string parameter = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameter = "@" + parameterName;
            }

            var param = new SqlParameter(parameter, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBreedingCovering]";

            // As in the other builders, records are only produced when there is at least one
            // covering.
            if (!breedingCoverings.IsNullOrEmpty())
            {
                var rows = new List<SqlDataRecord>();

                // Ordinals used below: 0 DomainId, 1 BreedingEventId, 2 CoveringTypeId, 5
                // BoarBreedId. The order must match the server table type.
                var metaData = new SqlMetaData[] 
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("CoveringTypeId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("DayMoment", SqlDbType.Char, 1),
                    new SqlMetaData("BoarBreedId", SqlDbType.UniqueIdentifier)
                };

                foreach (var breedingCovering in breedingCoverings)
                {
                    var dataRecord = new SqlDataRecord(metaData);

                    dataRecord.SetInt32(0, domainId);
                    dataRecord.SetGuid(1, breedingCovering.BreedingEventId);

                    // Both optional keys are written only when present, so a covering without a
                    // type or boar breed leaves those columns unset.
                    if (breedingCovering.CoveringTypeId.HasValue)
                    {
                        dataRecord.SetGuid(2, breedingCovering.CoveringTypeId.Value);
                    }

                    if (breedingCovering.BoarBreedId.HasValue)
                    {
                        dataRecord.SetGuid(5, breedingCovering.BoarBreedId.Value);
                    }

                    rows.Add(dataRecord);
                }

                // The filled records become the value of the structured parameter.
                param.Value = rows;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the PO.TypeTableBreedingCoveringBoar parameter. It lists each boar used for a
        /// covering, with its position in OrderNo.
        /// </summary>
        private static SqlParameter CreateTableBreedingCoveringBoarsSqlParameter(
            int domainId,
            IEnumerable<MobileBreedingCoveringBoar> breedingCoveringBoars,
            string parameterName)
        {
            // The "@" prefix is added only when it is missing.
            string parameter = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameter = "@" + parameterName;
            }

            var param = new SqlParameter(parameter, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBreedingCoveringBoar]";

            // No records are built when the collection has no items, and the value stays null.
            if (!breedingCoveringBoars.IsNullOrEmpty())
            {
                var rows = new List<SqlDataRecord>();

                // Four columns in table-type order. The trailing comma in the initializer is
                // allowed by C# and adds no element.
                var metaData = new SqlMetaData[] 
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("OrderNo", SqlDbType.Int),
                };

                foreach (var breedingCoveringBoar in breedingCoveringBoars)
                {
                    var dataRecord = new SqlDataRecord(metaData);

                    // All four columns are set for every boar. The mobile BoarId is stored in the
                    // BreederId column.
                    dataRecord.SetInt32(0, domainId);
                    dataRecord.SetGuid(1, breedingCoveringBoar.BreedingEventId);
                    dataRecord.SetGuid(2, breedingCoveringBoar.BoarId);
                    dataRecord.SetInt32(3, breedingCoveringBoar.OrderNo);

                    rows.Add(dataRecord);
                }

                // The records are attached as the table-valued parameter's rows.
                param.Value = rows;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the PO.TypeTableBreedingFarrowing parameter used by SaveBreedingFarrowings. It
        /// converts each farrowing's counts to SmallInt values.
        /// </summary>
        private static SqlParameter CreateTableBreedingFarrowingsSqlParameter(
            int domainId,
            IEnumerable<MobileBreedingFarrowing> breedingFarrowings,
            string parameterName)
        {
            // The "@" prefix is ensured so "table" matches the @table reference in the insert
            // statement.
            string parameter = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameter = "@" + parameterName;
            }

            var param = new SqlParameter(parameter, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBreedingFarrowing]";

            // An empty or absent collection gives a parameter with a null value instead of an
            // empty row list.
            if (!breedingFarrowings.IsNullOrEmpty())
            {
                var rows = new List<SqlDataRecord>();

                // Thirteen columns in the table type's order. The ordinals below (0, 1, 4–6, 8–11)
                // index into this array.
                var metaData = new SqlMetaData[] 
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("ChildBreedId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Liveborn", SqlDbType.SmallInt),
                    new SqlMetaData("Stillborn", SqlDbType.SmallInt),
                    new SqlMetaData("Mummified", SqlDbType.SmallInt),
                    new SqlMetaData("MaleLiveborn", SqlDbType.SmallInt),
                    new SqlMetaData("Adopted", SqlDbType.SmallInt),
                    new SqlMetaData("Removed", SqlDbType.SmallInt),
                    new SqlMetaData("Dead", SqlDbType.SmallInt),
                    new SqlMetaData("Kept", SqlDbType.SmallInt),
                    new SqlMetaData("LivebornWeight", SqlDbType.Decimal, 19, 4)  // avec 4 décimales pour avoir une granularité de 0,0001 arrondi 
                };

                foreach (var breedingFarrowing in breedingFarrowings)
                {
                    var dataRecord = new SqlDataRecord(metaData);

                    dataRecord.SetInt32(0, domainId);
                    dataRecord.SetGuid(1, breedingFarrowing.BreedingEventId);
                    // Counts are narrowed to short to fit the SmallInt columns they are written
                    // to.
                    dataRecord.SetInt16(4, (short)breedingFarrowing.Liveborn);
                    dataRecord.SetInt16(5, (short)breedingFarrowing.Stillborn);

                    // Mummified is nullable and written at ordinal 6 only when present.
                    if (breedingFarrowing.Mummified.HasValue == true)
                    {
                        dataRecord.SetInt16(6, (short)breedingFarrowing.Mummified.Value);
                    }

                    dataRecord.SetInt16(8, (short)breedingFarrowing.Adopted);
                    dataRecord.SetInt16(9, (short)breedingFarrowing.Removed);
                    dataRecord.SetInt16(10, (short)breedingFarrowing.Dead);

                    // Kept is likewise optional, at ordinal 11.
                    if (breedingFarrowing.Kept.HasValue == true)
                    {
                        dataRecord.SetInt16(11, (short)breedingFarrowing.Kept.Value);
                    }

                    rows.Add(dataRecord);
                }

                // Each farrowing contributes exactly one record to the list.
                param.Value = rows;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the PO.TypeTableBreedingWeaning parameter for SaveBreedingWeanings: one record
        /// per weaning, with domain, event, WeanedBy and an optional total weight.
        /// </summary>
        private static SqlParameter CreateTableBreedingWeaningsSqlParameter(
            int domainId,
            IEnumerable<MobileBreedingWeaning> breedingWeanings,
            string parameterName)
        {
            // "table" becomes "@table", and an already prefixed name is kept unchanged.
            string parameter = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameter = "@" + parameterName;
            }

            var param = new SqlParameter(parameter, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBreedingWeaning]";

            // Records are produced only when there is at least one weaning.
            if (!breedingWeanings.IsNullOrEmpty())
            {
                var rows = new List<SqlDataRecord>();

                // Ordinals 0, 1, 3 and 5 are set below, and they must follow this column order.
                var metaData = new SqlMetaData[] 
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("WeanedBy", SqlDbType.SmallInt),
                    new SqlMetaData("WeanedOf", SqlDbType.SmallInt),
                    new SqlMetaData("WeanedTotalWeight", SqlDbType.Decimal, 19, 4)  // avec 4 décimales pour avoir une granularité de 0,0001 arrondi 
                };

                foreach (var breedingWeaning in breedingWeanings)
                {
                    var dataRecord = new SqlDataRecord(metaData);

                    dataRecord.SetInt32(0, domainId);
                    dataRecord.SetGuid(1, breedingWeaning.BreedingEventId);
                    // WeanedBy is narrowed to short for its SmallInt column.
                    dataRecord.SetInt16(3, (short)breedingWeaning.WeanedBy);

                    // The total weight is written as a decimal only when a value was sent.
                    // Otherwise ordinal 5 stays unset.
                    if (breedingWeaning.WeanedTotalWeight.HasValue == true)
                    {
                        dataRecord.SetDecimal(5, breedingWeaning.WeanedTotalWeight.Value);
                    }

                    rows.Add(dataRecord);
                }

                // The list of weaning records becomes the structured parameter value.
                param.Value = rows;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the PO.TypeTableBreedingAdoptiveWeaning parameter. Each record carries the
        /// adopted, removed and dead counts, the number weaned, and an optional average age and
        /// total weight.
        /// </summary>
        private static SqlParameter CreateTableBreedingAdoptiveWeaningsSqlParameter(
            int domainId,
            IEnumerable<MobileBreedingAdoptiveWeaning> breedingAdoptiveWeanings,
            string parameterName)
        {
            // The parameter name is given an "@" prefix when it lacks one.
            string parameter = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameter = "@" + parameterName;
            }

            var param = new SqlParameter(parameter, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBreedingAdoptiveWeaning]";

            // As in the other builders, the value stays null when there are no adoptive weanings.
            if (!breedingAdoptiveWeanings.IsNullOrEmpty())
            {
                var rows = new List<SqlDataRecord>();

                // Nine columns in table-type order. Counts go to ordinals 3 to 6, the optional age
                // to 7 and the optional weight to 8.
                var metaData = new SqlMetaData[] 
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Adopted", SqlDbType.SmallInt),
                    new SqlMetaData("Removed", SqlDbType.SmallInt),
                    new SqlMetaData("Dead", SqlDbType.SmallInt),
                    new SqlMetaData("WeanedBy", SqlDbType.SmallInt),
                    new SqlMetaData("WeanedAverageAge", SqlDbType.SmallInt),
                    new SqlMetaData("WeanedTotalWeight", SqlDbType.Decimal, 19, 4)  // avec 4 décimales pour avoir une granularité de 0,0001 arrondi 
                };

                foreach (var breedingAdoptiveWeaning in breedingAdoptiveWeanings)
                {
                    var dataRecord = new SqlDataRecord(metaData);

                    dataRecord.SetInt32(0, domainId);
                    dataRecord.SetGuid(1, breedingAdoptiveWeaning.BreedingEventId);
                    // The four counts are always written, each narrowed to short for SmallInt.
                    dataRecord.SetInt16(3, (short)breedingAdoptiveWeaning.Adopted);
                    dataRecord.SetInt16(4, (short)breedingAdoptiveWeaning.Removed);
                    dataRecord.SetInt16(5, (short)breedingAdoptiveWeaning.Dead);
                    dataRecord.SetInt16(6, (short)breedingAdoptiveWeaning.WeanedBy);

                    // The average age is optional and written only when present.
                    if (breedingAdoptiveWeaning.WeanedAverageAge.HasValue == true)
                    {
                        dataRecord.SetInt16(7, (short)breedingAdoptiveWeaning.WeanedAverageAge.Value);
                    }

                    // The total weight is optional as well and keeps the Decimal(19,4) column
                    // type.
                    if (breedingAdoptiveWeaning.WeanedTotalWeight.HasValue == true)
                    {
                        dataRecord.SetDecimal(8, breedingAdoptiveWeaning.WeanedTotalWeight.Value);
                    }

                    rows.Add(dataRecord);
                }

                // The filled records are attached as the rows of the table-valued parameter.
                param.Value = rows;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        #endregion Private methods
    }
}
