using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Provides access to the data for the genealogy importation.
    /// </summary>
    internal static class ImportGenealogyDal
    {
        #region LoadBreeders

        /// <summary>
        /// Load the breeders.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="farmId">The farm identifier.</param>
        /// <param name="additionalNos">The additional numbers.</param>
        /// <param name="identificationKind">Identification kind to tattooed /identified.</param>
        /// <returns>
        /// The list of the breeders.
        /// </returns>
        public static BusinessResult<Dictionary<string, ImportGenealogyData>> LoadBreeders(int domainId, Guid farmId, List<string> additionalNos,
                                                                            IdentificationKind identificationKind)
        {
            // The dictionary is keyed by AdditionalNo, so two rows with the same number for the
            // farm make Add throw an ArgumentException.
            BusinessResult<Dictionary<string, ImportGenealogyData>> result =
                                new BusinessResult<Dictionary<string, ImportGenealogyData>>()
                                {
                                    Value = new Dictionary<string, ImportGenealogyData>()
                                };

            // The session receives the result, so failures in the commands are recorded in it and
            // IsSuccess reflects them below.
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // This becomes placeholder {1} of the select list, and tmpInnerJoin becomes
                    // {0}, placed after the join to PO.Breeder.
                    string strTattooed = string.Empty;
                    // The table parameter carries DomainId, Id (the farm) and Value (the number)
                    // per row, and the inner join keeps only breeders of this farm whose
                    // AdditionalNo is in the list; numbers with no breeder produce no entry.
                    string tmpScript = @"
                        SELECT b.Id, b.Sex, b.AdditionalNo, b.BirthDate, b.BreedId
                            , {1}
                        FROM @table t
                        INNER JOIN PO.Breeder b
                            ON t.DomainId = b.DomainId AND t.Id = b.FarmId and t.Value = b.AdditionalNo
                        
                        {0}

                        WHERE b.DomainId = @domainId 
                            AND b.FarmId = @farmId
                        ORDER BY b.AdditionalNo";
                    string tmpInnerJoin = string.Empty;

                    // First case : If the current farm is identified then we have to tattoo the breeders into the farm.
                    if (identificationKind == IdentificationKind.Identified)
                    {
                       
                        // A left join keeps breeders without a tattooing row; Tattooed is then 1
                        // when any tattooing in the domain has the same number.
                        tmpInnerJoin += @" LEFT JOIN (SELECT DISTINCT DomainId, TattooingNo FROM PO.Tattooing) tat
                                        ON t.DomainId = tat.DomainId AND t.Value = tat.TattooingNo ";
                        
                        // One joint necessary to have the number of breeders tattooed into the farm (for export optim)
                        strTattooed = @" CAST(CASE WHEN tat.TattooingNo IS NULL THEN 0 ELSE 1 END as bit) as Tattooed ";
                        
                    }
                    // Utherwise, If the current farm is not identified so the breeders are already tattooed in an other farm with the same number of tattooing.
                    else
                    {
                        // Here the chain tattooing, breeding event and production unit must reach
                        // a unit of this farm. The farm filter sits in the join condition, so a
                        // tattoo from another farm leaves pu.Id null and Tattooed 0, and the
                        // breeder row is still kept.
                        tmpInnerJoin += @" OUTER APPLY (SELECT TOP 1 pu.Id
                                   FROM PO.Tattooing tat
                                   INNER JOIN PO.BreedingEvent be
                                        ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
                                   INNER JOIN PO.ProductionUnit pu
                                        ON be.DomainId = pu.DomainId AND be.ProductionUnitId = pu.Id AND pu.FarmId = @farmId
                                   WHERE t.DomainId = tat.DomainId AND t.Value = tat.TattooingNo) pu
                                        ";

                        // One joint necessary to have the number of breeders tattooed into the farm (for export optim)
                        strTattooed = @" CAST(CASE WHEN pu.Id IS NULL THEN 0 ELSE 1 END as bit)  as Tattooed ";
                    }
                    // The request is constructed in two part to foster the copy in firebird - the request cannot be too long
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, tmpScript, tmpInnerJoin, strTattooed);
                    // Both placeholders are filled before the parameters are set, and only fixed
                    // SQL text is formatted in, so the values stay parameterised.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);

                    // Set string table.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // This starting instance is replaced on every row and is never added
                        // itself.
                        ImportGenealogyData breeder = new ImportGenealogyData();
                        while (dataReader.Read())
                        {
                            breeder = CreateImportGenealogyDataEntity(dataReader);
                            result.Value.Add(dataReader.GetStringValue("AdditionalNo"), breeder);
                        }
                    }
                }

                // If there is no problem.
                if (result.IsSuccess)
                {
                    // Without Complete the session does not commit, so a failed read leaves
                    // nothing to keep.
                    session.Complete();
                }
            }

            return result;
        }
        #endregion LoadBreeders
        /// <summary>
        /// Creates the ImportGenealogyData entity. 
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>
        /// The ImportGenealogyData entity.
        /// </returns>
        private static ImportGenealogyData CreateImportGenealogyDataEntity(DataAccessReaderResult dataReader)
        {
            // Sex is parsed from its stored code, and BirthDate and BreedId stay null when the
            // column is null.
            return new ImportGenealogyData()
            {
                Id = dataReader.GetGuidValue("Id"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                Tattooed = dataReader.GetValue<bool>("Tattooed")
            };
        }

        #region ImportGenealogies

        /// <summary>
        /// Creates or updates the genealogy data for each provided animal.
        /// </summary>
        /// <param name="domainId">The current domain identifier.</param>
        /// <param name="farmId">The current farm identifier.</param>
        /// <param name="genealogies">The list of genealogies to save in database.</param>
        /// <returns>
        /// A BuisnessResult that contains an error message if some breeders cannot be created or updated.
        /// </returns>
        public static BusinessResult ImportGenealogies(int domainId, Guid farmId, List<ImportGenealogyData> genealogies)
        {
            // Each step below runs only while the result is still successful, and all three share
            // one session, so a failure in any of them prevents Complete.
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // On a match only BreedId, OriginNo and SpecificNo change, and a null source
                    // value keeps the stored one. AdditionalNo, Sex and FarmId are written only
                    // when the breeder is inserted.
                    cmd.CommandText = @"
                            MERGE PO.Breeder AS target
                            USING (SELECT DomainId, Id, FarmId, BreedId, AdditionalNo, Sex, OriginNo, SpecificNo FROM @table) 
                                AS source (DomainId, Id, FarmId, BreedId, AdditionalNo, Sex, OriginNo, SpecificNo)
                                ON target.DomainId = source.DomainId AND target.Id = source.Id
                            WHEN MATCHED THEN
                                UPDATE SET target.BreedId = ISNULL(source.BreedId, target.BreedId)
                                         , target.OriginNo = ISNULL(source.OriginNo, target.OriginNo)
                                         , target.SpecificNo = ISNULL(source.SpecificNo, target.SpecificNo)
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, Id, FarmId, BreedId, AdditionalNo, Sex, OriginNo, SpecificNo)
                                VALUES (source.DomainId, source.Id, source.FarmId, source.BreedId, source.AdditionalNo, source.Sex, source.OriginNo, source.SpecificNo);";

                    // Set Breeder table.
                    cmd.Parameters.Add(CreateTableBreederSqlParameter(domainId, farmId, genealogies, "table"));

                    // The breeders must exist before the genealogy links that point to them are
                    // inserted.
                    cmd.ExecuteNonQuery();

                }

                // If there is no problem.
                if (result.IsSuccess)
                {
                    // Delete and create genealogy for fathers.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        DELETE g
			            FROM @tableGenealogiesFather t
				            INNER JOIN PO.Genealogy g
					            ON g.DomainId = t.DomainId AND g.BreederId = t.BreederId
				            INNER JOIN PO.Breeder b 
					            ON b.DomainId = g.DomainId 
					            AND b.Id = g.ParentBreederId
					            AND b.Sex = '{0}'

                        INSERT INTO PO.Genealogy(DomainId, ParentBreederId, BreederId)
                        SELECT t.DomainId, t.ParentBreederId, t.BreederId
                        FROM @tableGenealogiesFather t ", EnumHelper.GetDataValue<Sex>(Sex.Male)))
                    {
                        // Set Genealogy table.
                        cmd.Parameters.Add(CreateTableGenealogySqlParameter(domainId, genealogies, true, "@tableGenealogiesFather"));

                        // This removes only the existing links whose parent is male for the listed
                        // children, then inserts the new father links. Mother links stay
                        // untouched, and re-running the import gives the same links.
                        cmd.ExecuteNonQuery();
                    }
                }

                // If there is no problem.
                if (result.IsSuccess)
                {
                    // Delete exiting genealogy and create it after to mange update
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        DELETE g
			            FROM @tableGenealogiesMother t
				            INNER JOIN PO.Genealogy g
					            ON g.DomainId = t.DomainId AND g.BreederId = t.BreederId
				            INNER JOIN PO.Breeder b 
					            ON b.DomainId = g.DomainId 
					            AND b.Id = g.ParentBreederId
					            AND b.Sex = '{0}'

                        INSERT INTO PO.Genealogy(DomainId, ParentBreederId, BreederId)
                        SELECT t.DomainId, t.ParentBreederId, t.BreederId
                        FROM @tableGenealogiesMother t ", EnumHelper.GetDataValue<Sex>(Sex.Female)))
                    {
                        // Set Genealogy table.
                        cmd.Parameters.Add(CreateTableGenealogySqlParameter(domainId, genealogies, false, "@tableGenealogiesMother"));

                        // This follows the same pattern for female parents; running it after the
                        // father step leaves each side replaced independently.
                        cmd.ExecuteNonQuery();
                    }
                }

                // If there is no problem.
                if (result.IsSuccess)
                {
                    // The breeder merge and both genealogy rewrites are committed together, or
                    // none of them.
                    session.Complete();
                }
            }

            return result;
        }


        /// <summary>
        /// Creates the table breeder Sql parameter.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="farmId">The Farm Identifier.</param>
        /// <param name="breeders">The list of breeders to insert or update.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The type table Breeder SQL parameter.</returns>
        /// <exception cref="System.ArgumentNullException">parameterName</exception>
        private static SqlParameter CreateTableBreederSqlParameter(int domainId, Guid farmId, List<ImportGenealogyData> breeders, string parameterName)
        {
            // A name without a leading "@" gets one prepended, for example "table" becomes
            // "@table".
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter p = new SqlParameter(paramName, SqlDbType.Structured);
            p.Direction = ParameterDirection.Input;
            p.TypeName = "[PO].[TypeTableBreeder]";

            // If there is data.
            if (breeders != null && breeders.Count > 0)
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();
                // The column order and types must match the server type [PO].[TypeTableBreeder].
                // Columns that are never set, such as BirthThirdId, BirthDate, Name and
                // TeatsNumber, are sent as null.
                SqlMetaData[] metaData = new SqlMetaData[] 
                    {
                        new SqlMetaData("DomainId", SqlDbType.Int),
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("BreedId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("BirthThirdId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("BirthDate", SqlDbType.DateTime),
                        new SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                        new SqlMetaData("Sex", SqlDbType.Char, 1),
                        new SqlMetaData("OriginNo", SqlDbType.NVarChar, 20),
                        new SqlMetaData("Name", SqlDbType.NVarChar, 100),
                        new SqlMetaData("ToCull", SqlDbType.Bit),
                        new SqlMetaData("IsValidCareer", SqlDbType.Bit),
                        new SqlMetaData("SpecificNo", SqlDbType.NVarChar, 20),
                        new SqlMetaData("TeatsNumber", SqlDbType.SmallInt)
                    };

                // For each selected breeder.
                foreach (ImportGenealogyData breeder in breeders)
                {
                    SqlDataRecord sqlDataRecord = new SqlDataRecord(metaData);
                    sqlDataRecord.SetInt32(0, domainId);
                    // Id must have a value here; a breeder without one throws
                    // InvalidOperationException.
                    sqlDataRecord.SetGuid(1, breeder.Id.Value);
                    sqlDataRecord.SetGuid(2, farmId);
                    if (breeder.BreedId.HasValue)
                        sqlDataRecord.SetGuid(3, breeder.BreedId.Value);
                    sqlDataRecord.SetString(6, breeder.AdditionalNo);
                    // A missing sex is sent as an empty string rather than null.
                    if (!breeder.Sex.HasValue)
                        sqlDataRecord.SetString(7, string.Empty);
                    else
                        sqlDataRecord.SetString(7, EnumHelper.GetDataValue(breeder.Sex));
                    if (breeder.OriginNo != null)
                        sqlDataRecord.SetString(8, breeder.OriginNo);
                    // Every imported breeder is sent with ToCull false and IsValidCareer true.
                    sqlDataRecord.SetBoolean(10, false);
                    sqlDataRecord.SetBoolean(11, true);
                    // Only for pigs
                    if (breeder.SpecificNo != null)
                        sqlDataRecord.SetString(12, breeder.SpecificNo);

                    sqlDataRecords.Add(sqlDataRecord);
                }

                p.Value = sqlDataRecords;
            }
            else
            {
                // With no breeders the table parameter is null, which the server reads as an empty
                // table.
                p.Value = null;
            }

            return p;
        }


        /// <summary>
        /// Creates the table genealogy value.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="breeders">The list of genealogies to insert or update.</param>
        /// <param name="isFather">Defines whether the breeders are the fathers.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// The type table Genealogy Param value.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">parameterName</exception>
        private static SqlParameter CreateTableGenealogySqlParameter(int domainId, List<ImportGenealogyData> breeders, bool isFather, string parameterName)
        {
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;

            SqlParameter p = new SqlParameter(paramName, SqlDbType.Structured);
            p.Direction = ParameterDirection.Input;
            // The three columns must match the server type [PO].[TypeTableGenealogy].
            p.TypeName = "[PO].[TypeTableGenealogy]";

            // If there is data.
            if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(breeders))
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();
                SqlMetaData[] metaData = new SqlMetaData[] 
                    {
                        new SqlMetaData("DomainId", SqlDbType.Int),
                        new SqlMetaData("ParentBreederId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
                    };

                // For each selected genealogy.
                foreach (ImportGenealogyData breeder in breeders)
                {
                    // If it is the case where the breeders are the fathers, and if the importedfather is not empty and valid
                    //  OR 
                    // If it is the case where the breeders are the mothers, and if the mother_file is not empty and valid.
                    if ((isFather && (!GuidHelper.IsNullOrEmpty(breeder.FatherId)) && breeder.IsFatherValid) ||
                        (!isFather && (!GuidHelper.IsNullOrEmpty(breeder.MotherId)) && breeder.IsMotherValid))
                    {
                        // Only breeders with a non-empty parent id that is flagged valid produce a
                        // row, so the delete step never touches breeders without a usable parent
                        // of that sex.
                        SqlDataRecord sqlDataRecord = new SqlDataRecord(metaData);
                        sqlDataRecord.SetInt32(0, domainId);
                        // It is the father's case.
                        if (isFather)
                            sqlDataRecord.SetGuid(1, breeder.FatherId.Value);
                        // It is the mother's case.
                        else
                            sqlDataRecord.SetGuid(1, breeder.MotherId.Value);
                        sqlDataRecord.SetGuid(2, breeder.Id.Value);

                        sqlDataRecords.Add(sqlDataRecord);
                    }
                }

                // An empty list is sent as null, because a structured parameter cannot take an
                // empty record list.
                p.Value = sqlDataRecords.Count == 0 ? null : sqlDataRecords;
            }
            else
            {
                p.Value = null;
            }

            return p;
        }
        #endregion ImportGenealogies
    }
}
