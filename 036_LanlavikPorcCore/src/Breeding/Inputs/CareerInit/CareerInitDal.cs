/*
 * Reads and writes PO.AnimalCareerInit records of a domain, which hold the starting career data of
 * breeding animals, and checks register, additional and tattooing numbers against existing data.
 * Each method but CreateEntity builds a BusinessResult, opens a PODataAccessSession bound to it,
 * runs parameterised SQL through DataAccessCommand and calls Complete on the session. The write
 * methods call Complete only while the result still reports success. Both load overloads turn
 * reader rows into entities through CreateEntity. Add and Update call ExistsRegisterNo and then
 * ExistsAdditionalNo, and write only if neither finds a duplicate, while id or string lists travel
 * as table parameters built by POSqlParameterHelper and joined in SQL.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Classe Dal pour les Carrières d'animaux
    /// </summary>
    internal class CareerInitDal
    {
        /// <summary>
        /// Loads every career-init row of the domain for the context's production unit, sorted by
        /// RegisterNo. The production unit is read through a null-conditional, so a null poContext
        /// sends a null parameter instead of throwing.
        /// </summary>
        internal static BusinessResult<List<AnimalCareerInit>> LoadAnimalCareerInits(int domainId, POContext poContext)
        {
            // résultat
            BusinessResult<List<AnimalCareerInit>> result = new BusinessResult<List<AnimalCareerInit>>();
            // The list is created before the session and assigned to result.Value after it closes,
            // so callers get an empty list, never null, when no row was read.
            List<AnimalCareerInit> animalCareerInits = new List<AnimalCareerInit>();

            // The session is given the result. Rows are read only if the result still reports
            // success after ExecuteReader, so a failed execution leaves an empty list on an
            // unsuccessful result.
            using(PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(" \r\n" +
                    @"                        SELECT BreederId, RegisterNo, BirthDate, BirthThirdId, AdditionalNo, EntryDate, BreedId, Sex, CoveringDate, CoveringTypeId, BoarBreederId
                            , FarrowingDate, LivebornNumber, StillbornNumber, AdoptedNumber, RemovedNumber, WeaningDate, WeanedNumber, DeadNumber, LastParity, EntryParity
                        FROM PO.AnimalCareerInit
                        WHERE DomainId = @domainId 
                            AND ProductionUnitId = @productionUnitId 
                        ORDER BY RegisterNo"))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("productionUnitId", poContext?.ProductionUnitId);

                    using(DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Rows are added in reader order, so the list keeps the ORDER BY
                                // RegisterNo of the query.
                                AnimalCareerInit animalCareerInit = CreateEntity(dataReader);
                                animalCareerInits.Add(animalCareerInit);
                            }
                        }
                    }
                }

                // Complete is called here whatever the outcome, unlike the write methods, which
                // call it only on success.
                session.Complete();
            }

            result.Value = animalCareerInits;

            return result;
        }

        /// <summary>
        /// Same query as the other overload, narrowed to the given BreederIds. An id with no row in
        /// this domain and production unit is simply absent from the result, and an empty id list
        /// gives an empty list. Example: ids {A, B} where only A has a row in the unit give a
        /// one-item list.
        /// </summary>
        internal static BusinessResult<List<AnimalCareerInit>> LoadAnimalCareerInits(int domainId, POContext poContext, List<Guid> animalCareerInitIds)
        {
            // résultat
            BusinessResult<List<AnimalCareerInit>> result = new BusinessResult<List<AnimalCareerInit>>();
            List<AnimalCareerInit> animalCareerInits = new List<AnimalCareerInit>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(" \r\n" +
                    @"                        SELECT aci.BreederId, RegisterNo, BirthDate, BirthThirdId, AdditionalNo, EntryDate, BreedId, Sex, CoveringDate, CoveringTypeId, BoarBreederId
                            , FarrowingDate, LivebornNumber, StillbornNumber, AdoptedNumber, RemovedNumber, WeaningDate, WeanedNumber, DeadNumber, LastParity, EntryParity
                        FROM @tableIds t
                        INNER JOIN PO.AnimalCareerInit aci
                            ON aci.DomainId = t.DomainId
                                AND aci.BreederId = t.Id
                        WHERE aci.DomainId = @domainId 
                            AND aci.ProductionUnitId = @productionUnitId 
                        ORDER BY RegisterNo"))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("productionUnitId", poContext?.ProductionUnitId);
                    // The helper receives domainId along with the ids, and the query joins on the
                    // table's DomainId column as well as its Id column.
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, animalCareerInitIds, "tableIds"));


                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                AnimalCareerInit animalCareerInit = CreateEntity(dataReader);
                                animalCareerInits.Add(animalCareerInit);
                            }
                        }
                    }
                }


                session.Complete();
            }

            result.Value = animalCareerInits;

            return result;
        }
        
        /// <summary>
        /// Maps one reader row to an entity. EntryDate is read as non-nullable, so every stored row
        /// is expected to have it; BirthDate is optional. The column BoarBreederId feeds the BoarId
        /// property. Sex is stored as its data value and parsed back here, the counterpart of
        /// EnumHelper.GetDataValue used when writing.
        /// </summary>
        static AnimalCareerInit CreateEntity(DataAccessReaderResult dataReader)
        {
            AnimalCareerInit animalCareerInit = new AnimalCareerInit()
            {
                BreederId = dataReader.GetGuidValue("BreederId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                EntryDate = dataReader.GetValue<DateTime>("EntryDate"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                Sex = EnumHelper.GetValueOfEnum<Porc.Core.Breeding.Sex>(dataReader.GetStringValue("Sex")),
                CoveringDate = dataReader.GetNullableValue<DateTime>("CoveringDate"),
                CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId"),
                BoarId = dataReader.GetNullableValue<Guid>("BoarBreederId"),
                FarrowingDate = dataReader.GetNullableValue<DateTime>("FarrowingDate"),
                LivebornNumber = dataReader.GetNullableValue<int>("LivebornNumber"),
                StillbornNumber = dataReader.GetNullableValue<int>("StillbornNumber"),
                AdoptedNumber = dataReader.GetNullableValue<int>("AdoptedNumber"),
                RemovedNumber = dataReader.GetNullableValue<int>("RemovedNumber"),
                WeaningDate = dataReader.GetNullableValue<DateTime>("WeaningDate"),
                WeanedNumber = dataReader.GetNullableValue<int>("WeanedNumber"),
                DeadNumber = dataReader.GetNullableValue<int>("DeadNumber"),
                LastParity = dataReader.GetNullableValue<int>("LastParity"),
                EntryParity = dataReader.GetNullableValue<int>("EntryParity")
            };

            return animalCareerInit;
        }

        /// <summary>
        /// Inserts one record after two duplicate checks. RegisterNo must not belong to another
        /// breeder in the same domain and production unit, and AdditionalNo must not belong to
        /// another breeder anywhere in the domain. poContext and its ProductionUnitId must both be
        /// set, because the first check reads ProductionUnitId.Value.
        /// </summary>
        internal static BusinessResult AddAnimalCareerInit(int domainId, POContext poContext, AnimalCareerInit animalCareerInit)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The lookup skips rows with this BreederId. Example: breeder X in unit U already
                // has RegisterNo "R1", so adding breeder Y with "R1" in U sets Value to true and
                // the RegisterNoExists error follows.
                BusinessResult<bool> existsResult = ExistsRegisterNo(domainId, poContext.ProductionUnitId.Value, animalCareerInit.BreederId, animalCareerInit.RegisterNo);
                // Merging lets a failed lookup make result unsuccessful, which blocks every later
                // step even though Value is then false.
                result.Merge(existsResult);

                if (result.IsSuccess && existsResult.IsSuccess && existsResult.Value)
                {
                    // The error is tied to the RegisterNo property through the lambda and carries
                    // a resource key as its message. The AdditionalNo error below also passes the
                    // duplicate value as an argument.
                    result.AddError(() => animalCareerInit.RegisterNo, BusinessErrorKindsCore.RegisterNoExists, "Core.Breeding.Inputs.CareerInit.Errors.RegisterNoExists");
                }

                // The AdditionalNo check runs only if the RegisterNo check passed, so one call
                // reports at most one of the two duplicate errors.
                if (result.IsSuccess)
                {
                    existsResult = ExistsAdditionalNo(domainId, animalCareerInit.BreederId, animalCareerInit.AdditionalNo);
                    result.Merge(existsResult);

                    if (existsResult.IsSuccess && existsResult.Value)
                    {
                        result.AddError(() => animalCareerInit.AdditionalNo, BusinessErrorKindsCore.AdditionalNoExists, "Core.Breeding.Inputs.CareerInit.Errors.AdditionalNoAllreadyInput", animalCareerInit.AdditionalNo);
                    }
                }

                // The insert runs only when both checks left result successful.
                if (result.IsSuccess)
                {
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(" \r\n" +
                    @"                        INSERT INTO PO.AnimalCareerInit (DomainId, BreederId, ProductionUnitId, RegisterNo, BirthDate, BirthThirdId, AdditionalNo, EntryDate, BreedId, Sex, CoveringDate, CoveringTypeId
                            , BoarBreederId, FarrowingDate, LivebornNumber, StillbornNumber, AdoptedNumber, RemovedNumber, WeaningDate, WeanedNumber, DeadNumber, LastParity, EntryParity)
                        VALUES (@domainId, @breederId, @productionUnitId, @registerNo, @birthDate, @birthThirdId, @additionalNo, @entryDate, @breedId, @sex, @coveringDate, @coveringTypeId
                            , @boarBreederId, @farrowingDate, @livebornNumber, @stillbornNumber, @adoptedNumber, @removedNumber, @weaningDate, @weanedNumber, @deadNumber, @lastParity, @entryParity) "))
                    {
                        dataAccessCommand.SetParam("breederId", animalCareerInit.BreederId);
                        dataAccessCommand.SetParam("domainId", domainId);
                        dataAccessCommand.SetParam("productionUnitId", poContext?.ProductionUnitId);
                        dataAccessCommand.SetParam("registerNo", animalCareerInit.RegisterNo);
                        dataAccessCommand.SetParam("birthDate", animalCareerInit.BirthDate);
                        dataAccessCommand.SetParam("birthThirdId", animalCareerInit.BirthThirdId);
                        // An empty AdditionalNo is written as NULL, so a record without an
                        // additional number is never stored as an empty string.
                        dataAccessCommand.SetParam("additionalNo", string.IsNullOrEmpty(animalCareerInit.AdditionalNo) ? null : animalCareerInit.AdditionalNo);
                        dataAccessCommand.SetParam("entryDate", animalCareerInit.EntryDate);
                        dataAccessCommand.SetParam("breedId", animalCareerInit.BreedId);
                        dataAccessCommand.SetParam("sex", EnumHelper.GetDataValue<Sex>(animalCareerInit.Sex));
                        dataAccessCommand.SetParam("coveringDate", animalCareerInit.CoveringDate);
                        dataAccessCommand.SetParam("coveringTypeId", animalCareerInit.CoveringTypeId);
                        dataAccessCommand.SetParam("boarBreederId", animalCareerInit.BoarId);
                        dataAccessCommand.SetParam("farrowingDate", animalCareerInit.FarrowingDate);
                        dataAccessCommand.SetParam("livebornNumber", animalCareerInit.LivebornNumber);
                        dataAccessCommand.SetParam("stillbornNumber", animalCareerInit.StillbornNumber);
                        dataAccessCommand.SetParam("adoptedNumber", animalCareerInit.AdoptedNumber);
                        dataAccessCommand.SetParam("removedNumber", animalCareerInit.RemovedNumber);
                        dataAccessCommand.SetParam("weaningDate", animalCareerInit.WeaningDate);
                        dataAccessCommand.SetParam("weanedNumber", animalCareerInit.WeanedNumber);
                        dataAccessCommand.SetParam("deadNumber", animalCareerInit.DeadNumber);
                        dataAccessCommand.SetParam("lastParity", animalCareerInit.LastParity);
                        dataAccessCommand.SetParam("entryParity", animalCareerInit.EntryParity);

                        // The affected row count is not read, and the success test below decides
                        // whether Complete is called.
                        dataAccessCommand.ExecuteNonQuery();
                    }
                }

                // On a duplicate or any other failure the session is disposed without Complete.
                if (result.IsSuccess)
                {
                    session.Complete();
                }

            }

            return result;
        }

        /// <summary>
        /// Runs the same two checks as AddAnimalCareerInit, but before any session is opened and
        /// with productionUnitId passed directly instead of a context. Both lookups skip the
        /// record's own BreederId, so saving a record with an unchanged RegisterNo and AdditionalNo
        /// finds no duplicate. Example: X keeps "R1" and passes, but changing X to "R2", held by Y
        /// in the same unit, gives RegisterNoExists.
        /// </summary>
        internal static BusinessResult UpdateAnimalCareerInit(int domainId, Guid productionUnitId, AnimalCareerInit animalCareerInit)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult<bool> existsRegisterNoResult = ExistsRegisterNo(domainId, productionUnitId, animalCareerInit.BreederId, animalCareerInit.RegisterNo);
            result.Merge(existsRegisterNoResult);
            // This test does not look at result.IsSuccess. A failed lookup still stops the method
            // through the result checks that follow the Merge.
            if (existsRegisterNoResult.IsSuccess && existsRegisterNoResult.Value)
            {
                result.AddError(() => animalCareerInit.RegisterNo, BusinessErrorKindsCore.RegisterNoExists, "Core.Breeding.Inputs.CareerInit.Errors.RegisterNoExists");
            }

            // As in the add path, AdditionalNo is checked only after the RegisterNo check
            // succeeded.
            if (result.IsSuccess)
            {
                BusinessResult<bool> existsAdditionalNoResult = ExistsAdditionalNo(domainId, animalCareerInit.BreederId, animalCareerInit.AdditionalNo);
                result.Merge(existsAdditionalNoResult);
                if (existsAdditionalNoResult.IsSuccess && existsAdditionalNoResult.Value)
                {
                    result.AddError(() => animalCareerInit.AdditionalNo, BusinessErrorKindsCore.AdditionalNoExists, "Core.Breeding.Inputs.CareerInit.Errors.AdditionalNoAllreadyInput", animalCareerInit.AdditionalNo);
                }
            }

            // The session is created only after both checks pass, so a duplicate never creates one
            // for the update.
            if (result.IsSuccess)
            {

                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        // Rows are matched on DomainId and BreederId only, and ProductionUnitId is
                        // not in the SET list, so the record keeps its production unit.
                        using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                            UPDATE PO.AnimalCareerInit
                            SET RegisterNo = @registerNo
                                , BirthDate = @birthDate
                                , BirthThirdId = @birthThirdId
                                , AdditionalNo = @additionalNo
                                , EntryDate = @entryDate
                                , BreedId = @breedId
                                , Sex = @sex
                                , CoveringDate = @coveringDate
                                , CoveringTypeId = @coveringTypeId
                                , BoarBreederId = @boarBreederId
                                , FarrowingDate = @farrowingDate
                                , LivebornNumber = @livebornNumber
                                , StillbornNumber = @stillbornNumber
                                , AdoptedNumber = @adoptedNumber
                                , RemovedNumber = @removedNumber
                                , WeaningDate = @weaningDate
                                , WeanedNumber = @weanedNumber
                                , DeadNumber = @deadNumber
                                , LastParity = @lastParity
                                , EntryParity = @entryParity
                            WHERE DomainId = @domainId
                                AND BreederId = @breederId "))
                        {
                            dataAccessCommand.SetParam("breederId", animalCareerInit.BreederId);
                            dataAccessCommand.SetParam("domainId", domainId);
                            dataAccessCommand.SetParam("registerNo", animalCareerInit.RegisterNo);
                            dataAccessCommand.SetParam("birthDate", animalCareerInit.BirthDate);
                            dataAccessCommand.SetParam("birthThirdId", animalCareerInit.BirthThirdId);
                            // Empty AdditionalNo becomes NULL here too, in line with the insert.
                            dataAccessCommand.SetParam("additionalNo", string.IsNullOrEmpty(animalCareerInit.AdditionalNo) ? null : animalCareerInit.AdditionalNo);
                            dataAccessCommand.SetParam("entryDate", animalCareerInit.EntryDate);
                            dataAccessCommand.SetParam("breedId", animalCareerInit.BreedId);
                            dataAccessCommand.SetParam("sex", EnumHelper.GetDataValue<Sex>(animalCareerInit.Sex));
                            dataAccessCommand.SetParam("coveringDate", animalCareerInit.CoveringDate);
                            dataAccessCommand.SetParam("coveringTypeId", animalCareerInit.CoveringTypeId);
                            dataAccessCommand.SetParam("boarBreederId", animalCareerInit.BoarId);
                            dataAccessCommand.SetParam("farrowingDate", animalCareerInit.FarrowingDate);
                            dataAccessCommand.SetParam("livebornNumber", animalCareerInit.LivebornNumber);
                            dataAccessCommand.SetParam("stillbornNumber", animalCareerInit.StillbornNumber);
                            dataAccessCommand.SetParam("adoptedNumber", animalCareerInit.AdoptedNumber);
                            dataAccessCommand.SetParam("removedNumber", animalCareerInit.RemovedNumber);
                            dataAccessCommand.SetParam("weaningDate", animalCareerInit.WeaningDate);
                            dataAccessCommand.SetParam("weanedNumber", animalCareerInit.WeanedNumber);
                            dataAccessCommand.SetParam("deadNumber", animalCareerInit.DeadNumber);
                            dataAccessCommand.SetParam("lastParity", animalCareerInit.LastParity);
                            dataAccessCommand.SetParam("entryParity", animalCareerInit.EntryParity);

                            // The affected row count is not read.
                            dataAccessCommand.ExecuteNonQuery();
                        }

                        // Complete is reached only when the update left result successful.
                        if (result.IsSuccess)
                        {
                            session.Complete();
                        }

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the rows whose BreederId is in deletedIds, joined through a table parameter on
        /// DomainId and Id. Ids with no row are ignored, and an empty list deletes nothing. There
        /// is no production unit filter, so matching rows of any unit in the domain are removed.
        /// </summary>
        internal static BusinessResult DeleteAnimalCareerInits(int domainId, List<Guid> deletedIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                        DELETE aci 
                            FROM PO.AnimalCareerInit aci
	                        INNER JOIN @tableIds t ON t.DomainId = aci.DomainId 
		                        AND t.Id = aci.BreederId"))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId,deletedIds,"tableIds"));

                    dataAccessCommand.ExecuteNonQuery();
                }

                // Complete is called only when the delete left result successful.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when a breeder other than id, in the same domain and production unit,
        /// already has registerNo. TOP(1) 1 stops at the first hit, and the scalar's CommandResult
        /// is compared with null to tell whether a row came back. Value starts false, so a lookup
        /// that does not run reports no duplicate, and callers must also test IsSuccess.
        /// </summary>
        public static BusinessResult<bool> ExistsRegisterNo(int domainId, Guid productionUnitId, Guid id, string registerNo)
        {
            BusinessResult<bool> result = new BusinessResult<bool>() { Value = false };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1 FROM PO.AnimalCareerInit
                        WHERE DomainId = @domainId 
                            AND ProductionUnitId = @productionUnitId
                            AND BreederId != @breederId 
                            AND RegisterNo = @registerNo "))
                    {
                        dataAccessCommand.SetParam("breederId", id);
                        dataAccessCommand.SetParam("domainId", domainId);
                        dataAccessCommand.SetParam("productionUnitId", productionUnitId);
                        dataAccessCommand.SetParam("registerNo", registerNo);

                        result.Value = dataAccessCommand.ExecuteScalar().CommandResult != null;
                    }
                }

                session.Complete();
            }

            return result;
        }
        /// <summary>
        /// Returns those of additionalNos already used as AdditionalNo by a TempHerd row in any
        /// production unit of farm farmId. The query goes from the farm to its production units and
        /// matches TempHerd rows whose AdditionalNo equals a table Value. There is no DISTINCT, so
        /// a number held by two temp herds of the farm appears twice. An empty input gives an empty
        /// list.
        /// </summary>
        internal static BusinessResult<List<string>> ExistTempHerdAdditionalNos(int domainId, Guid farmId, List<string> additionalNos)
        {
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            // Value is set before the session, so callers get an empty list rather than null on
            // failure.
            result.Value = new List<string>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                    SELECT t.AdditionalNo
                    FROM @table ts
                    INNER JOIN PO.Farm f ON f.DomainId = ts.DomainId 
	                    AND f.Id = ts.Id
                    INNER JOIN PO.ProductionUnit pu 
	                    ON pu.DomainId = f.DomainId 
	                        AND pu.FarmId = f.Id
                    INNER JOIN PO.TempHerd t 
	                    ON t.DomainId = ts.DomainId 
		                    AND t.ProductionUnitId = pu.Id
		                    AND t.AdditionalNo = ts.Value"))
                {
                    // The helper gets domainId, farmId and the strings, and the query reads
                    // DomainId, Id and Value from the table, with Id matched to the farm.
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetStringValue("AdditionalNo"));
                            }
                        }
                    }
                }

                // Complete is called whatever the outcome, as in the loads.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Same lookup against tattooing numbers. It goes from the farm's production units to their
        /// breeding events and the Tattooing rows of those events, and returns each TattooingNo
        /// equal to one of additionalNos. A number found in several Tattooing rows of the farm is
        /// returned once per row.
        /// </summary>
        internal static BusinessResult<List<string>> ExistTattooingAdditionalNos(int domainId, Guid farmId, List<string> additionalNos)
        {
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            // The empty list is in place before any query, so a failed lookup still returns a
            // list.
            result.Value = new List<string>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                    SELECT t.TattooingNo
                    FROM @table ts
                    INNER JOIN PO.Farm f ON f.DomainId = ts.DomainId AND f.Id = ts.Id
                    INNER JOIN PO.ProductionUnit pu ON pu.DomainId = f.DomainId AND pu.FarmId = f.Id
                    INNER JOIN PO.BreedingEvent be ON be.DomainId = pu.DomainId AND be.ProductionUnitId = pu.Id
                    INNER JOIN PO.Tattooing t ON t.DomainId = be.DomainId AND t.BreedingEventId = be.Id AND t.TattooingNo = ts.Value"))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetStringValue("TattooingNo"));
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }


        /// <summary>
        /// Domain-wide counterpart of ExistsRegisterNo, returning true when another breeder in any
        /// production unit of the domain already has additionalNo. It uses the same TOP(1) lookup,
        /// the same null test on CommandResult and the same false default.
        /// </summary>
        public static BusinessResult<bool> ExistsAdditionalNo(int domainId, Guid id, string additionalNo)
        {
            BusinessResult<bool> result = new BusinessResult<bool>() { Value = false };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1 FROM PO.AnimalCareerInit
                        WHERE DomainId = @domainId 
                            AND BreederId != @breederId 
                            AND AdditionalNo = @additionalNo "))
                    {
                        dataAccessCommand.SetParam("breederId", id);
                        dataAccessCommand.SetParam("domainId", domainId);
                        dataAccessCommand.SetParam("additionalNo", additionalNo);

                        result.Value = dataAccessCommand.ExecuteScalar().CommandResult != null;
                    }
                }

                session.Complete();
            }

            return result;
        }
    }
}
