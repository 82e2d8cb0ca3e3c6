/*
 * Reads sow career data for integrity checks from SQL Server, passing input sets as table-valued
 * parameters. LoadCareerIntegritySow lists the female breeders of a domain's farms, optionally
 * starting at a given breeder id. LoadCareerIntegrityBreedingEvent takes sows of the same type and
 * sends them back as a breeder table, rebuilding each sow with its breeding events in career
 * order; each row becomes a farrowing, weaning, adoptive weaning or plain event.
 * GetRegisterEarTagNo looks up register and ear tag numbers for distinct production unit and
 * breeder pairs. Each method opens its own PODataAccessSession on its BusinessResult and calls
 * Complete only after the reader is fully consumed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    internal static class CareerIntegrityDal
    {
        /// <summary>
        /// Returns the female breeders of the given farms in the domain, ordered by Id. When
        /// firstBreederId has a value, only breeders whose Id is greater than or equal to it are
        /// kept, using SQL Server's uniqueidentifier ordering, so a caller can start a run from a
        /// known id. Only FarmId, Id, AdditionalNo and BirthDate are filled; no breeding events are
        /// read here.
        /// </summary>
        internal static Lanlavik.Data.BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>> LoadCareerIntegritySow(
            int domainId,
            List<Guid> farmIds,
            Guid? firstBreederId)
        {
            Data.BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>> result = new Data.BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>>();
            result.Value = new List<CareerIntegritySow<CareerIntegrityBreedingEvent>>();

            // The session is built around result, and Complete runs only after every row has been
            // read; an exception leaves the using block without reaching Complete.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command starts with empty text because the final SQL is only known after the
                // optional breeder condition is formatted in.
                using (DataAccessCommand selectCommand = session.CreateSqlCommand(string.Empty))
                {
                    // The {0} slot receives either nothing or the breeder id condition. The inner
                    // join on @tableIds limits rows to the requested farms, and ORDER BY DomainId,
                    // Id gives the ascending id order that the >= condition relies on.
                    string sqlCommandQuery = @"
                        SELECT b.FarmId, b.Id, b.BirthDate, b.AdditionalNo
                        FROM @tableIds t
                        INNER JOIN PO.Breeder b
                            ON t.DomainId = b.DomainId AND t.Id = b.FarmId
                                                
                        WHERE b.DomainId = @domainId AND Sex = @sex
 
                        {0}

                        ORDER BY b.DomainId, b.Id ";

                    string breederIdCondition = string.Empty;
                    // Without a starting id the condition stays empty, so the query never
                    // references @breederId even though that parameter is still set.
                    if (firstBreederId.HasValue)
                    {
                        breederIdCondition = " AND b.Id >= @breederId ";
                    }

                    selectCommand.SetParam("domainId", domainId);
                    selectCommand.SetParam("breederId", firstBreederId);
                    // The sex column is compared with the enum's stored data value, not with its
                    // name or number.
                    selectCommand.SetParam("sex", Sex.Female.GetDataValue());
                    // The parameter name "tableIds" must match the @tableIds table referenced in
                    // the query text.
                    selectCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));

                    // Only the fixed condition string is inserted into the text; domain, sex and
                    // breeder id stay SQL parameters.
                    selectCommand.CommandText = string.Format(CultureInfo.InvariantCulture, sqlCommandQuery, breederIdCondition);

                    using (var drc = selectCommand.ExecuteReader())
                    {
                        while (drc.Read())
                        {
                            result.Value.Add(new CareerIntegritySow<CareerIntegrityBreedingEvent>
                            {
                                FarmId = drc.GetGuidValue("FarmId"),
                                Id = drc.GetGuidValue("Id"),
                                AdditionalNo = drc.GetStringValue("AdditionalNo"),
                                BirthDate = drc.GetNullableValue<DateTime>("BirthDate"),
                            });
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Sends the given sows as a breeder table and joins each one through PO.LiveStock to the
        /// breeding events of every production unit it was present in. Returns new sow objects
        /// carrying identity fields copied back from the table, each with its ordered events; the
        /// input objects are not modified. Because the joins to LiveStock and BreedingEvent are
        /// inner joins, a sow with no events is absent from the result.
        /// </summary>
        internal static Lanlavik.Data.BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>> LoadCareerIntegrityBreedingEvent(
            int domainId,
            List<CareerIntegritySow<CareerIntegrityBreedingEvent>> sows)
        {
            Data.BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>> result = new Data.BusinessResult<List<CareerIntegritySow<CareerIntegrityBreedingEvent>>>();
            result.Value = new List<CareerIntegritySow<CareerIntegrityBreedingEvent>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand selectCommand = session.CreateSqlCommand(string.Empty))
                {
                    // The sort puts all rows of one breeder next to each other (FarmId, then Id),
                    // which the grouping loop below depends on. Within a sow, rows follow Parity,
                    // EventDate, SequenceNumberForSorting, then Kind. The CASE yields 1 when the
                    // LiveStock entry nature equals the inlined Entering value and 2 otherwise.
                    // For example, two events with the same parity and date get 1 from an Entering
                    // stay and 2 from the other stay, so the Entering stay's event is read first.
                    // The left joins leave farrowing and weaning columns null for other kinds, and
                    // the aliases keep bf and baw columns with the same names apart.
                    string sqlCommandQuery = @"
                            SELECT t.FarmId, AdditionalNo, t.Id as BreederId, BirthDate,
	                            be.Id, be.ProductionUnitId, EventDate, Kind, Nature, Parity,
	                            LiveBorn, StillBorn, Mummified, bf.Adopted, bf.Removed, bf.Dead,
	                            bw.WeanedBy, WeanedOf, bw.WeanedTotalWeight,  -- Sevrés par, sevrés de et poids des sevrés des portées normales
	                            baw.Adopted as AdoptiveWeaningAdopted, baw.Removed as AdoptiveWeaningRemoved, baw.Dead as AdoptiveWeaningDead, baw.WeanedBy as AdoptiveWeanedBy,  -- Adoptés, retirés, morts et sevrés par...
	                            WeanedAverageAge as AdoptiveWeanedAverageAge, baw.WeanedTotalWeight as AdoptiveWeanedTotalWeight  -- ...âge moyen et poids des sevrés des portées sevrées adoptives
	                              -- >>> Dans le cas de transfert d'UP à UP, le tri sur la date n'est pas suffisant. Il est nécessaire de lire tous les évènements de la 1ère UP de présence en 1er. Pour cela le champ calculé
	                              -- 'SequenceNumberForSorting' va ordonner correctement les évènements des 2 UP à la même date (notamment la sortie de la 1ère UP à lire avant l'entrée dans l'UP de destination).
                                , Cast(CASE WHEN l.EntryNature = '{0}' THEN 1 ELSE 2 END AS smallint) AS SequenceNumberForSorting 
                            FROM @tableSows	t
                            INNER JOIN PO.LiveStock l On t.DomainId = l.DomainId And t.Id = l.BreederId 
	                            INNER JOIN PO.BreedingEvent be On l.DomainId = be.DomainId And l.BreederId = be.BreederId And l.ProductionUnitId = be.ProductionUnitId
	                            LEFT OUTER JOIN PO.BreedingFarrowing bf On bf.DomainId = be.DomainId And bf.BreedingEventId = be.Id
	                            LEFT OUTER JOIN PO.BreedingWeaning bw On bw.DomainId = be.DomainId And bw.BreedingEventId = be.Id
	                            LEFT OUTER JOIN PO.BreedingAdoptiveWeaning baw On baw.DomainId = be.DomainId And baw.BreedingEventId = be.Id
	                        ORDER BY t.FarmId, t.Id, Parity, EventDate, SequenceNumberForSorting, Kind ";

                    // The parameter name "tableSows" must match @tableSows in the query.
                    selectCommand.Parameters.Add(CreateTableBreederSqlParameter(domainId, sows, "tableSows"));
                    // This placeholder is never added to the result; it is replaced as soon as a
                    // row starts a new breeder.
                    CareerIntegritySow<CareerIntegrityBreedingEvent> currentSow = new CareerIntegritySow<CareerIntegrityBreedingEvent>();
                    Guid? lastSowId = null;
                    // {0} receives the data value of the Entering nature, written into the SQL as
                    // a quoted literal for the CASE expression.
                    selectCommand.CommandText = string.Format(CultureInfo.InvariantCulture,
                                                                sqlCommandQuery,
                                                                BreedingEventNature.Entering.GetDataValue(),
                                                                Sex.Female.GetDataValue());

                    using (DataAccessReaderResult drc = selectCommand.ExecuteReader())
                    {
                        while (drc.Read())
                        {
                            // A new sow is started each time BreederId differs from the previous
                            // row. Rows for breeders A, A, B give two sows: A with two events and
                            // B with one. Interleaved rows such as A, B, A would create A twice,
                            // which is why the ORDER BY must keep each breeder's rows together.
                            if (!lastSowId.IsEqual(drc.GetGuidValue("BreederId")))
                            {
                                currentSow = new CareerIntegritySow<CareerIntegrityBreedingEvent>();
                                currentSow.FarmId = drc.GetGuidValue("FarmId");
                                currentSow.Id = drc.GetGuidValue("BreederId");
                                currentSow.AdditionalNo = drc.GetStringValue("AdditionalNo");
                                currentSow.BirthDate = drc.GetNullableValue<DateTime>("BirthDate");
                                result.Value.Add(currentSow);
                            }
                            // Events are appended in reader order, so each sow's list keeps the
                            // query's parity, date and sequence ordering.
                            currentSow.BreedingEvents.Add(CreateCareerIntegrityBreedingEventsEntity(drc));

                            lastSowId = drc.GetGuidValue("BreederId");
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// For each distinct production unit and breeder pair, returns RegisterNo and EarTagNo from
        /// PO.ProductionUnitBreeder. Pairs with no matching row produce no entry, and the returned
        /// reports are new objects with only these four fields set. reportSows must not be null,
        /// because Distinct throws on a null source.
        /// </summary>
        internal static Lanlavik.Data.BusinessResult<List<CareerIntegrityReport>> GetRegisterEarTagNo(
            int domainId,
            List<CareerIntegrityReport> reportSows)
        {
            Data.BusinessResult<List<CareerIntegrityReport>> result = new Data.BusinessResult<List<CareerIntegrityReport>>();
            result.Value = new List<CareerIntegrityReport>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                string sqlCommandQuery = @"
                SELECT pb.ProductionUnitId, pb.BreederId, pb.RegisterNo, pb.EarTagNo
                FROM @tableSows t
                INNER JOIN PO.ProductionUnitBreeder pb
                    ON t.DomainId = pb.DomainId AND t.ProductionUnitId = pb.ProductionUnitId AND t.BreederId = pb.BreederId";

                // The text needs no formatting, so it is passed directly when the command is
                // created.
                using (DataAccessCommand selectCommand = session.CreateSqlCommand(sqlCommandQuery))
                {
                    // Duplicates are removed by production unit and breeder so each pair is sent
                    // once. For example, reports (PU1,B1), (PU1,B1) and (PU2,B1) become two table
                    // rows and at most two result rows.
                    selectCommand.Parameters.Add(CreateTableProductionUnitBreeder(domainId, reportSows.Distinct(new CareerIntegrityReportEqualityComparer()).ToList(), "tableSows"));
                    using (DataAccessReaderResult drc = selectCommand.ExecuteReader())
                    {
                        while (drc.Read())
                        {
                            result.Value.Add(new CareerIntegrityReport
                            {
                                BreederId = drc.GetGuidValue("BreederId"),
                                ProductionUnitId = drc.GetGuidValue("ProductionUnitId"),
                                RegisterNo = drc.GetStringValue("RegisterNo"),
                                EarTagNo = drc.GetStringValue("EarTagNo")
                            });
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }
        internal static SqlParameter CreateTableProductionUnitBreeder(
            int domainId,
            List<CareerIntegrityReport> reportSows,
            string parameterName)
        {
            string name = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            SqlParameter sqlParam = new SqlParameter(name, System.Data.SqlDbType.Structured);
            sqlParam.Direction = System.Data.ParameterDirection.Input;
            sqlParam.TypeName = "[PO].[TypeTableProductionUnitBreeder]";

            if (!reportSows.IsNullOrEmpty())
            {
                var sqlDataRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // Records are positional, so the order, types and lengths here must match the
                // server table type's columns. Only the first four columns are set below; EarTagNo
                // and LocalisationId stay null.
                Microsoft.SqlServer.Server.SqlMetaData[] sqlMetaDataArray = new Microsoft.SqlServer.Server.SqlMetaData[]
                {   new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
		            new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", System.Data.SqlDbType.UniqueIdentifier),
		            new Microsoft.SqlServer.Server.SqlMetaData("BreederId", System.Data.SqlDbType.UniqueIdentifier),
		            new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", System.Data.SqlDbType.NVarChar, 20),
		            new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", System.Data.SqlDbType.NVarChar, 20),
		            new Microsoft.SqlServer.Server.SqlMetaData("LocalisationId", System.Data.SqlDbType.UniqueIdentifier)
                };

                foreach (CareerIntegrityReport reportSow in reportSows)
                {
                    // Every row needs its own SqlDataRecord; only the metadata array is shared.
                    Microsoft.SqlServer.Server.SqlDataRecord sqlRecord = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDataArray);

                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, reportSow.ProductionUnitId);
                    sqlRecord.SetGuid(2, reportSow.BreederId);
                    // RegisterNo is sent as an empty string. The lookup query joins only on
                    // DomainId, ProductionUnitId and BreederId, so this column does not affect
                    // matching.
                    sqlRecord.SetString(3, string.Empty);

                    sqlDataRecords.Add(sqlRecord);
                }

                sqlParam.Value = sqlDataRecords;
            }
            else
            {
                // SqlClient rejects a structured parameter whose record enumeration is empty, so
                // the no-rows case is sent as null instead of an empty list.
                sqlParam.Value = null;
            }

            return sqlParam;
        }

        /// <summary>
        /// Builds a structured input parameter of server type [PO].[TypeTableBreeder] with one row
        /// per sow across its fourteen columns. Only DomainId, Id, FarmId, BirthDate, AdditionalNo,
        /// Sex, ToCull and IsValidCareer are set, and the rest stay null. The event query reads
        /// FarmId, Id, AdditionalNo and BirthDate back from this table, so those values become the
        /// identity fields of the returned sows.
        /// </summary>
        private static SqlParameter CreateTableBreederSqlParameter(
            int domainId,
            List<CareerIntegritySow<CareerIntegrityBreedingEvent>> sows,
            string parameterName)
        {
            string name = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            SqlParameter sqlParam = new SqlParameter(name, System.Data.SqlDbType.Structured);
            sqlParam.Direction = System.Data.ParameterDirection.Input;
            sqlParam.TypeName = "[PO].[TypeTableBreeder]";

            // As for the production unit table, a null or empty list is sent as null.
            if (!sows.IsNullOrEmpty())
            {
                var sqlDataRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // The column order must match the server table type exactly, because values are
                // set by index (0 DomainId through 13 TeatsNumber).
                Microsoft.SqlServer.Server.SqlMetaData[] sqlMetaDataArray = new Microsoft.SqlServer.Server.SqlMetaData[]
                {   new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
		            new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
		            new Microsoft.SqlServer.Server.SqlMetaData("FarmId", System.Data.SqlDbType.UniqueIdentifier),
    	            new Microsoft.SqlServer.Server.SqlMetaData("BreedId", System.Data.SqlDbType.UniqueIdentifier),
	                new Microsoft.SqlServer.Server.SqlMetaData("BirthThirdId", System.Data.SqlDbType.UniqueIdentifier),
	                new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", System.Data.SqlDbType.DateTime),
	                new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", System.Data.SqlDbType.NVarChar, 20),
	                new Microsoft.SqlServer.Server.SqlMetaData("Sex", System.Data.SqlDbType.Char, 1),
	                new Microsoft.SqlServer.Server.SqlMetaData("OriginNo", System.Data.SqlDbType.NVarChar, 20),
	                new Microsoft.SqlServer.Server.SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 100),
	                new Microsoft.SqlServer.Server.SqlMetaData("ToCull", System.Data.SqlDbType.Bit),
	                new Microsoft.SqlServer.Server.SqlMetaData("IsValidCareer", System.Data.SqlDbType.Bit),
	                new Microsoft.SqlServer.Server.SqlMetaData("SpecificNo", System.Data.SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("TeatsNumber", System.Data.SqlDbType.SmallInt)
                };

                foreach (CareerIntegritySow<CareerIntegrityBreedingEvent> sow in sows)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord sqlRecord = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetaDataArray);

                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, sow.Id);
                    sqlRecord.SetGuid(2, sow.FarmId);
                    // A missing birth date or additional number leaves that column null, so it
                    // comes back null on the rebuilt sow.
                    if (sow.BirthDate.HasValue)
                    {
                        sqlRecord.SetDateTime(5, (DateTime)sow.BirthDate);
                    }
                    if (sow.AdditionalNo != null)
                    {
                        sqlRecord.SetString(6, sow.AdditionalNo);
                    }
                    // Every row is marked female with the enum's one-character data value,
                    // matching the Char(1) column.
                    sqlRecord.SetString(7, Sex.Female.GetDataValue());
                    // ToCull is sent as false and IsValidCareer as true on every row, whatever the
                    // sow's own state.
                    sqlRecord.SetBoolean(10, false);
                    sqlRecord.SetBoolean(11, true);

                    sqlDataRecords.Add(sqlRecord);
                }

                sqlParam.Value = sqlDataRecords;
            }
            else
            {
                sqlParam.Value = null;
            }

            return sqlParam;
        }

        /// <summary>
        /// Parses the Kind and Nature strings into enums, asks the factory for the matching event
        /// subtype, then fills the fields common to all kinds. Parity is nullable, while
        /// SequenceNumberForSorting always has a value because the query's CASE yields 1 or 2.
        /// </summary>
        private static CareerIntegrityBreedingEvent CreateCareerIntegrityBreedingEventsEntity(DataAccessReaderResult dataReader)
        {
            BreedingEventKind kindId = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            BreedingEventNature natureId = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));

            CareerIntegrityBreedingEvent breedingEvent = CareerIntegrityBreedingEventFactory(kindId, natureId, dataReader);

            breedingEvent.Id = dataReader.GetGuidValue("Id");
            breedingEvent.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            breedingEvent.EventDate = dataReader.GetValue<DateTime>("EventDate");
            breedingEvent.Kind = kindId;
            breedingEvent.Nature = natureId;
            short? parity = dataReader.GetNullableValue<short>("Parity");
            breedingEvent.Parity = parity;
            breedingEvent.SequenceNumberForSorting = dataReader.GetValue<short>("SequenceNumberForSorting");

            return breedingEvent;
        }

        /// <summary>
        /// Picks the event subtype from kind and nature and fills only the columns of that
        /// subtype's joined table. For the Weaning kind with a nature other than Weaning,
        /// PartialWeaning or AdoptiveWeaning, no branch matches and the result stays null.
        /// </summary>
        private static CareerIntegrityBreedingEvent CareerIntegrityBreedingEventFactory(
            BreedingEventKind kind,
            BreedingEventNature nature,
            DataAccessReaderResult dataReader)
        {
            CareerIntegrityBreedingEvent result = null;

            switch (kind)
            {
                // Farrowing counts come from the left-joined BreedingFarrowing row. All counts
                // except Mummified are read as non-nullable shorts.
                case BreedingEventKind.Farrowing:
                    CareerIntegrityBreedingFarrowing farrowing = new CareerIntegrityBreedingFarrowing();

                    farrowing.LivebornNumber = dataReader.GetValue<short>("Liveborn");
                    farrowing.StillbornNumber = dataReader.GetValue<short>("StillBorn");
                    short? mummifiedNumber = dataReader.GetNullableValue<short>("Mummified");
                    farrowing.MummifiedNumber = mummifiedNumber;
                    farrowing.AdoptedNumber = dataReader.GetValue<short>("Adopted");
                    farrowing.RemovedNumber = dataReader.GetValue<short>("Removed");
                    farrowing.DeadNumber = dataReader.GetValue<short>("Dead");

                    result = farrowing;
                    break;
                case BreedingEventKind.Weaning:
                    // Normal and partial weanings share the BreedingWeaning columns, and WeanedOf
                    // and WeanedTotalWeight may be null.
                    if ((nature == BreedingEventNature.Weaning || nature == BreedingEventNature.PartialWeaning))
                    {
                        CareerIntegrityBreedingWeaning weaning = new CareerIntegrityBreedingWeaning();

                        weaning.WeanedByNumber = dataReader.GetValue<short>("WeanedBy");
                        short? weanedOfNumber = dataReader.GetNullableValue<short>("WeanedOf");
                        weaning.WeanedOfNumber = weanedOfNumber;
                        weaning.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");

                        result = weaning;
                    }
                    else if (nature == BreedingEventNature.AdoptiveWeaning)
                    {
                        // Adoptive weanings read the aliased BreedingAdoptiveWeaning columns.
                        // Without those aliases their Adopted, Removed, Dead and WeanedBy values
                        // would clash with the farrowing and normal weaning columns of the same
                        // names.
                        CareerIntegrityBreedingAdoptiveWeaning weaning = new CareerIntegrityBreedingAdoptiveWeaning();

                        weaning.WeanedByNumber = dataReader.GetValue<short>("AdoptiveWeanedBy");
                        short? weanedAverageAge = dataReader.GetNullableValue<short>("AdoptiveWeanedAverageAge");
                        weaning.WeanedAverageAge = weanedAverageAge;
                        weaning.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("AdoptiveWeanedTotalWeight");
                        weaning.AdoptedNumber = dataReader.GetValue<short>("AdoptiveWeaningAdopted");
                        weaning.RemovedNumber = dataReader.GetValue<short>("AdoptiveWeaningRemoved");
                        weaning.DeadNumber = dataReader.GetValue<short>("AdoptiveWeaningDead");

                        result = weaning;
                    }

                    break;

                // Any other kind becomes a base event holding only the common fields.
                default:
                    result = new CareerIntegrityBreedingEvent();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Treats two reports as equal when their ProductionUnitId and BreederId match, ignoring
        /// RegisterNo and EarTagNo. This mirrors the lookup's join keys. Two nulls are equal, and a
        /// null never equals a non-null report.
        /// </summary>
        private class CareerIntegrityReportEqualityComparer : IEqualityComparer<CareerIntegrityReport>
        {
            public bool Equals(CareerIntegrityReport x, CareerIntegrityReport y)
            {
                if (x == null && y == null)
                {
                    return true;
                }
                else if (x == null || y == null)
                {
                    return false;
                }
                else
                {
                    return x.ProductionUnitId.IsEqual(y.ProductionUnitId) && x.BreederId.IsEqual(y.BreederId);
                }
            }

            public int GetHashCode(CareerIntegrityReport obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                else
                {
                    // XOR of the two id hashes gives equal pairs equal hashes, as Distinct
                    // requires. Swapped pairs such as (A,B) and (B,A) hash alike, but Equals still
                    // tells them apart; a null report hashes to 0.
                    return obj.ProductionUnitId.GetHashCode() ^ obj.BreederId.GetHashCode();
                }
            }
        }
    }
}
