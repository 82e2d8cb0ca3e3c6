using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using System;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.Collections.Generic;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding
{
    /// <summary>
    /// Contient les méthodes d'accès aux données d'un évènement d'élevage
    /// </summary>
    static class BreedingEventDal
    {
        #region Méthodes publiques
        /// <summary>
        /// Créé un évènement d'élevage en BD
        /// </summary>
        /// <param name="domainId">Le domaine courant</param>
        /// <param name="breedingEvent">L'évènement d'élevage à ajouter</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult AddBreedingEvent(int domainId, BreedingEvent breedingEvent)
        {
            BusinessResult result = new BusinessResult();

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // AJOUT de l'evenement
                if (result.IsSuccess)
                {
                    using (var cmd = ts.CreateSqlCommand(@"
                        INSERT INTO PO.BreedingEvent (Id, DomainId, ProductionUnitId, BatchId, BreederId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId)
                        VALUES (@id, @domainId, @productionUnitId, @batchId, @breederId, @eventDate, @kind, @parity, @nature, @isReal, @transferBatchId, @LocalizationId)"))
                    {
                        // Optional properties such as BatchId, Parity, TransferBatchId and
                        // LocalizationId are passed as they are. SetParam must map null to DB NULL
                        // for these columns.
                        cmd.SetParam("id", breedingEvent.Id);
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("batchId", breedingEvent.BatchId);
                        cmd.SetParam("breederId", breedingEvent.BreederId);
                        cmd.SetParam("productionUnitId", breedingEvent.ProductionUnitId);
                        cmd.SetParam("eventDate", breedingEvent.EventDate);
                        cmd.SetParam("kind", breedingEvent.Kind.GetDataValue());
                        cmd.SetParam("parity", breedingEvent.Parity);
                        cmd.SetParam("nature", breedingEvent.Nature.GetDataValue());
                        cmd.SetParam("isReal", breedingEvent.IsReal);
                        cmd.SetParam("transferBatchId", breedingEvent.TransferBatchId);
                        cmd.SetParam("LocalizationId", breedingEvent.LocalizationId);

                        cmd.ExecuteNonQuery();
                    }
                }

                // Transaction
                if (result.IsSuccess)
                {
                    // The transaction is committed only when every step has succeeded. Otherwise
                    // the session is disposed without Complete and the insert is rolled back.
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Créé des évènements d'élevage en BD
        /// </summary>
        /// <param name="domainId">Le domaine courant</param>
        /// <param name="breedingEvents">Les évènements d'élevage à ajouter</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult AddBreedingEvents(int domainId, List<BreedingEvent> breedingEvents)
        {
            BusinessResult result = new BusinessResult();

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                
                using (var cmd = ts.CreateSqlCommand(@"                    
                    INSERT INTO po.BreedingEvent (DomainId, Id, BatchId, BreederId, ProductionUnitId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId)
                        SELECT DomainId, Id, BatchId, BreederId, ProductionUnitId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId
                        FROM @tableBreedingEvents"))
                {
                    // All events are inserted by one set-based statement through the table-valued
                    // parameter. DomainId comes from the domainId argument and is written into
                    // every row, whatever domain the events carry.
                    cmd.Parameters.Add(CreateTableBreedingEventsSqlParameter(domainId, breedingEvents, "tableBreedingEvents"));

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les évènements MAJ
        /// </summary>
        /// <param name="domainId">Le domaine courant</param>
        /// <param name="breedingEvents">Les évènements d'élevage à mettre à jour</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult UpdateBreedingEvents(int domainId, List<BreedingEvent> breedingEvents)
        {
            BusinessResult result = new BusinessResult();

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // MAJ des évènements
                using (var cmd = ts.CreateSqlCommand(@"
                    UPDATE be SET BatchId = t.batchId
                                ,EventDate = t.EventDate
                                ,Parity = t.parity
                                ,Nature = t.Nature
                                ,IsReal = t.IsReal
                                ,TransferBatchId = t.TransferBatchId
                                ,LocalizationId = t.LocalizationId    
                        FROM po.BreedingEvent be
                        INNER JOIN @tableBreedingEvents t ON be.DomainId = t.DomainId 
                                                                AND be.Id = t.Id"))
                {
                    // Rows are matched on DomainId and Id. An event whose Id does not exist in the
                    // domain is skipped without error. Kind, BreederId and ProductionUnitId are
                    // never changed by this update.
                    cmd.Parameters.Add(CreateTableBreedingEventsSqlParameter(domainId, breedingEvents, "tableBreedingEvents"));

                    cmd.ExecuteNonQuery();
                }

                // Transaction
                if (result.IsSuccess)
                {
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime les évènements spécifiés
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="breedingEventIds">Les ids d'évènéments à supprimer</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult DeleteBreedingEvents(int domainId, List<Guid> breedingEventIds)
        {
            var result = new BusinessResult();

            using (var ts = new PODataAccessSession(result))
            {
                // Suppression des évènements
                if (result.IsSuccess)
                {
                    // Exécution de la commande SQL
                    using (var cmd = ts.CreateSqlCommand(@"
                        DELETE be 
                        FROM PO.BreedingEvent be
                            INNER JOIN @tableIds t ON be.Id = t.Id AND be.DomainId = t.DomainId"))
                    {
                        // The table parameter carries domainId on each id, so ids from another
                        // domain delete nothing. Ids that do not exist are ignored.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));
                        cmd.ExecuteNonQuery();
                    }
                }

                // Transaction
                if (result.IsSuccess)
                {
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie que les reproducteurs associés aux évènements fournis sont encore présent dans l'unité de production à la date de l'évènement
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="breedingEvents">Les évènements à vérifier</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult<List<Guid>> ArePresent(int domainId, List<BreedingEvent> breedingEvents)
        {
            var result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // Exécution de la commande SQL
                using (var cmd = ts.CreateSqlCommand(@"
                        SELECT DISTINCT l.BreederId 
                        FROM @tableBreedingEvents t
                            INNER JOIN PO.Livestock l
                                ON t.DomainId = l.DomainId 
                                AND t.ProductionUnitId = l.ProductionUnitId 
                                AND t.BreederId = l.BreederId
                        WHERE EntryDate <= EventDate 
                            AND (OutputDate IS NULL OR EventDate <= OutputDate)"))
                {
                    cmd.Parameters.Add(CreateTableBreedingEventsSqlParameter(domainId, breedingEvents, "tableBreedingEvents"));

                    // Parcours du résultat pour stocker les ids dans le BusinessResult
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                result.Value.Add(reader.GetGuidValue("BreederId"));
                            }
                        }
                    }
                }

                // Transaction
                if (result.IsSuccess)
                {
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        ///  Récupération des évènements d'élevage
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="breedingEventIds">L'identifiant des évènements d'élevage</param>
        /// <returns>La liste des évènements d'élevage</returns>
        public static BusinessResult<List<BreedingEvent>> LoadBreedingEvents(int domainId, List<Guid> breedingEventIds)
        {
            BusinessResult<List<BreedingEvent>> result = new BusinessResult<List<BreedingEvent>>();
            result.Value = new List<BreedingEvent>();

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // Parcours de tout les évènements d'élevage
                using (var cmd = ts.CreateSqlCommand(@"
                        SELECT b.Id, b.ProductionUnitId, BatchId, BreederId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId
                        FROM PO.BreedingEvent b
                        INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND b.Id = t.Id"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

                    // Parcours du résultat pour stocker les évènements dans le BusinessResult
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Création de la l'entité evt d'élevage
                            BreedingEvent breedingEvent = CreateEntity(reader);
                            result.Value.Add(breedingEvent);
                        }
                    }
                }

                // Transaction
                if (result.IsSuccess)
                {
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupération de l'évènement d'élevage
        /// </summary>
        /// <param name="domainId">le domaine courant</param>        
        /// <param name="breedingEventId">l'id de l'évènement d'élevage</param>
        /// <returns>l'évènement d'élevage demandé</returns>
        public static BusinessResult<BreedingEvent> LoadBreedingEvent(int domainId, Guid breedingEventId)
        {
            BusinessResult<BreedingEvent> result = new BusinessResult<BreedingEvent>();

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (var cmd = ts.CreateSqlCommand(@"
                        SELECT Id, ProductionUnitId, BatchId, BreederId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId
                        FROM PO.BreedingEvent 
                        WHERE DomainId = @domainId
                            AND Id = @breedingEventId"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("breedingEventId", breedingEventId);

                        // Parcours du résultat pour stocker l'évènement dans le BusinessResult
                        using (var reader = cmd.ExecuteReader())
                        {
                            // Création de l'entité evt d'élevage
                            if (reader.Read() && result.IsSuccess)
                            {
                                result.Value = CreateEntity(reader);
                            }
                            else
                            {
                                result.AddError(BusinessErrorKindsCore.BreedingEventUnknown, "Errors.UnknownElement");
                            }
                        }
                    }
                }

                // Transaction
                if (result.IsSuccess)
                {
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupération de l'évènement d'élevage
        /// </summary>
        /// <param name="domainId">le domaine courant</param>   
        /// <param name="productionUnitId">l'id de la production</param>
        /// <param name="breederId">l'id du reproducteur</param>
        /// <param name="kind">le type évènement d'élevage</param>
        /// <param name="nature">la nature de l'évènement d'élevage</param>
        /// <returns>l'évènement d'élevage demandé</returns>
        public static BusinessResult<BreedingEvent> LoadBreedingEvent(int domainId, Guid productionUnitId, Guid breederId, BreedingEventKind kind, BreedingEventNature nature)
        {
            BusinessResult<BreedingEvent> result = new BusinessResult<BreedingEvent>();
            var breedingEvent = new BreedingEvent();
            breedingEvent = null;

            // The check is done before the session is opened, so a missing production unit returns
            // an error without a database round trip.
            if (productionUnitId.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
            }

            if (result.IsSuccess)
            {
                // Ouverture session et transaction
                using (PODataAccessSession ts = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        // Only real events (IsReal = 1) are searched. Without an ORDER BY, when
                        // several rows match, the first row read is returned.
                        using (var cmd = ts.CreateSqlCommand(@"
                            SELECT Id, ProductionUnitId, BatchId, BreederId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId
                            FROM PO.BreedingEvent 
                            WHERE DomainId = @domainId
                                AND ProductionUnitId = @productionUnitId
                                AND BreederId = @breederId
                                AND Kind = @kind
                                AND Nature = @Nature
                                AND IsReal = @isReal "))
                        {
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("productionUnitId", productionUnitId);
                            cmd.SetParam("breederId", breederId);
                            cmd.SetParam("kind", kind.GetDataValue());
                            cmd.SetParam("nature", nature.GetDataValue());
                            cmd.SetParam("isreal", true);

                            // Parcours du résultat pour récupérer l'évènement
                            using (var reader = cmd.ExecuteReader())
                            {
                                if (reader.Read() && result.IsSuccess)
                                {
                                    // Création de l'entité evt d'élevage
                                    breedingEvent = CreateEntity(reader);
                                }
                            }
                        }
                    }

                    // Transaction
                    if (result.IsSuccess)
                    {
                        ts.Complete();
                    }
                }
            }

            // When no row matches, the result is still a success with a null Value. This differs
            // from the id-based overload, which adds BreedingEventUnknown.
            result.Value = breedingEvent;
            return result;
        }

        /// <summary>
        /// Créé une instance de BreedingEvent à partir d'un SqlDataReader
        /// </summary>
        /// <param name="dataReader">Le SqlDataReader contenant les données propres aux BreedingEvent</param>
        /// <returns>L'instance de BreedingEvent avec les données fournies</returns>
        private static BreedingEvent CreateEntity(DataAccessReaderResult dataReader)
        {
            // Création de l'entité représentant l'événement d'élevage
            BreedingEvent breedingEvent = new BreedingEvent
            {
                Id = dataReader.GetGuidValue("Id"),
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                BreederId = dataReader.GetGuidValue("BreederId"),
                EventDate = dataReader.GetValue<DateTime>("EventDate"),
                Kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind")),
                Parity = dataReader.GetNullableValue<Int16>("Parity"),
                Nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature")),
                IsReal = dataReader.GetValue<bool>("IsReal"),
                TransferBatchId = dataReader.GetNullableValue<Guid>("TransferBatchId"),
                LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId"),
            };

            return breedingEvent;
        }

        #region Méthodes Calculs

        /// <summary>
        /// Renvoie les derniers évènements d'élevage de la liste d'ids des reproducteurs
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="productionUnitId">la production</param>
        /// <param name="breederIds">La liste des ids des reproducteurs dont on veut récupèrer leur dernier événement</param>
        /// <returns>Le résultat contenant la liste des derniers évènements des reproducteurs</returns>
        public static BusinessResult<List<BreedingEvent>> GetLastEvents(int domainId, Guid productionUnitId, List<Guid> breederIds)
        {
            BusinessResult<List<BreedingEvent>> result = new BusinessResult<List<BreedingEvent>>();
            result.Value = new List<BreedingEvent>();
            var breedingEvent = new BreedingEvent();

            if (result.IsSuccess)
            {
                // Ouverture session et transaction
                using (PODataAccessSession ts = new PODataAccessSession(result))
                {
                    // Exécution de la commande SQL
                    using (var cmd = ts.CreateSqlCommand(@"
                        SELECT l.BreederId, l.ProductionUnitId
                            , CASE When (l.OutputDate IS not NULL) THEN beo.Id WHEN (l.LastEventLastParityId IS NULL ) THEN bee.Id ELSE bep.Id END AS Id
                            , CASE When (l.OutputDate IS not NULL) THEN l.OutputDate WHEN (l.LastEventLastParityId IS NULL ) THEN l.EntryDate ELSE bep.EventDate END AS EventDate
                            , CASE When (l.OutputDate IS not NULL) THEN @outputKind WHEN (l.LastEventLastParityId IS NULL ) THEN @entryKind ELSE bep.Kind END AS Kind
                            , CASE When (l.OutputDate IS not NULL) THEN l.OutputNature WHEN (l.LastEventLastParityId IS NULL ) THEN l.EntryNature ELSE bep.Nature END AS Nature
                            , CASE WHEN (l.LastEventLastParityId IS NULL) THEN l.EntryParity ELSE bep.Parity END AS Parity
                            , CASE When (l.OutputDate IS not NULL) THEN beo.IsReal WHEN (l.LastEventLastParityId IS NULL ) THEN bee.IsReal ELSE bep.IsReal END AS IsReal
                            , CASE When (l.OutputDate IS not NULL) THEN beo.LocalizationId WHEN (l.LastEventLastParityId IS NULL ) THEN bee.LocalizationId ELSE bep.LocalizationId END AS LocalizationId
                            , bep.BatchId, bep.TransferBatchId
                        FROM @tableIds t
                            INNER JOIN PO.Livestock l 
                                ON l.DomainId = t.DomainId 
                                    AND l.ProductionUnitId = t.ProductionUnitId 
                                    AND l.BreederId = t.Id
                            LEFT JOIN po.BreedingEvent bep 
                                ON bep.DomainId=l.DomainId	-- Dernier évènement du dernier rang
                                AND bep.ProductionUnitId = l.ProductionUnitId
                                AND bep.BreederId = l.BreederId
                                AND bep.Id =l.LastEventLastParityId							
                            INNER JOIN PO.BreedingEvent bee								-- Evènemement d'entrée
                                ON bee.DomainId = l.DomainId 
                                    AND bee.ProductionUnitId=l.ProductionUnitId
                                    AND bee.BreederId=l.BreederId
                                    AND bee.Kind = @entryKind
                            LEFT JOIN PO.BreedingEvent beo								-- Evènement de sortie
                                ON beo.DomainId = l.DomainId 
                                    AND beo.ProductionUnitId=l.ProductionUnitId
                                    AND beo.BreederId=l.BreederId
                                    AND beo.Kind=@outputKind"))
                    {
                        // Réalise l'affectation du domaine, des reproducteurs et des types d'événement à la requête
                        cmd.SetParam("entryKind", BreedingEventKind.Entry.GetDataValue());
                        cmd.SetParam("outputKind", BreedingEventKind.Output.GetDataValue());
                        // The ids table carries domainId and productionUnitId with each breeder
                        // id. Only breeders found in Livestock for that unit are returned, so the
                        // list can be shorter than breederIds.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));

                        // Parcours du résultat pour stocker l'évènement dans le résultat business
                        using (var reader = cmd.ExecuteReader())
                        {
                            // Reading stops as soon as the result holds an error, so a partial
                            // list may be returned alongside the error.
                            while (result.IsSuccess && reader.Read())
                            {
                                // Création de la l'entité evt d'élevage
                                breedingEvent = CreateEntity(reader);
                                result.Value.Add(breedingEvent);
                            }
                        }
                    }

                    // Transaction
                    if (result.IsSuccess)
                    {
                        ts.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoie les premiers évènements d'élevage de la liste d'ids des reproducteurs, hors type d'événement fourni
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="breederIds">La liste des ids des reproducteurs dont on veut récupèrer leur premier événement</param>
        /// <param name="kind">Le type d'événement à exclure des événements à extraire</param>
        /// <returns>Le résultat contenant la liste des premiers évènements des reproducteurs</returns>
        public static BusinessResult<List<BreedingEvent>> GetFirstEvents(int domainId, List<Guid> breederIds, BreedingEventKind kind)
        {
            BusinessResult<List<BreedingEvent>> result = new BusinessResult<List<BreedingEvent>>();
            result.Value = new List<BreedingEvent>();

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // Exécution de la commande SQL
                if (result.IsSuccess)
                {
                    // For each breeder this returns only its earliest EventDate among events whose
                    // kind differs from the excluded kind, not a full event. The query is not
                    // filtered by production unit. A breeder with no matching event gets no entry.
                    using (var cmd = ts.CreateSqlCommand(@"
                        SELECT b.BreederId, Min(EventDate) as FirstEventDate
                        FROM @table t
                        INNER JOIN PO.BreedingEvent b
                        ON t.DomainId = b.DomainId AND t.Id = b.BreederId
                        WHERE b.Kind != @kind
                        GROUP BY b.BreederId"))
                    {
                        // Réalise l'affectation des types d'événement à la requête
                        cmd.SetParam("kind", kind.GetDataValue());
                        // Réalise l'affectation du domaine et de la liste des ids des reproducteurs à la requête
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "table"));

                        // Parcours du résultat pour stocker l'évènement dans le résultat business
                        using (var reader = cmd.ExecuteReader())
                        {
                            // Création des entités
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    // Only BreederId and EventDate are filled. Every other
                                    // property keeps its default value.
                                    BreedingEvent breedingEvent = new BreedingEvent();
                                    breedingEvent.BreederId = reader.GetGuidValue("BreederId");
                                    breedingEvent.EventDate = reader.GetValue<DateTime>("FirstEventDate");
                                    result.Value.Add(breedingEvent);
                                }
                            }

                        }
                    }
                }

                // Transaction
                if (result.IsSuccess)
                {
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoie la date du premier des évènements d'élevage associés à une unité de production et à un
        /// type d'évènement
        /// </summary>
        /// <param name="domainId">le domaine courant</param>
        /// <param name="productionUnitId">l'id de la production</param>
        /// <param name="kind">le type d'événement</param>
        /// <returns>le résultat</returns>
        public static BusinessResult<DateTime?> GetFirstDateOfEventKind(int domainId, Guid productionUnitId, BreedingEventKind kind)
        {
            // Value starts as null so that "no event of this kind" can be told apart from a real
            // date.
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?> { Value = null };

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // Exécution de la requête
                using (var cmd = ts.CreateSqlCommand(@"
                    SELECT TOP 1 EventDate
                    FROM PO.BreedingEvent
                    WHERE DomainId = @domainId
                        AND ProductionUnitId = @productionUnitId
                        AND Kind = @kind
                    ORDER BY EventDate Asc"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("kind", kind.GetDataValue());

                    // Retour de la date recherchée
                    var scalarResult = cmd.ExecuteScalar();
                    // When no event matches, ExecuteScalar yields no value and Value stays null.
                    // This null means "no such event", not a failure.
                    if (scalarResult.CommandResult != null)
                    {
                        result.Value = (DateTime)scalarResult.CommandResult;
                    }

                    // Transaction
                    if (result.IsSuccess)
                    {
                        ts.Complete();
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Renvoie la date du dernier des évènements d'élevage associés à une unité de production et
        /// à un type d'évènement
        /// </summary>
        /// <param name="domainId">le domaine courant</param>
        /// <param name="productionUnitId">l'id de la production</param>
        /// <param name="kind">le type d'événement</param>
        /// <returns>le résultat</returns>
        public static BusinessResult<DateTime?> GetLastDateOfEventKind(int domainId, Guid productionUnitId, BreedingEventKind kind)
        {
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?> { Value = null };

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // Exécution de la requête
                using (var cmd = ts.CreateSqlCommand(@"
                    SELECT TOP 1 EventDate
                    FROM PO.BreedingEvent
                    WHERE DomainId = @domainId
                        AND ProductionUnitId = @productionUnitId
                        AND Kind = @kind
                    ORDER BY EventDate Desc"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("kind", kind.GetDataValue());

                    // Retour de la date recherchée
                    var scalarResult = cmd.ExecuteScalar();
                    if (scalarResult.CommandResult != null)
                    {
                        result.Value = (DateTime)scalarResult.CommandResult;
                    }

                    // Transaction
                    if (result.IsSuccess)
                    {
                        ts.Complete();
                    }
                }
            }

            return result;
        }

        public static BusinessResult<DateTime?> GetLastDateOfEventKind(int domainId, Guid productionUnitId, BreedingEventKind kind, BreedingEventNature nature)
        {
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?> { Value = null };

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // Exécution de la requête
                using (var cmd = ts.CreateSqlCommand(@"
                    SELECT TOP 1 EventDate
                    FROM PO.BreedingEvent
                    WHERE DomainId = @domainId
                        AND ProductionUnitId = @productionUnitId
                        AND Kind = @kind
                        AND Nature = @nature
                    ORDER BY EventDate Desc"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("kind", kind.GetDataValue());
                    cmd.SetParam("nature", nature.GetDataValue());

                    // Retour de la date recherchée
                    var scalarResult = cmd.ExecuteScalar();
                    if (scalarResult.CommandResult != null)
                    {
                        result.Value = (DateTime)scalarResult.CommandResult;
                    }

                    // Transaction
                    if (result.IsSuccess)
                    {
                        ts.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoie la date du dernier des évènements d'élevage associés aux unités de production fournies
        /// </summary>
        /// <param name="domainId">le domaine courant</param>
        /// <param name="productionUnitIds">les ids d'unités de production</param>
        /// <param name="kind">le type d'événement</param>
        /// <returns>le résultat</returns>
        public static BusinessResult<DateTime?> GetLastDateOfEventKind(int domainId, List<Guid> productionUnitIds, BreedingEventKind kind)
        {
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?> { Value = null };

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                // Exécution de la requête
                using (var cmd = ts.CreateSqlCommand(@"
                    SELECT TOP 1 EventDate
                    FROM @tableIds t
                    INNER JOIN PO.BreedingEvent be
                    ON t.DomainId = be.DomainId AND t.Id = be.ProductionUnitId
                    WHERE be.DomainId = @domainId
                        AND Kind = @kind
                    ORDER BY EventDate Desc"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    cmd.SetParam("kind", kind.GetDataValue());

                    // Retour de la date recherchée
                    var scalarResult = cmd.ExecuteScalar();
                    if (scalarResult.CommandResult != null)
                    {
                        result.Value = (DateTime)scalarResult.CommandResult;
                    }

                    // Transaction
                    if (result.IsSuccess)
                    {
                        ts.Complete();
                    }
                }
            }

            return result;
        }
        #endregion Méthodes Calculs

        # region HelperMethod
        /// <summary>
        /// Vérifie si des évènements sont les derniers évènements de reproducteurs encore présents
        /// </summary>
        /// <param name="domainId">id du domaine</param>
        /// <param name="eventIds">les ids des évènements à supprimer</param>
        /// <returns>le résultat de l'opération, avec la liste des ids trouvés en base dans la résultat métier</returns>
        internal static BusinessResult<List<Guid>> CheckCanDeleteEvents(int domainId, List<Guid> eventIds)
        {
            var result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            // Ouverture session et transaction
            using (var ts = new PODataAccessSession(result))
            {
                // Returns the given event ids that are the last event of a breeder still present
                // (OutputDate IS NULL). An empty list means none of the events is such a last
                // event.
                using (var cmd = ts.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @table t
                            INNER JOIN PO.Livestock l
                                ON l.DomainId = t.DomainId AND l.LastEventId = t.Id
                        WHERE l.OutputDate IS NULL"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, eventIds, "table"));

                    // Parcours du résultat pour stocker les ids dans le BusinessResult
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                result.Value.Add(reader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // Transaction
                ts.Complete();
            }

            return result;
        }

        /// <summary>
        /// Récupère les evenements d'élevage des reproducteurs fournis
        /// </summary>
        /// <param name="domainId">le domaine courant</param>
        /// <param name="breederIds">les ids de reproducteurs</param>
        /// <param name="sort">le tri souhaité</param>
        /// <returns>les evenements d'elevage associés aux reproducteurs</returns>
        internal static BusinessResult<Dictionary<Guid, List<BreedingEvent>>> LoadBreedersBreedingEvents(int domainId, IEnumerable<Guid> breederIds, BreedingEventSort sort = BreedingEventSort.ByDate)
        {
            var result = new BusinessResult<Dictionary<Guid, List<BreedingEvent>>>();
            result.Value = new Dictionary<Guid, List<BreedingEvent>>();

            // Ouverture session et transaction
            using (PODataAccessSession ts = new PODataAccessSession(result))
            {
                using (var cmd = ts.CreateSqlCommand(string.Empty))
                {
                    string sortPart = string.Empty;
                    // Rows are split into per-breeder lists by watching for a change of BreederId.
                    // This only works when every ORDER BY chosen below starts with b.BreederId, so
                    // that all rows of one breeder arrive together. A new sort option must keep
                    // that prefix, or the same key is added twice to the dictionary.
                    string sql = @"
                        SELECT b.Id, b.ProductionUnitId, BatchId, BreederId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId
                        FROM PO.BreedingEvent b
                        INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND b.BreederId = t.Id
                        {0} ";

                    // Choix de tri
                    if (sort == BreedingEventSort.ByDate)
                        sortPart = "ORDER BY b.BreederId, b.EventDate, b.Kind";
                    else if (sort == BreedingEventSort.ByParity)
                        sortPart = "ORDER BY b.BreederId, b.Parity, b.EventDate, b.Kind";

                    // Only one of two fixed strings is inserted into the SQL text, never caller
                    // data. Any other sort value leaves the query without ORDER BY.
                    cmd.CommandText = string.Format(sql, sortPart);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));

                    // Parcours du résultat pour stocker les évènements par reproducteur dans le BusinessResult
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Guid.Empty serves as "no breeder yet", so the first row always opens a
                        // new list.
                        Guid lastBreederId = Guid.Empty;
                        while (reader.Read())
                        {
                            BreedingEvent breedingEvent = CreateEntity(reader);
                            // Breeders without events get no key in the dictionary, so callers
                            // must not assume every requested id is present.
                            if (!lastBreederId.IsEqual(breedingEvent.BreederId))
                            {
                                lastBreederId = breedingEvent.BreederId;
                                result.Value.Add(lastBreederId, new List<BreedingEvent>());
                            }
                            result.Value[lastBreederId].Add(breedingEvent);
                        }
                    }
                }

                // Transaction
                if (result.IsSuccess)
                {
                    ts.Complete();
                }

                return result;
            }
        }

        /// <summary>
        ///  Vérifie l'existence des évènements d'élevage
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="breedingEventIds">L'identifiant des évènements d'élevage</param>
        /// <returns>Les ids des évènements d'élevage existants</returns>
        internal static BusinessResult<HashSet<Guid>> ExistBreedingEvents(int domainId, List<Guid> breedingEventIds)
        {
            // A HashSet is returned so callers can test ids with a fast lookup. Ids missing from
            // the domain are simply absent.
            var result = new BusinessResult<HashSet<Guid>> { Value = new HashSet<Guid>() };

            // Ouverture session et transaction
            using (var ts = new PODataAccessSession(result))
            {
                // Parcours de tous les évènements d'élevage
                using (var cmd = ts.CreateSqlCommand(@"
                    SELECT e.Id
                    FROM @tableIds t
                        INNER JOIN PO.BreedingEvent e
                          ON t.DomainId = e.DomainId AND t.Id = e.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

                    // Parcours du résultat pour stocker les ids dans le BusinessResult
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                result.Value.Add(reader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // Transaction
                if (result.IsSuccess)
                {
                    ts.Complete();
                }
            }

            return result;
        }
        #endregion
        #endregion
        #region Méthodes statiques
        /// <summary>
        /// Construit un objet SqlParameter de type SqlDbType.Structured à partir d'une liste d'objets BreedingEvent
        /// </summary>
        /// <param name="domainId">Le domaine de l'élevage de l'utilisateur</param>
        /// <param name="breedingEvents">La liste d'objets BreedingEvent à transformer en DataTable</param>
        /// <param name="parameterName">Le nom du paramètre</param>
        /// <returns>La paramètre SqlParameter à passer à une requête utilisant un DataTable</returns>
        public static SqlParameter CreateTableBreedingEventsSqlParameter(int domainId, List<BreedingEvent> breedingEvents, string parameterName)
        {
            // A leading "@" is added only when missing, so callers may pass "tableBreedingEvents"
            // or "@tableBreedingEvents" and the parameter name still matches the one used in the
            // SQL text.
            string parameter = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameter = "@" + parameterName;
            }
            SqlParameter sqlParameter = new SqlParameter(parameter, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            // The rows built below must match this table type column by column, in the same order
            // and with the same SQL types, because values are written by ordinal position.
            sqlParameter.TypeName = "[PO].[TypeTableBreedingEvent]";
            // For a null or empty list the value is left null instead of an empty record list. SQL
            // Server does not accept an empty enumeration of SqlDataRecord for a structured
            // parameter, while a null value is received as an empty table. The joins and the
            // INSERT ... SELECT then touch no rows.
            if (breedingEvents != null && breedingEvents.Count > 0)
            {
                List<SqlDataRecord> dataRecordList = new List<SqlDataRecord>();
                SqlMetaData[] metaDataArray = null;

                // Kind and Nature are Char(1), so GetDataValue must return a single character for
                // every enum value, or SetString fails when the record is filled.
                metaDataArray = new SqlMetaData[]{
                    new SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                    new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("BatchId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("BreederId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("ProductionUnitId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("EventDate", System.Data.SqlDbType.DateTime),
                    new SqlMetaData("Kind", System.Data.SqlDbType.Char, 1),
                    new SqlMetaData("Parity", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("Nature", System.Data.SqlDbType.Char, 1),
                    new SqlMetaData("IsReal", System.Data.SqlDbType.Bit),
                    new SqlMetaData("TransferBatchId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("LocalizationId", System.Data.SqlDbType.UniqueIdentifier)
                    };

                // Ajout d'un enregistement par évènement d'élevage
                foreach (BreedingEvent breedingEvent in breedingEvents)
                {
                    // A new SqlDataRecord starts with every field set to DBNull. Each optional
                    // column is written only when it has a value, so a missing BatchId, EventDate,
                    // Parity, TransferBatchId or LocalizationId reaches SQL as NULL.
                    SqlDataRecord rec = new SqlDataRecord(metaDataArray);
                    rec.SetInt32(0, domainId);
                    rec.SetGuid(1, breedingEvent.Id);
                    if (breedingEvent.BatchId.HasValue)
                    {
                        rec.SetGuid(2, breedingEvent.BatchId.Value);
                    }
                    rec.SetGuid(3, breedingEvent.BreederId);
                    rec.SetGuid(4, breedingEvent.ProductionUnitId);
                    if (breedingEvent.EventDate.HasValue)
                    {
                        rec.SetDateTime(5, breedingEvent.EventDate.Value);
                    }
                    rec.SetString(6, breedingEvent.Kind.GetDataValue());
                    if (breedingEvent.Parity.HasValue)
                    {
                        // Parity is cast to short to fit the SmallInt column. It is already read
                        // back as Int16 in CreateEntity.
                        rec.SetInt16(7, (short)breedingEvent.Parity.Value);
                    }
                    rec.SetString(8, breedingEvent.Nature.GetDataValue());
                    rec.SetBoolean(9, breedingEvent.IsReal);
                    if (breedingEvent.TransferBatchId.HasValue)
                    {
                        rec.SetGuid(10, breedingEvent.TransferBatchId.Value);
                    }
                    if (breedingEvent.LocalizationId.HasValue)
                    {
                        rec.SetGuid(11, breedingEvent.LocalizationId.Value);
                    }
                    dataRecordList.Add(rec);
                }

                // On transmet la liste des enregistrements
                sqlParameter.Value = dataRecordList;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }
        #endregion Méthodes statiques
    }
}
