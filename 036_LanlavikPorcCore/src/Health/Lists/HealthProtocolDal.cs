/*
 * Reads and writes health protocols and their veterinary product lines in SQL Server, and loads
 * breeder and breeding-event data for projections. Each public method opens its own
 * PODataAccessSession bound to a BusinessResult, runs one or more commands, and calls Complete
 * only once the steps it guards have kept the result in success. Protocol lists are paged by Id.
 * Product lines are loaded in bulk by protocol or product ids and grouped into dictionaries keyed
 * by protocol Id. Writes build table-valued parameters from SqlDataRecord lists, and line rows
 * always come from one of the three product-line builders at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Health.Projections;
using Microsoft.SqlServer.Server;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Classe d'accès aux données "protocoles".
    /// </summary>
    internal static class HealthProtocolDal
    {
        #region Chargement

        /// <summary>
        /// Returns one page of at most nbMax protocols of a production unit, ordered by Id, with
        /// their veterinary product lines attached. Paging is by key: the caller passes the NextKey
        /// of the previous page as firstHealthProtocolId, and only protocols with a greater Id are
        /// read. Product lines for the whole page come from one call to
        /// LoadHealthProtocolVeterinaryProducts.
        /// </summary>
        public static PaginatedBusinessResult<Guid?, List<HealthProtocol>> LoadHealthProtocols(int domainId, Guid productionUnitId, int nbMax, Guid? firstHealthProtocolId = null)
        {
            PaginatedBusinessResult<Guid?, List<HealthProtocol>> result = new PaginatedBusinessResult<Guid?, List<HealthProtocol>>();
            result.Value = new List<HealthProtocol>();
            List<Guid> protocolIds = new List<Guid>();
            // Starts as an empty result so the variable is always assigned. It is replaced by the
            // real load only when the protocol read succeeded, and the attach step below checks
            // IsSuccess again before it reads Value.
            BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> veterinaryProducts = new BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Holds the last protocol read by the loop. The NextKey computation below depends
                // on this, because rows arrive in Id order and the last one carries the largest Id
                // of the page.
                HealthProtocol protocol = new HealthProtocol();

                // The command starts with empty text because the WHERE clause depends on whether a
                // starting key was given. The parameters are bound first and the text is assigned
                // once it is built.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("nbMax", nbMax);
                    command.SetParam("firstHealthProtocolId", firstHealthProtocolId);

                    string healthProtocolIdPart = string.Empty;
                    // The {0} slot receives either nothing or the key condition built below.
                    // Because ORDER BY Id and the key comparison both run in SQL Server, pages
                    // follow the server's uniqueidentifier ordering and do not overlap.
                    string commandTextFormat = @"
                    SELECT TOP(@nbMax) Id, Name, ShortName, IsVaccine, HealthReasonId, Population, Parities, TreatmentDay, IsBatchTreatment, PrescriberThirdId
                        , PrescriptionNo, Comment, Visible, SaveDate
                    FROM PO.HealthProtocol
                    WHERE DomainId = @domainId AND ProductionUnitId = @productionUnitId 

                    {0}

                    ORDER BY Id";

                    // With no starting key the condition is left out, so the first page starts at
                    // the lowest Id of the unit.
                    if (!firstHealthProtocolId.IsNullOrEmpty())
                    {
                        // The comparison is strict, so the protocol whose Id was handed back as
                        // NextKey, which was the last row of the previous page, is not read again.
                        healthProtocolIdPart = " AND Id > @firstHealthProtocolId";
                    }

                    // Only the fixed condition text is formatted into the query. The key value
                    // itself stays the bound parameter @firstHealthProtocolId.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, commandTextFormat, healthProtocolIdPart);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Rows are read only while the result is still in success. This is the
                        // same result object that was handed to the session.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                protocol = CreateEntityHealthProtocol(dataReader);
                                result.Value.Add(protocol);
                                protocolIds.Add(protocol.Id);
                            }
                        }
                    }
                }

                // Si on a chargé autant de protocoles que le nombre max, alors il y a une page suivante.
                // => La clé de la page suivante est l'identifiant du dernier protcole obtenu
                if (result.IsSuccess)
                {
                    // A full page means there may be more rows. For example, with nbMax = 50 and
                    // 50 rows read, NextKey is the Id of the 50th protocol. With 37 rows, NextKey
                    // is null and the caller stops.
                    result.NextKey = result.IsSuccess && result.Value.Count == nbMax ? (Guid?)protocol.Id : null;
                }

                // Chargement des produits vétérinaires
                if (result.IsSuccess)
                {
                    // One query loads the lines of every protocol on this page through a table of
                    // their ids. Merge carries any failure from that load into this result.
                    veterinaryProducts = LoadHealthProtocolVeterinaryProducts(domainId, protocolIds);
                    result.Merge(veterinaryProducts);
                }

                // Ajout des produits vétérinaires
                if (result.IsSuccess)
                {
                    // Protocols with no line have no key in the dictionary, so the ContainsKey
                    // check leaves their ProtocolVeterinaryProducts untouched.
                    foreach (HealthProtocol item in result.Value)
                    {
                        if (veterinaryProducts.Value.ContainsKey(item.Id))
                        {
                            item.ProtocolVeterinaryProducts.AddRange(veterinaryProducts.Value[item.Id]);
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads all veterinary product lines of the given protocols and groups them by protocol
        /// Id. Each line gets the product's name through the join to PO.VeterinaryProduct. A
        /// protocol with no line gets no dictionary entry.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> LoadHealthProtocolVeterinaryProducts(int domainId, IEnumerable<Guid> protocolIds)
        {
            BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> result = new BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>>();
            Dictionary<Guid, List<HealthProtocolVeterinaryProduct>> healthProtocolVeterinaryProducts = new Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Chargement des produits vétérinaires du protocole
                if (result.IsSuccess)
                {
                    using (DataAccessCommand veterinaryProductsCommand = session.CreateSqlCommand(@"
                        SELECT HealthProtocolId, hpvp.Id, vp.Name, hpvp.VeterinaryProductId, hpvp.DoseLevel, hpvp.HealthUnitId, hpvp.UnitFactorId, hpvp.Duration, hpvp.MedicationInterval
                            , hpvp.AdministrationRouteId, hpvp.WithdrawalPeriod, hpvp.ChineWithdrawalPeriod, hpvp.ScheduleEventKind, hpvp.ScheduleEventDayNumber
                            , hpvp.ScheduleAnnual, hpvp.ScheduleDate
                        FROM @tableIds t
                            INNER JOIN PO.HealthProtocolVeterinaryProduct hpvp ON t.DomainId = hpvp.DomainId AND t.Id = hpvp.HealthProtocolId
                            INNER JOIN PO.VeterinaryProduct vp ON hpvp.DomainId = vp.DomainId AND hpvp.VeterinaryProductId = vp.Id
                        ORDER BY HealthProtocolId, vp.Id"))
                    {
                        // The ids travel as a table-valued parameter whose rows also carry
                        // domainId. The join on t.DomainId therefore limits both the protocols and
                        // the lines to that domain.
                        veterinaryProductsCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, protocolIds, "tableIds"));

                        using (DataAccessReaderResult product = veterinaryProductsCommand.ExecuteReader())
                        {
                            // Holds the list of the protocol being read. Because the query orders
                            // by HealthProtocolId, all rows of one protocol arrive one after
                            // another, so after the first row of a protocol creates and stores its
                            // list, the rows that follow belong to that same list.
                            List<HealthProtocolVeterinaryProduct> thirdHealthProtocolVeterinaryProduct = null;

                            while (product.Read())
                            {
                                Guid thirdId = product.GetGuidValue("HealthProtocolId");
                                // The first row of each protocol creates its list and registers it
                                // under the protocol Id. Later rows of that protocol skip this
                                // branch and append to the list held in the variable above.
                                if (!healthProtocolVeterinaryProducts.ContainsKey(thirdId))
                                {
                                    thirdHealthProtocolVeterinaryProduct = new List<HealthProtocolVeterinaryProduct>();
                                    healthProtocolVeterinaryProducts.Add(thirdId, thirdHealthProtocolVeterinaryProduct);
                                }

                                HealthProtocolVeterinaryProduct healthProtocolVeterinaryProduct = CreateEntityHealthProtocolVeterinaryProduct(product);
                                thirdHealthProtocolVeterinaryProduct.Add(healthProtocolVeterinaryProduct);
                            }
                        }
                    }
                }

                session.Complete();
            }

            // Value is assigned after the session closes. Whatever was grouped is returned, and
            // the dictionary is empty when no row was read.
            result.Value = healthProtocolVeterinaryProducts;
            return result;
        }

        /// <summary>
        /// Inverse lookup of LoadHealthProtocolVeterinaryProducts: finds every protocol line that
        /// uses one of the given veterinary products, across all protocols of the domain, grouped
        /// by protocol Id. ComputeHealthProtocolVeterinaryProductToUpdate uses it to find lines
        /// whose withdrawal periods may need raising.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> LoadHealthProtocolVeterinaryProductsFromProductIds(int domainId, List<Guid> productIds)
        {
            Requires.NotNull(productIds, "productIds");

            BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> result = new BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>>();
            Dictionary<Guid, List<HealthProtocolVeterinaryProduct>> healthProtocolVeterinaryProducts = new Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Chargement des produits vétérinaires du protocole
                if (result.IsSuccess)
                {
                    // The product id table is joined to PO.VeterinaryProduct first and then to the
                    // lines. Only ids that name an existing product in the domain yield rows, and
                    // each row keeps that product's name.
                    using (DataAccessCommand veterinaryProductsCommand = session.CreateSqlCommand(@"
                        SELECT hpvp.HealthProtocolId, hpvp.Id, vp.Name, hpvp.VeterinaryProductId, hpvp.DoseLevel, hpvp.HealthUnitId, hpvp.UnitFactorId, hpvp.Duration, hpvp.MedicationInterval
                            , hpvp.AdministrationRouteId, hpvp.WithdrawalPeriod, hpvp.ChineWithdrawalPeriod, hpvp.ScheduleEventKind, hpvp.ScheduleEventDayNumber
                            , hpvp.ScheduleAnnual, hpvp.ScheduleDate
                        FROM @tableIds t
                        INNER JOIN PO.VeterinaryProduct vp
                            ON vp.DomainId = t.DomainId
                                AND vp.Id = t.Id
                        INNER JOIN PO.HealthProtocolVeterinaryProduct hpvp 
                            ON hpvp.DomainId = vp.DomainId 
                                AND hpvp.VeterinaryProductId = vp.Id
                        ORDER BY hpvp.HealthProtocolId, vp.Id"))
                    {
                        veterinaryProductsCommand.SetParam("domainId", domainId);
                        veterinaryProductsCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productIds, "tableIds"));

                        using (DataAccessReaderResult protocolVeterinaryProduct = veterinaryProductsCommand.ExecuteReader())
                        {
                            // Grouped the same way as in LoadHealthProtocolVeterinaryProducts.
                            // Ordering by hpvp.HealthProtocolId keeps each protocol's rows
                            // together, so the running list stays the current protocol's list.
                            List<HealthProtocolVeterinaryProduct> thirdHealthProtocolVeterinaryProduct = null;

                            while (protocolVeterinaryProduct.Read())
                            {
                                Guid thirdId = protocolVeterinaryProduct.GetGuidValue("HealthProtocolId");
                                if (!healthProtocolVeterinaryProducts.ContainsKey(thirdId))
                                {
                                    thirdHealthProtocolVeterinaryProduct = new List<HealthProtocolVeterinaryProduct>();
                                    healthProtocolVeterinaryProducts.Add(thirdId, thirdHealthProtocolVeterinaryProduct);
                                }

                                HealthProtocolVeterinaryProduct healthProtocolVeterinaryProduct = CreateEntityHealthProtocolVeterinaryProduct(protocolVeterinaryProduct);
                                thirdHealthProtocolVeterinaryProduct.Add(healthProtocolVeterinaryProduct);
                            }
                        }
                    }
                }

                session.Complete();
            }

            // Value is set after the session closes, as in LoadHealthProtocolVeterinaryProducts,
            // so a load that read no row returns an empty dictionary.
            result.Value = healthProtocolVeterinaryProducts;
            return result;
        }


        #region Chargement des données de projection

        /// <summary>
        /// Chargement pour projection : reproducteurs
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, HealthProtocolBreeder>> LoadProjectionBreeders(int domainId, HealthProjectionFilter filter)
        {
            // Loads the breeders present in a production unit that match the projection filter,
            // keyed by breeder Id. The query joins stock entries, breeders and unit placements,
            // and each optional filter adds SQL text and its parameter only when the filter field
            // is set.
            BusinessResult<Dictionary<Guid, HealthProtocolBreeder>> result = new BusinessResult<Dictionary<Guid, HealthProtocolBreeder>>();
            result.Value = new Dictionary<Guid, HealthProtocolBreeder>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The text is assigned once the join and filter fragments are known. Parameters
                // can be bound to the command before that.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(string.Empty))
                {
                    // {0} is a join slot placed before WHERE, filled only by the localization
                    // filter. {1} receives the extra AND conditions. Both are plain fragments
                    // built in this method, and the values they use stay bound parameters.
                    string defaultCommandText = @"SELECT b.Id, b.Birthdate, b.Sex
                                            , l.EntryDate, l.EntryParity, l.OutputDate
                                            , p.LocalizationId
                                        FROM PO.LiveStock l
	                                        INNER JOIN PO.Breeder b 
                                                ON l.DomainId = b.DomainId 
                                                AND l.BreederId = b.Id
                                            INNER JOIN PO.ProductionUnitBreeder p
                                                ON l.DomainId = p.DomainId 
                                                AND l.BreederId = p.BreederId 
                                                AND l.ProductionUnitId = p.ProductionUnitId
                                            {0}
	                                    WHERE l.DomainId = @domainId 
                                            AND l.ProductionUnitId = @productionUnitId
                                            {1} ";

                    string filterPart = string.Empty;
                    string breederFilterPart = string.Empty;

                    // Leaves out breeders marked to be culled.
                    if (filter.IsExcludedToCull)
                    {
                        filterPart += " AND b.ToCull = 0 ";
                    }

                    // DateTime.MinValue stands for an unset lower bound, so the entry-date filter
                    // is added only when a real start date is given.
                    if (!filter.EntryDateFrom.IsEqualTo(DateTime.MinValue))
                    {
                        filterPart += " AND l.EntryDate >= @entryDateFrom ";
                        dataAccessCommand.SetParam("entryDateFrom", filter.EntryDateFrom);
                    }

                    // The upper entry bound is added only when both EntryDateTo and
                    // TreatmentDateTo are set, and it takes the earlier of the two. For example,
                    // an entry limit of day 10 and a treatment limit of day 7 give l.EntryDate <=
                    // day 7.
                    if (!filter.EntryDateTo.IsEqualTo(DateTime.MaxValue) && !filter.TreatmentDateTo.IsEqualTo(DateTime.MaxValue))
                    {
                        filterPart += " AND l.EntryDate <= @entryDateTo ";
                        dataAccessCommand.SetParam("entryDateTo", PODateHelper.Min(filter.EntryDateTo, filter.TreatmentDateTo));
                    }

                    if (!filter.TreatmentDateFrom.IsEqualTo(DateTime.MinValue))
                    {
                        // Keeps breeders still present at or after the start of the treatment
                        // period. A stock entry with no OutputDate is replaced by a far-future
                        // date, so a breeder that has not left always passes.
                        filterPart += " AND ISNULL(l.OutputDate, '2199-12-31') >= @outputDateFrom ";
                        dataAccessCommand.SetParam("outputDateFrom", filter.TreatmentDateFrom);
                    }

                    // The localization ids go in as a table and are joined to the placement's
                    // LocalizationId. With this filter, a placement whose LocalizationId is NULL
                    // never matches the inner join, so that breeder drops out.
                    if (!filter.BreederLocalizationIds.IsNullOrEmpty())
                    {
                        breederFilterPart += @"  INNER JOIN @tableLocalization lo
                                    ON p.DomainId = lo.DomainId AND p.LocalizationId = lo.Id ";

                        dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreederLocalizationIds, "tableLocalization"));
                    }

                    // Fills the join slot and the condition slot in that order.
                    dataAccessCommand.CommandText = string.Format(defaultCommandText, breederFilterPart, filterPart);

                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("productionUnitId", filter.ProductionUnitId);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                HealthProtocolBreeder entity = CreateEntityHealthProtocolBreeder(dataReader);
                                // Each breeder is stored under its Id with Dictionary.Add, so its
                                // row must be the only one returned for that Id.
                                result.Value.Add(entity.Id, entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement pour projection : période de mise-bas prévue
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, ProjectionHealthFarrowing>> LoadProjectionHealthFarrowings(int domainId, IEnumerable<Guid> farrowingIds)
        {
            // Loads farrowing counts for the given breeding event ids, keyed by BreedingEventId.
            // Ids with no row in PO.BreedingFarrowing for the domain are simply absent from the
            // dictionary.
            BusinessResult<Dictionary<Guid, ProjectionHealthFarrowing>> result = new BusinessResult<Dictionary<Guid, ProjectionHealthFarrowing>>();
            result.Value = new Dictionary<Guid, ProjectionHealthFarrowing>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                                        SELECT f.BreedingEventId, f.Liveborn, f.Adopted, f.Removed, f.Dead
                                        FROM @table t
	                                        INNER JOIN PO.BreedingFarrowing f
                                                ON f.DomainId = t.DomainId 
                                                AND f.BreedingEventId = t.Id
                                        WHERE f.DomainId = @domainId "))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "table"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                ProjectionHealthFarrowing entity = new ProjectionHealthFarrowing();
                                entity.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");                             
                                // The four counts are read as smallint values and copied into the
                                // projection entity unchanged.
                                entity.Liveborn = dataReader.GetValue<Int16>("Liveborn");                                
                                entity.Adopted = dataReader.GetValue<Int16>("Adopted");                                
                                entity.Removed = dataReader.GetValue<Int16>("Removed");
                                entity.Dead = dataReader.GetValue<Int16>("Dead");
                                result.Value.Add(entity.BreedingEventId, entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement pour projection : période de sevrage prévue
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, ProjectionHealthWeaning>> LoadProjectionHealthWeanings(int domainId, IEnumerable<Guid> weaningIds)
        {
            // Loads the WeanedBy value of each given breeding event from PO.BreedingWeaning, keyed
            // by BreedingEventId. Events with no weaning row are absent from the result.
            BusinessResult<Dictionary<Guid, ProjectionHealthWeaning>> result = new BusinessResult<Dictionary<Guid, ProjectionHealthWeaning>>();
            result.Value = new Dictionary<Guid, ProjectionHealthWeaning>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                                        SELECT w.BreedingEventId, w.WeanedBy
                                        FROM @table t
	                                        INNER JOIN PO.BreedingWeaning w
                                                ON w.DomainId = t.DomainId 
                                                AND w.BreedingEventId = t.Id
                                        WHERE w.DomainId = @domainId "))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "table"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                ProjectionHealthWeaning entity = new ProjectionHealthWeaning();
                                entity.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                entity.WeanedBy = dataReader.GetValue<Int16>("WeanedBy");
                                result.Value.Add(entity.BreedingEventId, entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement pour projection : période de sevrage prévue sur les cycles
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, ProjectionHealthAdoptiveWeaning>> LoadProjectionHealthAdoptiveWeanings(int domainId, IEnumerable<Guid> weaningIds)
        {
            // Same shape as LoadProjectionHealthWeanings but reads PO.BreedingAdoptiveWeaning.
            // Besides WeanedBy it also returns the Adopted and Removed counts for each event
            // found.
            BusinessResult<Dictionary<Guid, ProjectionHealthAdoptiveWeaning>> result = new BusinessResult<Dictionary<Guid, ProjectionHealthAdoptiveWeaning>>();
            result.Value = new Dictionary<Guid, ProjectionHealthAdoptiveWeaning>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                                        SELECT w.BreedingEventId, w.Adopted, w.Removed, w.WeanedBy
                                        FROM @table t
	                                        INNER JOIN PO.BreedingAdoptiveWeaning w
                                                ON w.DomainId = t.DomainId 
                                                AND w.BreedingEventId = t.Id
                                        WHERE w.DomainId = @domainId "))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "table"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                ProjectionHealthAdoptiveWeaning entity = new ProjectionHealthAdoptiveWeaning();
                                entity.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                entity.Adopted = dataReader.GetValue<Int16>("Adopted");
                                entity.Removed = dataReader.GetValue<Int16>("Removed");
                                entity.WeanedBy = dataReader.GetValue<Int16>("WeanedBy");
                                result.Value.Add(entity.BreedingEventId, entity);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        #endregion Chargement des données de projection

        #endregion Chargement

        #region Create entity

        /// <summary>
        /// Créer l'entité HealthProtocol à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DtataReader</param>
        /// <returns>Une nouvelle instance de HealthProtocol</returns>
        private static HealthProtocol CreateEntityHealthProtocol(DataAccessReaderResult dataReader)
        {
            // Maps one row of the PO.HealthProtocol query into an entity. The caller must have
            // advanced the reader to a row, and the reader must expose every column named here.
            // The product lines are attached separately by LoadHealthProtocols.
            HealthProtocol healthProtocol = new HealthProtocol();

            healthProtocol.Id = dataReader.GetGuidValue("Id");
            healthProtocol.Name = dataReader.GetStringValue("Name");
            healthProtocol.ShortName = dataReader.GetStringValue("ShortName");
            healthProtocol.IsVaccine = dataReader.GetValue<bool>("IsVaccine");
            healthProtocol.HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
            // Population is stored as a string code and turned back into the enum by EnumHelper.
            // The save paths write it with EnumHelper.GetDataValue.
            healthProtocol.Population = EnumHelper.GetValueOfEnum<HealthProtocolPopulation>(dataReader.GetStringValue("Population"));

            // Parities are stored as a string of digits, one per parity value. The save paths
            // build that string by concatenating each parity's numeric value.
            string parities = dataReader.GetStringValue("Parities");
            if (!string.IsNullOrEmpty(parities))
            {
                int intEntry;
                for (int i = 0; i < parities.Length; i++)
                {
                    // Each character is parsed alone, so "134" gives three entries for 1, 3 and 4.
                    // A character that is not a digit is skipped instead of failing the load.
                    if (int.TryParse(parities.Substring(i, 1), out intEntry))
                    {
                        healthProtocol.ParityList.Add(EnumHelper.GetValueOfEnum<HealthProtocolParity>(intEntry));
                    }
                }
            }

            // TreatmentDay is a nullable smallint. When it is NULL, the entity's TreatmentDay is
            // not assigned here.
            int? treatmentDay = dataReader.GetNullableValue<short>("TreatmentDay");
            if (treatmentDay.HasValue)
            {
                healthProtocol.TreatmentDay = EnumHelper.GetValueOfEnum<HealthProtocolTreatmentDay>(treatmentDay.Value);
            }

            healthProtocol.IsBatchTreatment = dataReader.GetValue<bool>("IsBatchTreatment");
            healthProtocol.PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId");
            healthProtocol.PrescriptionNo = dataReader.GetStringValue("PrescriptionNo");
            healthProtocol.Comment = dataReader.GetStringValue("Comment");
            healthProtocol.Visible = dataReader.GetValue<bool>("Visible");
            healthProtocol.SaveDate = dataReader.GetValue<DateTime>("SaveDate");

            return healthProtocol;
        }

        /// <summary>
        /// Maps one row of the projection breeder query. EntryParity, OutputDate and LocalizationId
        /// are nullable, while Birthdate, Sex and EntryDate are read as always present.
        /// </summary>
        private static HealthProtocolBreeder CreateEntityHealthProtocolBreeder(DataAccessReaderResult dataReader)
        {
            HealthProtocolBreeder breeder = new HealthProtocolBreeder
            {
                Id = dataReader.GetGuidValue("Id"),
                BirthDate = dataReader.GetValue<DateTime>("BirthDate"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                EntryDate = dataReader.GetValue<DateTime>("EntryDate"),
                EntryParity = dataReader.GetNullableValue<Int16>("EntryParity"),
                OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate"),
                LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId")
            };

            return breeder;
        }

        /// <summary>
        /// Création d'une entité "produit vétérinaire de protocole" à partir du dataReader
        /// </summary>
        /// <param name="dataReader">Lecteur de données</param>
        /// <returns>Produit vétérinaire remplli</returns>
        private static HealthProtocolVeterinaryProduct CreateEntityHealthProtocolVeterinaryProduct(DataAccessReaderResult dataReader)
        {
            // Maps one line row produced by either line-loading query. Both queries alias the
            // product name as Name, which is why the product name is read from that column.
            HealthProtocolVeterinaryProduct healthProtocolVeterinaryProduct = new HealthProtocolVeterinaryProduct();
            // The line Id is a smallint position within its protocol, not a Guid. The saving
            // builder renumbers it 1, 2, 3... in list order, and the withdrawal-period updates
            // match on it.
            healthProtocolVeterinaryProduct.Id = dataReader.GetValue<Int16>("Id");
            healthProtocolVeterinaryProduct.VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId");
            healthProtocolVeterinaryProduct.VeterinaryProductName = dataReader.GetStringValue("Name");
            healthProtocolVeterinaryProduct.DoseLevel = dataReader.GetNullableValue<decimal>("DoseLevel");
            healthProtocolVeterinaryProduct.HealthUnitId = dataReader.GetValue<Int16>("HealthUnitId");
            healthProtocolVeterinaryProduct.UnitFactorId = dataReader.GetNullableValue<Int16>("UnitFactorId");
            healthProtocolVeterinaryProduct.Duration = dataReader.GetValue<Int16>("Duration");
            healthProtocolVeterinaryProduct.MedicationInterval = dataReader.GetNullableValue<Int16>("MedicationInterval");
            healthProtocolVeterinaryProduct.AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId");
            healthProtocolVeterinaryProduct.WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod");
            healthProtocolVeterinaryProduct.ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod");

            // An empty or NULL ScheduleEventKind leaves the nullable enum unset, so an empty code
            // is never passed to the enum conversion.
            string scheduleEventKindString = dataReader.GetStringValue("ScheduleEventKind");
            if (!string.IsNullOrEmpty(scheduleEventKindString))
            {
                healthProtocolVeterinaryProduct.ScheduleEventKind = EnumHelper.GetValueOfEnum<HealthProtocolEventKind>(scheduleEventKindString);
            }

            healthProtocolVeterinaryProduct.ScheduleEventDayNumber = dataReader.GetNullableValue<Int16>("ScheduleEventDayNumber");
            healthProtocolVeterinaryProduct.ScheduleAnnual = dataReader.GetStringValue("ScheduleAnnual");
            healthProtocolVeterinaryProduct.ScheduleDate = dataReader.GetNullableValue<DateTime>("ScheduleDate");
            return healthProtocolVeterinaryProduct;
        }

        #endregion Create entity

        #region Sauvegarde

        /// <summary>
        /// Enregistrement des protocoles en base de données
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="healthProtocols">Protocoles à sauvegarder</param>
        /// <returns>Contient un BusinessResult en erreur si on arrive pas à sauvegarder</returns>
        public static BusinessResult AddHealthProtocols(int domainId, Guid productionUnitId, List<HealthProtocol> healthProtocols)
        {
            // Inserts new protocols and all their product lines for one production unit. Both
            // table parameters are built in one pass, then protocol rows are inserted before line
            // rows, and the session is completed only when both steps kept the result in success.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Item1 holds the protocol rows as "@tableProtocols". Item2 holds the line rows of
                // every protocol, with the name taken from the second name given.
                Tuple<SqlParameter, SqlParameter> tableParameters = CreateTableHealthProtocolSqlParameter(domainId, productionUnitId, healthProtocols, "tableProtocols", "tableProtocolVeterinaryProducts");

                if (result.IsSuccess)
                {
                    using (DataAccessCommand command1 = session.CreateSqlCommand(@"
                            INSERT INTO PO.HealthProtocol(DomainId, Id, ProductionUnitId, Name, ShortName, IsVaccine, HealthReasonId, Population, Parities, TreatmentDay
                                , IsBatchTreatment, PrescriberThirdId, PrescriptionNo, Comment, Visible, SaveDate)
                            SELECT DomainId, Id, ProductionUnitId, Name, ShortName, IsVaccine, HealthReasonId, Population, Parities, TreatmentDay
                                , IsBatchTreatment, PrescriberThirdId, PrescriptionNo, Comment, Visible, SaveDate
                            FROM @tableProtocols"))
                    {
                        command1.Parameters.Add(tableParameters.Item1);
                        command1.ExecuteNonQuery();
                    }
                }

                // The line insert runs only when at least one protocol has lines. When none does,
                // Item2 carries no rows, and this check means the second statement is not issued
                // at all.
                if (result.IsSuccess && healthProtocols.Exists(item => item.ProtocolVeterinaryProducts.Any()))
                {
                    using (DataAccessCommand command2 = session.CreateSqlCommand(@"
                            INSERT INTO PO.HealthProtocolVeterinaryProduct(DomainId, HealthProtocolId, Id, VeterinaryProductId, DoseLevel, HealthUnitId
                                , UnitFactorId, Duration, MedicationInterval, AdministrationRouteId, WithdrawalPeriod, ChineWithdrawalPeriod
                                , ScheduleEventKind, ScheduleEventDayNumber, ScheduleAnnual, ScheduleDate)
                            SELECT DomainId, HealthProtocolId, Id, VeterinaryProductId, DoseLevel, HealthUnitId
                                , UnitFactorId, Duration, MedicationInterval, AdministrationRouteId, WithdrawalPeriod, ChineWithdrawalPeriod
                                , ScheduleEventKind, ScheduleEventDayNumber, ScheduleAnnual, ScheduleDate
                            FROM @tableProtocolVeterinaryProducts"))
                    {
                        command2.Parameters.Add(tableParameters.Item2);
                        command2.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Mise à jour d'un protocole de santé en base de données
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="healthProtocol">Protocole à sauvegarder</param>
        /// <returns>Contient un BusinessResult en erreur si on arrive pas à sauvegarder</returns>
        public static BusinessResult UpdateHealthProtocol(int domainId, HealthProtocol healthProtocol)
        {
            // Rewrites every column of one protocol, matched by Id and domain, and then replaces
            // its whole set of product lines. SaveDate is taken from the clock at save time, not
            // from the entity.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            UPDATE PO.HealthProtocol
                            SET Name = @name,
                                ShortName = @shortName,
                                IsVaccine = @isVaccine,
                                HealthReasonId = @healthReasonId,
                                Population = @population,
                                Parities = @parities,
                                TreatmentDay = @treatmentDay,
                                IsBatchTreatment = @isBatchTreatment,
                                PrescriberThirdId = @prescriberThirdId,
                                PrescriptionNo = @prescriptionNo,
                                Comment = @comment,
                                Visible = @visible,
                                SaveDate = @saveDate
                            WHERE Id =@id 
                                AND DomainId = @domainId "))
                {
                    command.SetParam("id", healthProtocol.Id);
                    command.SetParam("domainId", domainId);
                    command.SetParam("name", healthProtocol.Name);
                    command.SetParam("shortName", healthProtocol.ShortName);
                    command.SetParam("isVaccine", healthProtocol.IsVaccine);
                    command.SetParam("HealthReasonId", healthProtocol.HealthReasonId);
                    command.SetParam("population", EnumHelper.GetDataValue(healthProtocol.Population));
                    command.SetParam("SaveDate", DateTime.Now);

                    // A null ParityList stores NULL. An empty list stores an empty string, because
                    // the loop never runs. A list with values 1 and 3 stores "13", the same string
                    // format CreateEntityHealthProtocol parses.
                    string parities = string.Empty;
                    if (healthProtocol.ParityList == null)
                    {
                        parities = null;
                    }
                    else
                    {
                        foreach (HealthProtocolParity item in healthProtocol.ParityList)
                        {
                            parities += EnumHelper.GetNumericValue(item).Value.ToString(CultureInfo.InvariantCulture);
                        }
                    }

                    command.SetParam("parities", parities);
                    // TreatmentDay is sent as its numeric enum value, or as a null int when unset.
                    command.SetParam("treatmentDay", healthProtocol.TreatmentDay.HasValue ? EnumHelper.GetNumericValue(healthProtocol.TreatmentDay) : (int?)null);
                    command.SetParam("isBatchTreatment", healthProtocol.IsBatchTreatment);
                    command.SetParam("prescriberThirdId", healthProtocol.PrescriberThirdId);
                    command.SetParam("prescriptionNo", healthProtocol.PrescriptionNo);
                    command.SetParam("comment", healthProtocol.Comment);
                    command.SetParam("visible", healthProtocol.Visible);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    // The protocol's old lines are deleted and its current ones inserted in the
                    // same batch. This lets the saved line set match ProtocolVeterinaryProducts
                    // exactly, including removed lines and lines whose order changed.
                    using (DataAccessCommand command2 = session.CreateSqlCommand(@"
                            -- Suppression des anciennes lignes de produits vétérinaires
                            DELETE FROM PO.HealthProtocolVeterinaryProduct 
                            WHERE HealthProtocolId = @protocolId 
                                AND DomainId = @domainId;

                            -- Ajout des nouvelles lignes de produits vétérinaires
                            INSERT INTO PO.HealthProtocolVeterinaryProduct(DomainId, HealthProtocolId, Id, VeterinaryProductId, DoseLevel, HealthUnitId
                                , UnitFactorId, Duration, MedicationInterval, AdministrationRouteId, WithdrawalPeriod, ChineWithdrawalPeriod
                                , ScheduleEventKind, ScheduleEventDayNumber, ScheduleAnnual, ScheduleDate)
                            SELECT DomainId, HealthProtocolId, Id, VeterinaryProductId, DoseLevel, HealthUnitId
                                , UnitFactorId, Duration, MedicationInterval, AdministrationRouteId, WithdrawalPeriod, ChineWithdrawalPeriod
                                , ScheduleEventKind, ScheduleEventDayNumber, ScheduleAnnual, ScheduleDate
                            FROM @tableProtocolVeterinaryProducts"))
                    {
                        // The per-protocol builder renumbers the line Ids from 1 in list order.
                        // Deleting first keeps those new numbers from meeting the protocol's
                        // previous lines.
                        command2.Parameters.Add(CreateTableHealthProtocolVeterinarySqlParameter(domainId, healthProtocol, "tableProtocolVeterinaryProducts"));
                        command2.SetParam("protocolId", healthProtocol.Id);
                        command2.SetParam("domainId", domainId);
                        command2.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Writes WithdrawalPeriod and ChineWithdrawalPeriod of the given lines, grouped by
        /// protocol Id, for one domain. Only these two columns change. The dictionary has the shape
        /// ComputeHealthProtocolVeterinaryProductToUpdate returns.
        /// </summary>
        public static BusinessResult UpdateWithdrawalPeriodVeterinaryProducts(int domainId, Dictionary<Guid, List<HealthProtocolVeterinaryProduct>> healthProtocolVeterinaryProducts)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Joins on the protocol and line id, so only the lines sent take their periods; the
                // other lines that use the product keep theirs.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        UPDATE hpvp
                            Set WithdrawalPeriod = t.WithdrawalPeriod
                                , ChineWithdrawalPeriod = t.ChineWithdrawalPeriod
                        FROM @tableProtocolVeterinaryProducts t
                        INNER JOIN PO.HealthProtocolVeterinaryProduct hpvp
                            ON hpvp.DomainId = t.DomainId
                                AND hpvp.HealthProtocolId = t.HealthProtocolId
                                AND hpvp.Id = t.Id
                                AND hpvp.VeterinaryProductId = t.VeterinaryProductId"))
                {
                    // The dictionary builder keeps each line's existing Id, which the join needs
                    // to match the stored row.
                    command.Parameters.Add(CreateTableHealthProtocolVeterinarySqlParameter(domainId, healthProtocolVeterinaryProducts, "tableProtocolVeterinaryProducts"));
                    command.SetParam("domainId", domainId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Same update as the dictionary overload, but the rows are chosen and stamped with a
        /// domain from each link. Only lines whose VeterinaryProductId equals a link's
        /// RepositoryConceptId are sent, and each such row carries link.DomainId.
        /// </summary>
        public static BusinessResult UpdateWithdrawalPeriodVeterinaryProducts(List<ImportRepositoryConceptLink> links, Dictionary<Guid, List<HealthProtocolVeterinaryProduct>> healthProtocolVeterinayProducts)
        {
            Requires.NotNull(links, "links");
            Requires.NotNull(healthProtocolVeterinayProducts, "healthProtocolVeterinayProducts");

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command2 = session.CreateSqlCommand(@"
                        UPDATE hpvp
                            Set WithdrawalPeriod = t.WithdrawalPeriod
                                , ChineWithdrawalPeriod = t.ChineWithdrawalPeriod
                        FROM @tableProtocolVeterinaryProducts t
                        INNER JOIN PO.HealthProtocolVeterinaryProduct hpvp
                            ON hpvp.DomainId = t.DomainId
                                AND hpvp.HealthProtocolId = t.HealthProtocolId
                                AND hpvp.Id = t.Id
                                AND hpvp.VeterinaryProductId = t.VeterinaryProductId"))
                {
                    // No domain parameter is bound here because every row of the table already
                    // carries its link's domain, and the join matches on t.DomainId.
                    command2.Parameters.Add(CreateTableHealthProtocolVeterinarySqlParameter(links, healthProtocolVeterinayProducts, "tableProtocolVeterinaryProducts"));
                    command2.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Finds protocol lines whose withdrawal periods are shorter than the given products'
        /// current values. It raises those values on the loaded line objects and returns only the
        /// changed lines, grouped by protocol Id. Values are only raised, never lowered, and
        /// nothing is written to the database here.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> ComputeHealthProtocolVeterinaryProductToUpdate(int domainId, List<VeterinaryProduct> products)
        {
            Requires.NotNull(products, "products");

            BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> result = new BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>>();
            result.Value = new Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>();

            // One query loads every line that uses any of the given products, across all protocols
            // of the domain.
            BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>> healthProtocolVeterinaryProducts = LoadHealthProtocolVeterinaryProductsFromProductIds(domainId, products.Select(item => item.Id).ToList());
            result.Merge(healthProtocolVeterinaryProducts);

            if (result.IsSuccess && healthProtocolVeterinaryProducts.Value.IsNotNullOrEmpty())
            {
                foreach (Guid healthProtocolId in healthProtocolVeterinaryProducts.Value.Keys)
                {
                    foreach (HealthProtocolVeterinaryProduct healthProtocolProduct in healthProtocolVeterinaryProducts.Value[healthProtocolId])
                    {
                        // If the list holds the same product Id more than once, only the first
                        // entry's periods are compared.
                        VeterinaryProduct producti = products.FirstOrDefault(item => item.Id.IsEqual(healthProtocolProduct.VeterinaryProductId));
                        if (producti != null)
                        {
                            // A period is raised only when the product has a value and the line's
                            // value is lower. Because a lifted comparison of a null nullable int
                            // is false, a line whose ChineWithdrawalPeriod is NULL is not filled
                            // in by this rule.
                            if ((producti.WithdrawalPeriod.HasValue && healthProtocolProduct.WithdrawalPeriod < producti.WithdrawalPeriod) ||
                                (producti.ChineWithdrawalPeriod.HasValue && healthProtocolProduct.ChineWithdrawalPeriod < producti.ChineWithdrawalPeriod))
                            {
                                if (producti.WithdrawalPeriod.HasValue && healthProtocolProduct.WithdrawalPeriod < producti.WithdrawalPeriod)
                                {
                                    healthProtocolProduct.WithdrawalPeriod = producti.WithdrawalPeriod.Value;
                                    if (!result.Value.ContainsKey(healthProtocolId))
                                    {
                                        result.Value.Add(healthProtocolId, new List<HealthProtocolVeterinaryProduct>());
                                    }
                                }

                                if (producti.ChineWithdrawalPeriod.HasValue && healthProtocolProduct.ChineWithdrawalPeriod < producti.ChineWithdrawalPeriod)
                                {
                                    healthProtocolProduct.ChineWithdrawalPeriod = producti.ChineWithdrawalPeriod.Value;
                                    if (!result.Value.ContainsKey(healthProtocolId))
                                    {
                                        result.Value.Add(healthProtocolId, new List<HealthProtocolVeterinaryProduct>());
                                    }
                                }

                                // At least one of the two branches above ran, since the outer
                                // condition holds, so the protocol's list exists by now. A line
                                // whose two periods both changed is still added only once.
                                result.Value[healthProtocolId].Add(healthProtocolProduct);
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion Sauvegarde

        #region Suppression

        /// <summary>
        /// Deletes the given protocols of the domain and all their product lines in one batch. Ids
        /// that match no protocol have no effect.
        /// </summary>
        public static BusinessResult DeleteHealthProtocols(int domainId, List<Guid> ids)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The lines are removed first, in the same command, so no line is left pointing at
                // a protocol that no longer exists.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    -- Suppression des lignes de produits vétérinaires
                    DELETE vp
                    FROM PO.HealthProtocolVeterinaryProduct vp
                        INNER JOIN @tableIds t ON vp.DomainId = t.DomainId AND vp.HealthProtocolId = t.Id;

                    -- Suppression des protocoles
                    DELETE hp
                    FROM PO.HealthProtocol hp
                        INNER JOIN @tableIds t ON hp.DomainId = t.DomainId AND hp.Id = t.Id"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Deletes every protocol of the given production units, and their lines, in one batch.
        /// </summary>
        public static BusinessResult DeleteHealthProtocolsOfProductionUnits(int domainId, IEnumerable<Guid> productionUnitIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The lines are found through PO.HealthProtocol by ProductionUnitId. They must be
                // deleted before the protocols, because once the protocol rows are gone this join
                // would find none of their lines.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    -- Suppression des lignes de produits vétérinaires
                    DELETE vp
                    FROM PO.HealthProtocolVeterinaryProduct vp
                        INNER JOIN PO.HealthProtocol hp
                            ON hp.DomainId = vp.DomainId ANd hp.Id = vp.HealthProtocolId
                        INNER JOIN @tableIds t 
                            ON hp.DomainId = t.DomainId AND hp.ProductionUnitId = t.Id;

                    -- Suppression des protocoles
                    DELETE hp
                    FROM PO.HealthProtocol hp
                        INNER JOIN @tableIds t ON hp.DomainId = t.DomainId AND hp.ProductionUnitId = t.Id"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion Suppression

        #region Table Parameter

        /// <summary>
        /// Créer le paramètre SQL de la liste de protocole et une liste de protocole vétérinaire à partir d'une liste de protocole de santé.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="healthProtocols">Protocoles de santé</param>
        /// <param name="parameterName1">Nom du paramètre #1</param>
        /// <param name="parameterName2">Nom du paramètre #2</param>
        /// <returns>Paramètres SQL précédemments cités dans un tuple</returns>
        private static Tuple<SqlParameter, SqlParameter> CreateTableHealthProtocolSqlParameter(int domainId, Guid productionUnitId, List<HealthProtocol> healthProtocols, string parameterName1, string parameterName2)
        {
            // Table PO.HealthProtocol
            string para1 = parameterName1;
            // Builds the protocol table parameter and one combined line table parameter in a
            // single pass over the protocols. The line rows are produced by the per-protocol
            // builder, so their Ids are renumbered by position.
            if (!parameterName1.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                // The parameter name gets a leading "@" when it lacks one, so "tableProtocols"
                // becomes "@tableProtocols" and matches the name in the SQL text.
                para1 = "@" + parameterName1;
            }

            SqlParameter parameter = new SqlParameter(para1, SqlDbType.Structured);

            parameter.Direction = ParameterDirection.Input;
            // The type name must match the server-side table type. The records are sent by column
            // position, so the order of the SqlMetaData array must follow that type's columns.
            parameter.TypeName = "[PO].[TypeTableHealthProtocol]";

            // Table PO.HealthProtocolVeterinaryProduct
            SqlParameter veterinaryProductParameter = new SqlParameter();

            // A null or empty protocol list leaves the protocol parameter's Value null. In that
            // case no line parameter is built, and Item2 stays an unnamed SqlParameter.
            if (healthProtocols != null && healthProtocols.Count > 0)
            {
                List<SqlDataRecord> list = new List<SqlDataRecord>();
                List<SqlDataRecord> veterinaryProductRecords = new List<SqlDataRecord>();

                // The lengths here fix what each record can hold, for example up to 200 characters
                // for Name, 10 for ShortName and 7 for the parities string.
                SqlMetaData[] column = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Name", SqlDbType.NVarChar, 200),
                    new SqlMetaData("ShortName", SqlDbType.NVarChar, 10),
                    new SqlMetaData("IsVaccine", SqlDbType.Bit),
                    new SqlMetaData("HealthReasonId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Population", SqlDbType.Char, 1),
                    new SqlMetaData("Parities", SqlDbType.NVarChar, 7),
                    new SqlMetaData("TreatmentDay", SqlDbType.SmallInt),
                    new SqlMetaData("IsBatchTreatment", SqlDbType.Bit),
                    new SqlMetaData("PrescriberThirdId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("PrescriptionNo", SqlDbType.NVarChar, 20),
                    new SqlMetaData("Comment", SqlDbType.NVarChar, 200),
                    new SqlMetaData("Visible", SqlDbType.Bit),
                    new SqlMetaData("SaveDate", SqlDbType.DateTime)
                };

                foreach (HealthProtocol healthProtocol in healthProtocols)
                {
                    // A new SqlDataRecord starts with every field NULL. Each optional value below
                    // is set only when present, so an empty ShortName, PrescriptionNo or Comment,
                    // or an absent Guid, is sent as NULL.
                    SqlDataRecord record = new SqlDataRecord(column);

                    record.SetInt32(0, domainId);
                    record.SetGuid(1, healthProtocol.Id);
                    record.SetGuid(2, productionUnitId);
                    record.SetString(3, healthProtocol.Name);

                    if (!string.IsNullOrEmpty(healthProtocol.ShortName))
                    {
                        record.SetString(4, healthProtocol.ShortName);
                    }

                    record.SetBoolean(5, healthProtocol.IsVaccine);

                    if (!healthProtocol.HealthReasonId.IsNullOrEmpty())
                    {
                        record.SetGuid(6, healthProtocol.HealthReasonId.Value);
                    }

                    record.SetString(7, EnumHelper.GetDataValue(healthProtocol.Population));

                    // The parities string is built the same way as in UpdateHealthProtocol. A null
                    // list leaves the column NULL, and an empty list sends an empty string.
                    if (healthProtocol.ParityList != null)
                    {
                        string parities = string.Empty;
                        foreach (HealthProtocolParity item in healthProtocol.ParityList)
                        {
                            parities += EnumHelper.GetNumericValue(item).Value.ToString(CultureInfo.InvariantCulture);
                        }

                        record.SetString(8, parities);
                    }

                    if (healthProtocol.TreatmentDay.HasValue)
                    {
                        record.SetInt16(9, (short)EnumHelper.GetNumericValue(healthProtocol.TreatmentDay.Value));
                    }

                    record.SetBoolean(10, healthProtocol.IsBatchTreatment);

                    if (!healthProtocol.PrescriberThirdId.IsNullOrEmpty())
                    {
                        record.SetGuid(11, healthProtocol.PrescriberThirdId.Value);
                    }

                    if (!string.IsNullOrEmpty(healthProtocol.PrescriptionNo))
                    {
                        record.SetString(12, healthProtocol.PrescriptionNo);
                    }

                    if (!string.IsNullOrEmpty(healthProtocol.Comment))
                    {
                        record.SetString(13, healthProtocol.Comment);
                    }

                    record.SetBoolean(14, healthProtocol.Visible);
                    // SaveDate is stamped with local time at the moment the record is built. The
                    // entity's own SaveDate is not used.
                    record.SetDateTime(15, DateTime.Now);

                    list.Add(record);
                    // Each protocol gets its own line parameter. Only its records are kept,
                    // collected into veterinaryProductRecords, and the parameter object itself is
                    // reassigned on the next protocol.
                    veterinaryProductParameter = CreateTableHealthProtocolVeterinarySqlParameter(domainId, healthProtocol, parameterName2);
                    if (veterinaryProductParameter.Value != null)
                    {
                        veterinaryProductRecords.AddRange((List<SqlDataRecord>)veterinaryProductParameter.Value);
                    }
                }

                // After the loop the variable holds the last protocol's parameter, which already
                // has the right name and type. Its Value is replaced by the lines of all
                // protocols, so a last protocol with no lines still returns every earlier line.
                if (veterinaryProductRecords.Count > 0)
                {
                    veterinaryProductParameter.Value = veterinaryProductRecords;
                }

                parameter.Value = list;
            }
            else
            {
                parameter.Value = null;
            }

            return new Tuple<SqlParameter, SqlParameter>(parameter, veterinaryProductParameter);
        }

        /// <summary>
        /// Créer le paramètre SQL de la liste des produits vétérinaires d'un protocole de santé.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="protocol">Protocole de santé</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL</returns>
        private static SqlParameter CreateTableHealthProtocolVeterinarySqlParameter(int domainId, HealthProtocol protocol, string parameterName)
        {
            // Table PO.HealthProtocolVeterinaryProduct
            string para1 = parameterName;
            // Builds the line table parameter for one protocol. Each line's Id is its 1-based
            // position in ProtocolVeterinaryProducts, so three products give Ids 1, 2 and 3
            // whatever Ids the entities held. A protocol with no lines gives a parameter whose
            // Value is null.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                para1 = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(para1, SqlDbType.Structured);

            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableHealthProtocolVeterinaryProduct]";

            if (protocol.ProtocolVeterinaryProducts != null && protocol.ProtocolVeterinaryProducts.Count > 0)
            {
                List<SqlDataRecord> list = new List<SqlDataRecord>();

                SqlMetaData[] column = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("HealthProtocolId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Id", SqlDbType.SmallInt),
                    new SqlMetaData("VeterinaryProductId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("DoseLevel", SqlDbType.Decimal, 19, 4),
                    new SqlMetaData("HealthUnitId", SqlDbType.SmallInt),
                    new SqlMetaData("UnitFactorId", SqlDbType.SmallInt),
                    new SqlMetaData("Duration", SqlDbType.SmallInt),
                    new SqlMetaData("MedicationInterval", SqlDbType.SmallInt),
                    new SqlMetaData("AdministrationRouteId", SqlDbType.Char, 1),
                    new SqlMetaData("WithdrawalPeriod", SqlDbType.Int),
                    new SqlMetaData("ChineWithdrawalPeriod", SqlDbType.Int),
                    new SqlMetaData("ScheduleEventKind", SqlDbType.Char, 1),
                    new SqlMetaData("ScheduleEventDayNumber", SqlDbType.SmallInt),
                    new SqlMetaData("ScheduleAnnual", SqlDbType.NVarChar, 4),
                    new SqlMetaData("ScheduleDate", SqlDbType.Date)
                };

                for (int i = 0; i < protocol.ProtocolVeterinaryProducts.Count; i++)
                {
                    HealthProtocolVeterinaryProduct product = protocol.ProtocolVeterinaryProducts[i];
                    SqlDataRecord record = new SqlDataRecord(column);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, protocol.Id);
                    // Renumbering by list position lets the delete-then-insert in
                    // UpdateHealthProtocol and the inserts in AddHealthProtocols write Ids that
                    // follow the current order of the list.
                    record.SetInt16(2, (short)(i + 1));
                    record.SetGuid(3, product.VeterinaryProductId);

                    if (product.DoseLevel.HasValue)
                    {
                        record.SetDecimal(4, product.DoseLevel.Value);
                    }

                    record.SetInt16(5, (short)product.HealthUnitId);

                    if (product.UnitFactorId.HasValue)
                    {
                        record.SetInt16(6, (short)product.UnitFactorId);
                    }

                    record.SetInt16(7, (short)product.Duration);

                    if (product.MedicationInterval.HasValue)
                    {
                        record.SetInt16(8, (short)product.MedicationInterval);
                    }

                    record.SetString(9, product.AdministrationRouteId);
                    // WithdrawalPeriod must be set on every line, since reading Value of an empty
                    // nullable throws InvalidOperationException. The optional fields around it are
                    // sent as NULL when absent.
                    record.SetInt32(10, product.WithdrawalPeriod.Value);

                    if (product.ChineWithdrawalPeriod.HasValue)
                    {
                        record.SetInt32(11, (int)product.ChineWithdrawalPeriod);
                    }

                    if (product.ScheduleEventKind.HasValue)
                    {
                        record.SetString(12, EnumHelper.GetDataValue(product.ScheduleEventKind));
                    }

                    if (product.ScheduleEventDayNumber.HasValue)
                    {
                        record.SetInt16(13, (short)product.ScheduleEventDayNumber);
                    }

                    // ScheduleAnnual is checked only for null, so an empty string is sent as an
                    // empty string. The column holds up to 4 characters.
                    if (product.ScheduleAnnual != null)
                    {
                        record.SetString(14, product.ScheduleAnnual);
                    }

                    if (product.ScheduleDate.HasValue)
                    {
                        record.SetDateTime(15, product.ScheduleDate.Value);
                    }

                    list.Add(record);
                }

                parameter.Value = list;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Builds a line table parameter from lines grouped by protocol Id, all stamped with
        /// domainId. Unlike the per-protocol builder it keeps each line's existing Id, which the
        /// withdrawal-period update needs in order to join to the stored row.
        /// </summary>
        private static SqlParameter CreateTableHealthProtocolVeterinarySqlParameter(int domainId, Dictionary<Guid, List<HealthProtocolVeterinaryProduct>> healthProtocolVeterinayProducts, string parameterName)
        {
            Requires.NotNullOrEmpty(parameterName, "parameterName");
            Requires.NotNull(healthProtocolVeterinayProducts, "healthProtocolVeterinayProducts");

            // Table PO.HealthProtocolVeterinaryProduct
            string para1 = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                para1 = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(para1, SqlDbType.Structured);

            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableHealthProtocolVeterinaryProduct]";

            // An empty dictionary leaves Value null.
            if (healthProtocolVeterinayProducts != null && healthProtocolVeterinayProducts.IsNotNullOrEmpty())
            {
                List<SqlDataRecord> list = new List<SqlDataRecord>();

                SqlMetaData[] column = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("HealthProtocolId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Id", SqlDbType.SmallInt),
                    new SqlMetaData("VeterinaryProductId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("DoseLevel", SqlDbType.Decimal, 19, 4),
                    new SqlMetaData("HealthUnitId", SqlDbType.SmallInt),
                    new SqlMetaData("UnitFactorId", SqlDbType.SmallInt),
                    new SqlMetaData("Duration", SqlDbType.SmallInt),
                    new SqlMetaData("MedicationInterval", SqlDbType.SmallInt),
                    new SqlMetaData("AdministrationRouteId", SqlDbType.Char, 1),
                    new SqlMetaData("WithdrawalPeriod", SqlDbType.Int),
                    new SqlMetaData("ChineWithdrawalPeriod", SqlDbType.Int),
                    new SqlMetaData("ScheduleEventKind", SqlDbType.Char, 1),
                    new SqlMetaData("ScheduleEventDayNumber", SqlDbType.SmallInt),
                    new SqlMetaData("ScheduleAnnual", SqlDbType.NVarChar, 4),
                    new SqlMetaData("ScheduleDate", SqlDbType.Date)
                };

                foreach (Guid healthProtocolId in healthProtocolVeterinayProducts.Keys)
                {
                    foreach (HealthProtocolVeterinaryProduct healthProtocolProduct in healthProtocolVeterinayProducts[healthProtocolId])
                    {
                        SqlDataRecord record = new SqlDataRecord(column);
                        record.SetInt32(0, domainId);
                        record.SetGuid(1, healthProtocolId);
                        // The stored line Id is reused unchanged here, so no renumbering happens.
                        record.SetInt16(2, (short)healthProtocolProduct.Id);
                        record.SetGuid(3, healthProtocolProduct.VeterinaryProductId);

                        if (healthProtocolProduct.DoseLevel.HasValue)
                        {
                            record.SetDecimal(4, healthProtocolProduct.DoseLevel.Value);
                        }

                        record.SetInt16(5, (short)healthProtocolProduct.HealthUnitId);

                        if (healthProtocolProduct.UnitFactorId.HasValue)
                        {
                            record.SetInt16(6, (short)healthProtocolProduct.UnitFactorId);
                        }

                        record.SetInt16(7, (short)healthProtocolProduct.Duration);

                        if (healthProtocolProduct.MedicationInterval.HasValue)
                        {
                            record.SetInt16(8, (short)healthProtocolProduct.MedicationInterval);
                        }

                        record.SetString(9, healthProtocolProduct.AdministrationRouteId);
                        record.SetInt32(10, healthProtocolProduct.WithdrawalPeriod.Value);

                        if (healthProtocolProduct.ChineWithdrawalPeriod.HasValue)
                        {
                            record.SetInt32(11, (int)healthProtocolProduct.ChineWithdrawalPeriod);
                        }

                        if (healthProtocolProduct.ScheduleEventKind.HasValue)
                        {
                            record.SetString(12, EnumHelper.GetDataValue(healthProtocolProduct.ScheduleEventKind));
                        }

                        if (healthProtocolProduct.ScheduleEventDayNumber.HasValue)
                        {
                            record.SetInt16(13, (short)healthProtocolProduct.ScheduleEventDayNumber);
                        }

                        if (healthProtocolProduct.ScheduleAnnual != null)
                        {
                            record.SetString(14, healthProtocolProduct.ScheduleAnnual);
                        }

                        if (healthProtocolProduct.ScheduleDate.HasValue)
                        {
                            record.SetDateTime(15, healthProtocolProduct.ScheduleDate.Value);
                        }

                        list.Add(record);
                    }
                }

                parameter.Value = list;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Builds a line table parameter holding only the lines that use a linked product, stamped
        /// with each link's own domain. A line used by two links gives two rows, one per link. An
        /// empty dictionary or link list leaves Value null.
        /// </summary>
        private static SqlParameter CreateTableHealthProtocolVeterinarySqlParameter(IEnumerable<ImportRepositoryConceptLink> links, Dictionary<Guid, List<HealthProtocolVeterinaryProduct>> healthProtocolVeterinayProducts, string parameterName)
        {
            Requires.NotNullOrEmpty(parameterName, "parameterName");
            Requires.NotNull(links, "links");
            Requires.NotNull(healthProtocolVeterinayProducts, "healthProtocolVeterinayProducts");

            // Table PO.HealthProtocolVeterinaryProduct
            string para1 = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                para1 = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(para1, SqlDbType.Structured);

            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableHealthProtocolVeterinaryProduct]";

            if (healthProtocolVeterinayProducts != null && healthProtocolVeterinayProducts.IsNotNullOrEmpty() && links.IsNotNullOrEmpty())
            {
                List<SqlDataRecord> list = new List<SqlDataRecord>();

                SqlMetaData[] column = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("HealthProtocolId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Id", SqlDbType.SmallInt),
                    new SqlMetaData("VeterinaryProductId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("DoseLevel", SqlDbType.Decimal, 19, 4),
                    new SqlMetaData("HealthUnitId", SqlDbType.SmallInt),
                    new SqlMetaData("UnitFactorId", SqlDbType.SmallInt),
                    new SqlMetaData("Duration", SqlDbType.SmallInt),
                    new SqlMetaData("MedicationInterval", SqlDbType.SmallInt),
                    new SqlMetaData("AdministrationRouteId", SqlDbType.Char, 1),
                    new SqlMetaData("WithdrawalPeriod", SqlDbType.Int),
                    new SqlMetaData("ChineWithdrawalPeriod", SqlDbType.Int),
                    new SqlMetaData("ScheduleEventKind", SqlDbType.Char, 1),
                    new SqlMetaData("ScheduleEventDayNumber", SqlDbType.SmallInt),
                    new SqlMetaData("ScheduleAnnual", SqlDbType.NVarChar, 4),
                    new SqlMetaData("ScheduleDate", SqlDbType.Date)
                };

                foreach (ImportRepositoryConceptLink link in links)
                {
                    // First narrows to the protocols that have at least one line using this link's
                    // product, then walks only their lines.
                    List<Guid> healthProtocolIds = healthProtocolVeterinayProducts.Where(item => item.Value.Exists(product => product.VeterinaryProductId.IsEqual(link.RepositoryConceptId))).Select(item => item.Key).ToList();

                    if (healthProtocolIds.IsNotNullOrEmpty())
                    {
                        foreach (Guid healthProtocolId in healthProtocolIds)
                        {
                            foreach (HealthProtocolVeterinaryProduct healthProtocolProduct in healthProtocolVeterinayProducts[healthProtocolId])
                            {
                                // A protocol can mix products, so each of its lines is checked
                                // again and only lines of the linked product become rows.
                                if (healthProtocolProduct.VeterinaryProductId.IsEqual(link.RepositoryConceptId))
                                {
                                    SqlDataRecord record = new SqlDataRecord(column);
                                    // The domain comes from the link, not from a parameter, so one
                                    // call can cover several domains.
                                    record.SetInt32(0, link.DomainId);
                                    record.SetGuid(1, healthProtocolId);
                                    record.SetInt16(2, (short)healthProtocolProduct.Id);
                                    record.SetGuid(3, healthProtocolProduct.VeterinaryProductId);

                                    if (healthProtocolProduct.DoseLevel.HasValue)
                                    {
                                        record.SetDecimal(4, healthProtocolProduct.DoseLevel.Value);
                                    }

                                    record.SetInt16(5, (short)healthProtocolProduct.HealthUnitId);

                                    if (healthProtocolProduct.UnitFactorId.HasValue)
                                    {
                                        record.SetInt16(6, (short)healthProtocolProduct.UnitFactorId);
                                    }

                                    record.SetInt16(7, (short)healthProtocolProduct.Duration);

                                    if (healthProtocolProduct.MedicationInterval.HasValue)
                                    {
                                        record.SetInt16(8, (short)healthProtocolProduct.MedicationInterval);
                                    }

                                    record.SetString(9, healthProtocolProduct.AdministrationRouteId);
                                    record.SetInt32(10, healthProtocolProduct.WithdrawalPeriod.Value);

                                    if (healthProtocolProduct.ChineWithdrawalPeriod.HasValue)
                                    {
                                        record.SetInt32(11, (int)healthProtocolProduct.ChineWithdrawalPeriod);
                                    }

                                    if (healthProtocolProduct.ScheduleEventKind.HasValue)
                                    {
                                        record.SetString(12, EnumHelper.GetDataValue(healthProtocolProduct.ScheduleEventKind));
                                    }

                                    if (healthProtocolProduct.ScheduleEventDayNumber.HasValue)
                                    {
                                        record.SetInt16(13, (short)healthProtocolProduct.ScheduleEventDayNumber);
                                    }

                                    if (healthProtocolProduct.ScheduleAnnual != null)
                                    {
                                        record.SetString(14, healthProtocolProduct.ScheduleAnnual);
                                    }

                                    if (healthProtocolProduct.ScheduleDate.HasValue)
                                    {
                                        record.SetDateTime(15, healthProtocolProduct.ScheduleDate.Value);
                                    }

                                    list.Add(record);
                                }
                            }
                        }
                    }
                }

                parameter.Value = list;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        #endregion Table Parameter

        #region Controle

        /// <summary>
        /// Vérification de l'existence du nom d'un protocole dans un atelier
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="healthProtocol">Protocole de santé à contrôler</param>
        /// <returns>Résultat booléen</returns>
        public static BusinessResult<bool> ExistNameProtocol(int domainId, Guid productionUnitId, HealthProtocol healthProtocol)
        {
            // Checks whether another protocol of the same production unit and domain already uses
            // this protocol's name. The result is true when at least one such protocol exists.
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Excluding the protocol's own Id means saving an existing protocol under its
                    // unchanged name is not reported as a clash. A new protocol, whose Id is not
                    // stored yet, matches any protocol with that name.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1 
                        FROM PO.HealthProtocol 
                        WHERE DomainId = @domainId AND ProductionUnitId = @productionUnitId AND Name = @name AND Id != @Id"))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("productionUnitId", productionUnitId);
                        command.SetParam("name", healthProtocol.Name);
                        command.SetParam("id", healthProtocol.Id);

                        // The query returns a row only when a match exists, so a null scalar means
                        // the name is free and the result stays false.
                        result.Value = command.ExecuteScalar().CommandResult != null;
                    }
                }

                session.Complete();
            }

            return result;
        }

        #endregion Controle
    }
}
