/*
 * Reads and writes sows groups, stored as rows of PO.SowsGroup with their member sows in
 * PO.SowsGroupSow, and searches the female breeders of a production unit. Each method builds a
 * BusinessResult and opens a PODataAccessSession over it. It then runs parameterized SQL through
 * DataAccessCommand and reads rows only while that result still reports success. Writes first look
 * up code and name clashes and validate the entity, then insert or update the group row. For
 * Normal groups they then rewrite the member rows through DeleteSowsOfSowsGroup and
 * AddSowsOfSowsGroup. Sets of ids go to SQL Server as table-valued parameters, and the filtered
 * breeder search builds its join and where fragments from a SowFilter before formatting the final
 * query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Dal class for sow's groups.
    /// </summary>
    internal static class SowsGroupDal
    {
        /// <summary>
        /// Loads sows groups.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="sowsGroupType">The sow group type.</param>
        /// <returns>List of sows groups filtered</returns>
        internal static BusinessResult<List<SowsGroup>> LoadSowsGroups(int domainId, Guid? productionUnitId, SowsGroupType? sowsGroupType)
        {
            // The result's Value is assigned only at the very end and only on success, so a failed
            // load leaves it at its default rather than exposing a half-built list; the first
            // query loads the group rows and the second attaches their member sows.
            BusinessResult<List<SowsGroup>> result = new BusinessResult<List<SowsGroup>>();
            List<SowsGroup> listSowsGroups = null;

            // The session is built on result, so failures of the commands below are expected to
            // show up through result.IsSuccess, which is why each read loop tests it right after
            // ExecuteReader instead of reading blindly.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // A null productionUnitId or sowsGroupType makes its IS NULL test true and
                // switches that filter off; passing only a domain id returns every group of the
                // domain whatever its unit or type.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT Id, Code, Name, ProductionUnitId, Type, IsActive, Comment, Criteria
                    FROM PO.SowsGroup
                    WHERE DomainId = @domainId
                    AND (@productionUnitId IS NULL OR ProductionUnitId = @productionUnitId)
                    AND (@sowsGroupType IS NULL OR Type=@sowsGroupType)"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // The enum is sent as its stored data value, the same form CreateEntity parses
                    // back from the Type column; a null type is sent as null so that the IS NULL
                    // branch of the query matches.
                    command.SetParam("sowsGroupType", sowsGroupType == null ? null : EnumHelper.GetDataValue<SowsGroupType?>(sowsGroupType));

                    listSowsGroups = new List<SowsGroup>();
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each group comes out of CreateEntity with an empty SowsGroupSows
                                // list, which the membership query below fills.
                                listSowsGroups.Add(CreateEntity(dataReader));
                            }
                        }
                    }
                }

                // The membership query runs only when at least one group was loaded, because its
                // only input is the table of loaded group ids; an empty list skips it and is
                // returned as an empty, successful result.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listSowsGroups))
                {
                    // Rows are sorted by SowsGroupId so all members of one group arrive together,
                    // which lets the loop below keep the group it last found instead of searching
                    // the list for every row.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT SowsGroupId, BreederId
                            FROM @tableIds t 
                                INNER JOIN PO.SowsGroupSow sgs ON sgs.DomainId = t.DomainId AND sgs.SowsGroupId = t.Id
                            ORDER BY SowsGroupId "))
                    {
                        command.SetParam("domainId", domainId);
                        // The ids of the loaded groups become the tableIds table-valued parameter,
                        // each row tagged with domainId so the join on DomainId matches.
                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(
                                domainId, listSowsGroups.Select(item => item.Id).ToList<Guid>(), "tableIds"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                Guid? sowsGroupId = null;
                                SowsGroup sowsGroup = null;
                                while (dataReader.Read())
                                {
                                    sowsGroupId = dataReader.GetGuidValue("SowsGroupId");
                                    // The cached group is replaced only when the row's group id
                                    // differs from it: for rows G1, G1, G2 the list is searched
                                    // twice, not three times, and the second G1 row reuses the
                                    // group found for the first.
                                    if (sowsGroup == null || GuidHelper.IsEqual(sowsGroup.Id, sowsGroupId) == false)
                                    {
                                        sowsGroup =
                                            listSowsGroups.FirstOrDefault(
                                            item => GuidHelper.IsEqual(item.Id, sowsGroupId));
                                    }
                                    // A membership row whose group is not in the loaded list is
                                    // passed over rather than failing the load.
                                    if (sowsGroup != null)
                                    {
                                        sowsGroup.SowsGroupSows.Add(new SowsGroupSow()
                                        {
                                            Id = dataReader.GetGuidValue("BreederId")
                                        });
                                    }
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result.Value = listSowsGroups;
                }
                // Complete is called here whatever the outcome, unlike the write methods of this
                // class, which complete only after a success.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads sows groups.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="sowsGroupType">The sow group type.</param>
        /// <returns>List of sows groups filtered</returns>
        internal static BusinessResult<List<Guid>> LoadSowsGroupIds(int domainId, Guid? productionUnitId, SowsGroupType? sowsGroupType)
        {
            // Uses the same filters as LoadSowsGroups but reads only the Id column and runs no
            // membership query, so it returns group ids alone.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> listSowsGroupIds = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT Id
                    FROM PO.SowsGroup
                    WHERE DomainId = @domainId
                    AND (@productionUnitId IS NULL OR ProductionUnitId = @productionUnitId)
                    AND (@sowsGroupType IS NULL OR Type=@sowsGroupType)"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // As in LoadSowsGroups, a null type is sent as null so the IS NULL branch
                    // disables the type filter.
                    command.SetParam("sowsGroupType", sowsGroupType == null ? null : EnumHelper.GetDataValue<SowsGroupType?>(sowsGroupType));

                    listSowsGroupIds = new List<Guid>();
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                listSowsGroupIds.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // The id list is exposed only after a successful read; on failure Value keeps its
                // default.
                if (result.IsSuccess)
                {
                    result.Value = listSowsGroupIds;
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads the sows groups of sows.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="breederIds">The breeder ids.</param>
        /// <returns>The sows group ids by breeder id</returns>
        internal static BusinessResult<Dictionary<Guid, List<Guid>>> LoadSowsGroupsOfSows(int domainId, Guid productionUnitId, List<Guid> breederIds)
        {
            // Maps each requested breeder to the ids of the groups it belongs to within one
            // production unit; a breeder in no group gets no key at all, so callers must test for
            // an absent key rather than an empty list.
            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            Dictionary<Guid, List<Guid>> sowsGroupsSows = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The tableIds rows carry domain, production unit and breeder id, so the join
                // keeps only memberships recorded for that same unit, and the sort by BreederId
                // keeps each breeder's rows adjacent.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT BreederId, SowsGroupId
                    FROM @tableIds t
                    INNER JOIN PO.SowsGroupSow g
                        ON g.DomainId = t.DomainId
                        AND g.ProductionUnitId = t.ProductionUnitId    
                        AND g.BreederId = t.Id
                    ORDER BY BreederId"))
                {
                    // This overload of CreateTableIdSqlParameter takes productionUnitId as well,
                    // supplying the t.ProductionUnitId column used in the join.
                    command.Parameters.Add(
                        POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId, productionUnitId, breederIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            Guid breederId;
                            Guid lastBreederId = Guid.Empty;
                            Guid sowsGroupId;
                            while (dataReader.Read())
                            {
                                breederId = dataReader.GetGuidValue("BreederId");
                                sowsGroupId = dataReader.GetGuidValue("SowsGroupId");
                                // A new key is added each time the breeder id changes from the
                                // previous row, which relies on ORDER BY BreederId; unsorted rows
                                // could repeat a breeder later and Dictionary.Add would throw on
                                // the duplicate key. Rows (B1,G1), (B1,G2), (B2,G1) give {B1: [G1,
                                // G2], B2: [G1]}.
                                if (GuidHelper.IsEqual(breederId, lastBreederId) == false)
                                {
                                    sowsGroupsSows.Add(breederId, new List<Guid>());
                                    lastBreederId = breederId;
                                }
                                sowsGroupsSows[breederId].Add(sowsGroupId);
                            }
                        }
                    }
                }
                session.Complete();
            }

            // Value is assigned after the session has closed and only on success, so a failed read
            // leaves it at its default rather than a partial dictionary.
            if (result.IsSuccess)
            {
                result.Value = sowsGroupsSows;
            }

            return result;
        }

        /// <summary>
        /// Loads the sows groups of sows.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="breederId">The breeder id.</param>
        /// <returns>The sows group ids by production unit id</returns>
        internal static BusinessResult<Dictionary<Guid, List<Guid>>> LoadSowsGroupsOfSows(int domainId, Guid breederId)
        {
            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            // Value is set before the session opens, so even when the query fails the caller
            // receives an empty dictionary rather than a default value.
            result.Value = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Looks up one sow's memberships across every production unit of the domain, keyed
                // below by ProductionUnitId.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT ProductionUnitId, SowsGroupId
                    FROM PO.SowsGroupSow g
                    WHERE g.DomainId = @domainId
                        AND g.BreederId = @sowId
                    ORDER BY BreederId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("sowId", breederId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                // ContainsKey is used instead of relying on row order because the
                                // query sorts by BreederId, which is the same for every row here,
                                // so rows of one unit need not be adjacent; a sow in G1 and G2 of
                                // unit U1 and G3 of U2 gives {U1: [G1, G2], U2: [G3]}.
                                if (!result.Value.ContainsKey(productionUnitId))
                                {
                                    result.Value.Add(productionUnitId, new List<Guid>());
                                }
                                result.Value[productionUnitId].Add(dataReader.GetGuidValue("SowsGroupId"));
                            }
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads sows group.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="sowsGroupId">The sow group id.</param>
        /// <returns>The sows group</returns>
        internal static BusinessResult<SowsGroup> LoadSowsGroup(int domainId, Guid sowsGroupId)
        {
            BusinessResult<SowsGroup> result = new BusinessResult<SowsGroup>();
            // sowsGroup starts as an empty entity but is handed out only when the row was found
            // and both queries succeeded.
            SowsGroup sowsGroup = new SowsGroup();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT Id, Code, Name, ProductionUnitId, Type, IsActive, Comment, Criteria
                    FROM PO.SowsGroup
                    WHERE DomainId = @domainId AND Id = @sowGroupId "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("sowGroupId", sowsGroupId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            if (dataReader.Read())
                            {
                                sowsGroup = CreateEntity(dataReader);
                            }
                            else
                            {
                                // A missing group is reported as SowsGroupUnknown; this also turns
                                // result into a failure, which skips the membership query below
                                // and leaves Value unset.
                                result.AddError(BusinessErrorKindsCore.SowsGroupUnknown, "Errors.UnknownElement");
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT SowsGroupId, BreederId
                        FROM PO.SowsGroupSow
                        WHERE DomainId = @domainId AND SowsGroupId = @sowsGroupId "))
                    {
                        command.SetParam("domainId", domainId);
                        // Members are queried with the id read back from the group row, which
                        // equals the requested sowsGroupId.
                        command.SetParam("sowsGroupId", sowsGroup.Id);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Only the breeder id is kept for each member; no other column
                                    // of PO.SowsGroupSow is read.
                                    sowsGroup.SowsGroupSows.Add(new SowsGroupSow()
                                    {
                                        Id = dataReader.GetGuidValue("BreederId")
                                    });
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result.Value = sowsGroup;
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Creates the entity.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>The sows group</returns>
        private static SowsGroup CreateEntity(DataAccessReaderResult dataReader)
        {
            // Maps one row from any query that selects the eight PO.SowsGroup columns used here;
            // Type holds a data value parsed back with EnumHelper, and SowsGroupSows starts empty
            // so callers can append members to it.
            return new SowsGroup
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                SowsGroupType = EnumHelper.GetValueOfEnum<SowsGroupType>(dataReader.GetStringValue("Type")),
                IsActive = dataReader.GetValue<bool>("IsActive"),
                Comment = dataReader.GetStringValue("Comment"),
                Criteria = dataReader.GetStringValue("Criteria"),
                SowsGroupSows = new List<SowsGroupSow>()
            };
        }

        /// <summary>
        /// Loads the sows of the specified criteria
        /// </summary>
        /// <param name="domainId">The domain id</param>
        /// <param name="productionUnitId">The production unit id</param>
        /// <param name="criteria">The criteria</param>
        /// <param name="searchDate">The search date</param>
        /// <returns>The breeders ids</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "searchDate")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "criteria")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "domainId",  Justification="Enlever le suppressMessage lorsque le code sera finalisé.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "productionUnitId")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "domainId", Justification = "Enlever le suppressMessage lorsque le code sera finalisé.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "criteria", Justification = "Enlever le suppressMessage lorsque le code sera finalisé.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "searchDate", Justification = "Enlever le suppressMessage lorsque le code sera finalisé.")]
        internal static BusinessResult<List<Guid>> LoadSowsOfCriteria(int domainId, Guid? productionUnitId, string criteria, DateTime? searchDate)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            return result;
        }

        /// <summary>
        /// Adds the sows group.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="sowsGroup">The sows group.</param>
        /// <returns>pre-business result</returns>
        internal static BusinessResult AddSowsGroup(int domainId, SowsGroup sowsGroup)
        {
            BusinessResult result = new BusinessResult();

            // resultIsValidSowsGroup starts with Value false so that, when the code and name
            // lookup fails and validation never runs, the insert below stays skipped.
            BusinessResult<bool> resultIsValidSowsGroup = new BusinessResult<bool>() { Value = false };

            // On vérifie que le code et le nom du groupe de truies n'existe pas pour le même SowsGroupType et la même unité de production.
            BusinessResult<List<SowsGroup>> resultExistCodeName = ExistCodeNameSowsGroup(
                domainId, sowsGroup.ProductionUnitId, null, sowsGroup.Code, sowsGroup.Name);
            // The type argument is null, so groups of any type in the same unit with this exact
            // code and name are returned; SowsGroupRule.IsValidSowsGroup receives that list and
            // decides whether the entity is acceptable.
            result.Merge(resultExistCodeName);

            if (resultExistCodeName.IsSuccess)
            {
                // On vérifie que la validation de l'entité est correcte. 
                resultIsValidSowsGroup = SowsGroupRule.IsValidSowsGroup(sowsGroup, resultExistCodeName.Value);
            }
            // This merge copies validation errors into result; the insert then needs both a
            // successful result and a true Value, since validation may return false.
            result.Merge(resultIsValidSowsGroup);

            if (result.IsSuccess && resultIsValidSowsGroup.Value)
            {
                // The group row and then its members are written inside this one session, and
                // Complete is called only when both steps left result successful.
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        INSERT INTO PO.SowsGroup(Id, DomainId, Code, Name, Type, IsActive, Comment, Criteria, ProductionUnitId)
                        VALUES (@id, @domainId, @code, @name, @type, @isActive, @comment, @criteria, @productionUnitId) "))
                    {
                        // The id comes from the caller's entity; this method does not generate
                        // one.
                        command.SetParam("id", sowsGroup.Id);
                        command.SetParam("domainId", domainId);
                        command.SetParam("code", sowsGroup.Code);
                        command.SetParam("name", sowsGroup.Name);
                        // The type is stored as its data value, the form CreateEntity and
                        // ExistCodeNameSowsGroup parse back with GetValueOfEnum.
                        command.SetParam("type", EnumHelper.GetDataValue<SowsGroupType>(sowsGroup.SowsGroupType));
                        command.SetParam("isActive", sowsGroup.IsActive);
                        command.SetParam("comment", sowsGroup.Comment);
                        command.SetParam("criteria", sowsGroup.Criteria);

                        command.SetParam("productionUnitId", sowsGroup.ProductionUnitId);
                        command.ExecuteNonQuery();
                    }

                    if (result.IsSuccess)
                    {
                        // Only Normal groups get member rows; any other type is saved with its
                        // Criteria text and no PO.SowsGroupSow rows.
                        if (sowsGroup.SowsGroupType == SowsGroupType.Normal)
                        {
                            // The entity itself is passed as the last argument so that errors
                            // about unknown sows are bound to entries of its SowsGroupSows list.
                            result.Merge(AddSowsOfSowsGroup(domainId, sowsGroup.ProductionUnitId, sowsGroup.Id, sowsGroup.SowsGroupSows, sowsGroup));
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
        /// Updates the sows group.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="sowsGroup">The sows group.</param>
        /// <returns>pre-business result</returns>
        internal static BusinessResult UpdateSowsGroup(int domainId, SowsGroup sowsGroup)
        {
            BusinessResult result = new BusinessResult();

            // As in AddSowsGroup, Value false keeps the update from running unless validation
            // explicitly returns true.
            BusinessResult<bool> resultIsValidSowsGroup = new BusinessResult<bool>() { Value = false };

            // On vérifie que le code et le nom du groupe de truies n'existe pas pour le même SowsGroupType et la même unité de production.
            BusinessResult<List<SowsGroup>> resultExistCodeName = ExistCodeNameSowsGroup(
                domainId, sowsGroup.ProductionUnitId, null, sowsGroup.Code, sowsGroup.Name);
            result.Merge(resultExistCodeName);

            // Validation runs only after a successful code and name lookup, so a lookup failure
            // leaves result failed and the update skipped.
            if (result.IsSuccess)
            {
                // On vérifie que la validation de l'entité est correcte.
                resultIsValidSowsGroup = SowsGroupRule.IsValidSowsGroup(sowsGroup, resultExistCodeName.Value);
                result.Merge(resultIsValidSowsGroup);
            }

            if (result.IsSuccess && resultIsValidSowsGroup.Value)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Every column except DomainId and Id is overwritten from the entity,
                    // ProductionUnitId included; the affected row count is not checked, so an id
                    // with no row updates nothing without an error here.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                            UPDATE PO.SowsGroup
                            SET Code = @code, Name = @name, Type = @type, IsActive = @isActive
                                , Comment = @comment, Criteria = @criteria, ProductionUnitId = @productionUnitId
                            WHERE DomainId = @domainId AND Id = @sowsGroupId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("code", sowsGroup.Code);
                        command.SetParam("name", sowsGroup.Name);
                        command.SetParam("type", EnumHelper.GetDataValue<SowsGroupType>(sowsGroup.SowsGroupType));
                        command.SetParam("isActive", sowsGroup.IsActive);
                        command.SetParam("comment", sowsGroup.Comment);
                        command.SetParam("criteria", sowsGroup.Criteria);
                        command.SetParam("productionUnitId", sowsGroup.ProductionUnitId);
                        command.SetParam("sowsGroupId", sowsGroup.Id);

                        command.ExecuteNonQuery();
                    }

                    if (result.IsSuccess)
                    {
                        // For Normal groups membership is replaced wholesale: every existing
                        // member row is deleted, then the entity's current list is inserted, so
                        // sows that stay in the group are not inserted a second time alongside
                        // their old rows.
                        if (sowsGroup.SowsGroupType == SowsGroupType.Normal)
                        {
                            result.Merge(DeleteSowsOfSowsGroup(domainId, sowsGroup.Id));
                        }
                    }

                    // The insert runs only after a successful delete, and Complete below only
                    // after both; groups of other types keep their existing member rows untouched
                    // on update.
                    if (result.IsSuccess)
                    {
                        if (sowsGroup.SowsGroupType == SowsGroupType.Normal)
                        {
                            result.Merge(AddSowsOfSowsGroup(domainId, sowsGroup.ProductionUnitId, sowsGroup.Id, sowsGroup.SowsGroupSows, sowsGroup));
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
        /// Méthode privée - exists code name sow's group.
        /// </summary>
        /// <param name="domainId">Le domainId.</param>
        /// <param name="productionUnitId">Le productionUnitId.</param>
        /// <param name="sowsGroupType">Le type de groupe.</param>
        /// <param name="code">Code du groupe</param>
        /// <param name="name">Nom du groupe</param>
        /// <returns>pre-business result</returns>
        private static BusinessResult<List<SowsGroup>> ExistCodeNameSowsGroup(int domainId, Guid? productionUnitId, SowsGroupType? sowsGroupType, string code, string name)
        {
            // On vérifie que le code et le nom du groupe de truies n'existe pas pour le même SowsGroupType et la même unité de production.
            BusinessResult<List<SowsGroup>> result = new BusinessResult<List<SowsGroup>>();
            // Returns every group of the domain whose Code and Name both equal the given values,
            // optionally narrowed by unit and type; an empty list means no such group exists.
            List<SowsGroup> listSowsGroups = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Code and Name are compared with =, so whether case or trailing spaces matter
                // follows the column collation on the server.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT Id, Code, Name, ProductionUnitId, Type, IsActive, Comment, Criteria
                    FROM PO.SowsGroup
                    WHERE DomainId = @domainId
                        AND (@productionUnitId IS NULL OR ProductionUnitId = @productionUnitId)
                        AND (@sowsGroupType IS NULL OR Type=@sowsGroupType) 
                        AND Code = @code
                        AND Name = @name "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // A null type is sent as null so the IS NULL branch disables the type filter,
                    // as both AddSowsGroup and UpdateSowsGroup do.
                    command.SetParam("sowsGroupType", sowsGroupType == null ? null : EnumHelper.GetDataValue<SowsGroupType?>(sowsGroupType));
                    command.SetParam("code", code);
                    command.SetParam("name", name);

                    listSowsGroups = new List<SowsGroup>();

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            SowsGroup sowGroup;
                            while (dataReader.Read())
                            {
                                // This mapping matches CreateEntity, except that ProductionUnitId
                                // is read with GetValue<Guid> instead of GetGuidValue.
                                sowGroup = new SowsGroup();
                                sowGroup.Id = dataReader.GetGuidValue("Id");
                                sowGroup.Code = dataReader.GetStringValue("Code");
                                sowGroup.Name = dataReader.GetStringValue("Name");
                                sowGroup.ProductionUnitId = dataReader.GetValue<Guid>("ProductionUnitId");
                                sowGroup.SowsGroupType = EnumHelper.GetValueOfEnum<SowsGroupType>(dataReader.GetStringValue("Type"));
                                sowGroup.IsActive = dataReader.GetValue<bool>("IsActive");
                                sowGroup.Comment = dataReader.GetStringValue("Comment");
                                sowGroup.Criteria = dataReader.GetStringValue("Criteria");
                                sowGroup.SowsGroupSows = new List<SowsGroupSow>();
                                listSowsGroups.Add(sowGroup);
                            }
                        }
                    }
                }
                // Here Complete and the Value assignment both happen only on success, so a failed
                // lookup returns no list.
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = listSowsGroups;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes a sows group.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="sowsGroupId">The sows group id.</param>
        /// <returns>The result</returns>
        internal static BusinessResult DeleteSowsGroup(int domainId, Guid sowsGroupId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Member rows are removed first, through DeleteSowsOfSowsGroup with its own
                // session opened inside this one, and the group row is deleted only if that step
                // succeeded.
                result.Merge(DeleteSowsOfSowsGroup(domainId, sowsGroupId));
                
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE PO.SowsGroup 
                        WHERE DomainId = @domainId AND Id = @sowGroupId"))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("sowGroupId", sowsGroupId);
                        // The affected row count is not checked, so deleting an unknown id
                        // completes without an error.
                        command.ExecuteNonQuery();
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
        /// Deletes sows groups.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitIds">The production unit's ids.</param>
        /// <returns>The result</returns>
        internal static BusinessResult DeleteSowsGroups(int domainId, List<Guid> productionUnitIds)
        {
            //Pas assez de perfs si on appelle DeleteSowsGroup pour chaque groupe unitairement
            BusinessResult result = new BusinessResult();

            // Removes every group of the listed production units, with their member rows, in two
            // set-based statements instead of one call per group.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                //Méthode de suppression des truies non réutilisable car nécessite de charger les ids de groupes avant
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE sgs
                        FROM PO.SowsGroupSow sgs
                        INNER JOIN PO.SowsGroup sg ON sgs.SowsGroupId = sg.Id AND sgs.DomainId = sg.DomainId
                        INNER JOIN @tableIds t ON sg.ProductionUnitId = t.Id AND sg.DomainId = t.DomainId"))
                {
                    // Member rows must go first because this statement reaches them through their
                    // PO.SowsGroup row; once the groups themselves were deleted, their members
                    // could no longer be found by this join.
                    command.Parameters.Add(
                        POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    command.ExecuteNonQuery();
                }

                // The group rows are deleted only if removing their members succeeded.
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE sg
                        FROM PO.SowsGroup sg
                        INNER JOIN @tableIds t ON sg.ProductionUnitId = t.Id AND sg.DomainId = t.DomainId"))
                    {
                        // A fresh table-valued parameter is built from the same ids, since a
                        // SqlParameter can belong to only one command's parameter collection.
                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                        command.ExecuteNonQuery();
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
        /// Adds sows to the sows group.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <param name="productionUnitId">Production unit id.</param>
        /// <param name="sowsGroupId">Sows group id.</param>
        /// <param name="sowsGroupSows">Sows group sows id.</param>
        /// <param name="sowsGroup">Sows group.</param>
        /// <returns>Result of the adding</returns>
        internal static BusinessResult AddSowsOfSowsGroup(
            int domainId, Guid productionUnitId, Guid sowsGroupId, List<SowsGroupSow> sowsGroupSows, SowsGroup sowsGroup)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Vérification de la présence des truies dans le domaine (pour chaque id dans la collection)
                List<Guid> breederIds = sowsGroupSows.Where(item => !GuidHelper.IsNullOrEmpty(item.Id)).Select(item => item.Id.GetValueOrDefault()).ToList();
                // The result of this call is merged into result, so its errors reach the caller
                // here.
                BusinessResult<List<Guid>> listPresentsInDomain = Lanlavik.Porc.Core.Breeding.BreederDAL.ArePresentInUP(domainId, productionUnitId, breederIds);
                result.Merge(listPresentsInDomain);

                // presentSowsGroupSows holds one entry per id that ArePresentInUP returned; when
                // that call failed or returned no list it is empty.
                List<SowsGroupSow> presentSowsGroupSows = listPresentsInDomain.IsSuccess && listPresentsInDomain.Value != null
                    ? listPresentsInDomain.Value.Select(item => new SowsGroupSow { Id = item }).ToList()
                    : new List<SowsGroupSow>();
                // A count mismatch is the only trigger for the per-sow checks: with 3 requested
                // sows and 2 returned as present, the loop below visits the 1 sow absent from the
                // present list; equal counts add no errors here.
                if (listPresentsInDomain.IsSuccess && sowsGroupSows.Count != presentSowsGroupSows.Count)
                {

                    // The list of absent sows is materialized with ToList before the loop, and
                    // each one is loaded from the unit only to get its RegisterNo for the error
                    // text.
                    foreach (SowsGroupSow sowsGroupSow in sowsGroupSows.Where(item => !presentSowsGroupSows.Exists(item1 => GuidHelper.IsEqual(item1.Id, item.Id))).ToList())
                    {
                        // breeder existe ils pour le SowsGroupId car ils appartiennent déja à un SowsGroupId déja existant => ERREUR
                        // breeder existe ils pour le SowsGroupId car ils viennent d'etre créé => ERREUR
                        BusinessResult<ProductionUnitBreeder> productionUnitBreeder =
                            Lanlavik.Porc.Core.Breeding.BreederDAL.LoadProductionUnitBreeder(domainId, productionUnitId, sowsGroupSow.Id.GetValueOrDefault());
                        result.Merge(productionUnitBreeder);
                        // The loop stops at the first failed lookup, whose errors were just merged
                        // into result.
                        if (!productionUnitBreeder.IsSuccess)
                        {
                            break;
                        }

                        // Without an entity the error is bound to the requested entry's id; with
                        // one it is bound to the first entry of the entity's SowsGroupSows
                        // carrying the same id, so the message points at the member being edited.
                        if (sowsGroup == null) //Cas de la création du groupe de truie
                        {
                            result.AddError<Guid?>(() => sowsGroupSow.Id, BusinessErrorKindsCore.AdditionalNoUnknown, "Core.Breeding.Errors.SowUnknown", productionUnitBreeder.Value.RegisterNo);
                        }
                        else
                        {
                            for (int i = 0; i < sowsGroup.SowsGroupSows.Count; i++)
                            {
                                if (GuidHelper.IsEqual(sowsGroup.SowsGroupSows[i].Id, sowsGroupSow.Id))
                                {
                                    result.AddError<Guid?>(() => sowsGroup.SowsGroupSows[i].Id, BusinessErrorKindsCore.AdditionalNoUnknown, "Core.Breeding.Errors.SowUnknown", productionUnitBreeder.Value.RegisterNo);
                                    break;
                                }
                            }
                        }
                    }
                }

                // Inserts run only when no sow was reported unknown and no lookup failed, so one
                // unknown sow blocks the whole list.
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.SowsGroupSow(DomainId, ProductionUnitId, SowsGroupId, BreederId) Values (@domainId, @productionUnitId, @sowsGroupId, @breederId)"))
                    {
                        // A single command is reused for all rows: its parameters are set, the row
                        // is inserted, and ClearParams empties them so the next pass can set the
                        // same names again; each entry of sowsGroupSows yields one row.
                        foreach (SowsGroupSow sowsGroupSow in sowsGroupSows)
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("productionUnitId", productionUnitId);
                            command.SetParam("sowsGroupId", sowsGroupId);
                            command.SetParam("breederId", sowsGroupSow.Id);
                            command.ExecuteNonQuery();
                            command.ClearParams();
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
        /// Adds sows to their sows groups.
        /// </summary>
        /// <param name="domainId">Domain id.</param>
        /// <param name="productionUnitId">Production unit id.</param>
        /// <param name="breederSowsGroups">Dictionary of SowsGroup id and linked Breeder ids.</param>
        /// <returns>Result of the adding</returns>
        internal static BusinessResult AddSowsOfSowsGroups(int domainId, Guid productionUnitId, Dictionary<Guid, List<Guid>> breederSowsGroups)
        {
            BusinessResult result = new BusinessResult();

            // An empty dictionary returns a successful result without opening a session.
            if (!EnumerableHelper.IsEmpty(breederSowsGroups))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // The joins keep only pairs whose breeder is registered in the unit through
                    // PO.ProductionUnitBreeder and whose group belongs to that same unit; other
                    // pairs are dropped without any error, so fewer rows than pairs may be
                    // inserted.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        INSERT INTO PO.SowsGroupSow (DomainId, ProductionUnitId, SowsGroupId, BreederId) 
                        SELECT t.DomainId, t.ProductionUnitId, t.SowsGroupId, t.BreederId
                        FROM @table t
                            INNER JOIN PO.ProductionUnitBreeder pb
                                ON t.DomainId = pb.DomainId AND t.ProductionUnitId = pb.ProductionUnitId AND t.BreederId = pb.BreederId
                            INNER JOIN PO.SowsGroup sg
                                ON t.DomainId = sg.DomainId AND t.ProductionUnitId = sg.ProductionUnitId AND t.SowsGroupId = sg.Id
                        WHERE t.DomainId = @domainId AND t.ProductionUnitId = @productionUnitId"))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("productionUnitId", productionUnitId);

                        // The dictionary is expanded into rows of the [PO].[TypeTableSowsGroupSow]
                        // table type by CreateTableBreederIdSowsGroupIdsSqlParameter.
                        command.Parameters.Add(CreateTableBreederIdSowsGroupIdsSqlParameter(domainId, productionUnitId, breederSowsGroups, "table"));
                        command.ExecuteNonQuery();
                    }

                    if (result.IsSuccess)
                    {
                        // Complete runs only on success, so a failed insert is not completed.
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Create a table-valued parameter SqlParameter for sows groups of sows.
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="breederSowsGroups">Dictionary of SowsGroup id and linked Breeder ids.</param>
        /// <param name="parameterName">Parameter name</param>
        /// <returns>Sql parameter</returns>
        private static SqlParameter CreateTableBreederIdSowsGroupIdsSqlParameter(int domainId, Guid productionUnitId, Dictionary<Guid, List<Guid>> breederSowsGroups, string parameterName)
        {
            // The name is normalized to start with @: "table" becomes "@table" while "@table" is
            // kept as given.
            string finalParamName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                finalParamName = "@" + parameterName;
            }

            // Structured marks a table-valued parameter, and TypeName must name the server-side
            // table type whose columns match metaDataArray in the same order.
            SqlParameter param = new SqlParameter(finalParamName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableSowsGroupSow]";
            if (!EnumerableHelper.IsNullOrEmpty(breederSowsGroups))
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> rowsDataRecord = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // The position of each column here is the ordinal used by the SetInt32 and SetGuid
                // calls below.
                Microsoft.SqlServer.Server.SqlMetaData[] metaDataArray = new Microsoft.SqlServer.Server.SqlMetaData[]{
                           new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                           new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                           new Microsoft.SqlServer.Server.SqlMetaData("SowsGroupId", SqlDbType.UniqueIdentifier),
                           new Microsoft.SqlServer.Server.SqlMetaData("BreederId", SqlDbType.UniqueIdentifier)
                       };

                // Keys are group ids and each listed id is a breeder: {G1: [B1, B2], G2: [B3]}
                // gives three rows, each also carrying domainId and productionUnitId.
                foreach (Guid sowsGroupId in breederSowsGroups.Keys)
                {
                    foreach (Guid breederId in breederSowsGroups[sowsGroupId])
                    {
                        Microsoft.SqlServer.Server.SqlDataRecord row =
                            new Microsoft.SqlServer.Server.SqlDataRecord(metaDataArray);
                        row.SetInt32(0, domainId);
                        row.SetGuid(1, productionUnitId);
                        row.SetGuid(2, sowsGroupId);
                        row.SetGuid(3, breederId);
                        rowsDataRecord.Add(row);
                    }
                }

                // Si aucun id ne correspond des valeurs null sont envoyés en paramètre.
                if (!EnumerableHelper.IsNullOrEmpty(rowsDataRecord))
                {
                    param.Value = rowsDataRecord;
                }
                else
                {
                    // Keys whose lists are all empty produce no rows, and the value is then left
                    // null exactly as for a null or empty dictionary.
                    param.Value = null;
                }
            }
            else
            {
                param.Value = null;
            }
            return param;
        }

        /// <summary>
        /// Deletes sows of sows group.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="sowsGroupId">The sow group id.</param>
        /// <returns>The result</returns>
        internal static BusinessResult DeleteSowsOfSowsGroup(int domainId, Guid sowsGroupId)
        {
            // Removes every member row of one group; a group with no members deletes nothing and
            // still succeeds.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM PO.SowsGroupSow WHERE DomainId = @domainId AND SowsGroupId = @sowGroupId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("sowGroupId", sowsGroupId);
                    // The affected row count is not checked, so the result reflects only whether
                    // the statement ran.
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes sows of sows groups.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="breederIds">The breeder ids.</param>
        /// <returns>The result</returns>
        internal static BusinessResult DeleteSowsOfSowsGroups(int domainId, Guid productionUnitId, List<Guid> breederIds)
        {
            // Removes the listed breeders from every group of one production unit in a single
            // statement, matching on domain, unit and breeder id.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    DELETE sgs
                    FROM PO.SowsGroupSow sgs
                    INNER JOIN @tableIds t ON sgs.DomainId = t.DomainId AND sgs.productionUnitId = t.productionUnitId AND sgs.BreederId = t.Id "))
                {
                    // This overload of CreateTableIdSqlParameter includes productionUnitId, which
                    // the join compares against sgs.ProductionUnitId.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads breeders.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="param">The sows groups breeder param.</param>
        /// <param name="text">The text to searched.</param>
        /// <param name="nb">The number max of results.</param>
        /// <returns>List of result</returns>
        internal static BusinessResult<List<SowsGroupBreeder>> LoadBreeders(int domainId, Guid productionUnitId, SowsGroupBreederParams param, string text, int nb)
        {
            BusinessResult<List<SowsGroupBreeder>> result = new BusinessResult<List<SowsGroupBreeder>>();
            // Value starts as an empty list, so the caller gets an empty list rather than a
            // default value when the unit id is rejected or the query fails.
            result.Value = new List<SowsGroupBreeder>();


            // An empty production unit id is turned into a ProductionUnitNull error before any SQL
            // runs.
            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Returns at most @nb females still in the unit (OutputDate NULL) whose
                    // RegisterNo starts with @text, sorted by RegisterNo; the Sex.Female data
                    // value is passed for the {0} placeholder. With text "12" and nb 10 it returns
                    // up to ten sows whose number begins with "12".
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @"
                        SELECT TOP(@nb) b.Id, b.BreedId, p.RegisterNo, p.LocalizationId, b.AdditionalNo, b.SpecificNo, p.EarTagNo, b.BirthDate, l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature,
                            l.FirstCoveringDate,
                            be.EventDate as LastEventLastParityDate, be.Kind as LastEventLastParityKind, 
                            be.Nature as LastEventLastParityNature, be.Parity as LastEventLastParityParity
                        FROM PO.Livestock l
                            INNER JOIN PO.ProductionUnitBreeder p ON l.DomainId = p.DomainId AND l.ProductionUnitId = p.ProductionUnitId AND l.BreederId = p.BreederId
                            INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId AND b.Id = l.BreederId AND b.Sex = '{0}'
                            LEFT OUTER JOIN PO.BreedingEvent be ON be.DomainId = l.DomainId AND be.Id = l.LastEventLastParityId
                            LEFT JOIN @tableIds t ON t.DomainId = b.DomainId AND t.Id = b.Id
                        WHERE l.DomainId = @domainId 
                            AND l.ProductionUnitId = @productionUnitId 
                            AND l.OutputDate IS NULL
                            AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text
                            AND t.Id IS NULL
                        ORDER BY p.RegisterNo ", EnumHelper.GetDataValue<Sex>(Sex.Female)))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("productionUnitId", productionUnitId);
                        command.SetParam("text", text);
                        command.SetParam("nb", nb);
                        // The LEFT JOIN on @tableIds with t.Id IS NULL in the where clause
                        // excludes every breeder listed in param.BreederIds from the matches.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, param.BreederIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    result.Value.Add(CreateSowsGroupBreeder(dataReader));
                                }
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
        /// Loads breeder.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="registerNo">The register number searched.</param>
        /// <returns>The breeder found</returns>
        internal static BusinessResult<SowsGroupBreeder> LoadBreeder(int domainId, Guid productionUnitId, string registerNo)
        {
            BusinessResult<SowsGroupBreeder> result = new BusinessResult<SowsGroupBreeder>();
            // A null Value means no sow matched, which is not reported as an error.
            result.Value = null;


            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                // As in the list search, an empty unit id is rejected before any SQL runs.
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Unlike the list search, this query has no OutputDate test, so sows that have
                    // left the unit can match too, and no sort order is given.
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @"
                        SELECT b.Id, b.BreedId, p.RegisterNo, b.AdditionalNo, b.SpecificNo, p.EarTagNo, p.LocalizationId, b.BirthDate, l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature,
                            l.FirstCoveringDate,
                            be.EventDate as LastEventLastParityDate, be.Kind as LastEventLastParityKind, 
                            be.Nature as LastEventLastParityNature, be.Parity as LastEventLastParityParity
                        FROM PO.Livestock l
                            INNER JOIN PO.ProductionUnitBreeder p ON l.DomainId = p.DomainId AND l.ProductionUnitId = p.ProductionUnitId AND l.BreederId = p.BreederId
                            INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId AND b.Id = l.BreederId AND b.Sex = '{0}'
                            LEFT OUTER JOIN PO.BreedingEvent be ON be.DomainId = l.DomainId AND be.Id = l.LastEventLastParityId
                        WHERE l.DomainId = @domainId 
                            AND l.ProductionUnitId = @productionUnitId 
                            AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text ", EnumHelper.GetDataValue<Sex>(Sex.Female)))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("productionUnitId", productionUnitId);
                        // The register number goes into @text, so it is compared as a prefix, not
                        // an exact value: "12" would also match "123".
                        command.SetParam("text", registerNo);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                // Only the first row read is kept; other rows matching the same
                                // prefix are ignored.
                                result.Value = CreateSowsGroupBreeder(dataReader);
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
        /// Loads breeders.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="ids">The breeder ids.</param>
        /// <returns>List of result</returns>
        internal static BusinessResult<List<SowsGroupBreeder>> LoadBreeders(int domainId, Guid productionUnitId, List<Guid> ids)
        {
            BusinessResult<List<SowsGroupBreeder>> result = new BusinessResult<List<SowsGroupBreeder>>();
            // Value starts as an empty list, so a rejected unit id or failed query still returns
            // an empty list.
            result.Value = new List<SowsGroupBreeder>();

            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Driven by the table of ids: an id with no Livestock row in the unit, or that
                    // is not a female, yields no row, so the result can be shorter than ids; sows
                    // that have left the unit are included.
                    using (DataAccessCommand command = session.CreateSqlCommand(
                            @"
                                SELECT b.Id, b.BirthDate, b.BreedId, 
                                    l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate,
                                    p.RegisterNo, b.AdditionalNo, b.SpecificNo, p.EarTagNo, p.LocalizationId,
                                    be.EventDate as LastEventLastParityDate, be.Kind as LastEventLastParityKind, 
                                    be.Nature as LastEventLastParityNature, be.Parity as LastEventLastParityParity
                                FROM @table t
                                    INNER JOIN PO.Livestock l on l.DomainId = t.DomainId AND l.ProductionUnitId = t.ProductionUnitId AND l.BreederId = t.Id
                                    INNER JOIN PO.ProductionUnitBreeder p ON l.DomainId = p.DomainId AND l.ProductionUnitId = p.ProductionUnitId AND l.BreederId = p.BreederId
                                    INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId AND b.Id = l.BreederId AND b.Sex = '{0}'
                                    LEFT OUTER JOIN PO.BreedingEvent be ON be.DomainId = l.DomainId AND be.Id = l.LastEventLastParityId",
                                EnumHelper.GetDataValue<Sex>(Sex.Female)))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("productionUnitId", productionUnitId);
                        // The table rows carry domainId and productionUnitId, which the join on
                        // PO.Livestock compares against.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, ids, "table"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    result.Value.Add(CreateSowsGroupBreeder(dataReader));
                                }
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
        /// Loads breeders.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="filter">The sow filter.</param>
        /// <param name="today">The current date.</param>
        /// <returns>List of result</returns>
        internal static BusinessResult<List<SowsGroupBreeder>> LoadBreeders(
            int domainId, Guid farmId, Guid productionUnitId, SowFilter filter, DateTime today)
        {
            BusinessResult<List<SowsGroupBreeder>> result = new BusinessResult<List<SowsGroupBreeder>>();
            // Value starts as an empty list and is filled only after every fragment below has been
            // added to the query.
            result.Value = new List<SowsGroupBreeder>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command starts with empty text so parameters can be added while each filter
                // section chooses its fragments; CommandText is set only just before execution.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("today", today);
                    // {0} takes the Female data value, {1} the collected joinClause and {2} the
                    // collected whereClause, which follows fixed conditions and so must begin with
                    // AND. The batch column reports BatchId when the last event was recorded in
                    // this unit and TransferBatchId otherwise.
                    const string QueryFormat = @"
                            SELECT b.Id, b.BreedId, pb.RegisterNo, b.AdditionalNo, b.SpecificNo, pb.EarTagNo, b.BirthDate, pb.LocalizationId
                                , l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate
	                            , lastEventLastParity.EventDate as LastEventLastParityDate, lastEventLastParity.Kind as LastEventLastParityKind
	                            , lastEventLastParity.Nature as LastEventLastParityNature, lastEventLastParity.Parity as LastEventLastParityParity
                                , CASE WHEN lastEventLastParity.ProductionUnitId = @productionUnitId THEN lastEventLastParity.BatchId ELSE lastEventLastParity.TransferBatchId END as LastEventLastParityBatchId
                            FROM PO.Breeder b
                                INNER JOIN PO.ProductionUnitBreeder pb
                                    ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId AND b.Sex = '{0}'
                                INNER JOIN PO.Livestock l
                                    ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId 

                                LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
                                    AND l.BreederId = lastEventLastParity.BreederId 
                                    AND l.LastEventLastParityId = lastEventLastParity.Id
                                
                                {1}
                            WHERE l.DomainId = @domainId 
                                AND l.ProductionUnitId = @productionUnitId
                                {2}
                            ORDER BY pb.RegisterNo";

                    // Each fragment appended below begins with a space, so plain concatenation
                    // keeps the SQL well formed whatever combination of filters is active.
                    string joinClause = string.Empty;
                    string whereClause = string.Empty;


                    #region Presence

                    // Presents keeps sows still in the unit, Out those that have left, and
                    // Prevision present sows at entry parity 0 that were never covered; any other
                    // value adds no condition.
                    switch (filter.Presence)
                    {
                        case SowFilterPresence.Presents:
                            {
                                whereClause += " AND l.OutputDate IS NULL "; //On ne recupere que les truies qui sont dans l'élevage
                            }
                            break;
                        case SowFilterPresence.Out:
                            {
                                whereClause += " AND l.OutputDate IS NOT NULL "; //On ne recupere que les truies qui ne sont plus dans l'élevage
                            }
                            break;
                        case SowFilterPresence.Prevision:
                            {
                                whereClause += " AND l.OutputDate IS NULL AND l.EntryParity = 0 AND l.FirstCoveringDate IS NULL "; // On récupère les truies P0
                            }
                            break;
                        default:
                            break;
                    }

                    #endregion

                    #region Race

                    // The breed filter is an inner join on a table of breed ids, so a sow must
                    // carry one of the listed breeds and a sow without BreedId drops out.
                    if (filter.BreedIds != null && filter.BreedIds.Count > 0)
                    {
                        joinClause += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId ANd br.Id = b.BreedId ";
                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "breedIds"));
                    }

                    #endregion

                    #region Genealogie

                    // @farmId is set up front because both genealogy subqueries below refer to it.
                    command.SetParam("farmId", farmId);

                    // Keeps sows whose father, a male of the same farm linked through
                    // PO.Genealogy, has an AdditionalNo containing the text; "45" matches "1450"
                    // and "A45", and a sow with no recorded father is excluded by the inner join.
                    if (!String.IsNullOrWhiteSpace(filter.FatherAdditionalNo))
                    {
                        joinClause += @" INNER JOIN 
                                        (SELECT bM.DomainId, gm.BreederId as BreederId, bM.AdditionalNo 
                                        FROM PO.Genealogy gM
                                            INNER JOIN PO.Breeder bM ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
                                        WHERE bm.DomainId = @domainId AND bm.FarmId = @farmId AND bM.Sex = @sexM) AS Father
                                        ON Father.DomainId = b.DomainId and Father.BreederId = b.Id and Father.AdditionalNo Like '%'+@fatherAdditionalNo+'%' ";
                        command.SetParam("sexM", EnumHelper.GetDataValue<Sex>(Sex.Male));
                        command.SetParam("fatherAdditionalNo", filter.FatherAdditionalNo);
                    }

                    // Same as the father filter but for a female parent; both can be active, and
                    // then a sow must match both.
                    if (!String.IsNullOrWhiteSpace(filter.MotherAdditionalNo))
                    {
                        joinClause += @" INNER JOIN 
                                        (SELECT bF.DomainId, gF.BreederId as BreederId, bF.AdditionalNo 
                                        FROM PO.Genealogy gF
                                            INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
                                        WHERE bf.DomainId = @domainId AND bf.FarmId = @farmId AND bF.Sex = @sexF) AS Mother
                                        ON Mother.DomainId = b.DomainId and Mother.BreederId = b.Id	and Mother.AdditionalNo Like '%'+@motherAdditionalNo+'%' ";
                        command.SetParam("sexF", EnumHelper.GetDataValue<Sex>(Sex.Female));
                        command.SetParam("motherAdditionalNo", filter.MotherAdditionalNo);
                    }

                    // Keeps only sows whose BirthThirdId is in the list; sows without one drop
                    // out.
                    if (filter.BirthThirdIds != null && filter.BirthThirdIds.Count > 0)
                    {
                        joinClause += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId ANd b.BirthThirdId = bt.Id ";
                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "birthThirdIds"));
                    }

                    #endregion

                    #region Entree

                    // Keeps sows having an Entry event in this unit whose PO.BreedingEntry origin
                    // third is in the list; the alias be is separate from lastEventLastParity, so
                    // this looks at entry events, not at the last event.
                    if (filter.OriginThirdIds != null && filter.OriginThirdIds.Count > 0)
                    {
                        joinClause += @" INNER JOIN PO.BreedingEvent be ON l.DomainId = be.DomainId AND l.ProductionUnitId = be.ProductionUnitId 
                                        AND l.BreederId = be.BreederId AND be.Kind = @entryKind
                                        INNER JOIN PO.BreedingEntry e ON be.DomainId = e.DomainId AND be.Id = e.BreedingEventId
	                                    INNER JOIN @originThirdIds ot ON e.DomainId = ot.DomainId ANd e.OriginThirdId = ot.Id ";
                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds, "originThirdIds"));
                        command.SetParam("entryKind", EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Entry));
                    }

                    // Entry date bounds are inclusive and either may be given alone.
                    if (filter.EntryMin != null)
                    {
                        whereClause += " AND l.EntryDate >= @entryDateMin ";
                        command.SetParam("entryDateMin", filter.EntryMin.Value);
                    }

                    if (filter.EntryMax != null)
                    {
                        whereClause += " AND l.EntryDate <= @entryDateMax ";
                        command.SetParam("entryDateMax", filter.EntryMax.Value);
                    }

                    #endregion

                    #region Derniere evenement

                    switch(filter.LastEventKind)
                    {
                        // Entry means nothing has been recorded since the sow's entry: her last
                        // event of the last parity is absent or dated before EntryDate, and she is
                        // still present; the date bounds and day count then apply to EntryDate.
                        case BreedingEventKind.Entry:
                            {
                                // ISNULL swaps a missing event date for a fixed early date so sows
                                // with no event at all still pass the comparison.
                                whereClause += @" AND ISNULL(lastEventLastParity.EventDate, '1901-1-1') < l.EntryDate 
                                        AND l.OutputDate IS NULL";
                                if (filter.LastEventMin != null)
                                {
                                    whereClause += " AND l.EntryDate >= @dateLastEventMin ";
                                    command.SetParam("dateLastEventMin", filter.LastEventMin);
                                }
                                if (filter.LastEventMax != null)
                                {
                                    whereClause += " AND l.EntryDate <= @dateLastEventMax ";
                                    command.SetParam("dateLastEventMax", filter.LastEventMax);
                                }
                                if (filter.LastEventDays != null)
                                {
                                    // @today >= EntryDate + N days means at least N days have
                                    // passed: with N = 21 a sow that entered 25 days before @today
                                    // passes, one that entered 10 days before does not.
                                    whereClause += " AND @today >= DATEADD(DAY,@sinceLastEvent,l.EntryDate) ";
                                    command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                                }
                            }
                            break;
                        case BreedingEventKind.Output:
                            {
                                // Output keeps sows that have left, with the date bounds and day
                                // count applied to OutputDate.
                                whereClause += " AND l.OutputDate IS NOT NULL ";
                                if (filter.LastEventMin != null)
                                {
                                    whereClause += " AND l.OutputDate >= @dateLastEventMin ";
                                    command.SetParam("dateLastEventMin", filter.LastEventMin);
                                }
                                if (filter.LastEventMax != null)
                                {
                                    whereClause += " AND l.OutputDate <= @dateLastEventMax ";
                                    command.SetParam("dateLastEventMax", filter.LastEventMax);
                                }
                                if (filter.LastEventDays != null)
                                {
                                    whereClause += " AND @today >= DATEADD(DAY,@sinceLastEvent,l.OutputDate) ";
                                    command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                                }
                            }
                            break;
                        case BreedingEventKind.None:
                            {
                                //Pas de filtrage sur le dernier évenement
                            }
                            break;
                        // Any other kind keeps present sows whose last event is on or after their
                        // entry date and of that kind, optionally of the given nature unless that
                        // is None; bounds and the day count apply to the event date.
                        default:
                            {
                                whereClause += @" AND l.OutputDate IS NULL AND l.EntryDate <= lastEventLastParity.EventDate AND lastEventLastParity.Kind = @lastEventKind ";
                                command.SetParam("lastEventKind", EnumHelper.GetDataValue<BreedingEventKind>(filter.LastEventKind));
                                if (filter.LastEventNature != BreedingEventNature.None)
                                {
                                    whereClause += " AND lastEventLastParity.Nature = @lastEventNature ";
                                    command.SetParam("lastEventNature", EnumHelper.GetDataValue<BreedingEventNature>(filter.LastEventNature));
                                }
                                if (filter.LastEventMin != null)
                                {
                                    whereClause += " AND lastEventLastParity.EventDate >= @dateLastEventMin ";
                                    command.SetParam("dateLastEventMin", filter.LastEventMin);
                                }
                                if (filter.LastEventMax != null)
                                {
                                    whereClause += " AND lastEventLastParity.EventDate <= @dateLastEventMax ";
                                    command.SetParam("dateLastEventMax", filter.LastEventMax);
                                }
                                if (filter.LastEventDays != null)
                                {
                                    whereClause += " AND @today >= DATEADD(DAY,@sinceLastEvent,lastEventLastParity.EventDate) ";
                                    command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                                }
                            }
                            break;
                    }

                    #endregion

                    #region Parite

                    // @parity is always set, but a comparison is appended only when both the
                    // operator and the value are given.
                    command.SetParam("parity", filter.Parity);
                    if (filter.OperatorParity != null && filter.Parity != null)
                    {
                        switch (filter.OperatorParity)
                        {
                            case CompareOperator.Equal:
                                {
                                    // The current parity is EntryParity when there is no last
                                    // event and the event's Parity otherwise; a sow that entered
                                    // at parity 2 with no event passes Equal 2.
                                    whereClause += @"  AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END = @parity ";
                                }
                                break;
                            case CompareOperator.NotEqual:
                                {
                                    whereClause += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END != @parity ";
                                }
                                break;
                            case CompareOperator.Superior:
                                {
                                    whereClause += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END > @parity ";
                                }
                                break;
                            case CompareOperator.SuperiorOrEqual:
                                {
                                    whereClause += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity ";
                                }
                                break;
                            case CompareOperator.Inferior:
                                {
                                    whereClause += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END < @parity ";
                                }
                                break;
                            case CompareOperator.InferiorOrEqual:
                                {
                                    whereClause += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parity ";
                                }
                                break;
                            case CompareOperator.Between:
                                {
                                    // Between also needs ParityMax; without it no parity condition
                                    // is added at all. With parity 1 and ParityMax 3, a sow at
                                    // parity 2 passes.
                                    if (filter.Parity != null && filter.ParityMax != null)
                                    {
                                        whereClause += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity 
                                        AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parityMax ";
                                        command.SetParam("parityMax", filter.ParityMax);
                                    }
                                }
                                break;
                        }
                    }

                    #endregion

                    #region Age

                    // Age is counted in days, and the comparison is appended only when both
                    // operator and value are given.
                    command.SetParam("age", filter.Age);
                    if (filter.OperatorAge != null && filter.Age != null)
                    {
                        switch (filter.OperatorAge)
                        {
                            case CompareOperator.Equal:
                                {
                                    // Age runs from birth to @today for present sows or to
                                    // OutputDate for those that left: a present sow born 300 days
                                    // before @today passes Superior with Age 280.
                                    whereClause += @" AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) = @age ";
                                }
                                break;
                            case CompareOperator.NotEqual:
                                {
                                    whereClause += @" AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) != @age ";
                                }
                                break;
                            case CompareOperator.Superior:
                                {
                                    whereClause += @" AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) > @age ";
                                }
                                break;
                            case CompareOperator.SuperiorOrEqual:
                                {
                                    whereClause += @" AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) >= @age ";
                                }
                                break;
                            case CompareOperator.Inferior:
                                {
                                    whereClause += @" AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) < @age ";
                                }
                                break;
                            case CompareOperator.InferiorOrEqual:
                                {
                                    whereClause += @" AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) <= @age ";
                                }
                                break;
                            case CompareOperator.Between:
                                {
                                    // Between also needs AgeMax; without it no age condition is
                                    // added.
                                    if (filter.Age != null && filter.AgeMax != null)
                                    {
                                        whereClause += @" AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) >= @age 
                                        AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) <= @ageMax ";
                                        command.SetParam("ageMax", filter.AgeMax);
                                    }
                                }
                                break;
                        }
                    }

                    #endregion
                    
                    #region Lot

                    // The batch test mirrors the choice made for LastEventLastParityBatchId:
                    // BatchId for events in this unit, TransferBatchId for events elsewhere; sows
                    // with no last event never match, since comparisons with NULL are not true.
                    if (!GuidHelper.IsNullOrEmpty(filter.BatchId))
                    {
                        whereClause += @" AND ((lastEventLastParity.ProductionUnitId = @productionUnitId AND lastEventLastParity.BatchId = @batchId)
                                            OR (lastEventLastParity.ProductionUnitId != @productionUnitId AND lastEventLastParity.TransferBatchId = @batchId))";
                        command.SetParam("batchId", filter.BatchId);
                    }

                    #endregion

                    #region Groupe

                    // Needs both an operator and a non-empty group list; Equal keeps sows
                    // belonging to any listed group of this unit, and every other operator becomes
                    // NOT IN.
                    if (filter.OperatorGroup != null && !EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                    {
                        whereClause += string.Format(@"
                                AND l.BreederId {0} 
                                    (
		                            SELECT grp.BreederId 
		                            FROM PO.SowsGroupSow grp
			                            INNER JOIN @tableSowsGroupIds sgs 
				                            ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                            WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId
		                            ) ", (filter.OperatorGroup == CompareOperator.Equal) ? "IN" : "NOT IN");
                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    #endregion

                    #region Localisation
                    /*
                     * 3 compartiments : 
                     *  - Pas de critère de présence de localization
                     *  - Critère de non présence de localization
                     *  - Critère de présence de localization
                     */
                    if (filter != null && !EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) && filter.NoLocalization)
                    {
                        // Four outcomes: listed ids with NoLocalization keep unplaced sows plus
                        // those in the listed localizations; NoLocalization alone keeps only
                        // unplaced sows; ids alone keep only sows in the listed localizations;
                        // neither adds no condition.
                        whereClause += " AND (pb.LocalizationId IS NULL OR pb.LocalizationId IN (SELECT Id FROM @localizationIds)) ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.LocalizationIds, "localizationIds"));
                    }
                    else if (filter != null && EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) && filter.NoLocalization)
                    {
                        whereClause += " AND pb.LocalizationId IS NULL";
                    }
                    else if (filter != null && !EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) && !filter.NoLocalization)
                    {
                        // Without NoLocalization an inner join suffices, since unplaced sows are
                        // to be dropped anyway.
                        joinClause += " INNER JOIN @localizationIds loc ON loc.DomainId = pb.DomainId AND loc.Id = pb.LocalizationId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.LocalizationIds, "localizationIds"));
                    }

                    #endregion

                    #region To cull

                    if (filter.ToCull != null)
                    {
                        // A non-null ToCull keeps only sows whose ToCull flag equals it; null
                        // leaves the flag unfiltered.
                        whereClause += " And b.ToCull = @toCull ";
                        command.SetParam("toCull", filter.ToCull);
                    }

                    #endregion

                    // InvariantCulture keeps the formatting of the query independent of the
                    // current thread culture.
                    command.CommandText = String.Format(CultureInfo.InvariantCulture, QueryFormat, EnumHelper.GetDataValue<Sex>(Sex.Female), joinClause, whereClause);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // true makes the mapper read LastEventLastParityBatchId, which
                                // only this query selects.
                                result.Value.Add(CreateSowsGroupBreeder(dataReader, true));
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
        /// Indicates that a list of sows group exists.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="sowsGroupIds">The sows group ids</param>
        /// <returns>The sows group exists</returns>
        internal static BusinessResult<List<Guid>> ExistSowsGroups(int domainId, List<Guid> sowsGroupIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // Returns only those of the given ids that have a row in PO.SowsGroup, in no
            // guaranteed order; unknown ids are simply absent from the list.
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @tableIds t 
                            INNER JOIN PO.SowsGroup s ON t.DomainId = s.DomainId AND t.Id = s.Id "))
                {
                    command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(
                                domainId, sowsGroupIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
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
                else
                {
                    // On failure the list is emptied so the caller never acts on a partial set.
                    result.Value.Clear();
                }
            }

            return result;
        }

        #region Private SowsGroupBreeder

        /// <summary>
        /// Creates the sows group breeder.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>The sow group breeder</returns>
        private static SowsGroupBreeder CreateSowsGroupBreeder(DataAccessReaderResult dataReader)
        {
            // Passes false for the queries that do not select LastEventLastParityBatchId, so that
            // column is never read from them.
            return CreateSowsGroupBreeder(dataReader, false);
        }

        /// <summary>
        /// Creates the sows group breeder.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <param name="loadBatchId">Indicates whether the batch of the last event is read.</param>
        /// <returns>The sow group breeder</returns>
        private static SowsGroupBreeder CreateSowsGroupBreeder(DataAccessReaderResult dataReader, bool loadBatchId)
        {
            SowsGroupBreeder sowsGroupBreeder = new SowsGroupBreeder();
            sowsGroupBreeder.Id = dataReader.GetGuidValue("Id");
            // BreedId is nullable and stays null when the breeder has no breed.
            sowsGroupBreeder.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            sowsGroupBreeder.RegisterNo = dataReader.GetStringValue("RegisterNo");
            sowsGroupBreeder.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            sowsGroupBreeder.EarTagNo = dataReader.GetStringValue("EarTagNo");
            sowsGroupBreeder.SpecificNo = dataReader.GetStringValue("SpecificNo");
            sowsGroupBreeder.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            sowsGroupBreeder.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            // EntryParity is stored as a 16-bit value and widened to int here.
            sowsGroupBreeder.EntryParity = (int)dataReader.GetValue<Int16>("EntryParity");
            sowsGroupBreeder.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            // HasCovering is true as soon as a first covering date exists; the date itself is not
            // kept.
            sowsGroupBreeder.HasCovering = (dataReader.GetNullableValue<DateTime>("FirstCoveringDate") != null);
            sowsGroupBreeder.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            sowsGroupBreeder.LastEventParity = dataReader.GetNullableValue<Int16>("LastEventLastParityParity");
            // Kind, nature and output nature are parsed only when non-empty, since the LEFT OUTER
            // JOIN on the last event and an absent output both give null columns, and those
            // properties are left at their defaults.
            string lastEventKind = dataReader.GetStringValue("LastEventLastParityKind");
            if (!string.IsNullOrEmpty(lastEventKind))
            {
                sowsGroupBreeder.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventKind);
            }
            string lastEventNature = dataReader.GetStringValue("LastEventLastParityNature");
            if (!string.IsNullOrEmpty(lastEventNature))
            {
                sowsGroupBreeder.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventNature);
            }
            if (loadBatchId)
            {
                // The batch id may be null when the sow has no last event or the event has no
                // batch.
                sowsGroupBreeder.LastEventBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");
            }
            string outputNature = dataReader.GetStringValue("OutputNature");
            if (!string.IsNullOrEmpty(outputNature))
            {
                sowsGroupBreeder.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNature);
            }
            // LocalizationId stays null for a sow not placed in any localization.
            sowsGroupBreeder.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            return sowsGroupBreeder;
        }

        #endregion
    }
}
