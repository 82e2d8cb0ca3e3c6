/*
 * Deletes, inserts and reads per-domain rows, mostly in the PO schema, through static helpers.
 * Each helper builds SQL text, opens a PODataAccessSession bound to a fresh BusinessResult, runs
 * its commands and returns that same result. A list of production unit ids reaches the database as
 * a table-valued parameter named @tableIds, whose DomainId and Id columns the queries join on. In
 * the two unit-deletion methods, child rows are removed before the rows their joins pass through.
 * Write sessions are completed only while the result still reports success; the three read methods
 * call Complete regardless.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Administration.Delegations;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    internal static class ImportDatabaseDal
    {
        /// <summary>
        /// Shared command timeout for the long-running delete and cleanup commands. InsertDatas and
        /// the read methods never set it, so they keep the command's default.
        /// </summary>
        private const Int32 _timeout = 600;
        internal static BusinessResult EmptyDomainDatabase(Int32 domainId, String tables)
        {
            BusinessResult loBusinessResult = new BusinessResult();

            String lsCommand = String.Empty;
            // Keeps only PreferenceValue rows with no production unit, no farm and a non-null
            // FarmGroupId. For example, a row with only FarmGroupId set survives, while a row with
            // every scope column null is deleted.
            lsCommand += "DELETE FROM PO.PreferenceValue WHERE DomainId = @domainId AND (ProductionUnitId IS NOT NULL OR FarmId IS NOT NULL OR FarmGroupId IS NULL) ;";
            // DefaultValue is pruned with the same rule as PreferenceValue, so both tables keep
            // the same kind of rows.
            lsCommand += "DELETE FROM PO.DefaultValue WHERE DomainId = @domainId AND (ProductionUnitId IS NOT NULL OR FarmId IS NOT NULL OR FarmGroupId IS NULL) ;";
            // The tables argument is a semicolon-separated list, and each entry adds one DELETE.
            // Each name is wrapped in brackets, and any ']' inside it is doubled so the name stays
            // inside the bracketed identifier; "A;B" yields DELETEs on PO.[A] and PO.[B].
            foreach (String lsTable in tables.Split(';'))
                lsCommand += "DELETE FROM PO.[" + lsTable.Replace("]", "]]") + "] WHERE DomainId = @domainId ;";

            using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
            {
                using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(lsCommand))
                {
                    loCommand.TimeOut = _timeout;
                    loCommand.SetParam("domainId", domainId);
                    loCommand.ExecuteNonQuery();
                }
                if (loBusinessResult.IsSuccess)
                    loPODataAccessSession.Complete();
            }
            return loBusinessResult;
        }

        /// <summary>
        /// Sends many row fragments under one header in batches of at most 1000. Each fragment is
        /// appended with a trailing comma, and the last comma is stripped before each execution.
        /// Tracing 2500 fragments gives three executions: 1000, 1000, then 500.
        /// </summary>
        internal static BusinessResult InsertDatas(String insertHeaderCommand, List<String> insertDataCommands)
        {
            BusinessResult loBusinessResult = new BusinessResult();

            using (PODataAccessSession lo = new PODataAccessSession(loBusinessResult))
            {
                // A single command object is reused, and only its CommandText changes per batch.
                using (DataAccessCommand loCommand = lo.CreateSqlCommand(""))
                {
                    StringBuilder loStringBuilder = new StringBuilder(insertHeaderCommand);
                    int liInnerValeursCount = 0;
                    foreach (String lsInsertDataCommand in insertDataCommands)
                    {
                        loStringBuilder.Append(lsInsertDataCommand + ",");
                        liInnerValeursCount++;
                        // Flushes at 1000 fragments. If the header is an INSERT ... VALUES prefix,
                        // this matches SQL Server's cap of 1000 row value expressions per VALUES
                        // list.
                        if (liInnerValeursCount >= 1000)
                        {
                            loStringBuilder.Remove(loStringBuilder.Length - 1, 1);
                            loCommand.CommandText = loStringBuilder.ToString();
                            loCommand.ExecuteNonQuery();
                            liInnerValeursCount = 0;
                            // The builder restarts from the header alone, so the next batch does
                            // not repeat rows already sent.
                            loStringBuilder = new StringBuilder(insertHeaderCommand);
                            // Stops after a failed batch. The counter was already reset to 0, so
                            // the tail block below does not run either.
                            if (!loBusinessResult.IsSuccess)
                                break;
                        }
                    }
                    // Sends the remainder. With an empty list nothing executes, and the session is
                    // still completed if the result is successful.
                    if (liInnerValeursCount > 0)
                    {
                        loStringBuilder.Remove(loStringBuilder.Length - 1, 1);
                        loCommand.CommandText = loStringBuilder.ToString();
                        loCommand.ExecuteNonQuery();
                    }
                }
                if (loBusinessResult.IsSuccess)
                    lo.Complete();
            }
            return loBusinessResult;
        }

        /// <summary>
        /// Reports whether the domain has a PreferenceValue row with no unit, farm, farm group or
        /// user project scope. TOP 1 1 yields the scalar 1 when such a row exists, and Value is
        /// true only when the scalar reads as 1.
        /// </summary>
        internal static BusinessResult<Boolean> HasDomainPreferenceValue(Int32 domainId)
        {
            BusinessResult<Boolean> loBusinessResult = new BusinessResult<Boolean>();

            using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
            {
                using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(@"
                    SELECT TOP 1 1
                    FROM PO.PreferenceValue v
                    WHERE v.DomainId = @domainId
                        AND v.ProductionUnitId IS NULL
                        AND v.FarmId IS NULL
                        AND v.FarmGroupId IS NULL
                        AND v.UserProjectId IS NULL"))
                {
                    loCommand.SetParam("domainId", domainId);
                    using (DataAccessScalarResult loResult = loCommand.ExecuteScalar())
                    {
                        if (loBusinessResult.IsSuccess)
                            loBusinessResult.Value = loResult.CommandResultAsInt == 1;
                    }
                }
                // Complete runs here whatever the result says, unlike in the write methods.
                loPODataAccessSession.Complete();
            }

            return loBusinessResult;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La session n'est pas à disposer ici, elle est gérée par le framework")]
        internal static BusinessResult<List<Guid>> LoadProductionUnitBreeders(Int32 domainId, List<Guid> productionUnitIds)
        {
            BusinessResult<List<Guid>> loBusinessResult = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };

            using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
            {
                using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(@"
                    SELECT BreederId
                    FROM ProductionUnitBreeder pub
                        INNER JOIN @tableIds t ON pub.DomainId = t.DomainId AND pub.ProductionUnitId = t.Id "))
                {
                    loCommand.SetParam("domainId", domainId);
                    // Pairs each unit id with domainId in the @tableIds rows, so the join matches
                    // on both columns.
                    loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    using (DataAccessReaderResult loResult = loCommand.ExecuteReader())
                    { //Exécution de la commande, et remplissage des Bp
                        while (loResult.Read())
                        {
                            if (loBusinessResult.IsSuccess)
                                loBusinessResult.Value.Add(loResult.GetGuidValue("BreederId"));
                        }
                    }
                }
                // When the result reports failure, any ids read before it are dropped, so callers
                // get an empty list.
                if (!loBusinessResult.IsSuccess)
                    loBusinessResult.Value.Clear();
                loPODataAccessSession.Complete();
            }

            return loBusinessResult;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La session n'est pas à disposer ici, elle est gérée par le framework")]
        internal static BusinessResult DeleteProductionUnitBreedersInUP(Int32 domainId, List<Guid> productionUnitIds)
        {
            BusinessResult loBusinessResult = new BusinessResult();

            using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
            {
                using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                {
                    loCommand.TimeOut = _timeout;
                    loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                    #region BreedingEvent and Detail

                    // These three deletes reach the unit only through PO.BreedingEvent. They must
                    // run before BreedingEvent rows are removed, or their joins would match
                    // nothing.
                    if (loBusinessResult.IsSuccess)
                    {
                        loCommand.CommandText = @"DELETE bcb FROM PO.BreedingCoveringBeforeEntry bcb INNER JOIN PO.BreedingEvent be ON bcb.DomainId = be.DomainId AND bcb.BreedingEventEntryId = be.Id INNER JOIN @tableIds t ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                    {
                        // BreedingTransfer references an event in two columns. This delete covers
                        // rows tied by the entry event, and the next one covers rows tied by the
                        // output event.
                        loCommand.CommandText = @"DELETE bt FROM PO.BreedingTransfer bt INNER JOIN PO.BreedingEvent be ON bt.DomainId = be.DomainId AND bt.BreedingEventEntryId = be.Id INNER JOIN @tableIds t ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                    {
                        loCommand.CommandText = @"DELETE bt FROM PO.BreedingTransfer bt INNER JOIN PO.BreedingEvent be ON bt.DomainId = be.DomainId AND bt.BreedingEventOutputId = be.Id INNER JOIN @tableIds t ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }

                    #endregion BreedingEvent and Detail
                }
                if (loBusinessResult.IsSuccess)
                    loPODataAccessSession.Complete();
            }

            #region BreedingEvent and Detail part 2

            if (loBusinessResult.IsSuccess)
            {
                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                    {
                        loCommand.TimeOut = _timeout;
                        loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                        // Detail tables whose BreedingEventId points at a unit's events. The names
                        // are fixed here and inserted into the SQL with String.Format; each table
                        // gets its own DELETE through the shared command.
                        String[] listTableNames = "BreedingAbortion;BreedingAdoptiveWeaning;BreedingCoveringBoar;BreedingCovering;BreedingEntry;BreedingEventPigletMortalityValue;BreedingEventRemarkValue;BreedingFarrowing;BreedingOutput;BreedingUltrasonography;BreedingWeaning;PigletHealthTreatment".Split(';');
                        foreach (String tableName in listTableNames)
                        {
                            // Checked on every pass, so the first failing table stops the
                            // remaining ones.
                            if (loBusinessResult.IsSuccess)
                            {
                                loCommand.CommandText = String.Format(CultureInfo.InvariantCulture, @"DELETE b FROM PO.{0} b 
                                        INNER JOIN PO.BreedingEvent be ON b.DomainId = be.DomainId AND b.BreedingEventId = be.Id 
                                        INNER JOIN @tableIds t ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.Id ;", tableName);
                                loCommand.ExecuteNonQuery();
                            }
                        }
                    }
                    if (loBusinessResult.IsSuccess)
                        loPODataAccessSession.Complete();
                }
            }

            #endregion BreedingEvent and Detail part 2

            #region Tattooing and detail

            if (loBusinessResult.IsSuccess)
            {
                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                    {
                        loCommand.TimeOut = _timeout;
                        loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                        // Remark values are reached through Tattooing and then BreedingEvent, so
                        // they go before Tattooing, which in turn goes before BreedingEvent.
                        loCommand.CommandText = @"DELETE trv FROM PO.TattooingRemarkValue trv 
                                                    INNER JOIN PO.Tattooing tat ON trv.DomainId = tat.DomainId AND trv.TattooingId = tat.Id
                                                    INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
                                                    INNER JOIN @tableIds t ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                        loPODataAccessSession.Complete();
                }
            }

            #endregion Tattooing and detail

            #region Tattooing and detail part 2

            if (loBusinessResult.IsSuccess)
            {
                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                    {
                        loCommand.TimeOut = _timeout;
                        loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                        loCommand.CommandText = @"DELETE tat FROM PO.Tattooing tat 
                                                    INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
                                                    INNER JOIN @tableIds t ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                        loPODataAccessSession.Complete();
                }
            }

            #endregion Tattooing and detail part 2

            #region BreedingEvent part 3
            if (loBusinessResult.IsSuccess)
            {
                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                    {
                        loCommand.TimeOut = _timeout;
                        loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                        // Runs only after every table that joins through BreedingEvent has been
                        // cleared.
                        loCommand.CommandText = @"DELETE be FROM PO.BreedingEvent be INNER JOIN @tableIds t ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                        loPODataAccessSession.Complete();
                }
            }

            #endregion BreedingEvent part 3
            #region SowsGroup
            if (loBusinessResult.IsSuccess)
            {
                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                    {
                        loCommand.TimeOut = _timeout;
                        loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                        // SowsGroupSow, BreederHealthTreatment and ProductionUnitBreeder carry
                        // ProductionUnitId themselves, so they join @tableIds directly and need no
                        // event join.
                        loCommand.CommandText = @"DELETE sgs FROM PO.SowsGroupSow sgs INNER JOIN @tableIds t ON sgs.DomainId = t.DomainId AND sgs.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                        loPODataAccessSession.Complete();
                }
            }

            #endregion SowsGroup

            #region BreederHealthTreatement
            if (loBusinessResult.IsSuccess)
            {
                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                    {
                        loCommand.TimeOut = _timeout;
                        loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                        loCommand.CommandText = @"DELETE ht FROM PO.BreederHealthTreatment ht INNER JOIN @tableIds t ON ht.DomainId = t.DomainId AND ht.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                        loPODataAccessSession.Complete();
                }
            }

            #endregion BreederHealthTreatement

            #region ProductionUnitBreeder
            if (loBusinessResult.IsSuccess)
            {
                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                    {
                        loCommand.TimeOut = _timeout;
                        loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                        // ProductionUnitBreeder rows are deleted last, after the rows tied to the
                        // same units in the stages before.
                        loCommand.CommandText = @"DELETE b FROM PO.ProductionUnitBreeder b INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND b.ProductionUnitId = t.Id ;";
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                        loPODataAccessSession.Complete();
                }
            }
            #endregion ProductionUnitBreeder

            return loBusinessResult;
        }

        /// <summary>
        /// Clears per-unit setup data in one batch and one session. HealthProtocolVeterinaryProduct
        /// is deleted before HealthProtocol because its join to the unit goes through
        /// HealthProtocol.
        /// </summary>
        internal static BusinessResult DeleteInformationInUP(Int32 domainId, List<Guid> productionUnitIds)
        {
            BusinessResult loBusinessResult = new BusinessResult();

            using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
            {
                using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(@"
                    DELETE aci
                    FROM PO.AnimalCareerInit aci
                        INNER JOIN @tableIds t ON aci.DomainId = t.DomainId AND aci.ProductionUnitId = t.Id;

                    DELETE aw
                    FROM PO.ArtificialWeaning aw
                        INNER JOIN @tableIds t ON aw.DomainId = t.DomainId AND aw.ProductionUnitId = t.Id; 
                    
                    DELETE nu
                    FROM PO.NursingRobot nu
                        INNER JOIN @tableIds t ON nu.DomainId = t.DomainId AND nu.ProductionUnitId = t.Id; 

                    DELETE cb
                    FROM PO.CrossBreed cb
                        INNER JOIN @tableIds t ON cb.DomainId = t.DomainId AND cb.ProductionUnitId = t.Id; 

                    DELETE hpvp
                    FROM PO.HealthProtocolVeterinaryProduct hpvp
                        INNER JOIN PO.HealthProtocol hp ON hpvp.DomainId = hp.DomainId AND hpvp.HealthProtocolId = hp.Id
                        INNER JOIN @tableIds t ON hp.DomainId = t.DomainId AND hp.ProductionUnitId = t.Id; 

                    DELETE hp
                    FROM PO.HealthProtocol hp 
                        INNER JOIN @tableIds t ON hp.DomainId = t.DomainId AND hp.ProductionUnitId = t.Id; "))
                {
                    loCommand.TimeOut = _timeout;
                    loCommand.SetParam("domainId", domainId);
                    loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    loCommand.ExecuteNonQuery();
                }
                if (loBusinessResult.IsSuccess)
                    loPODataAccessSession.Complete();
            }

            return loBusinessResult;
        }

        /// <summary>
        /// Gives every production unit of the farm group's farms that has no portfolio delegation
        /// yet a new PortFolioDelegation row, with Input and Data set to 0.
        /// </summary>
        internal static BusinessResult InsertDataPortefolioDelegation(Int32 domainId, Guid farmGroupId)
        {
            BusinessResult loBusinessResult = new BusinessResult();

            List<Guid> UPIds = new List<Guid>();

            BusinessResult<List<Farm>> loFarmresult = FarmDal.LoadFarms(domainId, farmGroupId, null);
            // Both loads run and are merged before any check, so a failure in either one stops the
            // insert.
            loBusinessResult.Merge(loFarmresult);

            BusinessResult<List<DelegationItem>> loPortFolioDelegations = DelegationDal.LoadPortFolioDelegation(domainId, farmGroupId);
            loBusinessResult.Merge(loPortFolioDelegations);

            if (loBusinessResult.IsSuccess)
            {
                //On ajoute toutes des UP de la ferme non présente dans les portefeuilles à insérer
                foreach (Farm farm in loFarmresult.Value)
                {
                    foreach (ProductionUnit prod in farm.ProductionUnits)
                    {
                        // A unit is picked when there are no delegations at all, or when none of
                        // them has its id. For example, with units A, B and C and an existing
                        // delegation for B, only A and C are inserted.
                        if (EnumerableHelper.IsNullOrEmpty(loPortFolioDelegations.Value)
                            || loPortFolioDelegations.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.ProductionUnitId, prod.Id)) == null)
                            UPIds.Add(prod.Id);
                    }
                }

                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(String.Empty))
                    {
                        loCommand.CommandText = @"
                        INSERT INTO PO.PortFolioDelegation (DomainId,FarmGroupId,ProductionUnitId,Input,Data)
                            SELECT DomainId, @farmGroupId, Id, 0, 0 FROM @tableIds ";
                        loCommand.SetParam("farmGroupId", farmGroupId);
                        loCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, UPIds, "tableIds"));
                        loCommand.ExecuteNonQuery();
                    }
                    if (loBusinessResult.IsSuccess)
                        loPODataAccessSession.Complete();
                }
            }
            return loBusinessResult;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        internal static BusinessResult<List<Guid>> GetFarmsOfTVAList(Int32 domainId, String tVAlist)
        {
            BusinessResult<List<Guid>> loBusinessResult = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };
            if (!EnumerableHelper.IsNullOrEmpty(tVAlist))
            {
                using (PODataAccessSession loPODataAccessSession = new PODataAccessSession(loBusinessResult))
                {
                    using (DataAccessCommand loCommand = loPODataAccessSession.CreateSqlCommand(@"
                        SELECT Distinct FarmId
                        FROM ProductionUnit pu
                            INNER JOIN Site s ON pu.DomainId = s.DomainId AND pu.SiteId = s.Id
                        WHERE pu.DomainId = @domainId 
                          AND ("))
                    {
                        loCommand.SetParam("domainId", domainId);
                        Int32 liIndex = 0;
                        // Each entry becomes its own parameter: tva0, tva1 and so on. The values
                        // are bound rather than written into the SQL text.
                        foreach (String lsTVA in tVAlist.Split(';'))
                        {
                            String lsParamName = "tva" + liIndex.ToString(CultureInfo.InvariantCulture);
                            loCommand.CommandText += String.Format(CultureInfo.InvariantCulture, " s.Number = @{0} OR ", lsParamName);
                            loCommand.SetParam(lsParamName, lsTVA);
                            liIndex++;
                        }

                        // Trims the final "OR " and closes the parenthesis. For "X;Y" the filter
                        // becomes "( s.Number = @tva0 OR  s.Number = @tva1 )".
                        loCommand.CommandText = loCommand.CommandText.Substring(0, loCommand.CommandText.Length - 3) + ")";

                        using (DataAccessReaderResult loResult = loCommand.ExecuteReader())
                        {
                            //Exécution de la commande, et remplissage des Bp
                            while (loResult.Read())
                            {
                                // Rows are added only while the result is successful. The list is
                                // cleared below on failure, so callers never get a partial set.
                                if (loBusinessResult.IsSuccess)
                                    loBusinessResult.Value.Add(loResult.GetGuidValue("FarmId"));
                            }
                        }
                    }
                    if (!loBusinessResult.IsSuccess)
                        loBusinessResult.Value.Clear();
                    loPODataAccessSession.Complete();
                }
            }
            return loBusinessResult;

        }
    }
}
