/*
 * Loads, for a chosen set of production units, every breeder and its breeding history into one
 * ExportBreedingData graph, and separately lists the production units that can be exported.
 * LoadData runs a fixed sequence of queries inside one data access session: production units and
 * farms, the breeders in the units' livestock, their breeding events, earlier events of purchased
 * breeders from other units, per-kind event details, covering boars, parents, remarks, reference
 * lists, artificial weanings and nursing robots, and finally a pass that drops unused males that
 * have left. Local dictionaries keyed by event, breeder or production unit id link each detail row
 * back to the object created earlier, so each query depends on ids gathered by the ones before it.
 * Steps read the shared BusinessResult and skip their reading once it holds a failure. The Create
 * and Complete helpers map reader rows to entities, and two helpers build table-valued parameters
 * from the nested breeder maps.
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
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Exports
{


    #region Class ExportBreedingDal


    /// <summary>
    /// Internal Class Export Breeding Data Access
    /// </summary>
    internal static class ExportBreedingDal
    {


        #region Methods

        #region LoadData

        /// <summary>
        /// Public Method Load Data
        /// </summary>
        /// <param name="domainId">the domain identifier</param>
        /// <param name="parameter">the parameter</param>
        /// <returns>the result</returns>
        public static BusinessResult<ExportBreedingData> LoadData(int domainId, ExportBreedingLoadParameter parameter)
        {
            // result is handed to the session and to every step. Its Value is created up front so
            // each step can fill its own property, and it is returned at the end whatever the
            // outcome, holding whatever was filled before a failure stopped the later steps.
            BusinessResult<ExportBreedingData> result = new BusinessResult<ExportBreedingData>();
            result.Value = new ExportBreedingData();

            // breedingEntries collects, per production unit id, the breeders whose entry event has
            // the Purchase nature. It is the only input of the transfer query, which pulls their
            // covering, farrowing and abortion events from other units.
            Dictionary<Guid, Dictionary<Guid, ExportBreedingProductionUnitBreeder>> breedingEntries = new Dictionary<Guid, Dictionary<Guid, ExportBreedingProductionUnitBreeder>>();
            // breedingEvents indexes every loaded event by id, including transferred ones, for the
            // batch and event remark loads. The per-kind dictionaries below hold the same objects
            // typed by kind, so each detail query can attach its columns by event id with a single
            // lookup and no cast.
            Dictionary<Guid, ExportBreedingEvent> breedingEvents = new Dictionary<Guid, ExportBreedingEvent>();
            Dictionary<Guid, ExportBreedingEntry> entries = new Dictionary<Guid, ExportBreedingEntry>();
            Dictionary<Guid, ExportBreedingHeat> heats = new Dictionary<Guid, ExportBreedingHeat>();
            Dictionary<Guid, ExportBreedingCovering> coverings = new Dictionary<Guid, ExportBreedingCovering>();
            Dictionary<Guid, ExportBreedingUltrasonography> ultrasonographies = new Dictionary<Guid, ExportBreedingUltrasonography>();
            Dictionary<Guid, ExportBreedingFarrowing> farrowings = new Dictionary<Guid, ExportBreedingFarrowing>();
            Dictionary<Guid, ExportBreedingAbortion> abortions = new Dictionary<Guid, ExportBreedingAbortion>();
            Dictionary<Guid, ExportBreedingWeaning> weanings = new Dictionary<Guid, ExportBreedingWeaning>();
            Dictionary<Guid, ExportBreedingAdoptiveWeaning> adoptiveWeanings = new Dictionary<Guid, ExportBreedingAdoptiveWeaning>();
            Dictionary<Guid, ExportBreedingOutput> outputs = new Dictionary<Guid, ExportBreedingOutput>();
            // maleBreeders lists, per production unit, the unit records of male breeders. It
            // drives the final pass that removes males no covering uses.
            Dictionary<Guid, List<ExportBreedingProductionUnitBreeder>> maleBreeders = new Dictionary<Guid, List<ExportBreedingProductionUnitBreeder>>();

            // boarIds gathers each boar id named by a covering once, in first-seen order, and
            // feeds the boar AI query.
            List<Guid> boarIds = new List<Guid>();
            // nursingRobotIds groups the robot ids found in artificial weanings by production
            // unit, in the shape the nursing robot loader takes.
            Dictionary<Guid, HashSet<Guid>> nursingRobotIds = new Dictionary<Guid, HashSet<Guid>>();

            // One session spans every query below. It is given result, and the steps read
            // result.IsSuccess after each call to decide whether to go on, instead of catching
            // exceptions.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                #region Production Unit LoadProductionUnitsFromIds

                // Only the Name part of each production unit is requested. The list that comes
                // back, not parameter.ProductionUnits, is what the farm lookup uses next.
                BusinessResult<List<ProductionUnit>> productionUnitsResult = ProductionUnitDal.LoadProductionUnitsFromIds(domainId, parameter.ProductionUnits, ProductionUnitPart.Name);
                result.Merge(productionUnitsResult);
                if (result.IsSuccess)
                {
                    result.Value.ProductionUnits = productionUnitsResult.Value;
                }

                #endregion

                #region Farm LoadByIds

                if (result.IsSuccess)
                {
                    // Farm ids are taken from the loaded production units and made distinct, so
                    // units sharing a farm produce one id; e.g. three units on two farms give two
                    // ids.
                    BusinessResult<List<Farm>> farmResult = FarmDal.LoadFarms(domainId, result.Value.ProductionUnits.Select(item => item.FarmId).Distinct().ToList());
                    result.Merge(farmResult);
                    if (result.IsSuccess)
                    {
                        result.Value.Farms = farmResult.Value;
                    }
                }

                #endregion

                #region ProductionUnitBreeder

                // The command is created with empty text because the SQL is assembled by
                // String.Format below once the filter is known. This block opens its reader
                // without a prior success check; only the row loop inside is guarded.
                using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
                {
                    // {0} and {1} receive the stored values of Sex.Male and Sex.Female and {2} the
                    // optional filter. The filter sits inside the female branch, so males in the
                    // units' livestock are returned whatever the date options are; those that
                    // should not appear are removed at the end of LoadData. Rows come back ordered
                    // by AdditionalNo.
                    String selectStatementTemplate = @"
                        SELECT l.ProductionUnitId
                            , pu.RegisterNo, pu.EarTagNo
                            , b.Id, b.BreedId, b.BirthThirdId, b.BirthDate, b.AdditionalNo, b.Sex, b.OriginNo, b.SpecificNo, b.Name, b.ToCull, b.TeatsNumber
                        FROM @productionUnits p
                            INNER JOIN PO.LiveStock l 
                                ON p.DomainId = l.DomainId 
                                AND p.Id = l.ProductionUnitId
                            INNER JOIN PO.ProductionUnitBreeder pu
                                ON pu.DomainId = l.DomainId 
                                AND pu.ProductionUnitId = l.ProductionUnitId
                                AND pu.BreederId = l.BreederId
                            INNER JOIN PO.Breeder b 
                                ON b.DomainId = l.DomainId 
                                AND b.Id = l.BreederId
                        WHERE l.DomainId = @domainId 
                            AND (b.Sex = '{0}'
                                OR (b.Sex = '{1}'
                                {2} ))
                        ORDER BY b.AdditionalNo ";

                    String filterStatement = string.Empty;

                    // domainId is set both as a scalar parameter and as the first column of each
                    // table-valued row, because every join here matches DomainId as well as the
                    // id.
                    sqlCommand.SetParam("domainId", domainId);
                    sqlCommand.Parameters.Add(Lanlavik.Porc.Common.POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            parameter.ProductionUnits,
                            "productionUnits"));

                    // The three options are exclusive in this order: OnlyPresentBreeder wins, then
                    // MinOutputDate, then DataSinceDate. With OnlyPresentBreeder set, a given
                    // MinOutputDate or DataSinceDate is ignored by this query but still used in
                    // the male pass at the end.
                    if (parameter.OnlyPresentBreeder)
                    {
                        filterStatement += " AND l.OutputDate IS NULL ";
                    }
                    else
                    {
                        if (parameter.MinOutputDate.HasValue)
                        {
                            // A null OutputDate, meaning the female is still in the unit, is
                            // replaced by a fixed late date so that she always passes the
                            // comparison, while a female that left passes only if she left on or
                            // after MinOutputDate.
                            filterStatement += " AND ISNULL(l.OutputDate, '2999-12-31') >= @outputDate ";
                            sqlCommand.SetParam("outputDate", parameter.MinOutputDate.Value);
                        }
                        else
                        {
                            if (parameter.DataSinceDate.HasValue)
                            {
                                // Keeps females whose last event in the unit is on or after
                                // DataSinceDate; this column is read only here.
                                filterStatement += " AND l.LastEventDateInUP >= @dataSinceDate ";
                                sqlCommand.SetParam("dataSinceDate", parameter.DataSinceDate.Value);
                            }
                        }
                    }

                    // InvariantCulture keeps the command text independent of the thread culture.
                    // Only the enum data values and the fixed filter text are inlined; the dates
                    // go through parameters.
                    sqlCommand.CommandText = String.Format(CultureInfo.InvariantCulture, selectStatementTemplate,
                                                                                         EnumHelper.GetDataValue(Lanlavik.Porc.Core.Breeding.Sex.Male),
                                                                                         EnumHelper.GetDataValue(Lanlavik.Porc.Core.Breeding.Sex.Female),
                                                                                         filterStatement);
                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        // When an earlier step failed, the reader is still opened but no row is
                        // read, which leaves ProductionUnitBreeders empty and lets the later steps
                        // skip.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // A production unit gets an entry in ProductionUnitBreeders only
                                // when at least one breeder row comes back for it; units without
                                // matching livestock have no key at all.
                                Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                if (!result.Value.ProductionUnitBreeders.ContainsKey(productionUnitId))
                                {
                                    result.Value.ProductionUnitBreeders.Add(productionUnitId, new Dictionary<Guid, ExportBreedingProductionUnitBreeder>());
                                }

                                // Each row yields two objects from the same columns: a breeder
                                // shared across units, kept in Breeders, and a per-unit record
                                // holding register and ear tag numbers. Dictionary.Add on the unit
                                // map throws if the same breeder comes twice for one unit, so the
                                // query is expected to return one row per unit and breeder.
                                ExportBreedingBreeder breeder = CreateBreederEntity(dataReader);
                                ExportBreedingProductionUnitBreeder productionUnitBreeder = CreateProductionUnitBreederEntity(dataReader);
                                result.Value.ProductionUnitBreeders[productionUnitId].Add(productionUnitBreeder.Id, productionUnitBreeder);

                                // A breeder present in several requested units is stored once in
                                // Breeders; the object from the first row read is kept.
                                if (!result.Value.Breeders.ContainsKey(breeder.Id))
                                {
                                    result.Value.Breeders.Add(breeder.Id, breeder);
                                }

                                // Males are additionally listed per unit for the pruning pass; the
                                // same unit record object is shared with ProductionUnitBreeders,
                                // so removing it later acts on that map.
                                if (breeder.Sex == Breeding.Sex.Male)
                                {
                                    if (!maleBreeders.ContainsKey(productionUnitId))
                                    {
                                        maleBreeders.Add(productionUnitId, new List<ExportBreedingProductionUnitBreeder>());
                                    }

                                    maleBreeders[productionUnitId].Add(productionUnitBreeder);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region BreedingEvent

                // Loads the events of every loaded unit and breeder pair. The table parameter
                // carries one row per pair, so events a breeder has in units outside the request
                // are not read here.
                if (result.IsSuccess)
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
                    {
                        String selectStatementTemplate = @"
                                SELECT be.ProductionUnitId, be.BreederId, be.Id, be.EventDate, be.Kind, be.Nature, be.Parity
                                    , be.BatchId, be.IsReal
                                FROM @tableIds t
	                                INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.Id = be.BreederId AND t.ProductionUnitId = be.ProductionUnitId
                                WHERE be.DomainId = @domainId";

                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(CreateTableBreederIdsSqlParameter(domainId, result.Value.ProductionUnitBreeders, "tableIds"));

                        // Ordering by BreederId then ProductionUnitId makes the rows of one pair
                        // contiguous, which lets the loop below look up the current breeder only
                        // when the pair changes. Parity, EventDate and Kind then order the events,
                        // so each BreedingEvents list is filled chronologically within a parity.
                        selectStatementTemplate += @"
                                ORDER BY be.BreederId, be.ProductionUnitId, be.Parity, be.EventDate, be.Kind";

                        sqlCommand.CommandText = selectStatementTemplate;
                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                // currentBreeder and currentProductionUnitId cache the last
                                // looked-up pair. The nested dictionary lookup throws if a pair is
                                // unknown, but every row comes from a pair sent in the table
                                // parameter.
                                ExportBreedingProductionUnitBreeder currentBreeder = null;
                                Guid? currentProductionUnitId = null;
                                while (dataReader.Read())
                                {
                                    // The pair is refreshed on the first row (currentBreeder is
                                    // null), when the unit changes or when the breeder changes;
                                    // e.g. rows for breeder A in unit 1, A in unit 2, then B in
                                    // unit 1 trigger three lookups.
                                    if (!GuidHelper.IsEqual(currentProductionUnitId, dataReader.GetGuidValue("ProductionUnitId")) ||
                                        currentBreeder == null ||
                                        !GuidHelper.IsEqual(currentBreeder.Id, dataReader.GetGuidValue("BreederId")))
                                    {
                                        currentProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                        currentBreeder = result.Value.ProductionUnitBreeders[currentProductionUnitId.Value][dataReader.GetGuidValue("BreederId")];
                                    }

                                    // The returned object is already the subtype for its kind, and
                                    // for weanings its nature, so the casts in the switch below
                                    // yield non-null values for the matching dictionaries.
                                    ExportBreedingEvent breedingEvent = CreateBreedingEventEntity(dataReader);

                                    // Excluded events are flagged, not dropped: they still reach
                                    // the per-kind dictionaries and breedingEvents and get their
                                    // details and remarks loaded. A non-real event with
                                    // OnlyRealEvent set is flagged without looking at
                                    // ExcludeEvents.
                                    if (parameter.OnlyRealEvent && !breedingEvent.IsReal)
                                    {
                                        breedingEvent.IsExclude = true;
                                    }
                                    else
                                    {
                                        if (!parameter.ExcludeEvents.IsNullOrEmpty())
                                        {
                                            // An exclusion matches only when both Kind and Nature
                                            // equal the event's; the first match stops the scan,
                                            // as one match is enough to set the flag.
                                            foreach (ExportBreedingEventDescription eventDescription in parameter.ExcludeEvents)
                                            {
                                                if (eventDescription.Kind == breedingEvent.Kind && eventDescription.Nature == breedingEvent.Nature)
                                                {
                                                    breedingEvent.IsExclude = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    switch (breedingEvent.Kind)
                                    {
                                        // Entry and Output are kept on their own properties
                                        // instead of in BreedingEvents. If a pair has several
                                        // entries, Entry ends up as the last one read, while every
                                        // entry is still indexed in entries.
                                        case BreedingEventKind.Entry:
                                            currentBreeder.Entry = breedingEvent as ExportBreedingEntry;
                                            entries.Add(breedingEvent.Id, breedingEvent as ExportBreedingEntry);
                                            // A purchased entry marks a breeder whose history may
                                            // start in another unit. It is grouped under the
                                            // current unit so the transfer query can pair the
                                            // breeder with this destination unit and with its
                                            // entry parity.
                                            if (((ExportBreedingEntry)currentBreeder.Entry).Nature == BreedingEventNature.Purchase)
                                            {
                                                if (!breedingEntries.ContainsKey(currentProductionUnitId.Value))
                                                {
                                                    breedingEntries.Add(currentProductionUnitId.Value, new Dictionary<Guid, ExportBreedingProductionUnitBreeder>());
                                                }

                                                breedingEntries[currentProductionUnitId.Value].Add(currentBreeder.Id, currentBreeder);
                                            }
                                            break;

                                        case BreedingEventKind.Heat:
                                            currentBreeder.BreedingEvents.Add(breedingEvent);
                                            heats.Add(breedingEvent.Id, breedingEvent as ExportBreedingHeat);
                                            break;

                                        case BreedingEventKind.Covering:
                                            currentBreeder.BreedingEvents.Add(breedingEvent);
                                            coverings.Add(breedingEvent.Id, breedingEvent as ExportBreedingCovering);
                                            break;

                                        case BreedingEventKind.Ultrasonography:
                                            currentBreeder.BreedingEvents.Add(breedingEvent);
                                            ultrasonographies.Add(breedingEvent.Id, breedingEvent as ExportBreedingUltrasonography);
                                            break;

                                        case BreedingEventKind.Farrowing:
                                            currentBreeder.BreedingEvents.Add(breedingEvent);
                                            farrowings.Add(breedingEvent.Id, breedingEvent as ExportBreedingFarrowing);
                                            break;

                                        case BreedingEventKind.Abortion:
                                            currentBreeder.BreedingEvents.Add(breedingEvent);
                                            abortions.Add(breedingEvent.Id, breedingEvent as ExportBreedingAbortion);
                                            break;

                                        // Weanings are routed by nature: AdoptiveWeaning goes to
                                        // adoptiveWeanings, any other nature to weanings. These
                                        // casts rely on CreateBreedingEventEntity building
                                        // ExportBreedingAdoptiveWeaning only for that nature and
                                        // ExportBreedingWeaning for Weaning and AdoptedWeaning.
                                        case BreedingEventKind.Weaning:
                                            currentBreeder.BreedingEvents.Add(breedingEvent);
                                            if (breedingEvent.Nature == BreedingEventNature.AdoptiveWeaning)
                                            {
                                                adoptiveWeanings.Add(breedingEvent.Id, breedingEvent as ExportBreedingAdoptiveWeaning);
                                            }
                                            else
                                            {
                                                weanings.Add(breedingEvent.Id, breedingEvent as ExportBreedingWeaning);
                                            }
                                            break;

                                        case BreedingEventKind.Output:
                                            // As with Entry, the Output property holds the last
                                            // output read for the pair; the male pruning pass
                                            // reads its EventDate.
                                            currentBreeder.Output = breedingEvent as ExportBreedingOutput;
                                            outputs.Add(breedingEvent.Id, breedingEvent as ExportBreedingOutput);
                                            break;
                                    }

                                    // Every event read, flagged or not, is indexed here;
                                    // Dictionary.Add throws if the same event id is read twice by
                                    // this query.
                                    breedingEvents.Add(breedingEvent.Id, breedingEvent);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region TransferBreeders

                // Runs only when at least one purchased entry was found. It fetches the covering,
                // farrowing and abortion events that the same breeders have in other units at the
                // parity of their entry.
                if (result.IsSuccess && !breedingEntries.IsNullOrEmpty())
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
                    {
                        // The table type's BreedId column carries the destination production unit
                        // id, as set in CreateTableTransferBreederIdsSqlParameter, hence the
                        // alias; the join keeps only events whose unit differs from it. Rows are
                        // sorted by breeder, then by date newest first, which the Insert at index
                        // 0 below turns back into oldest first.
                        String selectStatementTemplate = @"
                                SELECT t.BreedId as DestinationProductionUnitId, be.ProductionUnitId as OriginProductionUnitId, be.BreederId
                                    , be.Id, be.EventDate, be.Kind, be.Nature, be.Parity, be.TransferBatchId as BatchId, be.IsReal
                                FROM @tableIds t
	                                INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.SowId = be.BreederId AND t.BreedId != be.ProductionUnitId
                                WHERE be.DomainId = @domainId
                                    AND be.Parity = t.Parity
                                    and (be.Kind = '{0}' OR be.Kind = '{1}' OR be.Kind = '{2}')
                                ORDER BY be.BreederId, be.EventDate desc";

                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(CreateTableTransferBreederIdsSqlParameter(domainId, breedingEntries, "tableIds"));

                        // The three kinds are inlined as their stored enum values through
                        // InvariantCulture formatting; no user value is placed in the text.
                        sqlCommand.CommandText = string.Format(System.Globalization.CultureInfo.InvariantCulture, selectStatementTemplate,
                                EnumHelper.GetDataValue(BreedingEventKind.Covering),
                                EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                                EnumHelper.GetDataValue(BreedingEventKind.Abortion));
                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                // The destination unit is read from each row rather than cached,
                                // since rows here are not grouped by unit.
                                Guid? productionUnitId = null;
                                while (dataReader.Read())
                                {
                                    productionUnitId = dataReader.GetGuidValue("DestinationProductionUnitId");
                                    // The unit and breeder ids come from the table row, so the
                                    // lookup finds the pair that was sent. The event's own origin
                                    // unit is read but not kept on the object.
                                    ExportBreedingProductionUnitBreeder breeder = result.Value.ProductionUnitBreeders[productionUnitId.Value][dataReader.GetGuidValue("BreederId")];

                                    ExportBreedingEvent breedingEvent = CreateBreedingEventEntity(dataReader);

                                    // Only OnlyRealEvent is applied to transferred events;
                                    // ExcludeEvents is not consulted here.
                                    if (parameter.OnlyRealEvent && !breedingEvent.IsReal)
                                    {
                                        breedingEvent.IsExclude = true;
                                    }

                                    // Inserting at the front while reading newest first leaves a
                                    // breeder's transferred events in ascending date order ahead
                                    // of the events of the current unit; e.g. days 30, 20, 10 read
                                    // in that order end as 10, 20, 30, followed by the unit's own
                                    // events.
                                    breeder.BreedingEvents.Insert(0, breedingEvent);

                                    // An event can already be indexed when its origin unit is also
                                    // among the requested units and the breeder was loaded there
                                    // too; the ContainsKey checks keep the first object in the
                                    // dictionaries instead of letting Add throw.
                                    if (!breedingEvents.ContainsKey(breedingEvent.Id))
                                    {
                                        breedingEvents.Add(breedingEvent.Id, breedingEvent);
                                    }

                                    // The query returns only these three kinds, and each is
                                    // indexed by kind so that transferred coverings, farrowings
                                    // and abortions get their details, boars and tattooings from
                                    // the queries below like the others.
                                    if (breedingEvent.Kind == BreedingEventKind.Covering)
                                    {
                                        if (!coverings.ContainsKey(breedingEvent.Id))
                                        {
                                            coverings.Add(breedingEvent.Id, breedingEvent as ExportBreedingCovering);
                                        }
                                    }
                                    else
                                    {
                                        if (breedingEvent.Kind == BreedingEventKind.Farrowing)
                                        {
                                            if (!farrowings.ContainsKey(breedingEvent.Id))
                                            {
                                                farrowings.Add(breedingEvent.Id, breedingEvent as ExportBreedingFarrowing);
                                            }
                                        }
                                        else
                                        {
                                            if (breedingEvent.Kind == BreedingEventKind.Abortion)
                                            {
                                                if (!abortions.ContainsKey(breedingEvent.Id))
                                                {
                                                    abortions.Add(breedingEvent.Id, breedingEvent as ExportBreedingAbortion);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Load BreedingEvent Sub Data

                #region Entry

                // Each detail block follows the same pattern: skip when its dictionary is empty,
                // send the dictionary keys as a table of ids, then complete the matching object
                // for each row. Because the ids sent are those keys, the lookup by BreedingEventId
                // finds each row's event.
                if (result.IsSuccess && !entries.IsNullOrEmpty())
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT be.BreedingEventId, be.OriginThirdId, be.Weight, be.InvoiceNumber, be.DeliveryDate
                            , be.PurchasePrice, be.VoucherNumber, be.Source
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingEntry be ON t.DomainId = be.DomainId AND t.Id = be.BreedingEventId
                        WHERE be.DomainId = @domainId"))
                    {
                        // The id table and the scalar domain filter both restrict to the current
                        // domain, matching how every other query here is scoped.
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            entries.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingEntryEntity(dataReader,
                                        entries[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Covering

                // Coverings need two queries: the first fills the covering's own columns, the
                // second lists its boars and collects boar ids for the AI load.
                if (result.IsSuccess && !coverings.IsNullOrEmpty())
                {                    
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT bc.BreedingEventId, bc.CoveringTypeId, bc.DayMoment, bc.OperatorThirdId, bc.BoarBreedId
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingCovering bc ON t.DomainId = bc.DomainId AND t.Id = bc.BreedingEventId
                        WHERE bc.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            coverings.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingCoveringEntity(dataReader,
                                        coverings[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }

                    // Boar rows are ordered by event, then by OrderNo, so each covering's BoarIds
                    // list follows the stored order.
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT bc.BreedingEventId, bc.BreederId
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingCoveringBoar bc ON t.DomainId = bc.DomainId AND t.Id = bc.BreedingEventId
                        WHERE bc.DomainId = @domainId
                        ORDER BY bc.BreedingEventId, bc.OrderNo"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            coverings.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // List.Contains keeps boarIds distinct at the cost of a linear
                                    // scan per row; the order of first appearance is kept.
                                    if (!boarIds.Contains(dataReader.GetGuidValue("BreederId")))
                                    {
                                        boarIds.Add(dataReader.GetGuidValue("BreederId"));
                                    }
                                    CompleteBreedingCoveringBoarEntity(dataReader, coverings[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Ultrasonography

                // Ultrasonography details carry only the operator id.
                if (result.IsSuccess && !ultrasonographies.IsNullOrEmpty())
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT bu.BreedingEventId, bu.OperatorThirdId
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingUltrasonography bu ON t.DomainId = bu.DomainId AND t.Id = bu.BreedingEventId
                        WHERE bu.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            ultrasonographies.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingUltrasonographyEntity(dataReader,
                                        ultrasonographies[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Farrowing

                // Farrowings need three queries: their own columns, piglet mortality values and
                // tattooings. The tattooing step copies ChildBreedId from the farrowing, so it
                // must run after the first query.
                if (result.IsSuccess && !farrowings.IsNullOrEmpty())
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT bf.BreedingEventId, bf.LiveBorn, bf.MaleLiveBorn, bf.StillBorn, bf.Mummified, bf.Adopted, bf.Removed
                            , bf.Kept, bf.Dead, bf.LiveBornWeight, bf.OperatorThirdId, bf.ChildBreedId
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingFarrowing bf ON t.DomainId = bf.DomainId AND t.Id = bf.BreedingEventId
                        WHERE bf.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            farrowings.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingFarrowingEntity(dataReader,
                                        farrowings[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }

                    // The same mortality table also serves adoptive weanings; rows are attached
                    // only to the event ids sent in this call.
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT p.BreedingEventId, p.PigletMortalityId, p.Number, p.Date, p.Weight
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingEventPigletMortalityValue p ON t.DomainId = p.DomainId AND t.Id = p.BreedingEventId
                        WHERE p.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            farrowings.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingFarrowingPigletMortalityEntity(dataReader,
                                        farrowings[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }

                    // Each tattooing row becomes one piglet entry in the farrowing's Tattooings
                    // list.
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT p.BreedingEventId, p.TattooingNo, p.EarTagNo, p.SpecificNo, p.Sex, p.IsStillborn, p.IsCastrated
                        FROM @tableIds t
	                        INNER JOIN PO.Tattooing p ON t.DomainId = p.DomainId AND t.Id = p.BreedingEventId
                        WHERE p.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            farrowings.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingFarrowingTattooingEntity(dataReader,
                                        farrowings[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Abortion

                // Abortion details carry only the runt count.
                if (result.IsSuccess && !abortions.IsNullOrEmpty())
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT ba.BreedingEventId, ba.Runt
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingAbortion ba ON t.DomainId = ba.DomainId AND t.Id = ba.BreedingEventId
                        WHERE ba.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            abortions.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingAbortionEntity(dataReader,
                                        abortions[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Weaning

                // Plain weanings, including those with the AdoptedWeaning nature, read only the
                // weaning table; no mortality values are loaded for them.
                if (result.IsSuccess && !weanings.IsNullOrEmpty())
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT bw.BreedingEventId, bw.WeanedBy, bw.WeanedOf, bw.WeanedTotalWeight, bw.OperatorThirdId
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingWeaning bw ON t.DomainId = bw.DomainId AND t.Id = bw.BreedingEventId
                        WHERE bw.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            weanings.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingWeaningEntity(dataReader,
                                        weanings[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region AdoptiveWeaning

                // Adoptive weanings read their own table and then the shared piglet mortality
                // table, like farrowings.
                if (result.IsSuccess && !adoptiveWeanings.IsNullOrEmpty())
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT baw.BreedingEventId, baw.WeanedBy, baw.WeanedAverageAge, baw.WeanedTotalWeight 
	                        , baw.Adopted, baw.Removed, baw.Dead, baw.OperatorThirdId 
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingAdoptiveWeaning baw ON t.DomainId = baw.DomainId AND t.Id = baw.BreedingEventId
                        WHERE baw.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            adoptiveWeanings.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingAdoptiveWeaningEntity(dataReader,
                                        adoptiveWeanings[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }

                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT p.BreedingEventId, p.PigletMortalityId, p.Number, p.Date, p.Weight
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingEventPigletMortalityValue p ON t.DomainId = p.DomainId AND t.Id = p.BreedingEventId
                        WHERE p.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            adoptiveWeanings.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingAdoptiveWeaningPigletMortalityEntity(dataReader,
                                        adoptiveWeanings[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Output

                // Output details include the culling cause id used later to load culling causes,
                // and the leaving and sale information.
                if (result.IsSuccess && !outputs.IsNullOrEmpty())
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT bo.BreedingEventId, bo.Pregnancy, bo.LeavingReason, bo.CullingCauseId, bo.RecipientThirdId
                            , bo.InvoiceNumber, bo.VoucherNumber, bo.SalePrice, bo.Weight, bo.SaleReason
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingOutput bo ON t.DomainId = bo.DomainId AND t.Id = bo.BreedingEventId
                        WHERE bo.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            outputs.Keys.ToList(),
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    CompleteBreedingOutputEntity(dataReader,
                                        outputs[dataReader.GetGuidValue("BreedingEventId")]);
                                }
                            }
                        }
                    }
                }

                #endregion

                #endregion

                #region Load Boar AI

                // Only boars that have a BoarAI row are returned, because of the inner join. A
                // boar already in Breeders, e.g. one living in a requested unit, keeps its
                // existing object and is not replaced by an AI object.
                if (result.IsSuccess && !boarIds.IsNullOrEmpty())
                {
                    // The centre and site are outer joined, so a boar without them is still
                    // returned, with CenterAINumber or SiteNumber null in its row.
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                            SELECT b.Id, b.BreedId, b.BirthThirdId, b.BirthDate, b.AdditionalNo, b.Sex, b.OriginNo, b.SpecificNo, b.Name, b.ToCull
                                , a.StartProductionDate, a.EndProductionDate
                                , th.CenterAINumber
                                , f.SiteNumber
                            FROM @tableIds t
	                            INNER JOIN PO.Breeder b ON t.DomainId = b.DomainId AND t.Id = b.Id
                                INNER JOIN PO.BoarAI a ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                                LEFT OUTER JOIN PO.Third th ON a.DomainId = th.DomainId AND a.CenterAIThirdId = th.Id
                                LEFT OUTER JOIN PO.ThirdFarmAI f ON a.DomainId = f.DomainId AND a.ThirdFarmAIId = f.Id
                            WHERE b.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                            domainId,
                            boarIds,
                            "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    ExportBreedingBoarAI bodyAI = CreateBoarAI(dataReader);
                                    if (!result.Value.Breeders.ContainsKey(bodyAI.Id))
                                    {
                                        result.Value.Breeders.Add(bodyAI.Id, bodyAI);
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Load Breeder Extend

                // Genealogy is read for every breeder gathered so far, AI boars included. Parents
                // found here are loaded afterwards, but their own parents are not looked up, so
                // one generation is resolved.
                if (result.IsSuccess && !result.Value.Breeders.IsNullOrEmpty())
                {
                    // parentsIds removes repeated parent ids, since several breeders can share a
                    // mother or father.
                    HashSet<Guid> parentsIds = new HashSet<Guid>();

                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                        SELECT g.BreederId, g.ParentBreederId, b.Sex
                        FROM @tableIds t
	                        INNER JOIN PO.Genealogy g ON t.DomainId = g.DomainId AND t.Id = g.BreederId
                            INNER JOIN PO.Breeder b ON g.DomainId = b.DomainId AND g.ParentBreederId = b.Id
                        WHERE g.DomainId = @domainId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                                domainId,
                                result.Value.Breeders.Keys.ToList(),
                                "tableIds"));

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Whether the parent is stored as mother or father is decided
                                    // by the parent's sex from the joined Breeder row.
                                    CompleteBreederGenealogyEntity(dataReader,
                                        result.Value.Breeders[dataReader.GetGuidValue("BreederId")]);
                                    
                                    if(!parentsIds.Contains(dataReader.GetGuidValue("ParentBreederId")))
                                    {
                                       parentsIds.Add(dataReader.GetGuidValue("ParentBreederId"));
                                    }
                                }
                            }
                        }
                    }

                    if (result.IsSuccess && !parentsIds.IsNullOrEmpty())
                    {
                        // Parents are added as plain breeders only when absent; a parent already
                        // loaded, e.g. present in a requested unit or as an AI boar, keeps its
                        // object. The query selects TeatsNumber because CreateBreederEntity reads
                        // it.
                        using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                            SELECT Distinct b.Id, b.BreedId, b.BirthThirdId, b.BirthDate, b.AdditionalNo, b.Sex, b.OriginNo, b.SpecificNo, b.Name, b.ToCull, b.TeatsNumber                                
                            FROM @tableIds t
	                            INNER JOIN PO.Breeder b ON t.DomainId = b.DomainId AND t.Id = b.Id
                            WHERE b.DomainId = @domainId"))
                        {
                            sqlCommand.SetParam("domainId", domainId);
                            sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                                    domainId,
                                    parentsIds.ToList(),
                                    "tableIds"));

                            using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                            {
                                if (result.IsSuccess)
                                {
                                    while (dataReader.Read())
                                    {
                                        ExportBreedingBreeder breeder = CreateBreederEntity(dataReader);
                                        if (!result.Value.Breeders.ContainsKey(breeder.Id))
                                        {
                                            result.Value.Breeders.Add(breeder.Id, breeder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    // Remarks are loaded after parents, so career remarks also cover parents and
                    // AI boars; each kind is loaded only when its own flag is set.
                    if (result.IsSuccess && (parameter.LoadCareerRemarks || parameter.LoadEventRemarks))
                    {
                        if (parameter.LoadCareerRemarks && !result.Value.Breeders.IsNullOrEmpty())
                        {
                            using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                            SELECT r.BreederId, r.RemarkId, r.BoolValue, r.NumericValue, r.TextValue, r.DateValue, r.TimeValue, r.RemarkListValueId
                            FROM @tableIds t
	                            INNER JOIN PO.BreederRemarkValue r ON t.DomainId = r.DomainId AND t.Id = r.BreederId
                            WHERE r.DomainId = @domainId"))
                            {
                                sqlCommand.SetParam("domainId", domainId);
                                sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                                        domainId,
                                        result.Value.Breeders.Keys.ToList(),
                                        "tableIds"));

                                using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                                {
                                    if (result.IsSuccess)
                                    {
                                        while (dataReader.Read())
                                        {
                                            CompleteBreederRemarkValuesEntity(dataReader,
                                                result.Value.Breeders[dataReader.GetGuidValue("BreederId")]);
                                        }
                                    }
                                }
                            }
                        }

                        // Event remarks cover every indexed event, including flagged and
                        // transferred ones.
                        if (parameter.LoadEventRemarks && !breedingEvents.IsNullOrEmpty())
                        {
                            using (DataAccessCommand sqlCommand = session.CreateSqlCommand(@"
                            SELECT r.BreedingEventId, r.RemarkId, r.BoolValue, r.NumericValue, r.TextValue, r.DateValue, r.TimeValue, r.RemarkListValueId
                            FROM @tableIds t
	                            INNER JOIN PO.BreedingEventRemarkValue r ON t.DomainId = r.DomainId AND t.Id = r.BreedingEventId
                            WHERE r.DomainId = @domainId"))
                            {
                                sqlCommand.SetParam("domainId", domainId);
                                sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                                        domainId,
                                        breedingEvents.Keys.ToList(),
                                        "tableIds"));

                                using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                                {
                                    if (result.IsSuccess)
                                    {
                                        while (dataReader.Read())
                                        {
                                            CompleteBreedingEventRemarkValuesEntity(dataReader,
                                               breedingEvents[dataReader.GetGuidValue("BreedingEventId")]);
                                        }
                                    }
                                }
                            }
                        }                      
                    }
                }

                #endregion

                #region Load CoveringType

                // Covering types are loaded only for ids actually used, made distinct; the call is
                // skipped when no covering has a type.
                if (result.IsSuccess && !coverings.IsNullOrEmpty())
                {
                    List<Guid> coveringTypeIds = coverings.Values.Where(item => item.CoveringTypeId.HasValue).Select(item => item.CoveringTypeId.Value).Distinct().ToList();

                    if (!coveringTypeIds.IsNullOrEmpty())
                    {
                        BusinessResult<List<CoveringType>> coveringTypeResult = CoveringTypeDal.LoadCoveringTypes(domainId, coveringTypeIds);
                        result.Merge(coveringTypeResult);
                        if (result.IsSuccess)
                        {
                            result.Value.CoveringTypes = coveringTypeResult.Value;
                        }
                    }
                }

                #endregion

                #region Load CullingCause

                // Culling causes are loaded with only the Name part. The id list is empty when no
                // output has a cause, and it is still passed to the loader in that case.
                if (result.IsSuccess && !outputs.IsNullOrEmpty())
                {
                    BusinessResult<List<CullingCause>> cullingCauseResult = CullingCauseDal.LoadCullingCauses(domainId, outputs.Values.Where(item => item.CullingCauseId.HasValue).Select(item => item.CullingCauseId.Value).Distinct().ToList(), CullingCausePart.Name);
                    result.Merge(cullingCauseResult);
                    if (result.IsSuccess)
                    {
                        result.Value.CullingCauses = cullingCauseResult.Value;
                    }
                }

                #endregion

                #region Load Breed

                // Breed ids come from breeders, covering boar breeds and farrowing child breeds;
                // Union removes duplicates, e.g. {A, B}, {B} and {A, C} give A, B, C. The step
                // runs only when Breeders is not empty, so covering and child breeds alone never
                // trigger it.
                if (result.IsSuccess && !result.Value.Breeders.IsNullOrEmpty())
                {
                    IEnumerable<Guid> breederBreedIds = result.Value.Breeders.Values.Where(item => item.BreedId.HasValue).Select(item => item.BreedId.Value);
                    IEnumerable<Guid> coveringBreedIds = coverings.Values.Where(c => c.BoarBreedId.HasValue).Select(c => c.BoarBreedId.Value);
                    IEnumerable<Guid> farrowingChildId = farrowings.Values.Where(f => f.ChildBreedId.HasValue).Select(f => f.ChildBreedId.Value);

                    List<Guid> breedIds = breederBreedIds.Union(coveringBreedIds).Union(farrowingChildId).ToList();


                    BusinessResult<List<Breed>> breedResult = BreedDal.LoadBreeds(domainId, breedIds, BreedPart.None);


                    result.Merge(breedResult);
                    if (result.IsSuccess)
                    {
                        result.Value.Breeds = breedResult.Value;
                    }
                }

                #endregion

                #region Load Batch

                // Only events with a batch id contribute, made distinct. ToDictionary keys the
                // batches by id and throws if the loader returns the same batch twice.
                if (result.IsSuccess && !breedingEvents.IsNullOrEmpty())
                {
                    BusinessResult<List<Batch>> batchResult = BatchDal.LoadBatches(domainId, breedingEvents.Values.Where(item => !item.BatchId.IsNullOrEmpty()).Select(item => item.BatchId.Value).Distinct().ToList());
                    result.Merge(batchResult);
                    if (result.IsSuccess)
                    {
                        result.Value.Batches = batchResult.Value.ToDictionary(item => item.Id);
                    }
                }

                #endregion

                #region Load ArtificialWeaning

                // Artificial weanings are read per production unit, not per breeder. DataSinceDate
                // is applied to WeaningDate here whatever OnlyPresentBreeder or MinOutputDate say.
                if (result.IsSuccess)
                {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
                    {
                        String selectStatementTemplate = @"
                            SELECT e.ProductionUnitId, e.Id, e.NursingRobotId, e.WeaningDate, e.AdoptionDate, e.BatchId
	                            , e.Adopted, e.Removed, e.Dead, e.WeanedBy
                                , e.WeanedAverageAge, e.WeanedTotalWeight 
                            FROM @tableIds t
	                            INNER JOIN PO.ArtificialWeaning e 
                                    ON t.DomainId = e.DomainId 
                                    AND t.Id = e.ProductionUnitId
                            WHERE e.DomainId = @domainId";

                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.Parameters.Add(Lanlavik.Porc.Common.POSqlParameterHelper.CreateTableIdSqlParameter(
                                domainId,
                                parameter.ProductionUnits,
                                "tableIds"));

                        if (parameter.DataSinceDate.HasValue)
                        {
                            selectStatementTemplate += @" AND e.WeaningDate >= @dataSinceDate ";
                            sqlCommand.SetParam("dataSinceDate", parameter.DataSinceDate.Value);
                        }

                        sqlCommand.CommandText = selectStatementTemplate;
                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Every artificial weaning read is appended to the flat list;
                                    // the unit id is kept only in the robot grouping below.
                                    ExportBreedingArtificialWeaning artificialWeaning = CreateArtificialWeaningEntity(dataReader);

                                    result.Value.ArtificialWeanings.Add(artificialWeaning);

                                    Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                    // Robot ids are grouped per unit, matching the unit-keyed
                                    // shape of the nursing robot loader's result.
                                    if (!nursingRobotIds.ContainsKey(productionUnitId))
                                    {
                                        nursingRobotIds.Add(productionUnitId, new HashSet<Guid>());
                                    }
                                    if (!nursingRobotIds[productionUnitId].Contains(artificialWeaning.NursingRobotId))
                                    {
                                        nursingRobotIds[productionUnitId].Add(artificialWeaning.NursingRobotId);
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Load NursingRobot

                if (result.IsSuccess)
                {
                        // The loader is called even when no artificial weaning was found. Its
                        // result is kept only when it holds at least one unit; otherwise
                        // ProductionUnitNursingRobots keeps the value it was created with.
                        BusinessResult<Dictionary<Guid, Dictionary<Guid, NursingRobot>>> nursingRobotResult = NursingRobotDal.LoadNursingRobots(domainId, nursingRobotIds);
                        result.Merge(nursingRobotResult);
                        if (result.IsSuccess && nursingRobotResult.Value.IsNotNullOrEmpty())
                        {
                            result.Value.ProductionUnitNursingRobots = nursingRobotResult.Value; 
                        }
                }
                #endregion

                #region Remove Male Without BreedingEvent

                // Males were loaded without the date filters applied to females, so this pass
                // drops from their unit those that no covering uses and whose output falls outside
                // the requested window.
                if (result.IsSuccess && !maleBreeders.IsNullOrEmpty())
                {
                    // recherches des breeder à supprime s'il n'ont aucun événement
                    List<Guid> boarIdsToRemove = new List<Guid>();
                    // boarIdsToRemove, despite its name, collects boars that some covering names,
                    // and those are kept. It is filled across all units and never cleared, so a
                    // boar kept in one unit is also spared in any unit visited later.
                    foreach (Guid productionUnitId in result.Value.ProductionUnitBreeders.Keys)
                    {
                        if (maleBreeders.ContainsKey(productionUnitId))
                        {
                            foreach (ExportBreedingProductionUnitBreeder productionUnitBreeder in result.Value.ProductionUnitBreeders[productionUnitId].Values)
                            {
                                foreach (ExportBreedingEvent eventCovering in productionUnitBreeder.BreedingEvents)
                                {
                                    if (eventCovering is ExportBreedingCovering)
                                    {
                                        foreach (Guid boarId in (eventCovering as ExportBreedingCovering).BoarIds)
                                        {
                                            // A boar counts only when it is a male of this same
                                            // unit and appears in the BoarIds of a covering of
                                            // some breeder of this unit, including transferred
                                            // coverings in BreedingEvents.
                                            if (maleBreeders[productionUnitId].Any(item => GuidHelper.IsEqual(item.Id, boarId)))
                                            {
                                                if (!boarIdsToRemove.Contains(boarId))
                                                    boarIdsToRemove.Add(boarId);
                                            }
                                        }
                                    }
                                }
                            }
                            // An unused male is removed from its unit when it has an output and
                            // either OnlyPresentBreeder is set, or its output day is on or before
                            // MinOutputDate or DataSinceDate, compared as dates without time. E.g.
                            // with DataSinceDate on day 10, an output on day 10 removes the male
                            // and one on day 11 keeps it. Males without an output always stay.
                            foreach (ExportBreedingProductionUnitBreeder breeder in maleBreeders[productionUnitId])
                            {
                                if (!boarIdsToRemove.Contains(breeder.Id))
                                {
                                    if ((parameter.OnlyPresentBreeder && breeder.Output != null) ||
                                        (parameter.MinOutputDate.HasValue && breeder.Output != null && breeder.Output.EventDate.IsLessThanOrEqualTo(parameter.MinOutputDate.Value, DateComparisonType.DateOnly)) ||
                                        (parameter.DataSinceDate.HasValue && breeder.Output != null && breeder.Output.EventDate.IsLessThanOrEqualTo(parameter.DataSinceDate.Value, DateComparisonType.DateOnly)))
                                    {
                                        // Only the per-unit record is removed; the breeder object
                                        // stays in Breeders. The loop walks the maleBreeders list,
                                        // not this dictionary, so removing here does not disturb
                                        // the enumeration.
                                        result.Value.ProductionUnitBreeders[productionUnitId].Remove(breeder.Id);
                                    }
                                }
                            }

                        }
                    }
                }

                #endregion

                // Reached whenever no exception escaped the steps above, including when result
                // already holds a failure.
                session.Complete();
            }

            return result;
        }

        #endregion

        #region Create Methods

        /// <summary>
        /// Private Method Create ArtificialWeaning
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <returns>the entity</returns>
        private static ExportBreedingArtificialWeaning CreateArtificialWeaningEntity(DataAccessReaderResult dataReader)
        {
            // A null WeanedAverageAge becomes 0; the other nullable columns stay null, and the
            // counts and weaning date are read as required values.
            ExportBreedingArtificialWeaning result = new ExportBreedingArtificialWeaning()
            {
                Id = dataReader.GetGuidValue("Id"),
                NursingRobotId = dataReader.GetGuidValue("NursingRobotId"),
                AdoptionDate = dataReader.GetNullableValue<DateTime>("AdoptionDate"),
                WeaningDate = dataReader.GetValue<DateTime>("WeaningDate"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                WeanedByNumber = dataReader.GetValue<Int16>("WeanedBy"),
                WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight"),
                WeanedAverageAge = dataReader.GetNullableValue<Int16>("WeanedAverageAge").GetValueOrDefault(),
                AdoptedNumber = dataReader.GetValue<Int16>("Adopted"),
                RemovedNumber = dataReader.GetValue<Int16>("Removed"),
                DeadNumber = dataReader.GetValue<Int16>("Dead"),
            };

            return result;
        }

        /// <summary>
        /// Internal Method Create Bredder
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <returns>the entity</returns>
        internal static ExportBreedingBreeder CreateBreederEntity(DataAccessReaderResult dataReader)
        {
            // Sex is parsed from its stored string value. Both the unit breeder query and the
            // parent query select every column read here, TeatsNumber included.
            ExportBreedingBreeder result = new ExportBreedingBreeder
            {
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                Id = dataReader.GetGuidValue("Id"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                Name = dataReader.GetStringValue("Name"),
                OriginNo = dataReader.GetStringValue("OriginNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                ToCull = dataReader.GetValue<bool>("ToCull"),
                TeatsNumber = dataReader.GetNullableValue<Int16>("TeatsNumber")
            };

            return result;
        }

        /// <summary>
        /// Private Method Create Bredder
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <returns>the entity</returns>
        private static ExportBreedingProductionUnitBreeder CreateProductionUnitBreederEntity(DataAccessReaderResult dataReader)
        {
            // Id and Sex repeat the breeder's values so the unit record can be keyed and tested
            // for sex without going back to Breeders.
            ExportBreedingProductionUnitBreeder result = new ExportBreedingProductionUnitBreeder
            {
                Id=dataReader.GetGuidValue("Id"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo")
            };

            return result;
        }

        /// <summary>
        /// Private Method Create Breeding Event
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <returns>the entity</returns>
        private static ExportBreedingEvent CreateBreedingEventEntity(DataAccessReaderResult dataReader)
        {
            // The concrete subtype is chosen by kind, and for weanings by nature: Weaning and
            // AdoptedWeaning build ExportBreedingWeaning, AdoptiveWeaning builds
            // ExportBreedingAdoptiveWeaning. The typed dictionaries in LoadData depend on this
            // mapping.
            BreedingEventKind kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            BreedingEventNature nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            ExportBreedingEvent result = null;
            switch (kind)
            {
                case BreedingEventKind.Entry:
                    result = new ExportBreedingEntry();
                    break;
                case BreedingEventKind.Heat:
                    result = new ExportBreedingHeat();
                    break;
                case BreedingEventKind.Covering:
                    result = new ExportBreedingCovering();
                    break;
                case BreedingEventKind.Ultrasonography:
                    result = new ExportBreedingUltrasonography();
                    break;
                case BreedingEventKind.Farrowing:
                    result = new ExportBreedingFarrowing();
                    break;
                case BreedingEventKind.Abortion:
                    result = new ExportBreedingAbortion();
                    break;
                case BreedingEventKind.Weaning:
                    if (nature == BreedingEventNature.Weaning || nature == BreedingEventNature.AdoptedWeaning)
                    {
                        result = new ExportBreedingWeaning();
                    }
                    else
                    {
                        if (nature == BreedingEventNature.AdoptiveWeaning)
                        {
                            result = new ExportBreedingAdoptiveWeaning();
                        }
                    }
                    break;
                case BreedingEventKind.Output:
                    result = new ExportBreedingOutput();
                    break;
            }

            // Common fields are set after the switch. BatchId comes from the BatchId column, which
            // the transfer query fills from TransferBatchId; a null Parity becomes 0.
            result.Id = dataReader.GetGuidValue("Id");
            result.EventDate = dataReader.GetValue<DateTime>("EventDate");
            result.Kind = kind;
            result.Nature = nature;
            result.IsReal = dataReader.GetValue<bool>("IsReal");
            result.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            result.Parity = dataReader.GetNullableValue<Int16>("Parity").GetValueOrDefault();

            return result;
        }

        /// <summary>
        /// Internal Method Create Boar  AI
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <returns>the entity</returns>
        internal static ExportBreedingBoarAI CreateBoarAI(DataAccessReaderResult dataReader)
        {
            // Unlike CreateBreederEntity, Sex and TeatsNumber are not read. StartDate and EndDate
            // come from the production dates, and the two numbers from the outer-joined centre and
            // site.
            ExportBreedingBoarAI result = new ExportBreedingBoarAI
            {
                Id = dataReader.GetGuidValue("Id"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate"),
                BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId"),
                Name = dataReader.GetStringValue("Name"),
                OriginNo = dataReader.GetStringValue("OriginNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                ToCull = dataReader.GetValue<bool>("ToCull"),
                StartDate = dataReader.GetNullableValue<DateTime>("StartProductionDate"),
                EndDate = dataReader.GetNullableValue<DateTime>("EndProductionDate"),
                CenterAINumber = dataReader.GetStringValue("CenterAINumber"),
                FarmAINumber = dataReader.GetStringValue("SiteNumber")
            };

            return result;
        }

        #endregion Create Methods

        #region Complete Methods

        /// <summary>
        /// Private Method Complete Entry
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingEntryEntity(DataAccessReaderResult dataReader, ExportBreedingEntry breedingEvent)
        {
            // Only the detail columns are set here; id, kind, date and parity were set by
            // CreateBreedingEventEntity.
            breedingEvent.OriginThirdId = dataReader.GetNullableValue<Guid>("OriginThirdId");
            breedingEvent.Weight = dataReader.GetNullableValue<decimal>("Weight");
            breedingEvent.InvoiceNumber = dataReader.GetStringValue("InvoiceNumber");
            breedingEvent.VoucherNumber = dataReader.GetStringValue("VoucherNumber");
            breedingEvent.DeliveryDate = dataReader.GetNullableValue<DateTime>("DeliveryDate");
            breedingEvent.PurchasePrice = dataReader.GetNullableValue<decimal>("PurchasePrice");
            // Source is parsed only when non-empty; otherwise the property keeps its default.
            string source = dataReader.GetStringValue("Source");
            if (!string.IsNullOrEmpty(source))
            {
                breedingEvent.Source = EnumHelper.GetValueOfEnum<BreedingEntrySource>(source);
            }
        }

        /// <summary>
        /// Private Method Complete Farrowing
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingFarrowingEntity(DataAccessReaderResult dataReader, ExportBreedingFarrowing breedingEvent)
        {
            // The female count is derived only when the male count is known: e.g. 12 live born
            // with 5 males gives 7 females, and with no male count it stays unset. TotalBornNumber
            // adds stillborn to live born, e.g. 12 + 2 = 14, and leaves mummified out.
            breedingEvent.LivebornNumber = dataReader.GetValue<Int16>("LiveBorn");
            breedingEvent.LivebornTotalWeight = dataReader.GetNullableValue<decimal>("LiveBornWeight");
            breedingEvent.MaleLivebornNumber = dataReader.GetNullableValue<Int16>("MaleLiveBorn");
            if (breedingEvent.MaleLivebornNumber.HasValue)
            {
                breedingEvent.FemaleLivebornNumber = breedingEvent.LivebornNumber - breedingEvent.MaleLivebornNumber;
            }
            breedingEvent.StillbornNumber = dataReader.GetValue<Int16>("StillBorn");
            breedingEvent.TotalBornNumber = breedingEvent.LivebornNumber + breedingEvent.StillbornNumber;
            breedingEvent.MummifiedNumber = dataReader.GetNullableValue<Int16>("Mummified");
            breedingEvent.AdoptedNumber = dataReader.GetValue<Int16>("Adopted");
            breedingEvent.RemovedNumber = dataReader.GetValue<Int16>("Removed");
            breedingEvent.KeptNumber = dataReader.GetNullableValue<Int16>("Kept");
            breedingEvent.DeadNumber = dataReader.GetValue<Int16>("Dead");
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            breedingEvent.ChildBreedId = dataReader.GetNullableValue<Guid>("ChildBreedId");
        }

        /// <summary>
        /// Private Method Complete Weaning
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingWeaningEntity(DataAccessReaderResult dataReader, ExportBreedingWeaning breedingEvent)
        {
            // WeanedBy is read as a required value, while WeanedOf, total weight and operator may
            // be null.
            breedingEvent.WeanedByNumber = dataReader.GetValue<Int16>("WeanedBy");
            breedingEvent.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");
            breedingEvent.WeanedOfNumber = dataReader.GetNullableValue<Int16>("WeanedOf");
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
        }

        /// <summary>
        /// Private Method Complete Adoptive Weaning
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingAdoptiveWeaningEntity(DataAccessReaderResult dataReader, ExportBreedingAdoptiveWeaning breedingEvent)
        {
            // A null WeanedAverageAge becomes 0, as in the artificial weaning mapping.
            breedingEvent.WeanedByNumber = dataReader.GetValue<Int16>("WeanedBy");
            breedingEvent.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");
            breedingEvent.WeanedAverageAge = dataReader.GetNullableValue<Int16>("WeanedAverageAge").GetValueOrDefault();
            breedingEvent.AdoptedNumber = dataReader.GetValue<Int16>("Adopted");
            breedingEvent.RemovedNumber = dataReader.GetValue<Int16>("Removed");
            breedingEvent.DeadNumber = dataReader.GetValue<Int16>("Dead");
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
        }

        /// <summary>
        /// Private Method Complete Abortion
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingAbortionEntity(DataAccessReaderResult dataReader, ExportBreedingAbortion breedingEvent)
        {
            breedingEvent.Runt = dataReader.GetNullableValue<Int16>("Runt");
        }

        /// <summary>
        /// Private Method Complete Breeding Output Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingOutputEntity(DataAccessReaderResult dataReader, ExportBreedingOutput breedingEvent)
        {
            breedingEvent.CullingCauseId = dataReader.GetNullableValue<Guid>("CullingCauseId");
            breedingEvent.RecipientThirdId = dataReader.GetNullableValue<Guid>("RecipientThirdId");
            // Pregnancy and SaleReason are parsed only when present, so their properties keep
            // their defaults otherwise. LeavingReason is read as an Int32 and converted with the
            // integer overload of GetValueOfEnum.
            string pregnancyState = dataReader.GetStringValue("Pregnancy");
            if (!string.IsNullOrEmpty(pregnancyState))
            {
                breedingEvent.PregnancyState = EnumHelper.GetValueOfEnum<PregnancyState>(pregnancyState);
            }
            breedingEvent.LeavingReason = EnumHelper.GetValueOfEnum<LeavingMode>(dataReader.GetValue<Int32>("LeavingReason"));
            breedingEvent.InvoiceNumber = dataReader.GetStringValue("InvoiceNumber");
            breedingEvent.VoucherNumber = dataReader.GetStringValue("VoucherNumber");
            breedingEvent.SalePrice = dataReader.GetNullableValue<decimal>("SalePrice");
            breedingEvent.Weight = dataReader.GetNullableValue<decimal>("Weight");
            string saleReason = dataReader.GetStringValue("SaleReason");
            if (!string.IsNullOrEmpty(saleReason))
            {
                breedingEvent.SaleReason = EnumHelper.GetValueOfEnum<SaleReason>(saleReason);
            }
        }

        /// <summary>
        /// Private Method Complete Covering Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingCoveringEntity(DataAccessReaderResult dataReader, ExportBreedingCovering breedingEvent)
        {
            // DayMoment is parsed only when non-empty. BoarBreedId later feeds the breed list in
            // LoadData.
            breedingEvent.CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId");
            string dayMoment = dataReader.GetStringValue("DayMoment");
            if (!string.IsNullOrEmpty(dayMoment))
            {
                breedingEvent.DayMoment = EnumHelper.GetValueOfEnum<DayMoment>(dayMoment);
            }
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            breedingEvent.BoarBreedId = dataReader.GetNullableValue<Guid>("BoarBreedId");
        }

        /// <summary>
        /// Private Method Complete Covering Boar Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingCoveringBoarEntity(DataAccessReaderResult dataReader, ExportBreedingCovering breedingEvent)
        {
            // Called once per boar row, in OrderNo order, so a covering can hold several boars in
            // their stored order.
            breedingEvent.BoarIds.Add(dataReader.GetGuidValue("BreederId"));
        }

        /// <summary>
        /// Private Method Complete Ultrasonography Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingUltrasonographyEntity(DataAccessReaderResult dataReader, ExportBreedingUltrasonography breedingEvent)
        {
            breedingEvent.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
        }

        /// <summary>
        /// Private Method Complete Breeding Farrowing Piglet Mortality Value Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingFarrowingPigletMortalityEntity(DataAccessReaderResult dataReader, ExportBreedingFarrowing breedingEvent)
        {
            // All four values may be null; each row adds one entry to the farrowing's list.
            ExportBreedingPigletMortalityValue entity = new ExportBreedingPigletMortalityValue
            {
                PigletMortalityId = dataReader.GetNullableValue<Guid>("PigletMortalityId"),
                Number = dataReader.GetNullableValue<Int16>("Number"),
                Date = dataReader.GetNullableValue<DateTime>("Date"),
                Weight = dataReader.GetNullableValue<decimal>("Weight")
            };
            breedingEvent.PigletMortalities.Add(entity);
        }

        /// <summary>
        /// Private Method Complete Breeding Farrowing Tattooing Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingFarrowingTattooingEntity(DataAccessReaderResult dataReader, ExportBreedingFarrowing breedingEvent)
        {
            // BreedId is copied from the farrowing, not read from the row, so this must run after
            // CompleteBreedingFarrowingEntity has set ChildBreedId.
            ExportBreedingTattooing entity = new ExportBreedingTattooing
            {

                TattooingNo = dataReader.GetStringValue("TattooingNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                IsStillborn = dataReader.GetValue<bool>("IsStillborn"),
                IsCastrated = dataReader.GetValue<bool>("IsCastrated"),
                BreedId = breedingEvent.ChildBreedId
            };
            breedingEvent.Tattooings.Add(entity);
        }

        /// <summary>
        /// Private Method Complete AdoptiveWeaning Piglet Mortality Value Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingAdoptiveWeaningPigletMortalityEntity(DataAccessReaderResult dataReader, ExportBreedingAdoptiveWeaning breedingEvent)
        {
            // Same mapping as the farrowing mortality values, added to the adoptive weaning's
            // list.
            ExportBreedingPigletMortalityValue entity = new ExportBreedingPigletMortalityValue
            {
                PigletMortalityId = dataReader.GetNullableValue<Guid>("PigletMortalityId"),
                Number = dataReader.GetNullableValue<Int16>("Number"),
                Date = dataReader.GetNullableValue<DateTime>("Date"),
                Weight = dataReader.GetNullableValue<decimal>("Weight")
            };
            breedingEvent.PigletMortalities.Add(entity);
        }

        /// <summary>
        /// Internal Method Complete Breeder Genealogy Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breeder">the breeder to complete</param>
        internal static void CompleteBreederGenealogyEntity(DataAccessReaderResult dataReader, ExportBreedingBreeder breeder)
        {
            // Any parent sex other than Female sets FatherId. A second parent row of the same sex
            // overwrites the first one read.
            if (EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")) == Lanlavik.Porc.Core.Breeding.Sex.Female)
            {
                breeder.MotherId = dataReader.GetGuidValue("ParentBreederId");
            }
            else
            {
                breeder.FatherId = dataReader.GetGuidValue("ParentBreederId");
            }
        }

        /// <summary>
        /// Private Method Complete Breeder Remark Values Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breeder">the breeder to complete</param>
        private static void CompleteBreederRemarkValuesEntity(DataAccessReaderResult dataReader, ExportBreedingBreeder breeder)
        {
            // RemarkId is required; each typed value column may be null, and one row adds one
            // remark value.
            ExportBreedingRemarkValue entity = new ExportBreedingRemarkValue
            {
                RemarkId = dataReader.GetGuidValue("RemarkId"),
                BoolValue = dataReader.GetNullableValue<bool>("BoolValue"),
                DateValue = dataReader.GetNullableValue<DateTime>("DateValue"),
                NumericValue = dataReader.GetNullableValue<decimal>("NumericValue"),
                TextValue = dataReader.GetStringValue("TextValue"),
                TimeValue = dataReader.GetNullableValue<decimal>("TimeValue"),
                ListValue = dataReader.GetNullableValue<Guid>("RemarkListValueId"),
            };
            breeder.RemarkValues.Add(entity);
        }

        /// <summary>
        /// Private Method Complete Breeding Event Remark Values Entity
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <param name="breedingEvent">the breeding event to complete</param>
        private static void CompleteBreedingEventRemarkValuesEntity(DataAccessReaderResult dataReader, ExportBreedingEvent breedingEvent)
        {
            // Same mapping as breeder remarks, attached to the event instead of the breeder.
            ExportBreedingRemarkValue entity = new ExportBreedingRemarkValue
            {
                RemarkId = dataReader.GetGuidValue("RemarkId"),
                BoolValue = dataReader.GetNullableValue<bool>("BoolValue"),
                DateValue = dataReader.GetNullableValue<DateTime>("DateValue"),
                NumericValue = dataReader.GetNullableValue<decimal>("NumericValue"),
                TextValue = dataReader.GetStringValue("TextValue"),
                TimeValue = dataReader.GetNullableValue<decimal>("TimeValue"),
                ListValue = dataReader.GetNullableValue<Guid>("RemarkListValueId"),
            };
            breedingEvent.RemarkValues.Add(entity);
        }

        #endregion

        #region CreateTableIdSqlParamater

        /// <summary>
        /// Builds a PO.TypeTableProductionUnitId table-valued parameter with one row per production
        /// unit and breeder pair, used by the breeding event query.
        /// </summary>
        private static SqlParameter CreateTableBreederIdsSqlParameter(int domainId, Dictionary<Guid, Dictionary<Guid,
            ExportBreedingProductionUnitBreeder>> breeders, string parameterName)
        {
            #region Checks...

            // A null name fails at once; a name without the @ prefix gets one, e.g. "tableIds"
            // becomes "@tableIds".
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            #endregion

            string tempParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                tempParameterName = "@" + parameterName;
            }

            // SqlDbType.Structured with TypeName binds the record list to the named server table
            // type, so the column order in metaData must match that type.
            System.Data.SqlClient.SqlParameter result = new SqlParameter(tempParameterName, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableProductionUnitId]";

            // An empty map sends null instead of an empty record list, which SqlClient does not
            // accept for a structured parameter; the query then joins against an empty table and
            // returns no rows.
            if (!breeders.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                Microsoft.SqlServer.Server.SqlMetaData[] metaData = new Microsoft.SqlServer.Server.SqlMetaData[] { new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                };

                foreach (KeyValuePair<Guid, Dictionary<Guid, ExportBreedingProductionUnitBreeder>> item in breeders)
                {
                    foreach (ExportBreedingProductionUnitBreeder breeder in item.Value.Values)
                    {
                        Microsoft.SqlServer.Server.SqlDataRecord rec = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);

                        rec.SetInt32(0, domainId);
                        // Column 1 holds the unit key and column 2 the breeder id, matching the
                        // joins on ProductionUnitId and Id.
                        rec.SetGuid(1, item.Key);
                        rec.SetGuid(2, breeder.Id);

                        records.Add(rec);
                    }
                }

                result.Value = records;
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Builds a PO.TypeTableSowParity table-valued parameter with one row per purchased-entry
        /// breeder, used by the transfer query.
        /// </summary>
        private static SqlParameter CreateTableTransferBreederIdsSqlParameter(int domainId, Dictionary<Guid, Dictionary<Guid,
            ExportBreedingProductionUnitBreeder>> breeders, string parameterName)
        {
            #region Checks...

            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            #endregion

            string tempParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                tempParameterName = "@" + parameterName;
            }

            System.Data.SqlClient.SqlParameter result = new SqlParameter(tempParameterName, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableSowParity]";

            if (!breeders.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // The type has ten columns but only DomainId, SowId, BreedId and Parity are set
                // below; the others stay unset in each record.
                Microsoft.SqlServer.Server.SqlMetaData[] metaData = new Microsoft.SqlServer.Server.SqlMetaData[] { new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("SowId", SqlDbType.UniqueIdentifier),
                        new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.DateTime),
                        new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20),
                        new Microsoft.SqlServer.Server.SqlMetaData("BreedId", SqlDbType.UniqueIdentifier),
                        new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", SqlDbType.NVarChar, 20),
                        new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", SqlDbType.NVarChar, 20),
                        new Microsoft.SqlServer.Server.SqlMetaData("Parity", SqlDbType.SmallInt),
                        new Microsoft.SqlServer.Server.SqlMetaData("AllEvents", SqlDbType.Bit),
                        new Microsoft.SqlServer.Server.SqlMetaData("ToCull", SqlDbType.Bit)
                };

                foreach (KeyValuePair<Guid, Dictionary<Guid, ExportBreedingProductionUnitBreeder>> item in breeders)
                {
                    foreach (ExportBreedingProductionUnitBreeder breeder in item.Value.Values)
                    {
                        Microsoft.SqlServer.Server.SqlDataRecord rec = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);

                        rec.SetInt32(0, domainId);
                        rec.SetGuid(1, breeder.Id);

                        // Column 4, named BreedId, holds the destination production unit id, which
                        // the transfer query reads back as DestinationProductionUnitId.
                        rec.SetGuid(4, item.Key);
                        // Every breeder here was added in the Entry case, so Entry is set; its
                        // parity limits the transfer query to events of that same parity.
                        rec.SetInt16(7, (short)breeder.Entry.Parity);

                        records.Add(rec);
                    }
                }

                result.Value = records;
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        #endregion

        #region Exports


        /// <summary>
        /// Internal Method Load ProductionUnit Filtered
        /// </summary>
        /// <param name="domainId">the domain identifier</param>
        /// <param name="farmGroupId">The farm group identifier</param>
        /// <param name="farmId">The farm identifier</param>
        /// <returns>the result</returns>
        internal static BusinessResult<List<ExportBreedingProductionUnit>> LoadProductionUnits(int domainId, Guid? farmGroupId, Guid? farmId)
        {
            // Lists the active production units of the domain that have at least one livestock
            // row, optionally limited to one farm, one farm group or both.
            BusinessResult<List<ExportBreedingProductionUnit>> result = new BusinessResult<List<ExportBreedingProductionUnit>>();
            result.Value = new List<ExportBreedingProductionUnit>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
                {
                    // {0} receives the optional filters. LastExportDate is selected as NULL, so
                    // each unit comes back without a last export date, and Distinct removes
                    // repeated rows.
                    String template =
                                @"
                        SELECT Distinct p.Id, p.Name
                            , s.Number
                            , f.Name as FarmName
                            , Null as LastExportDate
                            , a.Address, a.PostalCode, a.CityName
                        FROM PO.ProductionUnit p
                            INNER JOIN PO.Farm f 
                                ON p.DomainId = f.DomainId 
                                AND p.FarmId = f.Id
                            INNER JOIN PO.Site s
                                ON p.DomainId = s.DomainId 
                                AND p.SiteId = s.Id
                            LEFT OUTER JOIN PO.PostalAddress a
                                ON p.DomainId = a.DomainId
                                AND p.PostalAddressId = a.Id
                        WHERE p.DomainId = @domainId 
                            AND p.Active = 1
		                    AND EXISTS(
			                    SELECT 1 
			                    FROM PO.Livestock l 
        	    	            WHERE p.DomainId = l.DomainId 
            			            AND p.Id = l.ProductionUnitId
		                      ) 
                            {0}";
                    sqlCommand.SetParam("domainId", domainId);

                    String filter = string.Empty;

                    // Farm and farm group filters combine with AND when both are given, e.g. a
                    // farm outside the given group yields no rows. Both values go through
                    // parameters; only fixed text is formatted in.
                    if (farmId.HasValue)
                    {
                        filter += "AND p.FarmId = @farmId ";
                        sqlCommand.SetParam("farmId", farmId.Value);
                    }
                    if (farmGroupId.HasValue)
                    {
                        filter += "AND f.FarmGroupId = @farmGroupId ";
                        sqlCommand.SetParam("farmGroupId", farmGroupId.Value);
                    }

                    sqlCommand.CommandText = String.Format(CultureInfo.InvariantCulture, template, filter);

                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // One entity is built per row; nothing is added when an earlier
                                // failure is recorded in result.
                                result.Value.Add(CreateProductionUnit(dataReader));
                            }
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Private Method Create ProductionUnit
        /// </summary>
        /// <param name="dataReader">the data reader result</param>
        /// <returns>the entity</returns>
        private static ExportBreedingProductionUnit CreateProductionUnit(DataAccessReaderResult dataReader)
        {
            // The site's Number is exposed as SiteNumber. Address columns come from an outer join,
            // so units without a postal address are still listed with those values null.
            ExportBreedingProductionUnit result = new ExportBreedingProductionUnit
                {
                    Id = dataReader.GetGuidValue("Id"),
                    SiteNumber = dataReader.GetStringValue("Number"),
                    Name = dataReader.GetStringValue("Name"),
                    FarmName = dataReader.GetStringValue("FarmName"),
                    LastExportDate = dataReader.GetNullableValue<DateTime>("LastExportDate"),
                    Address = dataReader.GetStringValue("Address"),
                    CityName = dataReader.GetStringValue("CityName"),
                    PostalCode = dataReader.GetStringValue("PostalCode")
                };
            return result;
        }

        #endregion


        #endregion

    }


    #endregion
}
