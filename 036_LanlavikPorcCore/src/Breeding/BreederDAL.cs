/*
 * Reads and writes sow and boar breeder data in the PO schema: breeder records, each breeder's
 * identity within a production unit (register number, ear tag, location), genealogy links,
 * presence periods, breeding events and dependent rows. Most methods create a BusinessResult, open
 * a PODataAccessSession bound to it and run one parameterised SQL text, often fed by a
 * table-valued parameter. They map the rows into entities and call Complete, in most cases only
 * while the result is still successful. Some methods call others in this class while their own
 * session is open, such as DeleteUnusedBreeders with DeleteFarmBreeders, or LoadMothers with
 * LoadBreeders and LoadBreedersPresences. Deletes remove dependent rows before the rows they
 * reference, so statement order matters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding
{
    /// <summary>
    /// The Breeder.
    /// </summary>
    internal static class BreederDAL
    {
        #region ProductionUnitId

        /// <summary>
        /// Returns the identity row a breeder has inside one production unit: register number, ear
        /// tag and current location. The lookup is by domain, production unit and breeder id, and
        /// only the first row is read. When no row matches, the result still carries the empty
        /// ProductionUnitBreeder created below rather than null, so a caller tells found from not
        /// found by the entity's fields.
        /// </summary>
        public static BusinessResult<ProductionUnitBreeder> LoadProductionUnitBreeder(int domainId, Guid productionUnitId, Guid breederId)
        {
            var result = new BusinessResult<ProductionUnitBreeder>();
            var productionUnitBreeder = new ProductionUnitBreeder();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT ProductionUnitId, BreederId, RegisterNo, EarTagNo , LocalizationId
                        FROM PO.ProductionUnitBreeder
                        WHERE DomainId = @domainId 
                            AND ProductionUnitId = @productionUnitId
                            AND breederId= @breederId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("breederId", breederId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            if (result.IsSuccess)
                            {
                                productionUnitBreeder = new ProductionUnitBreeder();
                                // The entity's Id is taken from the BreederId column, so it
                                // identifies the breeder and not the link row between breeder and
                                // unit.
                                productionUnitBreeder.Id = dataReader.GetValue<Guid>("BreederId");
                                productionUnitBreeder.RegisterNo = dataReader.GetStringValue("RegisterNo");
                                productionUnitBreeder.EarTagNo = dataReader.GetStringValue("EarTagNo");
                                // LocalizationId is nullable because a breeder may hold no place
                                // in the unit; SetFreeSowsLocalization and
                                // SetFreeSowsLocalizations write NULL into this same column.
                                productionUnitBreeder.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
                            }
                        }
                    }
                }
                // Value is assigned only on success, so a failed read leaves Value unassigned
                // instead of handing back a half-filled entity.
                if (result.IsSuccess)
                {
                    result.Value = productionUnitBreeder;
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Lists the breeder.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="sex">The sex.</param>
        /// <returns>List of breeders.</returns>
        public static BusinessResult<List<Breeder>> LoadBreeders(int domainId, Guid farmId, Sex sex)
        {
            // Lists every breeder of one farm with the given sex. Only the four selected columns
            // are filled; BirthDate, Name and the other fields that CreateBreederEntity fills stay
            // at their defaults. The list starts empty, so a farm with no match gives an empty
            // list, not null.
            var result = new BusinessResult<List<Breeder>>();
            result.Value = new List<Breeder>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT Id, AdditionalNo, SpecificNo, BreedId
                        FROM PO.Breeder
                        WHERE DomainId = @domainId 
                            AND FarmId = @farmId
                            AND Sex = @sex"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    // Sex is sent as its data value, the same conversion LoadFathers and
                    // LoadMothers use for their sex filter.
                    cmd.SetParam("sex", sex.GetDataValue());
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                //Creation de l'animal
                                var breeder = new Breeder();
                                breeder.Id = dataReader.GetValue<Guid>("Id");
                                breeder.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                breeder.SpecificNo = dataReader.GetStringValue("SpecificNo");
                                breeder.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
                                // Sex is not selected from the row; it is copied from the filter
                                // argument, which every returned row matched.
                                breeder.Sex = sex;
                                result.Value.Add(breeder);
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Load the Breeder with its register number.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="registerNo">The register no.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <returns>Breeder.</returns>
        internal static BusinessResult<Breeder> LoadBreederRegisterNo(int domainId, Guid productionUnitId, string registerNo)
        {
            // Finds the breeder holding a register number inside one production unit by joining
            // the unit link table to the breeder table. Value starts as null and stays null when
            // nothing matches, so null is the not-found outcome. An empty production unit id adds
            // an error to the result instead.
            var result = new BusinessResult<Breeder>();
            result.Value = null;

            // The unit id is checked before any session opens, so no SQL runs when the id is null
            // or empty and the result carries the ProductionUnitNull error.
            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(Core.BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    using (var cmd = session.CreateSqlCommand(@"
                        SELECT b.Id, b.Sex, b.BreedId, b.AdditionalNo, b.BirthDate, b.BirthThirdId, b.Name, b.OriginNo, b.SpecificNo
                        FROM PO.ProductionUnitBreeder p
                            INNER JOIN PO.Breeder b ON p.DomainId = b.DomainId AND p.BreederId = b.Id
                        WHERE p.DomainId = @domainId 
                            AND p.ProductionUnitId = @productionUnitId 
                            AND p.RegisterNo = @registerNo"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("productionUnitId", productionUnitId);
                        // The register number is compared with a plain '=', so case handling
                        // follows the column collation, whereas ExistRegisterNo wraps both sides
                        // in UPPER.
                        cmd.SetParam("registerNo", registerNo);
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            // Only the first row is read; if two breeders of the unit held the
                            // same number, whichever row the server returns first is used.
                            if (dataReader.Read())
                            {
                                result.Value = CreateBreederEntity(dataReader);
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Load Breeders according to list of id's given in parameters.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="breederIds">The ids of breeder.</param>
        /// <returns>List of Breeder.</returns>
        internal static BusinessResult<List<Breeder>> LoadBreeders(int domainId, IEnumerable<Guid> breederIds)
        {
            // Loads full breeder entities for a set of ids in one round trip: the ids go into a
            // domain/guid table-valued parameter that is joined to PO.Breeder. Ids with no breeder
            // row are simply absent from the list, and rows come back in server order, not input
            // order.
            var result = new BusinessResult<List<Breeder>>();
            result.Value = new List<Breeder>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT b.Id, b.Sex, b.BreedId, b.AdditionalNo, b.BirthDate, b.BirthThirdId, b.Name, b.OriginNo, b.SpecificNo
                        FROM @tableIds t
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = t.DomainId
                                AND b.Id = t.Value "))
                {
                    // Each line pairs the same domainId with one breeder id, so the join's
                    // DomainId condition always uses the caller's domain.
                    DataAccessTableParameterDomainGuid tableBreederIds = new DataAccessTableParameterDomainGuid("tableIds");
                    foreach (var breederId in breederIds)
                    {
                        tableBreederIds.AddLine(domainId, breederId);
                    }
                    cmd.SetParam(tableBreederIds);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateBreederEntity(dataReader));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the Parents.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="breederId">The breederId.</param>
        /// <returns>List of Breeder.</returns>
        internal static BusinessResult<List<Breeder>> LoadParents(int domainId, Guid breederId)
        {
            // Returns the breeders recorded as parents of one breeder: PO.Genealogy rows whose
            // BreederId is the child give ParentBreederId, which is joined back to PO.Breeder. No
            // genealogy rows yields an empty list. The query takes no role from the genealogy row,
            // so only each parent's Sex tells sire from dam.
            var result = new BusinessResult<List<Breeder>>();
            result.Value = new List<Breeder>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT b.Id, b.Sex, b.BreedId, b.AdditionalNo, b.BirthDate, b.BirthThirdId, b.Name, b.OriginNo, b.SpecificNo
                        FROM PO.Genealogy g
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = g.DomainId
                                AND b.Id = g.ParentBreederId
                        WHERE g.DomainId = @domainId
                            AND g.BreederId = @breederId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("breederId", breederId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateBreederEntity(dataReader));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the Parents.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="breederIds">The breederIds.</param>
        /// <returns>Dictionary of Breeder.</returns>
        internal static BusinessResult<Dictionary<Guid, List<Breeder>>> LoadParents(int domainId, List<Guid> breederIds)
        {
            // Batch form of LoadParents: one query returns the child id next to the parent columns
            // for all requested children, and the rows are grouped into a dictionary keyed by
            // child id. A child with no genealogy rows gets no key at all, so reading it through
            // the indexer would throw KeyNotFoundException; ContainsKey or TryGetValue avoids
            // that.
            var result = new BusinessResult<Dictionary<Guid, List<Breeder>>>();
            result.Value = new Dictionary<Guid, List<Breeder>>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT t.Value as BreederId
                            , b.Id, b.Sex, b.BreedId, b.AdditionalNo, b.BirthDate, b.BirthThirdId, b.Name, b.OriginNo, b.SpecificNo
                        FROM @table t
                            INNER JOIN PO.Genealogy g
                                ON g.DomainId = t.DomainId
                                AND g.BreederId = t.Value
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = g.DomainId
                                AND b.Id = g.ParentBreederId"))
                {
                    DataAccessTableParameterDomainGuid tableBreederIds = new DataAccessTableParameterDomainGuid("table");
                    foreach (var breederId in breederIds)
                    {
                        tableBreederIds.AddLine(domainId, breederId);
                    }
                    cmd.SetParam(tableBreederIds);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // t.Value is aliased as BreederId so the child id survives next to
                                // the parent columns; the parent's own id is in the Id column that
                                // CreateBreederEntity reads.
                                var breederId = dataReader.GetGuidValue("BreederId");
                                var breeder = CreateBreederEntity(dataReader);
                                // The list is created on the first row of each child. Example:
                                // rows (C1,P1), (C2,P3), (C1,P2) give {C1:[P1,P2], C2:[P3]};
                                // because the test is ContainsKey, this works in any row order,
                                // unlike the sorted grouping in LoadBreedersPresences.
                                if (!result.Value.ContainsKey(breederId))
                                {
                                    result.Value.Add(breederId, new List<Breeder>());
                                }
                                result.Value[breederId].Add(breeder);
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the Breeder by its additional no list.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="farmId">The farm identifier.</param>
        /// <param name="additionalNos">The additional no list.</param>
        /// <returns>The Breeders as a dictionary with additional no as key and Breeder as list.</returns>
        internal static BusinessResult<Dictionary<string, Breeder>> LoadBreeders(int domainId, Guid farmId, IEnumerable<string> additionalNos)
        {
            // Resolves additional numbers of one farm to breeders and returns them keyed by the
            // AdditionalNo read back from the database. Numbers with no breeder are absent from
            // the dictionary; LoadMothers and LoadFathers send exactly those numbers on to their
            // tattooing search.
            var result = new BusinessResult<Dictionary<string, Breeder>>();
            result.Value = new Dictionary<string, Breeder>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT b.Id, b.Sex, b.BreedId, b.AdditionalNo, b.BirthDate, b.BirthThirdId, b.Name, b.OriginNo, b.SpecificNo
                        FROM @table t
                            INNER JOIN PO.Breeder b
                            ON b.DomainId = t.DomainId 
                            AND b.FarmId = t.Id
                            AND b.AdditionalNo = t.Value
                        WHERE b.DomainId = @domainId 
                            AND b.FarmId = @farmId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    // The string table parameter carries farmId in its Id column, which the join
                    // matches against b.FarmId; the WHERE clause repeats domain and farm through
                    // the scalar parameters set above.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Breeder breeder = CreateBreederEntity(dataReader);
                                // Dictionary.Add throws ArgumentException if two rows share an
                                // AdditionalNo, so this expects one breeder per number within a
                                // farm.
                                result.Value.Add(breeder.AdditionalNo, breeder);
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Creates the breeder entity.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>The breeder entity.</returns>
        private static Breeder CreateBreederEntity(DataAccessReaderResult dataReader)
        {
            // Shared row mapper for the queries that select the full breeder column list: Id, Sex,
            // BreedId, AdditionalNo, BirthDate, BirthThirdId, Name, OriginNo and SpecificNo. A
            // query that passes its reader here must select all of these names. Sex is stored as a
            // string code and turned back into the enum by EnumHelper, and the nullable columns
            // stay null when the database holds NULL.
            return new Breeder()
            {
                Id = dataReader.GetGuidValue("Id"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                OriginNo = dataReader.GetStringValue("OriginNo"),
                Name = dataReader.GetStringValue("Name")
            };
        }

        /// <summary>
        /// Existses the additional nos.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="additionalNos">The additional nos.</param>
        /// <returns>
        /// The list of existing additional nos.
        /// </returns>
        public static BusinessResult<List<Guid>> ExistAdditionalNos(int domainId, Guid farmId, List<string> additionalNos)
        {
            // Returns the Ids of the farm's breeders whose AdditionalNo is in the given list, not
            // the numbers themselves; an empty list means none of the numbers is used in that
            // farm. A caller that needs the matched numbers has to map the ids back.
            var result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT b.Id
                        FROM @table t
                        INNER JOIN PO.Breeder b ON t.DomainId = b.DomainId AND t.Id = b.FarmId AND t.Value = b.AdditionalNo"))
                {
                    // domainId and farmId travel inside the table rows, as the DomainId and Id
                    // columns, which is why this command sets no scalar parameters.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, additionalNos, "table"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Exists the ear tag nos.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="earTagNos">The ear tag nos.</param>
        /// <returns>
        /// The list of existing ear tag nos.
        /// </returns>
        public static BusinessResult<List<EarTagNoUse>> ExistEarTagNos(int domainId, Guid productionUnitId, List<string> earTagNos)
        {
            // Reports which of the given ear tags are already held in one production unit. Only
            // tags that are found produce an entry, always with IsEarTagNoUse true, so a tag
            // absent from the list is free. The LEFT JOIN to PO.Livestock adds the presence's
            // OutputDate, which is null when the holder has no livestock row or has not left. A
            // holder with several livestock rows in the unit yields one entry per row for the same
            // tag.
            var result = new BusinessResult<List<EarTagNoUse>>();
            result.Value = new List<EarTagNoUse>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
 
                        SELECT pb.EarTagNo, l.OutputDate
                        FROM @table t
                            INNER JOIN PO.ProductionUnitBreeder pb 
                                ON pb.DomainId = t.DomainId 
                                AND pb.ProductionUnitId = t.Id 
                                AND pb.EarTagNo = t.Value
                        LEFT JOIN PO.Livestock l 
                            ON pb.DomainId = l.DomainId 
                            AND pb.ProductionUnitId = l.ProductionUnitId 
                            AND pb.BreederId = l.BreederId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, productionUnitId, earTagNos, "table"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                string earTagNo = dataReader.GetStringValue("EarTagNo");
                                var earTagNoUse = new EarTagNoUse
                                {
                                    EarTagNo = earTagNo,
                                    IsEarTagNoUse = true,
                                    EarTagNoOutputDate = dataReader.GetNullableValue<DateTime>("OutputDate")
                                };
                                result.Value.Add(earTagNoUse);
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Determines whether the specified domain identifier exist ear tag.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="productionUnitId">The production unit identifier.</param>
        /// <param name="breederId">The breeder identifier.</param>
        /// <param name="earTagNo">The ear tag no.</param>
        /// <returns>True or false.</returns>
        internal static BusinessResult<bool> ExistEarTagNo(int domainId, Guid productionUnitId, Guid breederId, string earTagNo)
        {
            // Checks whether another breeder of the production unit already carries this ear tag.
            // The breeder being edited is excluded by BreederId != @breederId, so saving a breeder
            // with its own current tag is not reported as a clash. UPPER on both sides makes the
            // test case-insensitive: 'ab12' clashes with a stored 'AB12'.
            var result = new BusinessResult<bool>();
            result.Value = false;
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1
                        FROM PO.ProductionUnitBreeder pb 
                        WHERE pb.DomainId = @domainId
                            AND pb.ProductionUnitId = @productionUnitId
                            AND UPPER(pb.earTagNo) = UPPER(@earTagNo)
                            AND pb.BreederId != @breederId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("breederId", breederId);
                    cmd.SetParam("earTagNo", earTagNo);
                    // SELECT TOP(1) 1 yields one value when any row matches and none otherwise, so
                    // a non-null CommandResult means the tag is taken.
                    result.Value = cmd.ExecuteScalar().CommandResult != null;
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// ExistRegisterNo list.
        /// </summary>
        /// <param name="domainId">domainId</param>
        /// <param name="productionUnitId">productionUnitId</param>
        /// <param name="registerNos">RegisterNos to test</param>
        /// <returns>Tested RegisterNo</returns>
        public static BusinessResult<List<RegisterNoUse>> ExistRegisterNos(int domainId, Guid productionUnitId, List<string> registerNos)
        {
            // Returns one RegisterNoUse per input number, in input order, and flags the numbers
            // already held in the production unit. The list is filled before the query, so free
            // numbers appear with IsRegisterNoUse left at its default; matching rows then update
            // the prefilled items.
            var result = new BusinessResult<List<RegisterNoUse>>();
            result.Value = new List<RegisterNoUse>();
            foreach (string registerNo in registerNos)
            {
                result.Value.Add(new RegisterNoUse { RegisterNo = registerNo });
            }
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT pb.RegisterNo, l.OutputDate
                        FROM @table t
                            INNER JOIN PO.ProductionUnitBreeder pb 
                                ON pb.DomainId = t.DomainId 
                                AND pb.ProductionUnitId = t.Id 
                                AND pb.RegisterNo = t.Value
                            LEFT JOIN PO.Livestock l 
                                ON pb.DomainId = l.DomainId 
                                AND pb.ProductionUnitId = l.ProductionUnitId 
                                AND pb.BreederId = l.BreederId
                        "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, productionUnitId, registerNos, "table"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                string registerNo = dataReader.GetStringValue("RegisterNo");
                                // Rows are matched back with C# '==' on the stored value, and
                                // FirstOrDefault updates only the first item of a number listed
                                // twice. Example: inputs ['R1','R2'] with only R2 held give R1
                                // unflagged and R2 flagged, with R2's OutputDate.
                                RegisterNoUse registerNoUse = result.Value.FirstOrDefault(item => item.RegisterNo == registerNo);
                                if (registerNoUse != null)
                                {
                                    registerNoUse.IsRegisterNoUse = true;
                                    // When the holder has several livestock rows, each row
                                    // overwrites OutputDate, so the last row read wins; with no
                                    // ORDER BY, which row that is depends on the server.
                                    registerNoUse.RegisterNoOutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
                                }
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Determines whether the specified domain identifier exist register no.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="productionUnitId">The production unit identifier.</param>
        /// <param name="breederId">The breeder identifier.</param>
        /// <param name="registerNo">The register no.</param>
        /// <returns>Business result.</returns>
        internal static BusinessResult<RegisterNoUse> ExistRegisterNo(int domainId, Guid productionUnitId, Guid breederId, string registerNo)
        {
            // Single-number check for one breeder being edited: the result always names the number
            // and starts as unused. Unlike ExistRegisterNos, it excludes the breeder itself and
            // compares case-insensitively with UPPER. It also joins PO.Livestock with an INNER
            // JOIN, so a holder with no livestock row in the unit is not reported as a use.
            var result = new BusinessResult<RegisterNoUse>();
            result.Value = new RegisterNoUse
            {
                RegisterNo = registerNo,
                IsRegisterNoUse = false,
                RegisterNoOutputDate = null
            };
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT l.OutputDate
                        FROM PO.ProductionUnitBreeder pb 
                            INNER JOIN PO.Livestock l 
                                ON pb.DomainId = l.DomainId 
                                AND pb.ProductionUnitId = l.ProductionUnitId 
                                AND pb.BreederId = l.BreederId
                        WHERE pb.DomainId = @domainId
                            AND pb.ProductionUnitId = @productionUnitId
                            AND UPPER(pb.RegisterNo) = UPPER(@registerNo)
                            AND pb.BreederId != @breederId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("breederId", breederId);
                    cmd.SetParam("registerNo", registerNo);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; its OutputDate is null while that
                        // holder is still present, which separates a clash with a current animal
                        // from one with an animal that has left.
                        if (result.IsSuccess && dataReader.Read())
                        {
                            result.Value.IsRegisterNoUse = true;
                            result.Value.RegisterNoOutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Renumber register nos.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="registerNos">The register nos.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public static BusinessResult RenumberRegisterNos(int domainId, Guid productionUnitId, List<string> registerNos)
        {
            // For each given register number, moves the breeder holding it in the production unit
            // to a new number produced by PO.CalculateNumber, following the chain of candidates
            // until one is not held. Each number runs in its own session, but all share one
            // result, so once a number fails, Complete is skipped for every later number too.
            var result = new BusinessResult();

            foreach (string registerNo in registerNos)
            {
                using (var session = new PODataAccessSession(result))
                {
                    // Level 0 takes the row holding @registerNo and computes a candidate from it.
                    // Each recursion joins the previous candidate back to the table, so it goes on
                    // only while that candidate is already held, and computes the next one from
                    // it. Example: start 'S' gives v1; v1 is held, so level 1 computes v2 from v1;
                    // v2 is not held, so the recursion stops. The UPDATE then takes the highest
                    // level per start and sets the holder of 'S' to v2.
                    using (var cmd = session.CreateSqlCommand(@"
                    with CTE_Test(RegisterNoStart, Value, IncValue, [Level]) as
                    (
                    SELECT @registerNo, p.RegisterNo, PO.CalculateNumber(p.RegisterNo,LEN(@registerNo),@maxLength), 0 as [Level]
                    FROM PO.ProductionUnitBreeder p
                    WHERE p.DomainId = @domainId AND p.ProductionUnitId = @productionUnitId AND p.RegisterNo = @registerNo
                    UNION ALL
                    SELECT RegisterNoStart, c.IncValue, PO.CalculateNumber(c.IncValue,LEN(RegisterNoStart),@maxLength), [Level] + 1
                    FROM CTE_Test c
                        INNER JOIN PO.ProductionUnitBreeder p 
                        ON c.IncValue  = p.RegisterNo AND p.DomainId = @domainId AND p.ProductionUnitId = @productionUnitId
                )
                    UPDATE p
                    SET p.RegisterNo = cte.IncValue
                    FROM (SELECT RegisterNoStart, Max([Level]) as [Level]
                        FROM CTE_Test 
                        GROUP BY RegisterNoStart) as MaxValue
                        INNER JOIN CTE_Test cte ON cte.RegisterNoStart = MaxValue.RegisterNoStart AND cte.[Level] = MaxValue.[Level]
                        INNER JOIN PO.ProductionUnitBreeder p ON cte.RegisterNoStart = p.RegisterNo
                        AND p.DomainId = @domainId AND p.ProductionUnitId = @productionUnitId"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("productionUnitId", productionUnitId);
                        // If no row of the unit holds this number, the CTE has no anchor row and
                        // the UPDATE changes nothing.
                        cmd.SetParam("registerNo", registerNo);
                        // The same maximum length and LEN of the start number are handed to
                        // PO.CalculateNumber at every level, so each candidate in the chain is
                        // computed with the same bounds.
                        cmd.SetParam("maxLength", Common.Constants.RegisterNoMaxLength);
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the ear tag nos.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="earTagNos">The ear tag nos.</param>
        /// <returns>
        /// The business result.
        /// </returns>
        public static BusinessResult DeleteEarTagNos(int domainId, Guid productionUnitId, List<string> earTagNos)
        {
            // Frees ear tags rather than removing rows: every link row of the unit whose EarTagNo
            // is in the list gets NULL, and the breeders stay linked to the unit. Tags nobody
            // holds are ignored.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    UPDATE PO.ProductionUnitBreeder 
                        SET EarTagNo = NULL 
                    FROM PO.ProductionUnitBreeder p
                        INNER JOIN @tableIds t 
                            ON p.DomainId = t.DomainId 
                            AND p.ProductionUnitId = t.Id 
                            AND p.EarTagNo = t.Value"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, productionUnitId, earTagNos, "tableIds"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether the specified domain identifier exist breeder.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="breederId">The breeder identifier.</param>
        /// <returns>Business result.</returns>
        internal static BusinessResult<bool> ExistBreeder(int domainId, Guid breederId)
        {
            // Tests whether a breeder id exists in the domain. Value starts false, so it stays
            // false both when no row matches and when the IsSuccess check after opening the
            // session skips the query.
            var result = new BusinessResult<bool>() { Value = false };

            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (var cmd = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1 
                        FROM PO.Breeder 
                        WHERE DomainId = @domainId AND Id = @breederId"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("breederId", breederId);
                        result.Value = cmd.ExecuteScalar().CommandResult != null;
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Determines whether [is additional no use] [the specified domain identifier].
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="farmId">The farm identifier.</param>
        /// <param name="additionalNo">The additional no.</param>
        /// <returns>
        ///   <c>true</c> if [is additional no use] [the specified domain identifier]; otherwise, <c>false</c>.
        /// </returns>
        internal static BusinessResult<bool> ExistBreeder(int domainId, Guid farmId, string additionalNo)
        {
            // Same existence test, keyed by farm and additional number; the comparison is a plain
            // '=', so case handling depends on the column collation.
            var result = new BusinessResult<bool>() { Value = false };

            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (var cmd = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1 
                        FROM PO.Breeder 
                        WHERE DomainId = @domainId AND FarmId = @farmId AND AdditionalNo = @additionalNo"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmId", farmId);
                        cmd.SetParam("additionalNo", additionalNo);
                        result.Value = cmd.ExecuteScalar().CommandResult != null;
                    }
                }
                session.Complete();
            }

            return result;
        }

        #endregion ProductionUnitId

        #region Delete

        /// <summary>
        /// Clears the cull flag for the given breeders by delegating to SetToCull with false.
        /// </summary>
        public static BusinessResult ResetToCull(int domainId, List<Guid> breederIds)
        {
            return SetToCull(domainId, breederIds, false);
        }

        /// <summary>
        /// Sets to cull.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="breederIds">The breeder ids.</param>
        /// <param name="isToCull">If set to <c>true</c> [is to cull].</param>
        /// <returns>
        /// The result.
        /// </returns>
        public static BusinessResult SetToCull(int domainId, List<Guid> breederIds, bool isToCull)
        {
            // Sets PO.Breeder.ToCull to one value for all listed breeders in a single UPDATE
            // joined to an id table parameter; ids with no breeder are ignored. UpdateSows covers
            // the case where each sow needs its own value.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    UPDATE PO.Breeder 
                        SET ToCull = @toCull 
                    FROM PO.Breeder b
                        INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND b.Id = t.Id"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));
                    cmd.SetParam("toCull", isToCull);
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Delete unused breeders.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="farmId">The farmId.</param>
        public static BusinessResult<int> DeleteUnusedBreeders(int domainId, Guid farmId)
        {
            // Deletes a farm's breeders that nothing refers to and returns how many ids were
            // selected. The SELECT keeps breeders with no production-unit link, no career-init
            // row, no genealogy row naming them as parent, no AI boar row and no covering-boar
            // row. Each LEFT JOIN with no match leaves its key NULL, and the IS NULL tests turn
            // that into the "not referenced" filter.
            BusinessResult<int> result = new BusinessResult<int>();
            List<Guid> breederIds = new List<Guid>();
            //On récupère les ids des reproducteurs d'une exploitation qui ne sont pas utilisés dans la Porcherie en tant que géniteur ou dans la généalogie
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT b.Id
                        FROM PO.Breeder b
                            LEFT JOIN PO.ProductionUnitBreeder p ON p.DomainId = b.DomainId AND p.BreederId = b.Id
                            LEFT JOIN PO.AnimalCareerInit a ON a.DomainId = b.DomainId ANd a.BreederId = b.Id
                            LEFT JOIN PO.Genealogy g ON g.DomainId = b.DomainId AND g.ParentBreederId = b.Id
                            LEFT JOIN PO.BoarAI bai ON bai.DomainId = b.DomainId AND bai.BreederId = b.Id
                            LEFT JOIN PO.BreedingCoveringBoar c ON c.DomainId = b.DomainId AND c.BreederId = b.Id
                        WHERE b.DomainId = @domainId AND b.FarmId = @farmId
                            AND a.BreederId IS NULL
                            AND p.BreederId IS NULL
                            AND g.BreederId IS NULL
                            AND bai.BreederId IS NULL
                            AND c.BreederId IS NULL"))
                {
                    cmd.SetParam("DomainId", domainId);
                    cmd.SetParam("FarmId", farmId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                breederIds.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                // DeleteFarmBreeders runs while this session is open and its result is merged, so
                // a failure there stops this method from setting Value and from calling Complete.
                // With no candidates the delete is skipped and Value becomes 0.
                if (result.IsSuccess && breederIds.Count > 0)
                {
                    result.Merge(DeleteFarmBreeders(domainId, breederIds));
                }
                if (result.IsSuccess)
                {
                    result.Value = breederIds.Count;
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Delete breeders.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="breederIds">The breederIds.</param>
        public static BusinessResult DeleteFarmBreeders(int domainId, List<Guid> breederIds)
        {
            // Removes breeders along with the genealogy rows where each is the child and their
            // remark values, then the breeder rows, so the child rows go before the rows they
            // reference. Genealogy rows naming these breeders as parents are not part of this
            // delete.
            var result = new BusinessResult();
            // With an empty id list, no session opens and the fresh result is returned as it is.
            if (result.IsSuccess && breederIds.Count > 0)
            {
                using (var session = new PODataAccessSession(result))
                {
                    using (var cmd = session.CreateSqlCommand(@"
                            --Suppression dans la généalogie
                            DELETE g
                            FROM @tableIds t 
                                INNER JOIN PO.GENEALOGY g ON g.DomainId = t.DomainId AND g.BreederId = t.Id
 
                            --Suppression dans les remarques reproducteurs
                            DELETE r
                            FROM @tableIds t 
                                INNER JOIN PO.BreederRemarkValue r ON r.DomainId = t.DomainId AND r.BreederId = t.Id
                            
                            --Suppression dans la table des reproducteurs
                            DELETE b 
                            FROM @tableIds t 
                                INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.Id = t.Id"))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));
                        cmd.ExecuteNonQuery();
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Delete breeders.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="farmIds">The farmIds.</param>
        public static BusinessResult DeleteBreedersFarms(int domainId, List<Guid> farmIds)
        {
            // Removes every breeder of the given farms, together with their AI boar rows, remark
            // values and genealogy rows in both directions, as child and as parent. The batch
            // first collects the farms' breeder ids into a PO.TypeTableId table variable, which
            // the four dependent deletes join on. The breeder rows are deleted last, once nothing
            // of theirs remains in those tables.
            var result = new BusinessResult();
            //Suppression des reproducteurs des exploitations
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        -- Liste des repros de l'exploitation
                        declare @tableBreederIds PO.TypeTableId
						INSERT INTO @tableBreederIds  
						SELECT b.DomainId, b.Id
						FROM PO.Breeder b
                        INNER JOIN @tableFarmIds t ON b.DomainId = t.DomainId AND b.FarmId = t.Id

                        DELETE ba
                        FROM PO.BoarAI ba
                        INNER JOIN @tableBreederIds b ON ba.DomainId = b.DomainId AND ba.BreederId = b.Id

                        DELETE brv
                        FROM PO.BreederRemarkValue brv
                        INNER JOIN @tableBreederIds b ON brv.DomainId = b.DomainId AND brv.BreederId = b.Id

                        DELETE g
                        FROM PO.Genealogy g
                        INNER JOIN @tableBreederIds b ON g.DomainId = b.DomainId AND g.BreederId = b.Id

                        DELETE g
                        FROM PO.Genealogy g
                        INNER JOIN @tableBreederIds b ON g.DomainId = b.DomainId AND g.ParentBreederId = b.Id

                        DELETE b
                        FROM PO.Breeder b
                        INNER JOIN @tableFarmIds t ON b.DomainId = t.DomainId AND b.FarmId = t.Id"))
                {
                    // The farm ids table is the only input; the domain comes from its DomainId
                    // column, and the breeder ids are derived inside the batch.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableFarmIds"));
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #endregion Delete

        #region LoadList

        /// <summary>
        /// Loads list of breeders used as father search.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="farmId">The farmId.</param>
        /// <param name="additionalNo">The AdditionalNo.</param>
        /// <param name="nb">
        /// The nb.
        /// </param>
        /// <returns>The Animal.</returns>
        internal static BusinessResult<List<FatherBreeder>> LoadFathers(int domainId, Guid farmId, string additionalNo, int nb)
        {
            // Returns up to nb male breeders of the farm whose AdditionalNo starts with the given
            // text, sorted by AdditionalNo, with only AdditionalNo, Name and BreedId filled. An
            // empty farm id throws ArgumentException before any session opens, instead of adding
            // an error to the result.
            BusinessResult<List<FatherBreeder>> result = new BusinessResult<List<FatherBreeder>>();
            result.Value = new List<FatherBreeder>();

            if (GuidHelper.IsNullOrEmpty(farmId))
            {
                throw new System.ArgumentException("Null or empty", "farmId");
            }

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT TOP(@nb) b.AdditionalNo, b.Name, b.BreedId
                            FROM PO.Breeder b 
                            WHERE b.DomainId = @domainId 
                                AND b.FarmId = @farmId 
                                AND b.Sex = @sex
                                AND SUBSTRING(b.AdditionalNo, 1, LEN(@text)) = @text
                            ORDER BY b.AdditionalNo"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("sex", Sex.Male.GetDataValue());
                    // The prefix test compares the first LEN(@text) characters: 'AB' matches
                    // 'AB12' and 'AB' but not 'XAB'. An empty text has LEN 0, so every male
                    // qualifies and only TOP limits the list. T-SQL LEN ignores trailing spaces,
                    // so 'AB ' behaves like 'AB'.
                    cmd.SetParam("text", additionalNo);
                    // nb goes to TOP, so 0 returns no rows.
                    cmd.SetParam("nb", nb);

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                FatherBreeder father = new FatherBreeder();
                                father.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                father.Name = dataReader.GetStringValue("Name");
                                father.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
                                result.Value.Add(father);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads list of breeders used as mother search.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="farmId">The farmId.</param>
        /// <param name="additionalNo">The AdditionalNo.</param>
        /// <param name="nb">
        /// The nb.
        /// </param>
        /// <returns>The Animal.</returns>
        internal static BusinessResult<List<MotherBreeder>> LoadMothers(int domainId, Guid farmId, string additionalNo, int nb)
        {
            // Female counterpart of the prefix search above, with the same prefix, limit and
            // empty-farm rules; only AdditionalNo and BreedId are copied into each MotherBreeder.
            BusinessResult<List<MotherBreeder>> result = new BusinessResult<List<MotherBreeder>>();
            result.Value = new List<MotherBreeder>();

            if (GuidHelper.IsNullOrEmpty(farmId))
            {
                throw new System.ArgumentException("Null or empty", "farmId");
            }

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            SELECT TOP(@nb) b.Id, b.AdditionalNo, b.BreedId
                            FROM PO.Breeder b 
                            WHERE b.DomainId = @domainId 
                                AND b.FarmId = @farmId
                                AND b.Sex = @sex
                                AND SUBSTRING(b.AdditionalNo, 1, LEN(@text)) = @text
                            ORDER BY b.AdditionalNo"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    // The sex filter is fixed to female here, while LoadFathers fixes it to male;
                    // the caller cannot choose it.
                    cmd.SetParam("sex", Sex.Female.GetDataValue());
                    cmd.SetParam("text", additionalNo);
                    cmd.SetParam("nb", nb);

                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                MotherBreeder mother = new MotherBreeder();
                                mother.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                mother.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
                                result.Value.Add(mother);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Check if the breeder is present or was present in a production unit of the farm.
        /// </summary>
        /// <param name="domainId">The domain's identifier.</param>
        /// <param name="farmId">The farm's identifier.</param>
        /// <param name="additionalNo">The breeder's additional number.</param>
        /// <returns>The Business result.</returns>
        internal static BusinessResult<bool> CheckPresentOrWasPresent(int domainId, Guid farmId, string additionalNo)
        {
            // Wrapper for one number: it reuses the list query and reports true when that number
            // comes back. A failed inner result is merged and Value is not set.
            BusinessResult<bool> result = new BusinessResult<bool>();
            BusinessResult<List<string>> resultCheck = CheckPresentOrWasPresent(domainId, farmId, new List<string> { additionalNo });
            result.Merge(resultCheck);
            if (result.IsSuccess)
            {
                // The null check on resultCheck.Value keeps a failed inner call from throwing
                // here; Contains then tests the exact string the caller passed.
                result.Value = resultCheck.Value != null && resultCheck.Value.Contains(additionalNo);
            }
            return result;
        }

        /// <summary>
        /// Check if the breeders is present or was present in a production unit of the farm.
        /// </summary>
        /// <param name="domainId">The domain's identifier.</param>
        /// <param name="farmId">The farm's identifier.</param>
        /// <param name="additionalNos">The breeder's additional numbers.</param>
        /// <returns>The Business result.</returns>
        internal static BusinessResult<List<string>> CheckPresentOrWasPresent(int domainId, Guid farmId, List<string> additionalNos)
        {
            // Returns the given additional numbers whose breeder in the farm has at least one
            // PO.ProductionUnitBreeder row, in any unit. The inner join yields one row per link
            // row, so a number linked to two units appears twice.
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            result.Value = new List<string>();
            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (var cmd = session.CreateSqlCommand(@"
                        SELECT t.Value
                        FROM @table t  
                            INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.AdditionalNo = t.Value
                            INNER JOIN PO.ProductionUnitBreeder pb ON pb.DomainId = b.DomainId AND pb.BreederId = b.Id
                        WHERE b.FarmId = @farmId"))
                    {
                        cmd.SetParam("farmId", farmId);
                        // This table overload takes no farm id, so the farm filter is applied by
                        // the WHERE clause on b.FarmId instead of inside the join.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, additionalNos, "table"));
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    result.Value.Add(dataReader.GetStringValue("Value"));
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Check if breeders are present.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="breederIds">The breederIds.</param>
        /// <returns>Business Result with breeder Presents.</returns>
        public static BusinessResult<List<Guid>> ArePresent(int domainId, List<Guid> breederIds)
        {
            // Returns the ids among breederIds that have a link row in any production unit; an id
            // linked to several units is returned once per link.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @table t
                        INNER JOIN PO.ProductionUnitBreeder pb
                        ON t.DomainId = pb.DomainId AND t.Id = pb.BreederId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "table"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Check if breeders are present in a Production Unit.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="productionUnitId">The productionUnitId.</param>
        /// <param name="breederIds">The breederIds.</param>
        /// <returns>Business Result with breeder Presents.</returns>
        public static BusinessResult<List<Guid>> ArePresentInUP(int domainId, Guid productionUnitId, List<Guid> breederIds)
        {
            // Same as ArePresent, but limited to one unit by the pb.ProductionUnitId condition in
            // the join.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @table t
                        INNER JOIN PO.ProductionUnitBreeder pb
                        ON t.DomainId = pb.DomainId AND pb.ProductionUnitId = @productionUnitId AND t.Id = pb.BreederId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "table"));
                    cmd.SetParam("productionUnitId", productionUnitId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the breeders presences.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="breederIds">The breeder ids.</param>
        /// <returns>The breeder's presence.</returns>
        public static BusinessResult<Dictionary<Guid, List<BreederRangePresence>>> LoadBreedersPresences(int domainId, List<Guid> breederIds)
        {
            // Loads every presence (livestock row) of the given breeders across production units,
            // each with entry data, output data and, when an output breeding event exists, its
            // leaving reason. The presences are grouped by breeder id, and breeders with no
            // livestock row get no key.
            BusinessResult<Dictionary<Guid, List<BreederRangePresence>>> result = new BusinessResult<Dictionary<Guid, List<BreederRangePresence>>>();
            result.Value = new Dictionary<Guid, List<BreederRangePresence>>();
            using (var session = new PODataAccessSession(result))
            {
                // The output event is found with a LEFT JOIN restricted to the Output kind, whose
                // data value fills the placeholder, so presences without an output keep their row
                // with null output columns. The ORDER BY on BreederId is required by the grouping
                // loop below.
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT l.ProductionUnitId, l.BreederId
                            , l.EntryDate, l.EntryParity, l.EntryNature                      -- Informations d'entrée
                            , l.OutputDate, l.OutputNature                                   -- Informations de sortie
                            , bo.LeavingReason
                        FROM @table t
                            INNER JOIN PO.Livestock l
                                ON t.DomainId = l.DomainId 
                                AND t.Id = l.BreederId
                            LEFT JOIN PO.BreedingEvent Output
                                ON l.DomainId = Output.DomainId 
                                AND l.BreederId = Output.BreederId 
                                AND l.ProductionUnitId = Output.ProductionUnitId 
                                AND Output.Kind = '{0}'
                            LEFT JOIN PO.BreedingOutput bo
                                ON Output.DomainId = bo.DomainId AND Output.Id = bo.BreedingEventId
                        ORDER BY l.BreederId", BreedingEventKind.Output.GetDataValue()))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "table"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Grouping relies on the sort: a new list is added whenever the
                            // breeder id differs from the previous row's. Example: rows A,A,B give
                            // {A: two presences, B: one}. Without the ORDER BY, a sequence A,B,A
                            // would call Dictionary.Add for A twice and throw ArgumentException.
                            Guid breederId = Guid.Empty;
                            while (dataReader.Read())
                            {
                                Guid currentBreederId = dataReader.GetGuidValue("BreederId");
                                if (!GuidHelper.IsEqual(breederId, currentBreederId))
                                {
                                    result.Value.Add(currentBreederId, new List<BreederRangePresence>());
                                    breederId = currentBreederId;
                                }
                                result.Value[currentBreederId].Add(CreateBreederRangePresenceEntity(dataReader));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps one presence row. EntryDate is read as non-nullable, while the output nature and
        /// the leaving mode are set only when their columns hold a value; otherwise the entity
        /// keeps its defaults for them.
        /// </summary>
        private static BreederRangePresence CreateBreederRangePresenceEntity(DataAccessReaderResult dataReader)
        {
            BreederRangePresence breederRangePresence = new BreederRangePresence();
            breederRangePresence.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            breederRangePresence.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            // Parity is stored as smallint and widened to int; GetValueOrDefault turns a null
            // parity into 0, so after mapping it cannot be told apart from parity 0.
            breederRangePresence.EntryParity = (int)dataReader.GetNullableValue<short>("EntryParity").GetValueOrDefault();
            breederRangePresence.EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("EntryNature"));
            breederRangePresence.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            var outputNature = dataReader.GetStringValue("OutputNature");
            if (outputNature != null)
            {
                breederRangePresence.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNature);
            }
            var leavingReason = dataReader.GetNullableValue<int>("LeavingReason");
            if (leavingReason.HasValue)
            {
                // LeavingReason is an integer column converted with the numeric form of
                // GetValueOfEnum, whereas the nature columns hold string codes.
                breederRangePresence.LeavingMode = EnumHelper.GetValueOfEnum<LeavingMode>(leavingReason.Value);
            }
            return breederRangePresence;
        }

        #endregion LoadList

        #region GENEALOGIE

        /// <summary>
        /// Check if breeders are parent.
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="breederIds">The breederIds.</param>
        /// <returns>Business Result with breeder Parent.</returns>
        public static BusinessResult<List<Guid>> AreParent(int domainId, List<Guid> breederIds)
        {
            // Returns the ids among breederIds that appear as ParentBreederId in PO.Genealogy,
            // once per child they parent. The private DeleteBreeders applies the same test to keep
            // breeders that still parent a recorded animal.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @table t
                        INNER JOIN PO.Genealogy g
                        ON t.DomainId = g.DomainId AND t.Id = g.ParentBreederId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "table"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }



        #endregion GENEALOGIE

        #region Deletion

        /// <summary>
        /// Delete Breeders in a Production Unit according to list of reproducers
        /// </summary>
        /// <param name="domainId">The domain's identifier.</param>
        /// <param name="productionUnitId">The production unit's identifier.</param>
        /// <param name="idsBreederToDelete">The ids of breeder to delete.</param>
        /// <returns>The business result.</returns>
        public static BusinessResult DeleteProductionUnitBreeders(int domainId, Guid productionUnitId, List<Guid> idsBreederToDelete)
        {
            // Unlinks the given breeders from one production unit only: their
            // PO.ProductionUnitBreeder rows for that unit are deleted, while links to other units
            // and the breeder rows themselves are kept. The overload taking a genealogy flag
            // purges far more.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                            DELETE PO.ProductionUnitBreeder
                            FROM PO.ProductionUnitBreeder p
                                INNER JOIN @tableIds t ON p.BreederId = t.Id AND p.DomainId = t.DomainId
                            WHERE p.ProductionUnitId=@productionUnitId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, idsBreederToDelete, "tableIds"));
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de mettre à jour des généalogies.
        /// </summary>
        /// <param name="domainId">Le domaine.</param>
        /// <param name="farmId">L'exploitation.</param>
        /// <param name="parents">La liste de parents.</param>
        /// <param name="isGenealogyToAdd">Si c'est à ajouter dans la généalogie.</param>
        /// <returns>Le résultat.</returns>
        public static BusinessResult ManageGenealogies(int domainId, Guid farmId, List<ParentBreeder> parents, bool isGenealogyToAdd)
        {
            // Makes sure each parent named by additional number exists as a breeder of the farm,
            // learns its id and, when isGenealogyToAdd is true, records the child-parent links. A
            // null or empty parents list returns success without opening a session. ParentId is
            // written back onto the caller's ParentBreeder objects, so the list changes even when
            // no genealogy is added.
            var result = new BusinessResult();

            if (!EnumerableHelper.IsNullOrEmpty(parents))
            {
                using (var session = new PODataAccessSession(result))
                {
                    //Met a jour ou insert les reproducteurs
                    using (var cmd = session.CreateSqlCommand(@"

                            MERGE PO.Breeder AS target
                            USING (SELECT DomainId, FarmId, AdditionalNo, Sex, BreedId, BirthThirdId, BirthDate FROM @table) 
                                AS source (DomainId, FarmId, AdditionalNo, Sex, BreedId, BirthThirdId, BirthDate)
                                ON target.DomainId = source.DomainId AND target.FarmId = source.FarmId AND target.AdditionalNo = source.AdditionalNo
                            WHEN MATCHED THEN
                                UPDATE SET target.BreedId = ISNULL(source.BreedId, target.BreedId)
                                         , target.BirthThirdId = ISNULL(source.BirthThirdId, target.BirthThirdId)
                                         , target.BirthDate = ISNULL(source.BirthDate, target.BirthDate)
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, Id, FarmId, AdditionalNo, Sex, BreedId, BirthThirdId, BirthDate)
                                VALUES (source.DomainId, NEWID(), source.FarmId, source.AdditionalNo, source.Sex, source.BreedId, source.BirthThirdId, source.BirthDate);

                            SELECT b.Id, b.AdditionalNo 
                            FROM @table t
                                INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.FarmId = t.FarmId AND b.AdditionalNo = t.AdditionalNo "))
                    {
                        // The MERGE upserts parents keyed by domain, farm and AdditionalNo. On a
                        // match, ISNULL keeps the stored breed, birth third and birth date when
                        // the incoming value is null, so absent data never erases known data; sex
                        // is written only on insert, and new rows get NEWID(). The SELECT in the
                        // same batch then returns the id of every parent, whether matched or just
                        // inserted.
                        cmd.Parameters.Add(CreateTableBreederParentSqlParameter(domainId, farmId, parents, "table"));
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    var parentAdditionalNo = dataReader.GetStringValue("AdditionalNo");
                                    // Ids are matched back to parents case-insensitively, and
                                    // every parent entry with that number receives the id.
                                    // Example: two children naming the same sire 'V1' both get its
                                    // Id from the one returned row.
                                    foreach (var parent in parents.Where(item => item.ParentAdditionalNo.Equals(parentAdditionalNo, StringComparison.InvariantCultureIgnoreCase)))
                                    {
                                        parent.ParentId = dataReader.GetGuidValue("Id");
                                    }
                                }
                            }
                        }
                    }
                    //Liste des parents à ajouter dans la généalogie
                    if (result.IsSuccess)
                    {
                        var genealogies = new List<Genealogy>();
                        foreach (var parent in parents)
                        {
                            // Parents the SELECT did not return keep a null or empty ParentId and
                            // are left out of the genealogy list.
                            if (!GuidHelper.IsNullOrEmpty(parent.ParentId))
                            {
                                genealogies.Add(new Genealogy { BreederId = parent.BreederId, ParentId = parent.ParentId.Value });
                            }
                        }
                        // Both conditions must hold; with isGenealogyToAdd false, the method only
                        // upserts the parents and fills ParentId.
                        if (!EnumerableHelper.IsNullOrEmpty(genealogies) & isGenealogyToAdd)
                        {
                            result.Merge(AddGenealogies(domainId, genealogies));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts the child-parent pairs that are not already recorded; existing pairs match and
        /// are left alone, so a repeated call with the same pairs adds nothing. The pairs travel in
        /// the production-unit id table type: its ProductionUnitId column carries the child id and
        /// its Id column the parent id, and the MERGE source renames them to BreederId and
        /// ParentBreederId.
        /// </summary>
        public static BusinessResult AddGenealogies(int domainId, List<Genealogy> genealogies)
        {
            var result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                //CREATION DANS LA GENEALOGIE
                using (var cmd = session.CreateSqlCommand(@"
                        MERGE PO.Genealogy AS target
                            USING (SELECT t.DomainId, t.ProductionUnitId, t.Id 
                                    FROM @tableIds t) 
                                AS source (DomainId, BreederId, ParentBreederId)
                                    ON target.DomainId = source.DomainId AND target.BreederId = source.BreederId AND target.ParentBreederId = source.ParentBreederId
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, ParentBreederId, BreederId)
                                VALUES (source.DomainId, source.ParentBreederId, source.BreederId); "))
                {
                    // The table is built by CreateTableGenealogySqlParameter, which places each
                    // pair's columns in the order the MERGE source aliases them.
                    cmd.Parameters.Add(CreateTableGenealogySqlParameter(domainId, genealogies, "tableIds"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de supprimer tous les éléments des généalogies.
        /// </summary>
        /// <param name="domainId">Le domaine.</param>
        /// <param name="breederIds">Les animaux concernés.</param>
        /// <returns>Le résultat.</returns>
        internal static BusinessResult DeleteGenealogies(int domainId, List<Guid> breederIds)
        {
            // Deletes every genealogy row touching the breeders in either role, as child or as
            // parent.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        DELETE g
                        FROM PO.Genealogy g
                            INNER JOIN @tableIds t ON g.DomainId = t.DomainId AND (g.BreederId = t.Id OR g.ParentBreederId = t.Id)"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de supprimer les éléments où les animaux sont des reproducteurs.
        /// </summary>
        /// <param name="domainId">Le domaine.</param>
        /// <param name="breederIds">Les animaux concernés.</param>
        /// <returns>Le résultat.</returns>
        internal static BusinessResult DeleteGenealogiesChild(int domainId, List<Guid> breederIds)
        {
            // Deletes only the rows where the breeders are the child, so links naming them as
            // parents of other animals survive.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        DELETE g
                        FROM PO.Genealogy g
                            INNER JOIN @tableIds t ON g.DomainId = t.DomainId AND g.BreederId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the table breeder parent SQL parameter.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="parents">The parents.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// Following SQL parameter.
        /// </returns>
        private static SqlParameter CreateTableBreederParentSqlParameter(int domainId, Guid farmId, List<ParentBreeder> parents, string parameterName)
        {
            // Builds the structured parameter for the MERGE in ManageGenealogies. A name given
            // without '@' gets one prepended, so 'table' and '@table' produce the same parameter.
            string parameterNameTemp = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameTemp = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterNameTemp, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            // Table-valued parameter columns bind by position, so the record layout below must
            // follow the column order of [PO].[TypeTableBreederParent].
            sqlParameter.TypeName = "[PO].[TypeTableBreederParent]";

            if (!EnumerableHelper.IsNullOrEmpty(parents))
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] ct = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("Sex", SqlDbType.Char, 1),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthThirdId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.Date),
                };
                foreach (var parent in parents)
                {
                    // Only the first parent per AdditionalNo becomes a row, and the sex, breed and
                    // birth data of later entries with that number are ignored. A MERGE source
                    // holding two rows for one key would either fail on update or insert two
                    // breeders. The test is ordinal and case-sensitive, so 'v1' and 'V1' still get
                    // separate rows.
                    if (!records.Exists(item => item.GetString(2) == parent.ParentAdditionalNo))
                    {
                        Microsoft.SqlServer.Server.SqlDataRecord recordBreederParent = new Microsoft.SqlServer.Server.SqlDataRecord(ct);
                        recordBreederParent.SetInt32(0, domainId);
                        recordBreederParent.SetGuid(1, farmId);
                        recordBreederParent.SetString(2, parent.ParentAdditionalNo);
                        recordBreederParent.SetString(3, parent.ParentSex.GetDataValue());
                        // Optional values are set only when present. The fields of a new
                        // SqlDataRecord start as DBNull, which the MERGE's ISNULL turns into
                        // keeping the stored value.
                        if (!GuidHelper.IsNullOrEmpty(parent.ParentBreedId))
                        {
                            recordBreederParent.SetGuid(4, parent.ParentBreedId.Value);
                        }
                        if (!GuidHelper.IsNullOrEmpty(parent.ParentBirthThirdId))
                        {
                            recordBreederParent.SetGuid(5, parent.ParentBirthThirdId.Value);
                        }
                        if (parent.ParentBirthDate.HasValue)
                        {
                            recordBreederParent.SetDateTime(6, parent.ParentBirthDate.Value);
                        }
                        records.Add(recordBreederParent);
                    }
                }
                sqlParameter.Value = records;
            }
            else
            {
                // ADO.NET rejects an empty SqlDataRecord enumeration for a structured parameter,
                // so an empty list is sent as null.
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }

        /// <summary>
        /// Creates the table genealogy SQL parameter.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="genealogies">The genealogies.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// Following SQL parameter.
        /// </returns>
        private static SqlParameter CreateTableGenealogySqlParameter(int domainId, List<Genealogy> genealogies, string parameterName)
        {
            // Packs child-parent pairs into the [PO].[TypeTableProductionUnitId] table type by
            // borrowing its columns: ProductionUnitId holds the child BreederId and Id holds the
            // ParentId. AddGenealogies relies on exactly this mapping when it aliases the columns,
            // so swapping them here would invert every link.
            string parameterNameTemp = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameTemp = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterNameTemp, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableProductionUnitId]";

            if (genealogies != null && genealogies.Count > 0)
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] ct = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                };
                foreach (Genealogy genealogy in genealogies)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord recordGenealogy = new Microsoft.SqlServer.Server.SqlDataRecord(ct);
                    recordGenealogy.SetInt32(0, domainId);
                    recordGenealogy.SetGuid(1, genealogy.BreederId);
                    recordGenealogy.SetGuid(2, genealogy.ParentId);
                    records.Add(recordGenealogy);
                }
                sqlParameter.Value = records;
            }
            else
            {
                // A null or empty list yields a null value, because an empty record enumeration
                // cannot be sent.
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }

        #endregion Deletion

        #region  Sows Mass

        /// <summary>
        /// Update Sows
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitId"></param>
        /// <param name="sows"></param>
        public static BusinessResult UpdateSows(int domainId, Guid productionUnitId, List<SowToUpdate> sows)
        {
            // Applies a batch of sow edits inside one session. First each sow's sows-group
            // membership is replaced through UpdateSowsGroupSow, then ToCull is written per sow
            // from a bool table parameter. Both dictionaries are built with ToDictionary, which
            // throws ArgumentException if the same sow id appears twice.
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                // The cull update runs only if the group step succeeded, and Complete only if both
                // did.
                result.Merge(UpdateSowsGroupSow(domainId, productionUnitId, sows.ToDictionary(item => item.Id, item => item.SowsGroupIds)));
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE b
                            SET b.ToCull = t.Value
                            FROM @table t 
                                INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.Id = t.Id"))
                    {
                        // Unlike SetToCull, each sow carries its own flag: {S1: true, S2: false}
                        // sets both in one statement.
                        var parameters = sows.ToDictionary(item => item.Id, item => item.ToCull);
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableBoolIdSqlParameter(domainId, parameters, "table"));
                        cmd.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Update Sows
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="productionUnitId"></param>
        /// <param name="sows"></param>
        public static BusinessResult UpdateSowsGroupSow(int domainId, Guid productionUnitId, Dictionary<Guid, List<Guid>> sows)
        {
            // Replaces sows-group membership in two calls to SowsGroupDal. DeleteSowsOfSowsGroups
            // runs first with the sow ids, then AddSowsOfSowsGroups with the map from sow id to
            // group ids. The add runs only if the delete succeeded, and Complete only if both did.
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    BusinessResult sowsGroupsDelete = SowsGroupDal.DeleteSowsOfSowsGroups(domainId, productionUnitId, sows.Keys.ToList());
                    result.Merge(sowsGroupsDelete);
                }

                if (result.IsSuccess)
                {
                    BusinessResult sows2SowsGroupResult = SowsGroupDal.AddSowsOfSowsGroups(domainId, productionUnitId, sows);
                    result.Merge(sows2SowsGroupResult);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieve breeders volume for a licence client.
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="licenceClientId"></param>
        /// <returns></returns>
        internal static BusinessResult<List<VolumeSows>> GetVolumeSows(int domainId, string licenceClientId)
        {
            // Collects the presences of all farms of one licence client over a twelve-month
            // window. The CTE takes as EndDate the latest movement of the client's livestock,
            // meaning OutputDate, or EntryDate when there is no output. StartDate is one day after
            // EndDate minus 12 months. A join whose condition is always true attaches both dates
            // to every row.
            var result = new BusinessResult<List<VolumeSows>>() { Value = new List<VolumeSows>() };

            using (var session = new PODataAccessSession(result))
            {
                // Example: if the client's latest movement falls on day D, the window runs from D
                // minus 12 months plus one day through D. A sow that left before StartDate is
                // excluded, while one still present or that left inside the window is kept. Rows
                // without an EntryParity are skipped, and open presences get a far-future
                // OutputDate instead of NULL.
                using (var cmd = session.CreateSqlCommand(@"
                    WITH List_Period AS (
						SELECT DATEADD(DAY,1,DATEADD(month,-12,MAX(CASE WHEN l.OutputDate IS NULL THEN l.EntryDate ELSE l.OutputDate END))) AS StartDate,
                            MAX(CASE WHEN l.OutputDate IS NULL THEN l.EntryDate ELSE l.OutputDate END) AS EndDate
						FROM PO.LiveStock l
                            INNER JOIN PO.ProductionUnit pu ON l.DomainId = pu.DomainId AND l.ProductionUnitId = pu.Id
                            INNER JOIN PO.Farm f ON pu.DomainId = f.DomainId AND pu.FarmId = f.Id
                            INNER JOIN PO.FarmGroup fg ON f.DomainId = fg.DomainId AND f.FarmGroupId = fg.Id
						WHERE l.DomainId = @domainId
                            AND fg.LicenceClientId = @licenceClientId)
					
                    SELECT l.BreederId, l.ProductionUnitId, lp.StartDate, lp.EndDate, l.EntryDate, l.EntryParity, l.FirstCoveringDate,
                        CASE WHEN l.OutputDate IS NULL THEN '9999-12-31' ELSE l.OutputDate END AS OutputDate
                    FROM PO.Livestock l
                        INNER JOIN PO.ProductionUnit pu ON l.DomainId = pu.DomainId AND l.ProductionUnitId = pu.Id
                        INNER JOIN PO.Farm f ON pu.DomainId = f.DomainId AND pu.FarmId = f.Id
                        INNER JOIN PO.FarmGroup fg ON f.DomainId = fg.DomainId AND f.FarmGroupId = fg.Id
                        INNER JOIN List_Period lp ON 'true' = 'true' 
                    WHERE l.DomainId = @domainId 
                        AND fg.LicenceClientId = @licenceClientId
                        AND l.EntryParity is not null
                        AND (l.OutputDate IS NULL OR l.OutputDate >= lp.StartDate)"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("licenceClientId", licenceClientId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                VolumeSows volumeSows = new VolumeSows();
                                volumeSows.BreederId = dataReader.GetValue<Guid>("BreederId");
                                volumeSows.ProductionUnitId = dataReader.GetValue<Guid>("ProductionUnitId");

                                volumeSows.StartDate = dataReader.GetValue<DateTime>("StartDate");
                                volumeSows.EndDate = dataReader.GetValue<DateTime>("EndDate");
                                volumeSows.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
                                // EntryParity is read as non-nullable; the WHERE clause guarantees
                                // a value by excluding NULL parities.
                                volumeSows.EntryParity = (int)dataReader.GetValue<short>("EntryParity");
                                volumeSows.FirstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
                                // The CASE in the query replaces a null OutputDate, so this
                                // nullable read always gets a value, and open presences carry the
                                // far-future date rather than null.
                                volumeSows.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");

                                result.Value.Add(volumeSows);
                            }
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Full removal of breeders in two steps. First every production-unit trace goes: events,
        /// unit links, group memberships, genealogy as child, and genealogy as parent when
        /// genealogyDelete is true. Then the breeder rows are deleted for the ids that are neither
        /// AI boars nor still parents. Value lists the ids that were kept, not the ones deleted.
        /// </summary>
        internal static BusinessResult<List<Guid>> DeleteBreeders(int domainId, List<Guid> breederIds, bool genealogyDelete)
        {
            var result = new BusinessResult<List<Guid>>();
            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    result.Merge(DeleteProductionUnitBreeders(domainId, breederIds, genealogyDelete));
                }

                if (result.IsSuccess)
                {
                    var resultDeleteBreeder = DeleteBreeders(domainId, breederIds);
                    result.Merge(resultDeleteBreeder);
                    if (result.IsSuccess)
                    {
                        // Example: for {A,B,C}, where A is an AI boar and B still parents a
                        // recorded child, with genealogyDelete false, both steps run for all
                        // three, only C's breeder row is deleted and Value is [A,B]. With
                        // genealogyDelete true, B's parent links go in the first step, so B is
                        // deleted too.
                        result.Value = resultDeleteBreeder.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }


        #endregion  Sows Mass

        #region Animal Data

        /// <summary>
        /// Load breeding events for a list of breeders.
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="breederIds">Lists of breeder ids</param>
        /// <returns>List of breeding events ids</returns>
        internal static BusinessResult<List<Guid>> LoadBreedingEventsBreeders(int domainId, List<Guid> breederIds)
        {
            // Returns the ids of every breeding event of the given breeders, across all production
            // units. Rows are read into a local list that is copied to Value only on success, so a
            // failure leaves Value as the empty list.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };
            List<Guid> listIds = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@" 
                    SELECT b.Id
                    FROM @tableIds t
                        INNER JOIN PO.BreedingEvent b ON b.DomainId = t.DomainId AND b.BreederId = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listIds.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    result.Value = listIds;
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Load lactation periods.
        /// </summary>
        /// <param name="domainId">Domain</param>
        /// <param name="productionUnitId">Id of production unit</param>
        /// <param name="breederIds">Ids of sows</param>
        /// <returns>The list of lactating period.</returns>
        internal static BusinessResult<Dictionary<Guid, List<LactationPeriod>>> LoadLactationPeriods(int domainId, Guid productionUnitId, IEnumerable<Guid> breederIds)
        {
            // Rebuilds lactation periods per sow of one production unit from its covering,
            // farrowing and weaning events, keyed by breeder id. The SQL adds farrowing counts,
            // adoptive weaning counts and partial weaning counts through LEFT JOINs restricted by
            // kind, and the reader loop turns the ordered event stream into periods. A sow with no
            // filed period has no key.
            BusinessResult<Dictionary<Guid, List<LactationPeriod>>> result = new BusinessResult<Dictionary<Guid, List<LactationPeriod>>>() { Value = new Dictionary<Guid, List<LactationPeriod>>() };
            using (var session = new PODataAccessSession(result))
            {
                // Placeholders: {0} farrowing, {1} weaning, {2} covering, {3} partial nature, {4}
                // weaning-and-adopting nature. LivebornNumber comes only from farrowing rows,
                // AdoptedNumber from farrowing or adoptive weaning rows, PartialWeanedByNumber
                // from partial weaning rows; every other row sees NULL there. The loop depends on
                // the ORDER BY on breeder, parity, date and kind to see each sow's events in
                // sequence.
                using (var cmd = session.CreateSqlCommand(@" 
                        SELECT b.BreederId, b.Id, b.EventDate, b.Kind, b.Nature, b.BatchId, b.LocalizationId
                            , case b.Kind WHEN '{0}' Then f.LiveBorn ELSE NULL END as LivebornNumber
                            , case b.Kind WHEN '{0}' Then f.Adopted WHEN '{1}' THEN aw.Adopted ELSE NULL END as AdoptedNumber
                            , wp.WeanedBy as PartialWeanedByNumber
                        FROM @tableIds t
                            INNER JOIN PO.BreedingEvent b 
                                ON b.DomainId = t.DomainId 
                                AND b.ProductionUnitId = t.ProductionUnitId
                                AND b.BreederId = t.Id
                            LEFT OUTER JOIN PO.BreedingFarrowing f
                                ON b.DomainId = f.DomainId 
                                AND b.Id = f.BreedingEventId
                                AND b.Kind = '{0}'
                            LEFT OUTER JOIN PO.BreedingAdoptiveWeaning aw
                                ON b.DomainId = aw.DomainId 
                                AND b.Id = aw.BreedingEventId
                                AND b.Kind = '{1}' 
                                AND b.Nature = '{4}'
                            LEFT OUTER JOIN PO.BreedingWeaning wp
                                ON b.DomainId = wp.DomainId 
                                AND b.Id = wp.BreedingEventId
                                AND b.Kind = '{1}' 
                                AND b.Nature = '{3}'
                        WHERE (b.Kind = '{0}' OR b.Kind = '{1}' OR b.Kind = '{2}')
                        ORDER BY b.BreederId, b.Parity, b.EventDate, b.Kind"
                        , BreedingEventKind.Farrowing.GetDataValue()
                        , BreedingEventKind.Weaning.GetDataValue()
                        , BreedingEventKind.Covering.GetDataValue()
                        , BreedingEventNature.Partial.GetDataValue()
                        , BreedingEventNature.WeaningAndAdopting.GetDataValue()))
                {
                    // Each table row carries the production unit as well as the breeder id, so the
                    // same sow's events in other units are excluded by the join.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // The current period is carried across rows of the same breeder and is
                        // cleared when the breeder changes. A covering or a full weaning
                        // opens a new one, a farrowing opens one and files it at once, a partial
                        // weaning annotates the open one, and a full weaning closes it.
                        LactationPeriod lactationPeriod = null;
                        Guid previousBreederId = Guid.Empty;
                        while (dataReader.Read())
                        {
                            Guid breederId = dataReader.GetValue<Guid>("BreederId");
                            if (!GuidHelper.IsEqual(previousBreederId, breederId))
                            {
                                lactationPeriod = null;
                                previousBreederId = breederId;
                            }
                            Guid eventId = dataReader.GetValue<Guid>("Id");
                            DateTime date = dataReader.GetValue<DateTime>("EventDate");
                            BreedingEventKind kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
                            BreedingEventNature nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
                            Guid? batchId = dataReader.GetNullableValue<Guid>("BatchId");
                            Guid? localizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
                            switch (kind)
                            {
                                // Saillie
                                case BreedingEventKind.Covering:
                                    // Example for one sow: covering, farrowing, partial weaning,
                                    // full weaning. The covering opens a period that the farrowing
                                    // replaces without it ever being filed. The farrowing period
                                    // is filed at once, later gets the partial date and count,
                                    // then the end fields of the full weaning. That weaning
                                    // finally opens a fresh period, which stays open and unfiled.
                                    lactationPeriod = new LactationPeriod();
                                    lactationPeriod.StartEventId = eventId;
                                    lactationPeriod.StartEventKind = kind;
                                    lactationPeriod.StartDate = date;
                                    lactationPeriod.StartBatchId = batchId;
                                    lactationPeriod.StartLocalizationId = localizationId;
                                    break;
                                //Mise bas
                                case BreedingEventKind.Farrowing:
                                    lactationPeriod = new LactationPeriod();
                                    lactationPeriod.StartEventId = eventId;
                                    lactationPeriod.StartEventKind = kind;
                                    lactationPeriod.StartDate = date;
                                    lactationPeriod.LivebornNumber = dataReader.GetNullableValue<short>("LivebornNumber");
                                    lactationPeriod.AdoptedNumber = dataReader.GetValue<short>("AdoptedNumber");
                                    lactationPeriod.StartBatchId = batchId;
                                    lactationPeriod.StartLocalizationId = localizationId;
                                    if (!result.Value.ContainsKey(breederId))
                                    {
                                        result.Value.Add(breederId, new List<LactationPeriod>());
                                    }
                                    // The period is filed by reference, so the end fields a later
                                    // weaning writes onto lactationPeriod show up in this list
                                    // without another Add.
                                    result.Value[breederId].Add(lactationPeriod);
                                    break;
                                // Sevrage
                                case BreedingEventKind.Weaning:
                                    if (nature == BreedingEventNature.Partial)
                                    {
                                        if (lactationPeriod != null)
                                        {
                                            // A partial weaning that comes before any covering,
                                            // farrowing or full weaning of this sow finds no open
                                            // period and is ignored.
                                            lactationPeriod.PartialWeanedByNumber = (int)dataReader.GetValue<short>("PartialWeanedByNumber");
                                            lactationPeriod.PartialWeaningDate = date;
                                        }
                                    }
                                    else
                                    {
                                        if (lactationPeriod != null)
                                        {
                                            lactationPeriod.EndEventId = eventId;
                                            lactationPeriod.EndEventKind = kind;
                                            lactationPeriod.EndDate = date;
                                            lactationPeriod.EndBatchId = batchId;
                                            lactationPeriod.EndLocalizationId = localizationId;
                                            // Only a weaning-and-adopting closure files the period
                                            // here, with AdoptedNumber replaced by the adoptive
                                            // weaning count; other full weanings rely on the
                                            // period having been filed at farrowing.
                                            if (nature == BreedingEventNature.WeaningAndAdopting)
                                            {
                                                // Adoption
                                                lactationPeriod.AdoptedNumber = dataReader.GetValue<short>("AdoptedNumber");
                                                if (!result.Value.ContainsKey(breederId))
                                                {
                                                    result.Value.Add(breederId, new List<LactationPeriod>());
                                                }
                                                result.Value[breederId].Add(lactationPeriod);
                                            }
                                        }
                                        // Every full weaning, whether or not it closed a period,
                                        // opens the next period starting at itself.
                                        lactationPeriod = new LactationPeriod();
                                        lactationPeriod.StartEventId = eventId;
                                        lactationPeriod.StartEventKind = kind;
                                        lactationPeriod.StartDate = date;
                                        lactationPeriod.StartBatchId = batchId;
                                        lactationPeriod.StartLocalizationId = localizationId;
                                    }
                                    break;
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Purges what the given breeders have in production units: renewal flags, rows hanging off
        /// their breeding events and the events themselves. It also removes career-init rows, stud
        /// covering-boar rows, group memberships, genealogy as child, remarks, health treatments
        /// and unit links, plus genealogy as parent when genealogyDelete is true. The breeder rows
        /// are kept. Each step runs only while the result is still successful.
        /// </summary>
        internal static BusinessResult DeleteProductionUnitBreeders(int domainId, List<Guid> breederIds, bool genealogyDelete)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // On met à null le champ IsRenewal de la table Tattooing 
                // pour toutes les entrées dans l'atelier et pour les reproducteurs concernés car les suppression peuvent......
                // entrainer la suppression des ces enregistrements en Porcherie (mais pas en gestion des troupeau) donc du paneal "Identité du reproducteur"...            
                // en gestion des troupeaux.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    cmd.TimeOut = 300;
                    // One command object is reused for all steps: the table parameter and
                    // @domainId are attached once, and only CommandText changes, each text
                    // referring to @tableBreederIds.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableBreederIds"));
                    cmd.SetParam("domainId", domainId);
                    if (result.IsSuccess)
                    {
                        // Tattooing rows are matched by TattooingNo = AdditionalNo, on events in
                        // the same unit as a purchase-entry presence, and only those still flagged
                        // 1 are reset.
                        cmd.CommandText = string.Format(@"
                                UPDATE t
                                SET IsRenewal = 0
                                FROM @tableBreederIds i
	                                INNER JOIN PO.Breeder b
	                                ON b.DomainId = i.DomainId AND b.Id = i.Id
	                                INNER JOIN PO.Livestock l
	                                ON l.DomainId = i.DomainId AND l.BreederId = i.Id
	                                INNER JOIN PO.Tattooing t
	                                ON t.DomainId = b.DomainId AND t.TattooingNo = b.AdditionalNo
	                                INNER JOIN PO.BreedingEvent be
	                                ON be.DomainId = t.DomainId AND be.Id = t.BreedingEventId
                                WHERE l.DomainId = @domainId 
	                                AND l.EntryNature = '{0}'
	                                AND l.ProductionUnitId = be.ProductionUnitId
	                                AND t.IsRenewal = 1
                                ;", BreedingEventNature.Purchase.GetDataValue());
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        // Rows keyed through BreedingEventEntryId, such as covering-before-entry
                        // and transfers, go first, as do tattooing remark values, which reference
                        // tattooing rows. All of them must be gone before the loop deletes
                        // PO.Tattooing and the events these rows point at.
                        cmd.CommandText = "DELETE bcb FROM PO.BreedingCoveringBeforeEntry bcb INNER JOIN PO.BreedingEvent be ON bcb.DomainId = be.DomainId AND bcb.BreedingEventEntryId = be.Id INNER JOIN @tableBreederIds t ON be.DomainId = t.DomainId AND be.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        cmd.CommandText = "DELETE bt FROM PO.BreedingTransfer bt INNER JOIN PO.BreedingEvent be ON bt.DomainId = be.DomainId AND bt.BreedingEventEntryId = be.Id INNER JOIN @tableBreederIds t ON be.DomainId = t.DomainId AND be.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        cmd.CommandText = @"DELETE trv FROM PO.TattooingRemarkValue trv 
                                                            INNER JOIN PO.Tattooing ta ON ta.DomainId = trv.DomainId AND ta.Id = trv.TattooingId
                                                            INNER JOIN PO.BreedingEvent be ON ta.DomainId = be.DomainId AND ta.BreedingEventId = be.Id 
                                                            INNER JOIN @tableBreederIds t ON be.DomainId = t.DomainId AND be.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        // Each listed table is cleared of rows on the breeders' events, one
                        // statement at a time and stopping at the first failure.
                        // BreedingCoveringBoar comes before BreedingCovering, and all of them come
                        // before the PO.BreedingEvent delete that follows. A table added to this
                        // list needs DomainId and BreedingEventId columns, because the formatted
                        // statement joins on both.
                        foreach (string deleteTable in "BreedingAbortion;BreedingAdoptiveWeaning;BreedingCoveringBoar;BreedingCovering;BreedingEntry;BreedingEventPigletMortalityValue;BreedingEventRemarkValue;BreedingFarrowing;BreedingOutput;BreedingUltrasonography;BreedingWeaning;PigletHealthTreatment;Tattooing".Split(';'))
                        {
                            if (result.IsSuccess)
                            {
                                cmd.CommandText = string.Format(CultureInfo.InvariantCulture, "DELETE b FROM PO.{0} b INNER JOIN PO.BreedingEvent be ON b.DomainId = be.DomainId AND b.BreedingEventId = be.Id INNER JOIN @tableBreederIds t ON be.DomainId = t.DomainId AND be.BreederId = t.Id ;", deleteTable);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        // Only now, with every child table cleared, are the events themselves
                        // deleted.
                        cmd.CommandText = "DELETE be FROM PO.BreedingEvent be INNER JOIN @tableBreederIds t ON be.DomainId = t.DomainId AND be.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        cmd.CommandText = "DELETE aci FROM PO.AnimalCareerInit aci INNER JOIN @tableBreederIds t ON aci.DomainId = t.DomainId AND aci.BreederId = t.Id ;"; ;
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        // Removes the breeders' appearances as boar in coverings of other sows,
                        // but only for covering types whose BoarOrigin is the stud value.
                        // Appearances in other covering types are deleted later by the private
                        // DeleteBreeders, and only for the breeders it actually removes.
                        cmd.CommandText = string.Format(CultureInfo.InvariantCulture, @"DELETE bcb 
                            FROM PO.BreedingCoveringBoar bcb 
                                INNER JOIN @tableBreederIds t ON bcb.DomainId = t.DomainId AND bcb.BreederId = t.Id 
                                INNER JOIN PO.BreedingCovering bc ON bc.DomainId = bcb.DomainId AND bc.BreedingEventId = bcb.BreedingEventId
                                INNER JOIN PO.CoveringType ct ON ct.DomainId = bc.DomainId AND ct.Id = bc.CoveringTypeId AND ct.BoarOrigin = {0} ;", CoveringTypeBoarOrigin.Stud.GetNumericValue());
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        cmd.CommandText = "DELETE sgs FROM PO.SowsGroupSow sgs INNER JOIN @tableBreederIds t ON sgs.DomainId = t.DomainId AND sgs.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        // Genealogy rows where the breeders are the child always go here; rows
                        // naming them as parent are deleted only at the last step, when
                        // genealogyDelete is true.
                        cmd.CommandText = "DELETE g FROM PO.Genealogy g INNER JOIN @tableBreederIds t ON g.DomainId = t.DomainId AND g.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        cmd.CommandText = "DELETE r FROM PO.BreederRemarkValue r INNER JOIN @tableBreederIds t ON r.DomainId = t.DomainId AND r.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        cmd.CommandText = "DELETE ht FROM PO.BreederHealthTreatment ht INNER JOIN @TableBreederIds t ON ht.DomainId = t.DomainId AND ht.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (result.IsSuccess)
                    {
                        // Unit links go last among the unconditional steps, once every event row
                        // of the breeders is gone.
                        cmd.CommandText = "DELETE b FROM PO.ProductionUnitBreeder b INNER JOIN @tableBreederIds t ON b.DomainId = t.DomainId AND b.BreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                    if (genealogyDelete &&
                        result.IsSuccess)
                    {
                        cmd.CommandText = "DELETE g FROM PO.Genealogy g INNER JOIN @tableBreederIds t ON g.DomainId = t.DomainId AND g.ParentBreederId = t.Id ;";
                        cmd.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Delete Breeders
        /// </summary>
        /// <param name="domainId">Domain</param>
        /// <param name="breederIds">Ids of breeders</param>
        private static BusinessResult<List<Guid>> DeleteBreeders(int domainId, List<Guid> breederIds)
        {
            // Deletes the breeder rows of the ids that are neither AI boars nor still named as a
            // parent in PO.Genealogy, and returns the ids that are kept. UNION removes duplicates,
            // so an id that is both boar and parent is listed once.
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };
            using (var session = new PODataAccessSession(br))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    -- L'animal est un verrat d'IA
                    SELECT t.Id
                    FROM PO.BoarAI bia
                        INNER JOIN @tableBreederIds t ON bia.DomainId = t.DomainId AND bia.BreederId = t.Id
                    
                    UNION

                    -- L'animal possède toujours sa généalogie
                    SELECT t.Id
                    FROM PO.Genealogy g
                        INNER JOIN @tableBreederIds t ON g.DomainId = t.DomainId AND g.ParentBreederId = t.Id "))
                {

                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableBreederIds"));
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            br.Value.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }
                // The filter compares with GuidHelper.IsEqual against the kept ids; if every id is
                // kept, no delete statement runs.
                var deleteBreeders = breederIds.Where(item => !br.Value.Exists(itemNotDelete => GuidHelper.IsEqual(itemNotDelete, item)));
                if (!EnumerableHelper.IsNullOrEmpty(deleteBreeders))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        -- Suppression des verrats dans toutes les saillies 
                        -- On ne les a supprimer que pour les saillies naturelles en attente de savoir s'ils sont verrat IA pour les autres
                        DELETE bcb FROM PO.BreedingCoveringBoar bcb INNER JOIN @tableBreederIds t ON bcb.DomainId = t.DomainId AND bcb.BreederId = t.Id ;

                        -- Suppression de la fiche animal
                        DELETE b FROM PO.Breeder b INNER JOIN @tableBreederIds t ON b.DomainId = t.DomainId AND b.Id = t.Id "))
                    {
                        // Covering-boar rows are cleared for every covering type before the
                        // breeder row goes, since they reference the breeder as boar.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, deleteBreeders.ToList(), "tableBreederIds"));
                        cmd.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    // On failure Value is reset to an empty list, so a caller never receives a
                    // partial list of kept ids.
                    br.Value = new List<Guid>();
                }
            }
            return br;
        }

        /// <summary>
        /// Update breeders locations.
        /// </summary>
        /// <param name="domainId">The domain.</param>
        /// <param name="productionUnitId">The production unit.</param>
        /// <param name="localizationBreeders">The breeders locations.</param>
        public static BusinessResult UpdateSowsLocalization(int domainId, Guid productionUnitId, Dictionary<Guid, Guid?> localizationBreeders)
        {
            // Sets each listed breeder's location in one production unit from the map; a null
            // value writes NULL and frees the breeder's place. Breeders with no link row in that
            // unit are ignored by the join.
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE b
                            SET b.LocalizationId = t.LocalizationId
                            FROM @table t 
                                INNER JOIN PO.ProductionUnitBreeder b
                                    ON b.DomainId = t.DomainId 
                                        AND b.ProductionUnitId = t.ProductionUnitId
                                        AND b.BreederId = t.BreederId"))
                {
                    // CreateTableProductionUnitBreeder fills only the key columns and the location
                    // column that the UPDATE reads as t.LocalizationId.
                    cmd.Parameters.Add(CreateTableProductionUnitBreeder(domainId, productionUnitId, localizationBreeders, "table"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Update breeders sows teat number.
        /// </summary>
        /// <param name="domainId">The domain.</param>
        /// <param name="teatsNumbers">The teat numbers.</param>
        public static BusinessResult UpdateSowsTeatsNumber(int domainId, Dictionary<Guid, int?> teatsNumbers)
        {
            // Writes teat numbers per breeder; a null value clears the stored number. The UPDATE
            // reads only the Id and TeatsNumber columns of the wide breeder table type.
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE b
                            SET b.TeatsNumber = t.TeatsNumber
                            FROM @table t 
                                INNER JOIN PO.Breeder b
                                    ON b.DomainId = t.DomainId 
                                        AND b.Id = t.Id"))
                {
                    cmd.Parameters.Add(CreateTableTeatsNumbersSqlParameter(domainId, teatsNumbers, "table"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

		/// <summary>
		/// Update breeders sows EarTagNo.
		/// </summary>
		/// <param name="domainId">The domain.</param>
		/// <param name="productionUnitId">The production unit.</param>
		/// <param name="earTagNos">The ear tag numbers.</param>
		public static BusinessResult UpdateSowsEarTagNo(int domainId, Guid productionUnitId, Dictionary<Guid, string> earTagNos)
		{
			// Reassigns ear tags within one production unit so that each tag stays with one
			// breeder. The first UPDATE takes each incoming non-null tag away from whichever link
			// row holds it, and the second writes each breeder's new value. Example: A holds 'T1'
			// and the map is {B: 'T1'}; statement one clears A, statement two gives B 'T1'. In the
			// reverse order, the clearing step would wipe B's new tag.
			BusinessResult result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE b
                            SET b.EarTagNo = NULL
                            FROM @table t 
                                INNER JOIN PO.ProductionUnitBreeder b
                                    ON b.DomainId = t.DomainId 
                                        AND b.ProductionUnitId = t.ProductionUnitId
                            WHERE b.EarTagNo = t.EarTagNo
                                AND t.EarTagNo IS NOT NULL

                            UPDATE b
                            SET b.EarTagNo = t.EarTagNo
                            FROM @table t 
                                INNER JOIN PO.ProductionUnitBreeder b
                                    ON b.DomainId = t.DomainId 
                                        AND b.ProductionUnitId = t.ProductionUnitId
                                        AND b.BreederId = t.BreederId"))
				{
					// The table rows carry the tag at column index 4, with an empty string sent as
					// NULL by CreateTableProductionUnitBreederEarTagNo.
					cmd.Parameters.Add(CreateTableProductionUnitBreederEarTagNo(domainId, productionUnitId, earTagNos, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

        /// <summary>
        /// Erase sows localization.
        /// </summary>
        /// <param name="domainId">The domain</param>
        /// <param name="localizationId">The localisation id</param>
        public static BusinessResult SetFreeSowsLocalization(int domainId, Guid localizationId)
        {
            // Clears a location from every link row that uses it, in whichever production unit of
            // the domain.
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE b
                            SET b.LocalizationId = null
                            FROM PO.ProductionUnitBreeder b
                            Where b.DomainId = @domainId 
                                AND b.localizationId = @localizationId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("localizationId", localizationId);
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Erase sows localization.
        /// </summary>
        /// <param name="domainId">The domain</param>
        /// <param name="localizationIds">The localisation ids</param>
        public static BusinessResult SetFreeSowsLocalizations(int domainId, List<Guid> localizationIds)
        {
            // List form: one UPDATE clears every link row whose location is among the ids.
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE b
                            SET b.LocalizationId = null
                            FROM @tableIds t
                                INNER JOIN PO.ProductionUnitBreeder b
                                    ON b.DomainId = t.DomainId 
                                    AND b.localizationId = t.Id"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, localizationIds, "tableIds"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Creates the table production unit breeder.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="localisationBreederIds">The localisation breeder ids.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// SQL parameter.
        /// </returns>
        internal static SqlParameter CreateTableProductionUnitBreeder(int domainId, Guid productionUnitId, Dictionary<Guid, Guid?> localisationBreederIds, string parameterName)
        {
            // Builds a [PO].[TypeTableProductionUnitBreeder] parameter that carries only location
            // data: each dictionary key becomes a row with the domain, the unit and the breeder
            // id.
            string parameterNameTemp = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameTemp = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterNameTemp, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableProductionUnitBreeder]";

            if (localisationBreederIds != null && localisationBreederIds.Any())
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] ct = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("LocalisationId", SqlDbType.UniqueIdentifier)
                };
                foreach (Guid breederId in localisationBreederIds.Keys)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord recordProductionUnitBreeder = new Microsoft.SqlServer.Server.SqlDataRecord(ct);
                    recordProductionUnitBreeder.SetInt32(0, domainId);
                    recordProductionUnitBreeder.SetGuid(1, productionUnitId);
                    recordProductionUnitBreeder.SetGuid(2, breederId);
                    // RegisterNo is set to an empty string and EarTagNo stays DBNull;
                    // UpdateSowsLocalization reads neither column.
                    recordProductionUnitBreeder.SetString(3, string.Empty);
                    // Columns bind by position, so index 5 is the location column the UPDATE
                    // reads. A null location leaves it DBNull, which the UPDATE writes as NULL.
                    if (localisationBreederIds[breederId].HasValue)
                    {
                        recordProductionUnitBreeder.SetGuid(5, localisationBreederIds[breederId].Value);
                    }
                    records.Add(recordProductionUnitBreeder);
                }
                sqlParameter.Value = records;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }

		/// <summary>
		/// Creates the table production unit breeder.
		/// </summary>
		/// <param name="domainId">The domain id.</param>
		/// <param name="productionUnitId">The production unit id.</param>
		/// <param name="earTagNos">The ear tag numbers by breeder id.</param>
		/// <param name="parameterName">Name of the parameter.</param>
		/// <returns>
		/// SQL parameter.
		/// </returns>
		internal static SqlParameter CreateTableProductionUnitBreederEarTagNo(int domainId, Guid productionUnitId, Dictionary<Guid, string> earTagNos, string parameterName)
		{
			// Same table type as above, here carrying ear tags: index 4 holds the tag and the
			// location stays DBNull.
			string parameterNameTemp = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				parameterNameTemp = "@" + parameterName;
			}

			SqlParameter sqlParameter = new SqlParameter(parameterNameTemp, SqlDbType.Structured);
			sqlParameter.Direction = ParameterDirection.Input;
			sqlParameter.TypeName = "[PO].[TypeTableProductionUnitBreeder]";

			if (!EnumerableHelper.IsNullOrEmpty(earTagNos))
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				Microsoft.SqlServer.Server.SqlMetaData[] ct = new Microsoft.SqlServer.Server.SqlMetaData[]
				{
					new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
					new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("LocalisationId", SqlDbType.UniqueIdentifier)
				};
				foreach (Guid breederId in earTagNos.Keys)
				{
					Microsoft.SqlServer.Server.SqlDataRecord recordProductionUnitBreeder = new Microsoft.SqlServer.Server.SqlDataRecord(ct);
					recordProductionUnitBreeder.SetInt32(0, domainId);
					recordProductionUnitBreeder.SetGuid(1, productionUnitId);
					recordProductionUnitBreeder.SetGuid(2, breederId);
					recordProductionUnitBreeder.SetString(3, string.Empty);
					// An empty string is sent as DBNull, so {B: ''} clears B's tag in the second
					// statement of UpdateSowsEarTagNo. It takes no tag away from others, because
					// the first statement filters on t.EarTagNo IS NOT NULL.
					if (!string.IsNullOrEmpty(earTagNos[breederId]))
					{
						recordProductionUnitBreeder.SetString(4, earTagNos[breederId]);
					}
					records.Add(recordProductionUnitBreeder);
				}
				sqlParameter.Value = records;
			}
			else
			{
				sqlParameter.Value = null;
			}

			return sqlParameter;
		}

        /// <summary>
        /// Reset batch ids of specified sows
        /// </summary>
        /// <param name="domainId">The domain</param>
        /// <param name="sowIds">The sows ids</param>
        public static BusinessResult ResetTransferBatchIds(int domainId, List<Guid> sowIds)
        {
            // Clears TransferBatchId on every breeding event of the given sows, in any production
            // unit; BatchId is left unchanged.
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE e
                            SET e.TransferBatchId = NULL                            
                            FROM @tableIds t 
                                INNER JOIN PO.BreedingEvent e
                                    ON t.DomainId = e.DomainId
                                    AND t.Id = e.BreederId "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, sowIds, "tableIds"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads breeders ids concerned by a batch.
        /// </summary>
        /// <param name="domainId">The domain</param>
        /// <param name="batchId">The batch id</param>
        internal static BusinessResult<List<Guid>> LoadBreederIdsFromBatch(int domainId, Guid batchId)
        {
            // Lists the breeders with at least one event in the batch, whether through BatchId or
            // TransferBatchId; DISTINCT returns each breeder once, however many of its events
            // match.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT DISTINCT BreederId
                    FROM PO.BreedingEvent
                    WHERE DomainId = @domainId 
                        AND (BatchId=@batchId OR TransferBatchId=@batchId) "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("batchId", batchId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("BreederId"));
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #endregion Animal Data

        /// <summary>
        /// Update breeders sows career validity.
        /// </summary>
        /// <param name="domainId">The domain.</param>
        /// <param name="validities">The career validities.</param>
        public static BusinessResult UpdateSowsCareerValidity(int domainId, Dictionary<Guid, bool> validities)
        {
            // Writes IsValidCareer per breeder from the map in one UPDATE; ids with no breeder row
            // are ignored.
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE b
                            SET b.IsValidCareer = t.Value
                            FROM @table t 
                                INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.Id = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableBoolIdSqlParameter(domainId, validities, "table"));
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieve breeders mothers from additional nos
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="farmId">The farmId.</param>
        /// <param name="motherAdditionalNos">The mothers additional nos.</param>
        /// <returns>The mothers dictionnary with additional no as key.</returns>
        public static BusinessResult<Dictionary<string, Mother>> LoadMothers(int domainId, Guid farmId, IEnumerable<string> motherAdditionalNos)
        {
            // Resolves mother numbers in two ways. Numbers that are breeders of the farm become
            // Mother entries enriched with their presences and farrowing dates. The rest are
            // searched as tattooing numbers on breeding events in the farm's units, taking the
            // tattooing id, the sex and the event date as birth date. The result is keyed by
            // additional number, and numbers found neither way are absent.
            BusinessResult<Dictionary<string, Mother>> result = new BusinessResult<Dictionary<string, Mother>>();
            result.Value = new Dictionary<string, Mother>();
            // mothersById indexes only the breeder-backed mothers, so the presence and farrowing
            // steps can attach data by breeder id; tattoo-backed mothers get neither.
            Dictionary<Guid, Mother> mothersById = new Dictionary<Guid, Mother>();
            List<string> motherNotBreedersAdditionalNo = new List<string>();

            using (var session = new PODataAccessSession(result))
            {
                //Check if mothers are breeders present in the farm
                var motherBreeders = LoadBreeders(domainId, farmId, motherAdditionalNos);
                result.Merge(motherBreeders);
                // Numbers that are not breeders of the farm go to the fallback list for the
                // tattoo search below.
                if (result.IsSuccess)
                {
                    foreach (string motherAdditionalNo in motherAdditionalNos)
                    {
                        // The lookup uses the caller's string; a number given twice passes this
                        // test twice, and the second Add throws ArgumentException.
                        if (motherBreeders.Value.ContainsKey(motherAdditionalNo))
                        {
                            var breeder = motherBreeders.Value[motherAdditionalNo];
                            Mother mother = new Mother()
                            {
                                Id = breeder.Id,
                                AdditionalNo = breeder.AdditionalNo,
                                BirthDate = breeder.BirthDate,
                                Sex = breeder.Sex
                            };
                            result.Value.Add(mother.AdditionalNo, mother);
                            mothersById.Add(mother.Id, mother);
                        }
                        else
                        {
                            motherNotBreedersAdditionalNo.Add(motherAdditionalNo);
                        }
                    }
                }
                // At this point result.Value holds only breeder-backed mothers, so the presence
                // and farrowing queries are skipped when none of the numbers is a farm breeder.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
                {
                    // RECUPERATION DES PRESENCES DES RENOUVELEMENTS
                    var renewalsPresences = LoadBreedersPresences(domainId, mothersById.Keys.ToList());
                    result.Merge(renewalsPresences);
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(renewalsPresences.Value))
                    {
                        foreach (Guid motherId in renewalsPresences.Value.Keys)
                        {
                            // LoadBreedersPresences returns keys only for the ids it was given, so
                            // the indexer always finds the mother.
                            mothersById[motherId].RangePresences = renewalsPresences.Value[motherId];
                        }
                    }
                }
                //RECUPERATION DES DATES DE MISE BAS POUR CHAQUE mother
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                SELECT e.BreederId, e.EventDate as FarrowingDate
                                FROM @table t
                                    INNER JOIN PO.BreedingEvent e
                                    ON e.DomainId = t.DomainId 
                                        AND e.BreederId = t.Id
                                WHERE e.DomainId = @domainId 
                                    AND e.Kind = '{0}'", BreedingEventKind.Farrowing.GetDataValue()))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, mothersById.Keys, "table"));
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    var breederId = dataReader.GetGuidValue("BreederId");
                                    // Each farrowing event appends its date, so a sow with three
                                    // farrowings gets three dates, in no guaranteed order since
                                    // the query has no ORDER BY. The indexer is safe because the
                                    // table holds only mothersById keys.
                                    mothersById[breederId].FarrowingDates.Add(dataReader.GetValue<DateTime>("FarrowingDate"));
                                }
                            }
                        }
                    }
                }
                //Check if mothers are missing Parents in Referential
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(motherNotBreedersAdditionalNo))
                {
                    // The tattooing search is confined to the farm through the event's production
                    // unit, and BirthDate comes from the tattooing event's date.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                SELECT t.Id, t.TattooingNo, t.Sex
                                    , e.EventDate
                                FROM @table ta 
                                    INNER JOIN PO.Tattooing t
                                        ON t.DomainId = ta.DomainId 
                                        AND t.TattooingNo = ta.Value
                                    INNER JOIN PO.BreedingEvent e
                                        ON e.DomainId = t.DomainId
                                        AND e.Id = t.BreedingEventId
                                    INNER JOIN PO.ProductionUnit p
                                        ON p.DomainId = e.DomainId
                                        AND p.Id = e.ProductionUnitId
                                WHERE t.DomainId = @domainId 
                                    AND p.FarmId = @farmId"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmId", farmId);
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, motherNotBreedersAdditionalNo, "table"));
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    Mother mother = new Mother()
                                    {
                                        Id = dataReader.GetGuidValue("Id"),
                                        AdditionalNo = dataReader.GetStringValue("TattooingNo"),
                                        BirthDate = dataReader.GetValue<DateTime>("EventDate"),
                                        Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"))
                                    };
                                    // Add throws ArgumentException if the same tattooing number
                                    // comes back twice, for instance from two tattooing rows in
                                    // the farm.
                                    result.Value.Add(mother.AdditionalNo, mother);
                                }
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Retrieve breeders fathers from additional nos
        /// </summary>
        /// <param name="domainId">The domainId.</param>
        /// <param name="farmId">The farmId.</param>
        /// <param name="fatherAdditionalNos">The fathers additional nos.</param>
        /// <returns>The fathers dictionnary with additional no as key.</returns>
        internal static BusinessResult<Dictionary<string, Breeder>> LoadFathers(int domainId, Guid farmId, IEnumerable<string> fatherAdditionalNos)
        {
            // Same two-step lookup as LoadMothers, without the presence and farrowing data. Farm
            // breeders are returned as LoadBreeders built them, and the remaining numbers are
            // searched as tattooing numbers in the farm's units, then turned into minimal Breeder
            // objects.
            BusinessResult<Dictionary<string, Breeder>> result = new BusinessResult<Dictionary<string, Breeder>>();
            result.Value = new Dictionary<string, Breeder>();
            List<string> fatherNotBreedersAdditionalNo = new List<string>();

            using (var session = new PODataAccessSession(result))
            {
                //Check if fathers are breeders present in the farm
                var fatherBreeders = LoadBreeders(domainId, farmId, fatherAdditionalNos);
                result.Merge(fatherBreeders);
                // Numbers that are not breeders of the farm go to the tattoo fallback below.
                if (result.IsSuccess)
                {
                    foreach (string fatherAdditionalNo in fatherAdditionalNos)
                    {
                        // A father found as a breeder is the same Breeder instance LoadBreeders
                        // built, with every field CreateBreederEntity fills.
                        if (fatherBreeders.Value.ContainsKey(fatherAdditionalNo))
                        {
                            result.Value.Add(fatherAdditionalNo, fatherBreeders.Value[fatherAdditionalNo]);
                        }
                        else
                        {
                            fatherNotBreedersAdditionalNo.Add(fatherAdditionalNo);
                        }
                    }
                }
                //Check if fathers are missing Parents in Referential
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(fatherNotBreedersAdditionalNo))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                SELECT t.Id, t.TattooingNo, t.Sex
                                    , e.EventDate
                                FROM @table ta 
                                    INNER JOIN PO.Tattooing t
                                        ON t.DomainId = ta.DomainId 
                                        AND t.TattooingNo = ta.Value
                                    INNER JOIN PO.BreedingEvent e
                                        ON e.DomainId = t.DomainId
                                        AND e.Id = t.BreedingEventId
                                    INNER JOIN PO.ProductionUnit p
                                        ON p.DomainId = e.DomainId
                                        AND p.Id = e.ProductionUnitId
                                WHERE t.DomainId = @domainId 
                                    AND p.FarmId = @farmId"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmId", farmId);
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, fatherNotBreedersAdditionalNo, "table"));
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    Breeder father = new Breeder();
                                    father.Id = dataReader.GetGuidValue("Id");
                                    father.AdditionalNo = dataReader.GetStringValue("TattooingNo");
                                    // Tattoo-only fathers get just Id, AdditionalNo, Sex and the
                                    // tattooing event date as BirthDate; their Id is the tattooing
                                    // row's id, not a breeder id.
                                    father.BirthDate = dataReader.GetValue<DateTime>("EventDate");
                                    father.Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
                                    result.Value.Add(father.AdditionalNo, father);
                                }
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Creates the table teats numbers SQL parameter.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="teatsNumbers">The teats numbers by breeder id.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// SQL parameter.
        /// </returns>
        private static SqlParameter CreateTableTeatsNumbersSqlParameter(int domainId, Dictionary<Guid, int?> teatsNumbers, string parameterName)
        {
            // Builds a [PO].[TypeTableBreeder] parameter for UpdateSowsTeatsNumber. A null name
            // throws ArgumentNullException, and a name without '@' gets one prepended.
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            string parameterNameTemp = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameTemp = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterNameTemp, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableBreeder]";

            if (!EnumerableHelper.IsNullOrEmpty(teatsNumbers))
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] ct = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthThirdId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.DateTime),
                    new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("Sex", SqlDbType.Char, 1),
                    new Microsoft.SqlServer.Server.SqlMetaData("OriginNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 100),
                    new Microsoft.SqlServer.Server.SqlMetaData("ToCull", SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("IsValidCareer", SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("SpecificNo", SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("TeatsNumber", SqlDbType.SmallInt)
                };
                foreach (var teatsNumber in teatsNumbers)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord recordBreeder = new Microsoft.SqlServer.Server.SqlDataRecord(ct);
                    recordBreeder.SetInt32(0, domainId);
                    recordBreeder.SetGuid(1, teatsNumber.Key);
                    // The wide table type gets filler values for columns the UPDATE never reads:
                    // an empty farm id, female sex, ToCull false and IsValidCareer true. The other
                    // unused columns stay DBNull.
                    recordBreeder.SetGuid(2, Guid.Empty);
                    recordBreeder.SetString(7, Sex.Female.GetDataValue());
                    recordBreeder.SetBoolean(10, false);
                    recordBreeder.SetBoolean(11, true);
                    if (teatsNumber.Value.HasValue)
                    {
                        // The count is narrowed to short to fit the SmallInt column. A null count
                        // leaves the column DBNull, which the UPDATE writes as NULL.
                        recordBreeder.SetInt16(13, (short)teatsNumber.Value.Value);
                    }
                    records.Add(recordBreeder);
                }
                sqlParameter.Value = records;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }
    }
}
