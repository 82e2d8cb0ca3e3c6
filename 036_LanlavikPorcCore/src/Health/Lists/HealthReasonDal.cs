/*
 * Reads and writes health reasons that belong to a domain and a farm, and reads the default health
 * reasons of a reference repository, always returning a BusinessResult instead of a bare value.
 * Each public method opens its own PODataAccessSession on the result it returns, runs
 * parameterized SQL, often with a table-valued parameter of ids, and maps rows through
 * CreateEntity or CreateRepositoryEntity. Repository concept links are loaded, saved or deleted
 * through RepositoryDal after the health reason rows, in the same session. Deletion first asks
 * UsedHealthReasons which ids are still referenced and removes only the others, while farm-level
 * deletion removes links and rows in one SQL batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Microsoft.SqlServer.Server;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Holds no fields, so every method is independent, and callers chain steps by checking or
    /// merging the BusinessResult each one returns.
    /// </summary>
    internal static class HealthReasonDal
    {

        #region Load is / Load

        /// <summary>
        /// Charge un motif de soins
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="id">Id du motif</param>
        /// <returns>Renvoi  le motif de soins</returns>
        public static BusinessResult<HealthReason> LoadHealthReason(int domainId, Guid id)
        {
            // The result starts with no Value, and one is set only at the end if every step
            // succeeded.
            var result = new BusinessResult<HealthReason>();

            // Stays null unless the query returns a row, which is what the later links step and
            // the final assignment test.
            HealthReason item = null;
            // The session is built on result, the same object whose IsSuccess is checked after
            // each step below.
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                        SELECT Id, HealthReasonFamilyId, Name, Visible
                        FROM PO.HealthReason
                        WHERE DomainId = @domainId 
                            AND Id = @id "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("id", id);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // The filter on DomainId and Id matches at most one row, so a single Read
                        // is enough; with no row, HealthReasonIdNotFound is added and item stays
                        // null.
                        if (dataReader.Read())
                        {
                            item = CreateEntity(dataReader);
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsCore.Health.HealthReasonIdNotFound, "Core.Health.Lists.InputHealthReasonForm.HealthReasonIdNotFound");
                        }
                    }
                }

                // Links are fetched only for a found item, by passing a one-element id list to the
                // batch loader, which answers with a dictionary keyed by concept id.
                if (result.IsSuccess && item != null)
                {
                    // Récupération des liens référentiels
                    BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> resultTemp = RepositoryDal.LoadRepositoryConceptLinks(domainId, new List<Guid>() { id });
                    result.Merge(resultTemp);
                    // A missing key means the reason has no links, and the item keeps the empty
                    // RepositoryConceptLinks that CreateEntity gave it.
                    if (result.IsSuccess && resultTemp.Value.ContainsKey(id))
                    {
                        item.RepositoryConceptLinks = resultTemp.Value[id];
                    }
                }

                // Complete is called whether or not an error was recorded, because this method
                // only reads.
                session.Complete();
            }

            // On any error Value is left unset, so callers must check IsSuccess before using it.
            if (result.IsSuccess)
            {
                result.Value = item;
            }

            return result;
        }

        /// <summary>
        /// Charge les motifs de soins de l'exploitation
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <returns>Renvoi la liste des motifs de soins</returns>
        public static BusinessResult<List<HealthReason>> LoadHealthReasons(int domainId, Guid farmId, HealthReasonPart part)
        {
            // Value starts as an empty list, so a farm with no health reasons gives an empty list,
            // not null, as long as no error occurs.
            var result = new BusinessResult<List<HealthReason>>() { Value = new List<HealthReason>() };

            using (var session = new PODataAccessSession(result))
            {
                // ORDER BY Name makes the returned list alphabetical by name.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT Id, HealthReasonFamilyId, Name, Visible
                    FROM PO.HealthReason
                    WHERE DomainId = @domainId 
                        AND FarmId = @farmId 
                    ORDER BY Name "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(CreateEntity(dataReader));
                        }
                    }
                }

                // Links are loaded only when the caller asks for them through the
                // RepositoryConceptLinks flag of part and at least one row was read; one batch
                // call covers all ids. Without the flag each item keeps an empty links object.
                if (result.IsSuccess && part.HasFlag(HealthReasonPart.RepositoryConceptLinks) && !result.Value.IsNullOrEmpty())
                {
                    // Récupération des liens référentiels
                    BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> resultDictionaryLinks = RepositoryDal.LoadRepositoryConceptLinks(domainId, result.Value.Select(c => c.Id).ToList());
                    result.Merge(resultDictionaryLinks);
                    if (result.IsSuccess)
                    {
                        foreach (HealthReason item in result.Value)
                        {
                            // Reasons absent from the dictionary have no links and keep the empty
                            // links object set by CreateEntity.
                            if (resultDictionaryLinks.Value.ContainsKey(item.Id))
                            {
                                item.RepositoryConceptLinks = resultDictionaryLinks.Value[item.Id];
                            }
                        }
                    }
                }
                // On failure this overload sets Value to null, while the id-list overload below
                // clears the list instead, so callers of each must test for the right empty state.
                if (!result.IsSuccess)
                {
                    result.Value = null;
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des motifs de soins par défaut
        /// </summary>
        /// <param name="language">Identifiant du langage</param>
        /// <param name="country">Identifiant du pays</param>
        /// <returns>Renvoi la liste des motifs de soins</returns>
        public static BusinessResult<List<RepositoryHealthReason>> LoadRepositoryHealthReasons(Guid repositoryId, string language, string country)
        {
            // Value stays unset until the very end, where it always receives healthReasons.
            var result = new BusinessResult<List<RepositoryHealthReason>>() ;
            List <RepositoryHealthReason> healthReasons = new List<RepositoryHealthReason>();

            // A null or empty repository id adds an error and skips the whole query, so no session
            // is opened.
            if (repositoryId.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.RepositoryBreedNull, "\\Core.Breeding.Errors.RepositoryBreedNull");
            }

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    // For each of Name and Comment, the resource string in the requested language
                    // and country is used first; ISNULL falls back to the repository's own
                    // LanguageId and CountryId when that lookup gives null. For example, a request
                    // for a language with no translation returns the repository's default text.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(
                        @"
                            SELECT rh.Id, rh.RepositoryId, rh.Code
                                , ISNULL(IW.GetResourceString(rh.NameResourceId, @language, @country), IW.GetResourceString(rh.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , ISNULL(IW.GetResourceString(rh.CommentResourceId, @language, @country), IW.GetResourceString(rh.CommentResourceId, r.LanguageId, r.CountryId)) as Comment
                                , rh.HealthReasonFamilyId
                            FROM PO.RepositoryHealthReason rh
	                            INNER JOIN PO.Repository r 
		                            ON r.Id = rh.RepositoryId 
                            WHERE r.Id = @repositoryId 
                            ORDER BY rh.Code "))
                    {
                        cmd.SetParam("repositoryId", repositoryId);
                        cmd.SetParam("language", language);
                        cmd.SetParam("country", country);

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            // Rows are read only if the session and command left result
                            // successful.
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    healthReasons.Add(CreateRepositoryEntity(dataReader));
                                }
                            }
                        }
                    }
                    // The inner links of all loaded reasons are fetched in one call, using each
                    // composite Key.
                    if (result.IsSuccess)
                    {
                        // Liens des fiches référentiels
                        var resultLinks = RepositoryDal.LoadRepositoryLinks(healthReasons.Select(rb => rb.Key).ToList());
                        result.Merge(resultLinks);

                        if (resultLinks.IsSuccess)
                        {
                            foreach (RepositoryHealthReason item in healthReasons)
                            {
                                // Each item's InnerLinks is taken from the dictionary by its Key,
                                // and this is skipped entirely if the links load failed.
                                item.InnerLinks = resultLinks.Value[item.Key];
                            }
                        }
                    }
                    session.Complete();
                }
            }
            // Value is set even on failure: empty after the repository id check fails, or holding
            // the rows read so far if a later step failed.
            result.Value = healthReasons;
            return result;
        }

        /// <summary>
        /// Créé un objet RepositoryHealthReason à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader ouvert, positionné sur la ligne à partir de laquelle on veut créer l'entité</param>
        /// <returns>L'entité créée</returns>
        private static RepositoryHealthReason CreateRepositoryEntity(DataAccessReaderResult dataReader)
        {
            // The key pairs the row's Id with its RepositoryId, because repository concepts are
            // identified within one repository.
            var result = new RepositoryHealthReason
            {
                Key = new RepositoryConceptEntityKey
                {
                    Id = dataReader.GetGuidValue("Id"),
                    RepositoryId = dataReader.GetGuidValue("RepositoryId")
                },
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                Comment = dataReader.GetStringValue("Comment")
            };

            // A family key is built only when HealthReasonFamilyId is not null or empty, and it
            // reuses the row's RepositoryId; otherwise the property keeps its default.
            if (!dataReader.GetGuidValue("HealthReasonFamilyId").IsNullOrEmpty())
            {
                result.HealthReasonFamilyId = new RepositoryConceptEntityKey
                {
                    Id = dataReader.GetGuidValue("HealthReasonFamilyId"),
                    RepositoryId = dataReader.GetGuidValue("RepositoryId")
                };
            }

            return result;
        }

        /// <summary>
        /// Charge les motifs de soins des exploitations demandées
        /// </summary>
        /// <param name="keys">Liste des clés des motifs de soins à charger</param>
        /// <returns>Renvoi la liste des motifs de soins</returns>
        public static BusinessResult<List<HealthReason>> LoadHealthReasons(List<ConceptKey> keys)
        {
            // Each ConceptKey carries its own domain, so this overload can fetch reasons from
            // several domains in one query.
            BusinessResult<List<HealthReason>> result = new BusinessResult<List<HealthReason>>();

            result.Value = new List<HealthReason>();

            using (var session = new PODataAccessSession(result))
            {
                // The inner join drops keys with no matching row, so the list can be shorter than
                // keys, and no ORDER BY is given.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                     SELECT r.Id, r.HealthReasonFamilyId, r.Name, r.Visible
                    FROM @tableIds t
                        INNER JOIN PO.HealthReason r
                        ON r.DomainId = t.DomainId AND r.Id = t.Id"))
                {
                    // The table parameter is built straight from the ConceptKey list, one row per
                    // key.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(keys, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only if result is still successful after the command ran.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateEntity(dataReader));
                            }
                        }
                    }
                }

                // Unlike the other loaders, Complete runs only on success. This overload does not
                // load repository concept links, so every item keeps an empty links object.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les motifs de soins des exploitations demandées
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="ids">Liste des Id des motifs de soins à charger</param>
        /// <returns>Renvoi la liste des motifs de soins</returns>
        public static BusinessResult<List<HealthReason>> LoadHealthReasons(int domainId, List<Guid> ids)
        {
            // Value starts as an empty list so the links step and the final Clear can always work
            // on it.
            var result = new BusinessResult<List<HealthReason>>() { Value = new List<HealthReason>() };

            using (var session = new PODataAccessSession(result))
            {
                // The domain is applied twice, once in the table rows and once in the WHERE
                // clause, so only reasons of domainId are returned.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT r.Id, r.HealthReasonFamilyId, r.Name, r.Visible
                    FROM @tableIds t
                        INNER JOIN PO.HealthReason r
                        ON r.DomainId = t.DomainId AND r.Id = t.Id
                    WHERE r.DomainId = @domainId "))
                {
                    cmd.SetParam("domainId", domainId);
                    // Every id is paired with domainId in the table parameter, which the join then
                    // matches against DomainId and Id.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateEntity(dataReader));
                            }
                        }
                    }
                }

                // Links are loaded for all returned ids in one call, and only if at least one
                // reason was found.
                if (result.IsSuccess && !result.Value.IsNullOrEmpty())
                {
                    // Récupération des liens référentiels
                    BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> resultDictionaryLinks = RepositoryDal.LoadRepositoryConceptLinks(domainId, result.Value.Select(c => c.Id).ToList());
                    result.Merge(resultDictionaryLinks);
                    if (result.IsSuccess)
                    {
                        foreach (HealthReason item in result.Value)
                        {
                            // Reasons without an entry keep the empty links object from
                            // CreateEntity.
                            if (resultDictionaryLinks.Value.ContainsKey(item.Id))
                            {
                                item.RepositoryConceptLinks = resultDictionaryLinks.Value[item.Id];
                            }
                        }
                    }
                }
                // On failure the list is emptied rather than set to null, so Value is never null
                // for callers of this overload.
                if (!result.IsSuccess)
                {
                    result.Value.Clear();
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Créé un objet HealthReason à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader ouvert, positionné sur la ligne à partir de laquelle on veut créer l'entité</param>
        /// <returns>L'entité créée</returns>
        private static HealthReason CreateEntity(DataAccessReaderResult dataReader)
        {
            // HealthReasonFamilyId is read as a string and Visible as a bool.
            // RepositoryConceptLinks starts empty, so a reason whose links are not loaded still
            // has a links object to read or save.
            var result = new HealthReason
            {
                Id = dataReader.GetGuidValue("Id"),
                Name = dataReader.GetStringValue("Name"),
                HealthReasonFamilyId = dataReader.GetStringValue("HealthReasonFamilyId"),
                Visible = dataReader.GetValue<bool>("Visible"),
                RepositoryConceptLinks = new RepositoryConceptLinks()
            };

            return result;
        }
        #endregion

        #region Add / Save / Delete

        /// <summary>
        /// Enregistrement des motifs de soins en base
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="healthReasons">Liste des motifs de soins</param>
        /// <returns>Renvoi si l'enregistrement s'est bien passé</returns>
        public static BusinessResult AddHealthReasons(int domainId, Guid farmId, List<HealthReason> healthReasons)
        {
            // Succeeds only if the insert and every link save succeed, since Complete is called
            // just in that case.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // One INSERT ... SELECT from the table parameter writes all rows in a single
                // statement instead of one command per reason.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    INSERT INTO PO.HealthReason(Id, DomainId, FarmId, Name, HealthReasonFamilyId, Visible)
                        SELECT  t.Id, t.DomainId, t.FarmId, t.Name, t.HealthReasonFamilyId, t.Visible
                        FROM @tableHealthReasons t "))
                {
                    // domainId and farmId are written on every row by the parameter builder, so
                    // all reasons in the list go to the same farm.
                    cmd.Parameters.Add(CreateHealthReasonSqlParameter(domainId, farmId, healthReasons, "tableHealthReasons"));
                    cmd.ExecuteNonQuery();
                }

                // Links are saved one reason at a time; after the first failure the IsSuccess test
                // skips the rest of the loop.
                foreach (HealthReason healthReason in healthReasons)
                {
                    if (result.IsSuccess)
                    {
                        result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, healthReason.Id, healthReason.RepositoryConceptLinks));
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
        /// Crée le paramètre Sql pour la liste des motifs de soins
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="healthReasons">Liste des motifs de soins</param>
        /// <param name="parameterName">Nom du paramètre Sql</param>
        /// <returns>Retourne le paramètre Sql</returns>
        private static SqlParameter CreateHealthReasonSqlParameter(int domainId, Guid farmId, List<HealthReason> healthReasons, string parameterName)
        {
            // The name gets an "@" prefix only if it lacks one, so "tableHealthReasons" becomes
            // "@tableHealthReasons" and "@x" stays as it is.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterName = "@" + parameterName;
            }

            // A Structured parameter carries a whole table of rows, and its TypeName must name the
            // table type declared in the database.
            var result = new SqlParameter(parameterName, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableHealthReason]";

            var list = new List<SqlDataRecord>();
            // The order of this metadata fixes the ordinals 0 to 5 used by the setters below;
            // HealthReasonFamilyId is declared as one character and Name as up to 100 characters.
            var sqlMetadata = new[]
            {
                new SqlMetaData("DomainId", SqlDbType.Int),
                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                new SqlMetaData("HealthReasonFamilyId", SqlDbType.NVarChar, 1),
                new SqlMetaData("Name", SqlDbType.NVarChar, 100),
                new SqlMetaData("Visible", SqlDbType.Bit)
            };

            foreach (HealthReason healthReason in healthReasons)
            {
                // Each reason gets its own record built on the shared metadata, so every row has
                // the same six columns.
                var record = new SqlDataRecord(sqlMetadata);
                record.SetInt32(0, domainId);
                record.SetGuid(1, healthReason.Id);
                record.SetGuid(2, farmId);
                // When the family id is null or empty, column 3 is never set, so that row sends a
                // null family id.
                if(!healthReason.HealthReasonFamilyId.IsNullOrEmpty())
                    record.SetString(3, healthReason.HealthReasonFamilyId);
                record.SetString(4,healthReason.Name);
                record.SetBoolean(5, healthReason.Visible);

                list.Add(record);
            }

            // The parameter's Value is the list of records, one per reason, in the order of
            // healthReasons.
            result.Value = list;

            return result;
        }

        /// <summary>
        /// Met à jour un motif de soins en base
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="healthReason">Motif de soins à mettre en base</param>
        /// <returns>Renvoi si la mise à jour s'est bien passée</returns>
        public static BusinessResult UpdateHealthReason(int domainId, HealthReason healthReason)
        {
            // Updates one reason, matched by domain and id, and then saves its links in the same
            // session.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // An id that matches no row makes the UPDATE change nothing, and this code does
                // not count affected rows.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    UPDATE PO.HealthReason
                    SET Name = @name
                        , HealthReasonFamilyId = @healthReasonFamilyId
                        , Visible = @visible
                    WHERE DomainId = @domainId AND Id = @id "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("id", healthReason.Id);
                    cmd.SetParam("name", healthReason.Name);
                    cmd.SetParam("healthReasonFamilyId", healthReason.HealthReasonFamilyId);
                    cmd.SetParam("visible", healthReason.Visible);
                    cmd.ExecuteNonQuery();
                }

                // Links are saved only if the update left result successful.
                if (result.IsSuccess)
                {
                    result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId,healthReason.Id, healthReason.RepositoryConceptLinks));
                }

                // Complete is called only if both the update and the links save succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression des motifs de soins en base
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="ids">Liste des motifs de soins à supprimer</param>
        /// <returns>Retourne la liste des motifs de soins utilisés, qui n'ont pas été supprimés</returns>
        public static BusinessResult<List<Guid>> DeleteHealthReasons(int domainId, List<Guid> ids)
        {
            // Value ends up holding the ids that are still in use and so were not deleted.
            var result = new BusinessResult<List<Guid>>();
             List<Guid> usedHealthReasons = new List<Guid>();
             // The usage check runs in its own session, before the delete session is opened.
             BusinessResult<List<Guid>> resultUsedHealthReasons = UsedHealthReasons(domainId, ids);
             result.Merge(resultUsedHealthReasons);
             if (result.IsSuccess)
             {
                 usedHealthReasons = resultUsedHealthReasons.Value;
             }

             if (result.IsSuccess)
             {
                 // Except keeps the requested ids that are not in use, without duplicates. For
                 // example, with ids {A, B, C} and B in use, A and C are deleted and Value returns
                 // {B}.
                 List<Guid> idsToDelete = ids.Except(usedHealthReasons).ToList();

                 // When every id is in use or ids is empty, no session is opened and only the used
                 // list is returned.
                 if (idsToDelete.Count > 0)
                 {
                     using (var session = new PODataAccessSession(result))
                     {
                         // Suppression des liens référentiels
                         result.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, idsToDelete));

                         if (result.IsSuccess)
                         {
                             using (DataAccessCommand cmd = session.CreateSqlCommand(
                                 @"
                            DELETE hr
                            FROM PO.HealthReason hr
                                INNER JOIN @tableIds t ON hr.Id = t.Id AND hr.DomainId = t.DomainId "))
                             {
                                 cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, idsToDelete, "tableIds"));
                                 cmd.ExecuteNonQuery();
                             }
                         }

                         if (result.IsSuccess)
                         {
                             session.Complete();
                         }
                         else
                         {
                             // On failure the used list is emptied, so Value comes back empty
                             // together with the errors.
                             usedHealthReasons.Clear();
                         }
                     }
                 }
             }

            result.Value = usedHealthReasons;
            return result;
        }

        /// <summary>
        /// Suppression des motifs de soins des exploitations en base
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmIds">Liste des exploitations</param>
        /// <returns>Renvoi si la suppression s'est bien passée</returns>
        public static BusinessResult<List<Guid>> DeleteHealthReasonsFarms(int domainId, List<Guid> farmIds)
        {
            // Removes all health reasons of the given farms, together with their repository
            // concept links.
            var result = new BusinessResult<List<Guid>>();

            using (var session = new PODataAccessSession(result))
            {
                // The links delete must run first, because it joins through PO.HealthReason rows
                // that the second statement removes. Here the table parameter's Id column holds
                // farm ids, matched against FarmId.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    -- Suppression des liens référentiels
                    DELETE rcl 
                    FROM PO.RepositoryConceptLink rcl
                        INNER JOIN PO.HealthReason hr ON rcl.DomainId = hr.DomainId AND rcl.ConceptId = hr.Id
                        INNER JOIN @tableIds t ON hr.DomainId = t.DomainId AND hr.FarmId = t.Id

                    -- Suppression des motifs de traitements
                    DELETE hr
                    FROM PO.HealthReason hr
                        INNER JOIN @tableIds t ON hr.FarmId = t.Id AND hr.DomainId = t.DomainId "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                    cmd.ExecuteNonQuery();
                }

                // Complete is called only if the batch left result successful.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region Used

        /// <summary>
        /// Liste des motifs de soins qui sont utilisés
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="ids">Liste des Id des motifs de soins à vérifier</param>
        /// <returns>Liste les motifs de soins qui sont utilisés</returns>
        private static BusinessResult<List<Guid>> UsedHealthReasons(int domainId, List<Guid> ids)
        {
            // Returns the subset of ids that are referenced by a veterinary product, a breeder or
            // piglet treatment, or a health protocol of the same domain.
            var result = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };

            using (var session = new PODataAccessSession(result))
            {
                // DISTINCT makes an id appear once even if it is repeated in the input or used in
                // several places.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT DISTINCT t.Id AS HealthReasonId
                    FROM @tableIds t
                    WHERE  EXISTS ( SELECT 1 FROM PO.VeterinaryProduct vp WHERE t.DomainId = vp.DomainId AND t.Id = vp.HealthReasonId )
                        OR EXISTS ( SELECT 1 FROM PO.BreederHealthTreatment bht WHERE t.DomainId = bht.DomainId AND t.Id = bht.HealthReasonId)
                        OR EXISTS ( SELECT 1 FROM PO.PigletHealthTreatment pht WHERE t.DomainId = pht.DomainId AND t.Id = pht.HealthReasonId)
                        OR EXISTS (SELECT 1 FROM PO.HealthProtocol hp WHERE t.DomainId = hp.DomainId AND t.Id = hp.HealthReasonId) "))
                {
                    cmd.SetParam("domainId", domainId);
                    // The table parameter pairs each id with domainId, and each EXISTS test
                    // matches on that DomainId.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(dataReader.GetGuidValue("HealthReasonId"));
                        }
                    }
                }

                // On failure Value becomes null, and DeleteHealthReasons then reads its used list
                // only from a successful result.
                if (!result.IsSuccess)
                {
                    result.Value = null;
                }

                // Complete is called whatever the outcome, since this method only reads.
                session.Complete();
            }

            return result;
        }
        
        /// <summary>
        /// Retourne le DictionaryCode des motifs passés en paramètre
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="repositoryId">Id de la base de référence</param>
        /// <param name="healthReasonIds">Liste des Id des motifs de soins</param>
        /// <returns>Renvoi le résultat de l'opération</returns>
        public static BusinessResult<Dictionary<Guid, string>> LoadHealthReasonRepositoryLinks(int domainId, Guid repositoryId, IEnumerable<Guid> healthReasonIds)
        {
            // Value starts empty, so a null or empty id list returns an empty dictionary without
            // touching the database.
            var result = new BusinessResult<Dictionary<Guid, string>>() { Value = new Dictionary<Guid, string>() };

            if (!healthReasonIds.IsNullOrEmpty())
            {
                using (var session = new PODataAccessSession(result))
                {
                    // Maps each health reason to the Code of the repository health reason it is
                    // linked to, only for links to repositoryId within domainId; reasons without
                    // such a link are simply missing from the dictionary.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(
                        @"
                        SELECT l.ConceptId, h.Code
                        FROM @tableIds t
	                        INNER JOIN PO.RepositoryConceptLink l 
                                ON t.DomainId = l.DomainId 
                                AND t.Id = l.ConceptId
                            INNER JOIN PO.RepositoryHealthReason h
                                ON l.RepositoryId = h.RepositoryId 
                                AND l.RepositoryConceptId = h.Id
                        WHERE l.DomainId = @domainId 
                            AND l.RepositoryId = @repositoryId "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("repositoryId", repositoryId);
                        // This table parameter builder also receives repositoryId, next to the
                        // domain and the ids.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, repositoryId, healthReasonIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Dictionary.Add throws if the same ConceptId comes back
                                    // twice, so each reason is expected to have at most one link
                                    // to this repository.
                                    result.Value.Add(dataReader.GetGuidValue("ConceptId"), dataReader.GetStringValue("Code"));
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }
            return result;
        }
        #endregion
    }
}
