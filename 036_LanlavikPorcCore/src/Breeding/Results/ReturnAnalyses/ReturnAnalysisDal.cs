/*
 * Reads the data for a return analysis cross table: first the sows that form its columns, then the
 * career events that form its rows. LoadReturnAnalysisSows fills a SQL template with joins and
 * conditions chosen from the filter, and returns one entry per sow with its breed and additional
 * number. LoadSowCareerBreedingEvents takes those sows back and reads all their career events in
 * one pass. It copies each sow's data onto its events and collects the ids of covering and output
 * events. Two more queries on the same session then fill covering and output details into the
 * events already in the result list, found by event id. Each step runs only while the shared
 * BusinessResult still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Stateless static helpers; each public entry point opens its own session and command and
    /// disposes them before returning.
    /// </summary>
    internal static class ReturnAnalysisDal
    {
        #region Méthodes internes

        /// <summary>
        /// Chargement des colonnes de la relation croisée de Retour d'analyse.
        /// </summary>
        /// <param name="domainId">Id du domaine de l'utilisateur</param>
        /// <param name="filter">Filtre</param>
        /// <param name="firstBreederId">Premier id dans la partie des résultats en cours que l'on souhaite récupérer</param>
        /// <returns>Liste des truies</returns>
        internal static BusinessResult<List<ReturnAnalysisSow>> LoadReturnAnalysisSows(int domainId, FilterReturnAnalysis filter, Guid? firstBreederId)
        {
            BusinessResult<List<ReturnAnalysisSow>> result = new BusinessResult<List<ReturnAnalysisSow>>();
            // Value starts as an empty list, so callers get a list even when the rows are never
            // read because result no longer reports success.
            result.Value = new List<ReturnAnalysisSow>();

            // The session is given result, and the IsSuccess check after ExecuteReader reads that
            // same object before any row is used.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command is created with empty text; CommandText is set only once all
                // optional joins and conditions are known.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    string strProductionUnits = string.Empty;

                    cmd.SetParam("domainId", domainId);
                    // breederId is always sent, but it is only referenced when firstBreederId has
                    // a value and the matching condition is added below.
                    cmd.SetParam("breederId", firstBreederId);

                    // Id de l'élevage : Recherche des UP filtrées si plus d'un UP
                    // Si un seul id ce n'est pas grave on ne retiend donc que en une seule fois
                    int n = 0;
                    foreach (Guid productionUnitId in filter.ProductionUnitIds)
                    {
                        // Guid.ToString gives only hex digits and dashes, so each id is written as
                        // a quoted literal followed by a comma; with ids a and b the string
                        // becomes "'a','b',".
                        strProductionUnits = strProductionUnits + "\'" + productionUnitId.ToString() + "\'" + ",";
                        n++;
                    }
                    // Cuts the trailing comma, so "'a','b'," becomes "'a','b'" for the IN list.
                    // ProductionUnitIds must hold at least one id: with none the string is empty,
                    // and Substring gets length -1 and throws ArgumentOutOfRangeException.
                    strProductionUnits = strProductionUnits.Substring(0, strProductionUnits.Length - 1);

                    // Slots: {0} optional joins, {1} covering kind, {2} out nature, {3} production
                    // unit list, {4} optional conditions. GROUP BY gives one row per sow that has
                    // at least one matching covering event. ORDER BY BreederId together with the
                    // >= @breederId condition lets a call start from firstBreederId.
                    string sqlCommand = @"
                    SELECT BreederId, BreedId, AdditionalNo
                    FROM PO.BreedingEvent be
                    INNER JOIN PO.Breeder b ON b.DomainId = be.DomainId AND b.Id = be.BreederId

                    {0}

                    WHERE be.DomainId = @domainId AND Kind = '{1}' AND Nature = '{2}' AND ProductionUnitId IN({3}) AND b.IsValidCareer = 1
        
                    {4}

                    GROUP BY BreederId, BreedId, AdditionalNo

                    ORDER BY BreederId ";

                    // inner and where stay empty when no filter applies, so their slots drop out
                    // of the query text.
                    string inner = string.Empty;
                    string where = string.Empty;

                    // N° truie
                    if (firstBreederId.HasValue)
                    {
                        where = " AND be.BreederId >= @breederId ";
                    }

                    // Date
                    // On vérifie la date sur les événements (et non pas sur la carrière) pour plus de rapidité
                    if (filter.DateFrom != null)
                    {
                        where += " AND be.EventDate >= @dateFrom ";
                        // Each date bound is added only when it is set, so either end of the range
                        // can stay open.
                        cmd.SetParam("dateFrom", filter.DateFrom);
                    }
                    if (filter.DateTo != null)
                    {
                        where += " AND be.EventDate <= @dateTo ";
                        cmd.SetParam("dateTo", filter.DateTo);
                    }
                    // Type genetic
                    if (filter.BreedIds != null && filter.BreedIds.Count > 0)
                    {
                        // The table-valued parameter keeps only breeders whose breed is in the
                        // list; a null or empty list adds no breed restriction.
                        inner += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId AND br.Id = b.BreedId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "breedIds"));
                    }
                    // Fournisseur
                    if (filter.BirthThirdIds != null && filter.BirthThirdIds.Count > 0)
                    {
                        // Restricts on the breeder's birth supplier, BirthThirdId, not on the
                        // supplier recorded at entry.
                        inner += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId ANd b.BirthThirdId = bt.Id ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "birthThirdIds"));
                    }
                    // Les groupes
                    // Attention : SowsGroupIds est obligatoire avec un seul élément
                    if (filter.SowsGroupIds != null && filter.SowsGroupIds.Count > 0)
                    {
                        where = where + @" AND be.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = be.DomainId AND grp.ProductionUnitId = @productionUnitId) ";
                        // Group membership is checked only in the first production unit of the
                        // filter, through both the table parameter and @productionUnitId.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds[0], filter.SowsGroupIds, "sowsGroupIds"));
                        cmd.SetParam("productionUnitId", filter.ProductionUnitIds[0]);
                    }

                    // Kind and nature are written into the text as the strings from
                    // EnumHelper.GetDataValue, inside the quotes the template already holds.
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, sqlCommand
                         , inner
                         , EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Covering)
                         , EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.Out)
                         , strProductionUnits
                         , where);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only while result still reports success; otherwise Value
                        // stays the empty list.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateReturnAnalysisSowEntity(dataReader));
                            }
                        }
                    }
                }
                // Completion is reached only when the command and reader blocks finish without an
                // exception.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Création d'une truie avec de quoi afficher les colonnes de la relation croisée de retour d'analyse
        /// </summary>
        /// <param name="dataReader">Le sql dataReader</param>
        /// <returns>La truie</returns>
        private static ReturnAnalysisSow CreateReturnAnalysisSowEntity(DataAccessReaderResult dataReader)
        {
            // Maps the three grouped columns; BreederId becomes SowId, the key later used to match
            // events to their sow.
            return new ReturnAnalysisSow()
            {
                SowId = dataReader.GetGuidValue("BreederId"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                BreedId = dataReader.GetGuidValue("BreedId"),
            };
        }

        /// <summary>
        /// Chargement des lignes de la relation croisée de retour d'analyse : les evènements de sa carrière
        /// </summary>
        /// <param name="domainId">Id du domaine de l'utilisateur</param>
        /// <param name="sows">Les truies portant déjà leurs colonnes</param>
        /// <param name="filter">Les filtres sur le retour d'analyse</param>
        /// <param name="getWeanings">true pour récupérer les sevrages (liste d'id truie uniquement)</param>
        /// <returns>La listes des relations croisées à afficher</returns>
        internal static BusinessResult<List<Core.Breeding.Results.SowCareerResultBreedingEvent>> LoadSowCareerBreedingEvents(int domainId, List<ReturnAnalysisSow> sows, FilterReturnAnalysis filter, bool getWeanings)
        {
            BusinessResult<List<Core.Breeding.Results.SowCareerResultBreedingEvent>> result = new BusinessResult<List<Core.Breeding.Results.SowCareerResultBreedingEvent>>();
            // This list becomes result.Value, so events added to it are what the caller receives.
            List<Lanlavik.Porc.Core.Breeding.Results.SowCareerResultBreedingEvent> listSowCareirResultBreedingEvents = new List<Core.Breeding.Results.SowCareerResultBreedingEvent>();
            // Indexes every event by its id, not only coverings, so both later passes can find
            // their event. A repeated event id is kept only once.
            Dictionary<Guid, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultBreedingEvent> dicCoveringEventSow = new Dictionary<Guid, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultBreedingEvent>();
            // coveringIds and outputIds feed the tableIds parameter of the covering query and the
            // output query that follow.
            List<Guid> coveringIds = new List<Guid>();
            List<Guid> outputIds = new List<Guid>();

            result.Value = listSowCareirResultBreedingEvents;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Slots: {0} entry kind, {1} normal nature, {2} optional joins, {3} output
                    // kind, {4} standard output nature, {5} optional conditions. Each event row
                    // needs a normal entry event for the sow and a ProductionUnitBreeder row for
                    // the event's unit. A sow with two normal entries therefore returns each event
                    // twice. ORDER BY breeder, parity, date, kind sets the order of the result
                    // list.
                    string command = @"
                        SELECT be.ProductionUnitId, be.BreederId, be.Id, be.EventDate
                            , be.Kind, be.Nature, be.Parity, be.BatchId, bEntry.OriginThirdId, pub.RegisterNo
                            , be.LocalizationId
                        FROM @tableIds t
	                    INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.Id = be.BreederId          -- Evènements de toute la carrière des truies

                        INNER JOIN PO.BreedingEvent eventEntry ON t.DomainId = eventEntry.DomainId AND t.Id = eventEntry.BreederId   -- Evènement Entrée sur l'UP
                            AND eventEntry.Kind = '{0}' AND eventEntry.Nature = '{1}'
                        INNER JOIN PO.BreedingEntry bEntry ON eventEntry.DomainId = bEntry.DomainId AND eventEntry.Id = bEntry.BreedingEventId
                           
                        INNER JOIN PO.ProductionUnitBreeder pub ON be.DomainId = pub.DomainId AND be.ProductionUnitId=pub.ProductionUnitId AND be.BreederId = pub.BreederId
     
                        {2}

                        WHERE be.DomainId = @domainId 
                        AND (be.Kind != '{0}' or be.Nature = '{1}')       -- Je ne retiens que les entrées standards
                        And (be.Kind != '{3}' Or be.Nature = '{4}')       -- Je ne retiens que la réforme standard (définitive pour l'exploitation)

                        {5}

                        ORDER BY be.BreederId, be.Parity, be.EventDate, be.Kind";

                    string inner = string.Empty;
                    string where = string.Empty;

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("getWeanings", getWeanings);
                    // tableIds holds the sow ids from the columns query, so only those sows'
                    // events are read.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, sows.Select(item => item.SowId).ToList(), "tableIds"));

                    // On l'enlève si on ne veut pas les sevrages
                    if (!getWeanings)
                    {
                        where += " And be.Kind != @weaning ";
                        // Weaning events are excluded through a parameter, while the other kinds
                        // and natures are formatted into the text.
                        cmd.SetParam("weaning", EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Weaning));
                    }

                    // Fournisseur
                    if (filter.OriginThirdIds != null && filter.OriginThirdIds.Count > 0)
                    {
                        // Filters on the supplier recorded on the sow's entry
                        // (bEntry.OriginThirdId), which differs from the birth supplier used for
                        // the columns.
                        inner += " INNER JOIN @originThirdIds ot ON bEntry.DomainId = ot.DomainId AND bEntry.OriginThirdId = ot.Id ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds, "originThirdIds"));
                    }

                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, command
                        , EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Entry)
                        , EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.Normal)
                        , inner
                        , EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Output)
                        , EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.OutputStandard)
                        , where
                        );

                    // Remplissage du registre partagé et de la liste des saillies
                    SowCareerResultBreedingEvent currentSowCareerBreedingEvent = null;
                    // Lookup from sow id to sow. Sow ids must be distinct, since ToDictionary
                    // throws ArgumentException on a repeated key.
                    Dictionary<Guid, ReturnAnalysisSow> sowsById = sows.ToDictionary(item => item.SowId, item => item);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                currentSowCareerBreedingEvent = CreateSowCareerResultBreedingEventsEntity(dataReader);
                                // The duplicate check runs before the add, so each event appears
                                // once in result.Value, carrying the data of its first row.
                                if (dicCoveringEventSow.ContainsKey(currentSowCareerBreedingEvent.Id))
                                {
                                    continue;
                                }
                                // Every BreederId here comes from tableIds, built from sows, so
                                // the lookup finds its sow.
                                ReturnAnalysisSow sow = sowsById[currentSowCareerBreedingEvent.BreederId];
                                // Copying the sow's column values onto each event lets every row
                                // of the cross table carry them without another lookup.
                                currentSowCareerBreedingEvent.AdditionalNo = sow.AdditionalNo;
                                currentSowCareerBreedingEvent.BreedId = sow.BreedId;
                                result.Value.Add(currentSowCareerBreedingEvent);

                                dicCoveringEventSow.Add(currentSowCareerBreedingEvent.Id, currentSowCareerBreedingEvent);
                                // Only covering and output events need a second read; events of
                                // any other kind are complete after this pass.
                                if (currentSowCareerBreedingEvent.Kind == BreedingEventKind.Covering)
                                {
                                    coveringIds.Add(currentSowCareerBreedingEvent.Id);
                                }
                                else if (currentSowCareerBreedingEvent.Kind == BreedingEventKind.Output)
                                {
                                    outputIds.Add(currentSowCareerBreedingEvent.Id);
                                }
                            }
                        }
                    }
                }

                // On vérifie si tout s'est bien passé
                if (result.IsSuccess)
                {
                    // Les événements Saillie
                    using (DataAccessCommand cmdEvent = session.CreateSqlCommand(@"
                        SELECT bc.BreedingEventId, CoveringTypeId, OperatorThirdId, DayMoment
                            , bcb1.BreederId as BoarId1, bcb2.BreederId as BoarId2, bcb3.BreederId as BoarId3, bcb4.BreederId as BoarId4     -- Attributaire évènementiel saillie
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingCovering bc ON t.DomainId = bc.DomainId AND t.Id = bc.BreedingEventId
                            LEFT OUTER JOIN PO.BreedingCoveringBoar bcb1 On bc.DomainId = bcb1.DomainId And bc.BreedingEventId = bcb1.BreedingEventId And bcb1.OrderNo = 1 
                            LEFT OUTER JOIN PO.BreedingCoveringBoar bcb2 On bc.DomainId = bcb2.DomainId And bc.BreedingEventId = bcb2.BreedingEventId And bcb2.OrderNo = 2 
                            LEFT OUTER JOIN PO.BreedingCoveringBoar bcb3 On bc.DomainId = bcb3.DomainId And bc.BreedingEventId = bcb3.BreedingEventId And bcb3.OrderNo = 3 
                            LEFT OUTER JOIN PO.BreedingCoveringBoar bcb4 On bc.DomainId = bcb4.DomainId And bc.BreedingEventId = bcb4.BreedingEventId And bcb4.OrderNo = 4 
                            WHERE bc.DomainId = @domainId"))
                    {
                        cmdEvent.SetParam("domainId", domainId);
                        // With an empty coveringIds the inner join on tableIds returns no rows,
                        // and no event is changed.
                        cmdEvent.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = cmdEvent.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Récupération de l'événement en cours
                                    Core.Breeding.Results.SowCareerResultBreedingEvent eventSow = dicCoveringEventSow[dataReader.GetGuidValue("BreedingEventId")];

                                    // Interprétation des spécificités
                                    eventSow = SowCareerResultBreedingEventFactory(BreedingEventKind.Covering, dataReader, eventSow);
                                }
                            }
                        }
                    }
                }

                // On vérifie si tout s'est bien passé
                if (result.IsSuccess)
                {
                    // Les événements Réforme
                    using (DataAccessCommand cmdSowCullingEvent = session.CreateSqlCommand(@"
                        SELECT BreedingEventId, Pregnancy, bo.LeavingReason, bo.CullingCauseId	    -- Attributaire évènementiel réforme
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingOutput bo ON t.DomainId = bo.DomainId AND t.Id = bo.BreedingEventId
                            WHERE bo.DomainId = @domainId"))
                    {
                        cmdSowCullingEvent.SetParam("domainId", domainId);
                        // Same pattern as the covering pass, driven by outputIds; an empty list
                        // reads nothing.
                        cmdSowCullingEvent.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, outputIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = cmdSowCullingEvent.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Récupération de l'événement en cours
                                    Core.Breeding.Results.SowCareerResultBreedingEvent eventSow = dicCoveringEventSow[dataReader.GetGuidValue("BreedingEventId")];

                                    // Interprétation des spécificités
                                    eventSow = SowCareerResultBreedingEventFactory(BreedingEventKind.Output, dataReader, eventSow);
                                }
                            }
                        }
                    }
                }

                // Completion comes after all three reads, in this order: events, covering details,
                // output details.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Création de l'événement abstrait
        /// </summary>
        /// <param name="dataReader">Le datareader sur l'événement commun</param>
        /// <returns>L'entité événement SowCareerResultBreedingEvent</returns>
        private static SowCareerResultBreedingEvent CreateSowCareerResultBreedingEventsEntity(DataAccessReaderResult dataReader)
        {
            // Recherche de type d'élt
            BreedingEventKind kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            // Kind and nature are parsed from their stored strings; kind decides which subclass is
            // built below.
            BreedingEventNature nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));

            // Préparation de l'événement
            SowCareerResultBreedingEvent eventSow = new SowCareerResultBreedingEvent();
            
            //  Préparation du type d'événement
            switch (kind)
            {
                // Covering and output events get their subclass here, so the as casts in
                // SowCareerResultBreedingEventFactory later find the right type. Any other kind
                // keeps the base instance created above.
                case BreedingEventKind.Covering:
                    eventSow = new SowCareerResultBreedingCovering();
                    break;
                case BreedingEventKind.Output:
                    eventSow = new SowCareerResultBreedingOutput();
                    break;
            }

            eventSow.ProductionUnitEventId = dataReader.GetGuidValue("ProductionUnitId");
            eventSow.Id = dataReader.GetGuidValue("Id");
            eventSow.BreederId = dataReader.GetGuidValue("BreederId");
            eventSow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            eventSow.EventDate = dataReader.GetValue<DateTime>("EventDate");
            eventSow.Kind = kind;
            // Sex is always Unknown for these events, whatever the sow.
            eventSow.Sex = Sex.Unknown;
            eventSow.Nature = nature;
            // BatchId may be null; Parity is read as a short.
            eventSow.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            eventSow.Parity = dataReader.GetValue<short>("Parity");
            eventSow.LocalizationId = dataReader.GetGuidValue("LocalizationId");

            return eventSow;
        }

        /// <summary>
        /// Méthode d'initialisation des événements partagés
        /// </summary>
        /// <param name="kind">Le type d'événement partagé</param>
        /// <param name="dataReader">DataReader contenant les données</param>
        /// <param name="eventSow">L'événement partagé à compléter</param>
        /// <returns>L'événement partagé avec la liste des événements profils renseignés</returns>
        private static SowCareerResultBreedingEvent SowCareerResultBreedingEventFactory(BreedingEventKind kind, DataAccessReaderResult dataReader, SowCareerResultBreedingEvent eventSow)
        {
            // Returns the filled subclass for covering and output, or the event unchanged for any
            // other kind.
            SowCareerResultBreedingEvent eventSowChange = null;
            switch (kind)
            {
                // Saillie
                case BreedingEventKind.Covering:

                    // Ajout des valeurs
                    SowCareerResultBreedingCovering eventSowCovering = eventSow as SowCareerResultBreedingCovering;
                    // Type, operator and boars may each be null. The boars come from left joins on
                    // OrderNo 1 to 4, so a covering with two boars gets null BoarId3 and BoarId4.
                    eventSowCovering.CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId");
                    eventSowCovering.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
                    eventSowCovering.BoarId1 = dataReader.GetNullableValue<Guid>("BoarId1");
                    eventSowCovering.BoarId2 = dataReader.GetNullableValue<Guid>("BoarId2");
                    eventSowCovering.BoarId3 = dataReader.GetNullableValue<Guid>("BoarId3");
                    eventSowCovering.BoarId4 = dataReader.GetNullableValue<Guid>("BoarId4");

                    // Gestion du DayMoment de type Nullable / dataReader.GetNullableValue<string>("DayMoment") retourner en null une chaine vide alors que la procédure attend un enumHelper
                    string dayMomentString = dataReader.GetStringValue("DayMoment");
                    // A null or empty DayMoment leaves the property as it was created.
                    if (!string.IsNullOrEmpty(dayMomentString))
                    {
                        eventSowCovering.DayMoment = EnumHelper.GetValueOfEnum<DayMoment>(dayMomentString);
                    }

                    eventSowChange = eventSowCovering;
                    break;

                // Réfome
                case BreedingEventKind.Output:
                    // The event was built as SowCareerResultBreedingOutput because its kind was
                    // Output, so the cast finds that type.
                    SowCareerResultBreedingOutput eventSowCulling = eventSow as SowCareerResultBreedingOutput;
                    eventSowCulling.CullingCauseId = dataReader.GetNullableValue<Guid>("CullingCauseId");
                    // The stored pregnancy string is parsed into PregnancyState with the same
                    // EnumHelper used for kind and nature.
                    eventSowCulling.PregnancyState = EnumHelper.GetValueOfEnum<PregnancyState>(dataReader.GetStringValue("Pregnancy"));
                    eventSowChange = eventSowCulling;

                    break;
                // Any other kind is returned unchanged, with no extra columns read.
                default:
                    eventSowChange = eventSow;
                    break;
            }

            return eventSowChange;
        }

        #endregion Méthodes internes
    }
}
