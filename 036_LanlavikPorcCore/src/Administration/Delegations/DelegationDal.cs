/*
 * Reads and writes farm-group delegations kept in two tables. PO.Delegation holds one row per
 * domain and farm group, with a functional-set bit mask and two blanket flags, InputAll and
 * DataAll. PO.PortFolioDelegation holds per-production-unit Input and Data rights. Each method
 * opens a PODataAccessSession bound to its BusinessResult, runs parameterized SQL and merges
 * helper results into that one result; the writers call Complete only while the result is still
 * successful. UpdateDelegation runs the private helpers in a fixed order: parent row, blanket item
 * update, per-item update, then removal of units left with no right.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Administration.Delegations 
{
    /// <summary>
    /// Static-only data access class; every SQL statement written here filters or joins on
    /// DomainId, so the same farm group or unit id in another domain is never touched.
    /// </summary>
    internal class DelegationDal
    {
        /// <summary>
        /// Builds a Delegation for one farm group by decoding its PO.Delegation row, then loading
        /// its portfolio items through LoadPortFolioDelegation. Result.Value is set even when the
        /// read fails or no row exists; in that case it is a new, unpopulated Delegation.
        /// </summary>
        public static BusinessResult<Delegation> LoadDelegation(int domainId, Guid farmGroupId)
        {
            BusinessResult<Delegation> result = new BusinessResult<Delegation>();

            DelegationFunctionalSet functionalSetAccess;

            Delegation delegation = new Delegation();

            // The session receives the result so it can report its own failures into it, which is
            // why IsSuccess is checked before any command is created.
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        SELECT FarmGroupId, FunctionalSetAccess, InputAll, DataAll 
                        FROM PO.Delegation
                        WHERE DomainId = @domainId 
                              AND FarmGroupId = @farmGroupId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmGroupId", farmGroupId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            // Read is called once, so only the first matching row is decoded; with
                            // no row the flags keep whatever a new Delegation holds.
                            if (result.IsSuccess && reader.Read())
                            {
                                delegation = new Delegation();
                                delegation.InputAll = reader.GetValue<bool>("InputAll");
                                delegation.DataAll = reader.GetValue<bool>("DataAll");

                                // FunctionalSetAccess is a flags mask, and each area is true only
                                // when its bit is set. For example, a stored Breeding | Genetic
                                // gives Breeding and Genetic true and Growth, Economic and
                                // Sanitary false.
                                functionalSetAccess = reader.GetValue<DelegationFunctionalSet>("FunctionalSetAccess");
                                delegation.Breeding = (functionalSetAccess & DelegationFunctionalSet.Breeding) == DelegationFunctionalSet.Breeding;
                                delegation.Growth = (functionalSetAccess & DelegationFunctionalSet.Growth) == DelegationFunctionalSet.Growth;
                                delegation.Genetic = (functionalSetAccess & DelegationFunctionalSet.Genetic) == DelegationFunctionalSet.Genetic;
                                delegation.Economic = (functionalSetAccess & DelegationFunctionalSet.Economic) == DelegationFunctionalSet.Economic;
                                delegation.Sanitary = (functionalSetAccess & DelegationFunctionalSet.Sanitary) == DelegationFunctionalSet.Sanitary;
                            }
                        }
                    }
                }
                // Unlike the writing methods below, this read-only session is completed whatever
                // the outcome.
                dataAccess.Complete();
            }

            // Portfolio items are loaded after the first session is disposed, in their own
            // session, and even when no Delegation row was found. A failure there is merged into
            // result, and PortFolio then receives the empty list that LoadPortFolioDelegation
            // returns on failure.
            if (result.IsSuccess)
            {
                BusinessResult<List<DelegationItem>> portFolioDelegationResult = LoadPortFolioDelegation(domainId, farmGroupId);
                result.Merge(portFolioDelegationResult);
                delegation.PortFolio = portFolioDelegationResult.Value;
            }

            result.Value = delegation;

            return result;
        }

        public static BusinessResult<List<DelegationItem>> LoadPortFolioDelegation(int domainId, Guid? farmGroupId)
        {
            BusinessResult<List<DelegationItem>> result = new BusinessResult<List<DelegationItem>>();

            List<DelegationItem> delegationItems = new List<DelegationItem>();

            DelegationItem delegationItem;

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        SELECT pfd.ProductionUnitId, pfd.Input, pfd.Data
                        FROM PO.PortFolioDelegation pfd
                        WHERE DomainId= @domainId 
                            AND (@farmGroupId IS NULL OR FarmGroupId = @farmGroupId) "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmGroupId", farmGroupId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    delegationItem = new DelegationItem();
                                    delegationItem.ProductionUnitId = reader.GetValue<Guid>("ProductionUnitId");
                                    delegationItem.Input = reader.GetValue<bool>("Input");
                                    delegationItem.Data = reader.GetValue<bool>("Data");

                                    delegationItems.Add(delegationItem);
                                }
                            }
                        }
                    }
                }
                dataAccess.Complete();
            }

            // Clearing drops rows read before a failure, so a caller never gets a partial list
            // together with an error.
            if (!result.IsSuccess)
            {
                delegationItems.Clear();
            }
            result.Value = delegationItems;

            return result;
        }

        /// <summary>
        /// Saves a client-edited Delegation. This UPDATE does not create the parent row;
        /// AddDelegation inserts it. delegation.PortFolio is enumerated by the helpers, so it must
        /// be non-null whenever either blanket flag is false.
        /// </summary>
        public static BusinessResult UpdateDelegation(int domainId, Guid farmGroupId, Delegation delegation)
        {
            BusinessResult result = new BusinessResult();

            // The mask is computed before the session opens and written as a single column value.
            DelegationFunctionalSet functionalSetAccess = BuildFunctionalSetAccess(delegation);

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        UPDATE PO.Delegation 
                        SET FunctionalSetAccess = @functionalSetAccess
                            , InputAll = @inputAll
                            , DataAll = @dataAll
                        WHERE DomainId = @domainId
                                AND FarmGroupId = @farmGroupId"))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmGroupId", farmGroupId);
                        command.SetParam("functionalSetAccess", functionalSetAccess);
                        command.SetParam("inputAll", delegation.InputAll);
                        command.SetParam("dataAll", delegation.DataAll);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // Si l'option delegation sur tout est cochée pour saisie ou donnée ou les 2, on met à jour tous les éléments de la délégation
                    if (delegation.InputAll || delegation.DataAll)
                    {
                        // For example, InputAll true and DataAll false sets Input to true on every
                        // item of the farm group, including items absent from
                        // delegation.PortFolio, because this update filters only on domain and
                        // farm group.
                        result.Merge(UpdateAllDelegationItems(domainId, farmGroupId, delegation.InputAll, delegation.DataAll));
                    }

                    if (result.IsSuccess)
                    {
                        // With both flags true this step is skipped, because the blanket update
                        // already wrote both columns on every item. Otherwise only the columns
                        // whose blanket flag is false are written, one item at a time.
                        if (!delegation.InputAll || !delegation.DataAll)
                        {
                            // mettre à jour les éléments de la délégation qui a delegation.InputAll est false ou delegation.DataAll false
                            result.Merge(UpdatePortFolioDelegation(domainId, farmGroupId,
                            delegation.PortFolio, delegation.InputAll, delegation.DataAll));
                        }
                    }

                    // The deletion uses the client's Input and Data values, so it only runs when
                    // neither blanket right is set; otherwise every item keeps a stored right.
                    if (result.IsSuccess && !delegation.InputAll && !delegation.DataAll)
                    {
                        // supprimer tous les éléments de portefeuille dont Input et Data sont égales a false
                        result.Merge(DeleteProductionUnitsPortFolios(domainId, delegation.PortFolio));
                    }
                }

                // Completion requires the parent update and every helper, each running its own
                // session inside this one, to have succeeded.
                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Encodes the five area booleans into the flags mask, the inverse of the decoding in
        /// LoadDelegation. For example, Breeding and Sanitary true give Breeding | Sanitary, and
        /// all false gives None. Plain assignment for Breeding has the same effect as |= because
        /// the mask starts at None.
        /// </summary>
        private static DelegationFunctionalSet BuildFunctionalSetAccess(Delegation delegation)
        {
            DelegationFunctionalSet functionalSetAccess = DelegationFunctionalSet.None;

            if (delegation.Breeding)
            {
                functionalSetAccess = DelegationFunctionalSet.Breeding;
            }

            if (delegation.Growth)
            {
                functionalSetAccess |= DelegationFunctionalSet.Growth;
            }

            if (delegation.Genetic)
            {
                functionalSetAccess |= DelegationFunctionalSet.Genetic;
            }

            if (delegation.Economic)
            {
                functionalSetAccess |= DelegationFunctionalSet.Economic;
            }

            if (delegation.Sanitary)
            {
                functionalSetAccess |= DelegationFunctionalSet.Sanitary;
            }

            return functionalSetAccess;
        }

        /// <summary>
        /// Collects the units whose Input and Data are both false and passes them to
        /// PortFolioDal.DeleteProductionUnitsPortFolios. When no unit qualifies, no call is made
        /// and the fresh result is returned untouched.
        /// </summary>
        private static BusinessResult DeleteProductionUnitsPortFolios(int domainId, List<DelegationItem> delegationItems)
        {
            BusinessResult result = new BusinessResult();

            List<Guid> productionUnitIds = new List<Guid>();

            foreach (DelegationItem delegationItem in delegationItems)
            {
                if (!delegationItem.Data && !delegationItem.Input)
                {
                    productionUnitIds.Add(delegationItem.ProductionUnitId);
                }
            }

            if (productionUnitIds.Count > 0)
            {
                result.Merge(PortFolioDal.DeleteProductionUnitsPortFolios(domainId, productionUnitIds));
            }

            return result;
        }

        private static BusinessResult UpdateAllDelegationItems(int domainId, Guid farmGroupId, bool inputAll, bool dataAll)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(string.Empty))
                    {
                        command.CommandText = @"
                            UPDATE PO.PortFolioDelegation ";
                        if (inputAll)
                        {
                            command.CommandText += "SET Input = @input ";
                        }
                        if (dataAll)
                        {
                            command.CommandText += inputAll ? ", " : "SET ";
                            command.CommandText += "Data = @data ";
                        }
                        command.CommandText += @"
                            WHERE DomainId= @domainId 
                                AND FarmGroupId = @farmGroupId";

                        command.SetParam("domainId", domainId);
                        command.SetParam("farmGroupId", farmGroupId);
                        // Both parameters are bound every time, but a column appears in the text
                        // only when its flag is true, so any column this statement writes is set
                        // to true.
                        command.SetParam("input", inputAll);
                        command.SetParam("data", dataAll);

                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        private static BusinessResult UpdatePortFolioDelegation(int domainId, Guid farmGroupId, List<DelegationItem> delegationItems, bool inputAll, bool dataAll)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    foreach (DelegationItem delegationItem in delegationItems)
                    {
                        using (DataAccessCommand command = dataAccess.CreateSqlCommand(string.Empty))
                        {
                            command.CommandText = @"
                                UPDATE PO.PortFolioDelegation ";
                            if (!inputAll)
                            {
                                command.CommandText += "SET Input = @input ";
                            }
                            if (!dataAll)
                            {
                                command.CommandText += !inputAll ? ", " : "SET ";
                                command.CommandText += "Data = @data ";
                            }
                            command.CommandText += @"
                                WHERE DomainId= @domainId 
                                    AND FarmGroupId = @farmGroupId
                                    AND ProductionUnitId = @productionUnitId ";

                            command.SetParam("domainId", domainId);
                            command.SetParam("farmGroupId", farmGroupId);
                            command.SetParam("productionUnitId", delegationItem.ProductionUnitId);
                            command.SetParam("input", delegationItem.Input);
                            command.SetParam("data", delegationItem.Data);
                            command.ExecuteNonQuery();
                        }
                        // The loop stops at the first failed item, and Complete is then skipped
                        // for the whole batch.
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// For each unit id, adds a portfolio item when active is true or deletes it when false,
        /// each through its own nested session. The loop does not stop on failure: every id is
        /// attempted, all outcomes are merged, and Complete is skipped if any of them failed. An
        /// empty list runs nothing.
        /// </summary>
        public static BusinessResult UpdateDelegationItems(int domainId, Guid farmGroupId, List<Guid> productionUnitIds, bool active)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    foreach (Guid productionUnitId in productionUnitIds)
                    {
                        if (active)
                        {
                            result.Merge(AddDelegationItem(domainId, farmGroupId, productionUnitId));
                        }
                        else
                        {
                            result.Merge(DeleteDelegationItem(domainId, farmGroupId, productionUnitId));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts the parent row with an empty functional set (None) and both blanket flags false,
        /// so a new delegation grants no area and no blanket right until UpdateDelegation changes
        /// it.
        /// </summary>
        public static BusinessResult AddDelegation(int domainId, Guid farmGroupId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        INSERT INTO PO.Delegation
                            (DomainId, FarmGroupId, FunctionalSetAccess, InputAll, DataAll)
                        VALUES (@domainId, @farmGroupId, @functionalSetAccess, @inputAll, @dataAll) "))
                    {
                        command.SetParam("DomainId", domainId);
                        command.SetParam("farmGroupId", farmGroupId);
                        command.SetParam("functionalSetAccess", DelegationFunctionalSet.None);
                        command.SetParam("inputAll", false);
                        command.SetParam("dataAll", false);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Adds one portfolio item whose Input and Data copy the parent's InputAll and DataAll, so
        /// a unit added to a delegation with a blanket right gets that right at once. For example,
        /// InputAll true and DataAll false inserts Input true and Data false.
        /// </summary>
        public static BusinessResult AddDelegationItem(int domainId, Guid farmGroupId, Guid productionUnitId)
        {
            BusinessResult result = new BusinessResult();

            bool dataAll = false;
            bool inputAll = false;
            bool infoDelegationExists = false;

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                    SELECT FarmGroupId, FunctionalSetAccess, InputAll, DataAll 
                    FROM PO.Delegation
                    WHERE DomainId = @domainId 
                            AND FarmGroupId = @farmGroupId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("farmGroupId", farmGroupId);

                    command.ExecuteNonQuery();

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (result.IsSuccess && reader.Read())
                        {
                            infoDelegationExists = true;
                            inputAll = reader.GetValue<bool>("InputAll");
                            dataAll = reader.GetValue<bool>("DataAll");
                        }
                    }
                }

                // With no parent Delegation row, no item is inserted and the result is left as it
                // was.
                if (result.IsSuccess && infoDelegationExists)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        INSERT INTO PO.PortFolioDelegation                         
                            (ProductionUnitId, DomainId, FarmGroupId, Input, Data)
                        VALUES (@productionUnitId, @domainId, @farmGroupId, @inputAll, @dataAll)"))
                    {
                        command.SetParam("productionUnitId", productionUnitId);
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmGroupId", farmGroupId);
                        command.SetParam("inputAll", inputAll);
                        command.SetParam("dataAll", dataAll);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the delegations of several farm groups in one domain.
        /// </summary>
        public static BusinessResult DeleteDelegation(int domainId, List<Guid> farmGroupIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // D'abord on supprime les entites liees a la delegation
                    result.Merge(DeleteAllDelegationItems(domainId, farmGroupIds));
                }

                if (result.IsSuccess)
                {
                    // Parent rows are matched through a table-valued parameter whose Id and
                    // DomainId columns are built from the same domain and id list used for the
                    // items.
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        DELETE d
                        FROM PO.Delegation d
                            INNER JOIN @tableIds t ON d.FarmGroupId = t.Id AND d.DomainId = t.DomainId"))
                    {
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmGroupIds, "tableIds"));
                        command.ExecuteNonQuery();
                    }

                    // Completion requires both the item delete and the parent delete to have
                    // succeeded.
                    if (result.IsSuccess)
                    {
                        dataAccess.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes every portfolio item of the listed farm groups in one statement, joining on farm
        /// group and domain.
        /// </summary>
        private static BusinessResult DeleteAllDelegationItems(int domainId, List<Guid> farmGroupIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        DELETE p
                        FROM PO.PortFolioDelegation p
                            INNER JOIN @tableIds t ON p.FarmGroupId = t.Id AND p.DomainId = t.DomainId"))
                    {
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmGroupIds, "tableIds"));
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the single portfolio item identified by domain, farm group and unit;
        /// UpdateDelegationItems calls it when active is false.
        /// </summary>
        protected static BusinessResult DeleteDelegationItem(int domainId, Guid farmGroupId, Guid productionUnitId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        DELETE FROM PO.PortFolioDelegation
                        WHERE DomainId = @domainId 
                            AND FarmGroupId = @farmGroupId
                            AND ProductionUnitId = @productionUnitId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmGroupId", farmGroupId);
                        command.SetParam("productionUnitId", productionUnitId);

                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Joins on ProductionUnitId rather than FarmGroupId, so each listed unit is removed from
        /// the portfolio of every farm group in the domain.
        /// </summary>
        public static BusinessResult DeleteDelegationItems(int domainId, List<Guid> productionUnitIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = dataAccess.CreateSqlCommand(@"
                        DELETE pfd 
                        FROM PO.PortFolioDelegation pfd
                        INNER JOIN @tableIds t on t.DomainId = pfd.DomainId and t.Id = pfd.ProductionUnitId"))
                    {
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }
    }
}
