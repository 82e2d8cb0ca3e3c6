/*
 * Reads and writes piglet mortality codes per domain and farm, their repository concept links, the
 * entries of a mortality repository, and the mortality count values attached to breeding events,
 * all through SQL against the PO schema. Each method builds a BusinessResult, opens a
 * PODataAccessSession on that result, runs parameterized SQL (often with a table-valued parameter
 * from POSqlParameterHelper or one of the two local builders) and then calls Complete on the
 * session, in most methods only while the result is still successful. The loaders map rows through
 * the shared CreatePigletMortality and CreatePigletMortalityValue helpers, then may attach links
 * loaded by RepositoryDal. Deletion first asks CheckDeletedIds which ids are still referenced and
 * removes only the others, and UpdatePigletMortalityValues replaces values by deleting and then
 * re-adding them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Server;

using Lanlavik.Data;

using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using Data = Lanlavik.Data.SqlClient;

    /// <summary>
    /// Stateless data access for piglet mortality codes and values; every member is static and each
    /// call opens its own session, so no state is shared between calls except through the database.
    /// </summary>
    internal static class PigletMortalityDal
    {
        #region Public Methods

        /// <summary>
        /// Loads every mortality code of one farm within a domain, optionally with its repository
        /// concept links when pigletMortalityPart has the RepositoryConceptLinks flag.
        /// </summary>
        public static BusinessResult<List<PigletMortality>> LoadPigletMortalities(
            int domainId,
            Guid farmId,
            PigletMortalityPart pigletMortalityPart = PigletMortalityPart.Default)
        {
            // Value starts as an empty list, so a farm with no codes or a failed query still
            // returns a non-null list.
            BusinessResult<List<PigletMortality>> result = new BusinessResult<List<PigletMortality>>();
            result.Value = new List<PigletMortality>();

            // The session is given result, and the code reads result.IsSuccess after each command
            // instead of catching exceptions, so command failures are expected to show up in
            // result.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT Id,Code,Name,Visible
                        FROM PO.PigletMortality
                        WHERE DomainId = @domainId 
                        	And FarmId = @farmId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("farmId", farmId);

                    using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Rows are read only when the query succeeded; otherwise the list stays
                        // empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreatePigletMortality(dataReader));
                            }
                        }
                    }
                }

                //  Chargement des liens 
                if (result.IsSuccess
                    && pigletMortalityPart.HasFlag(PigletMortalityPart.RepositoryConceptLinks))
                {
                    // All ids are sent in one call; the returned dictionary is keyed by mortality
                    // id.
                    BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> loadResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, result.Value.Select(b => b.Id).ToList());
                    // Merging copies any link loading error into result, which turns off the
                    // assignment loop below.
                    result.Merge(loadResult);

                    if (result.IsSuccess)
                    {
                        foreach (PigletMortality item in result.Value)
                        {
                            // Items without an entry keep the empty RepositoryConceptLinks set by
                            // CreatePigletMortality, so RepositoryConceptLinks is never left null
                            // here.
                            if (loadResult.Value.ContainsKey(item.Id))
                            {
                                item.RepositoryConceptLinks = loadResult.Value[item.Id];
                            }
                        }
                    }
                }

                // Unlike most methods here, Complete is called whatever the outcome of the
                // queries.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns the ids of the other farms of the same farm group that own at least one
        /// mortality code; farmId itself is excluded by the query.
        /// </summary>
        public static BusinessResult<List<Guid>> LoadFarmsWithPigletsMortality(int domainId, Guid farmGroupId, Guid farmId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The join yields one row per mortality code, so a farm with three codes appears
                // three times in the returned list.
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT f.Id
                        FROM PO.Farm f 
                            INNER JOIN PO.Pigletmortality p ON f.Id = p.FarmId AND f.DomainId = p.DomainId
                        WHERE f.DomainId = @domainId AND f.FarmGroupId = @farmGroupId AND f.Id != @farmId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("farmGroupId", farmGroupId);
                    command.SetParam("farmId", farmId);

                    using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                // Complete runs only on success; the list may still hold ids read before a
                // failure.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Same as the farm overload but selects codes by id; ids with no matching row in the
        /// domain are silently absent from the list, so the result can be shorter than the input.
        /// </summary>
        public static BusinessResult<List<PigletMortality>> LoadPigletMortalities(
            int domainId,
            IEnumerable<Guid> ids,
            PigletMortalityPart pigletMortalityPart = PigletMortalityPart.Default)
        {
            BusinessResult<List<PigletMortality>> result = new BusinessResult<List<PigletMortality>>();
            result.Value = new List<PigletMortality>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT p.Id,p.Code,p.Name,p.Visible
                        FROM @tableIds t
                        INNER JOIN PO.PigletMortality p
                        ON p.DomainId = t.DomainId 
                            AND p.Id = t.Id"))
                {
                    // The table parameter pairs domainId with each id, and the join on both
                    // DomainId and Id keeps rows of other domains out.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                    using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreatePigletMortality(dataReader));
                            }
                        }
                    }
                }

                //  Chargement des liens 
                if (result.IsSuccess
                    && pigletMortalityPart.HasFlag(PigletMortalityPart.RepositoryConceptLinks))
                {
                    BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> loadResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, result.Value.Select(b => b.Id).ToList());
                    result.Merge(loadResult);

                    if (result.IsSuccess)
                    {
                        foreach (PigletMortality item in result.Value)
                        {
                            // ContainsKey guards the lookup, so an id missing from the link
                            // dictionary leaves the empty links from CreatePigletMortality in
                            // place.
                            if (loadResult.Value.ContainsKey(item.Id))
                            {
                                item.RepositoryConceptLinks = loadResult.Value[item.Id];
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge les codes mortalité correspondant aux clés fournies
        /// </summary>
        /// <param name="keys">Liste des clés des codes mortalité à charger</param> 
        public static BusinessResult<List<PigletMortality>> LoadPigletMortalities(List<ConceptKey> keys)
        {
            // Unlike the other loaders, this one never loads repository links, so each item keeps
            // an empty RepositoryConceptLinks.
            BusinessResult<List<PigletMortality>> result = new BusinessResult<List<PigletMortality>>();
            result.Value = new List<PigletMortality>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT c.Id, Code, Name, Visible
                            FROM @tableIds t
							    INNER JOIN PO.PigletMortality c
							        ON t.DomainId = c.DomainId AND t.Id = c.Id"))
                {
                    // The domain comes with each key instead of a single domainId argument, so one
                    // call can load codes from several domains.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(keys, "tableIds"));

                    using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                PigletMortality pigletMortality = CreatePigletMortality(dataReader);
                                result.Value.Add(pigletMortality);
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
        /// Validates codes before saving: each item is checked by PigletMortalityRule, then stored
        /// codes of the same domain and farm with another Id but the same Code or Name are reported
        /// as duplicates.
        /// </summary>
        public static BusinessResult CheckData(
            int domainId,
            Guid farmId,
            List<PigletMortality> pigletMortalities)
        {
            BusinessResult result = new BusinessResult();


            // Rule errors are merged first; since the reading loop below runs only while result
            // succeeds, a failed rule check leaves duplicateList empty and no duplicate errors are
            // added.
            foreach (PigletMortality pigletMortality in pigletMortalities)
            {
                result.Merge(PigletMortalityRule.CheckPigletMortality(pigletMortality));
            }

            List<PigletMortality> duplicateList = new List<PigletMortality>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Only rows already stored are compared, so two new items that share a code with
                // each other but with no stored row are not caught by this query; p.Id != t.Id
                // keeps an item from matching its own stored row during an update.
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT p.Id, p.Code, p.Name, p.Visible
                        FROM @tableIds t
                        INNER JOIN PO.PigletMortality p
                        ON p.DomainId = t.DomainId
                            AND p.FarmId = t.FarmId
                            AND p.Id != t.Id
                        Where (p.Code = t.Code
                                OR p.Name = t.Name) "))
                {
                    // All items are sent with the same domainId and farmId from the arguments,
                    // whatever the items carry.
                    command.Parameters.Add(CreateTablePigletMortalitySqlParameter(
                        domainId,
                        farmId,
                        pigletMortalities,
                        "tableids"));

                    using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                if (result.IsSuccess)
                                {
                                    duplicateList.Add(CreatePigletMortality(dataReader));
                                }
                            }
                        }
                    }
                }

                // Complete is called even when the duplicate query failed, since the query only
                // reads.
                session.Complete();
            }

            if (result.IsSuccess)
            {
                PigletMortality pigletMortality = new PigletMortality();

                // Example: item {Id A, Code "M1", Name "X"} and stored row {Id B, Code "M1", Name
                // "Y"}: the row comes back, Find by code hits A and adds a code error, Find by
                // name "Y" finds nothing, so one error is added.
                foreach (PigletMortality duplicateItem in duplicateList)
                {
                    // Vérifie le doublon de code
                    pigletMortality = pigletMortalities.Find(item => item.Code == duplicateItem.Code);
                    if (pigletMortality != null)
                    {
                        // The error is tied to the Code property of the submitted item that
                        // matched, with an empty extra text.
                        result.AddError(
                            () => pigletMortality.Code,
                            BusinessErrorKindsCore.PigletMortalityCodeAllreadyExists,
                            "Core.Breeding.Errors.CodeAllreadyExists",
                            "");
                    }
                    // Vérifie le doublon de nom
                    pigletMortality = pigletMortalities.Find(item => item.Name == duplicateItem.Name);
                    if (pigletMortality != null)
                    {
                        result.AddError(
                            () => pigletMortality.Name,
                            BusinessErrorKindsCore.PigletMortalityNameAllreadyExists,
                            "Core.Breeding.Errors.NameAllreadyExists",
                            "");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// ajout des PigletMortality
        /// </summary>
        public static BusinessResult AddPigletMortalities(int domainId, Guid farmId, List<PigletMortality> pigletMortalities)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.PigletMortality (DomainId, Id, FarmId, Code, Name, Visible)
                        SELECT DomainId, Id, FarmId, Code, Name, Visible 
                        FROM @tableIds"))
                {
                    // domainId and farmId come from the arguments and are written on every row;
                    // item Id values are inserted as given.
                    command.Parameters.Add(CreateTablePigletMortalitySqlParameter(domainId, farmId, pigletMortalities, "tableids"));

                    command.ExecuteNonQuery();
                }

                //  Insertion des liens référentiels
                if (result.IsSuccess)
                {
                    // Dictionary.Add throws an ArgumentException if two items share the same Id.
                    Dictionary<Guid, RepositoryConceptLinks> dico = new Dictionary<Guid, RepositoryConceptLinks>();
                    foreach (PigletMortality item in pigletMortalities)
                    {
                        dico.Add(item.Id, item.RepositoryConceptLinks);
                    }

                    // Links for every inserted item are saved in one call, keyed by the item Id.
                    result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, dico));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour la mortalité de portée
        /// </summary>
        public static BusinessResult UpdatePigletMortality(
            int domainId,
            Guid farmId,
            PigletMortality pigletMortality)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // FarmId is part of the filter, so a code belonging to another farm is left
                // unchanged; the affected row count is not read, so a missing row raises no error
                // and the links are still saved.
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    UPDATE PO.PigletMortality 
                        SET Code = @code
                        , Name = @name
                        , Visible = @visible
                        Where DomainId = @domainId
                            AND FarmId = @farmId
                            AND Id = @id"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("farmId", farmId);
                    command.SetParam("id", pigletMortality.Id);
                    command.SetParam("code", pigletMortality.Code);
                    command.SetParam("name", pigletMortality.Name);
                    command.SetParam("visible", pigletMortality.Visible);

                    command.ExecuteNonQuery();
                }

                // Mise à jour des liens référentiels
                if (result.IsSuccess)
                {
                    result.Merge(RepositoryDal.SaveRepositoryConceptLinks(
                        domainId,
                        pigletMortality.Id,
                        pigletMortality.RepositoryConceptLinks));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the given codes except those still referenced; the returned Value lists the ids
        /// that were kept because they are in use.
        /// </summary>
        public static BusinessResult<List<Guid>> DeletePigletMortalities(
            int domainId,
            List<Guid> deletedIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            //  Recherche des ids encore utilisés
            BusinessResult<List<Guid>> checkDeleteResult = CheckDeletedIds(domainId, deletedIds);
            result.Merge(checkDeleteResult);

            //  Stockage des ids non supprimables
            if (result.IsSuccess)
            {
                // Example: deletedIds {A, B, C} with B used by a tattooing gives Value {B}, and
                // only A and C are deleted.
                result.Value = checkDeleteResult.Value;

                // If every id is still used, restrictedDeletedIds is empty and no session or
                // delete runs, but the call still succeeds.
                List<Guid> restrictedDeletedIds = deletedIds.Except(result.Value).ToList();

                // Supprime les codes mortalité
                if (result.IsSuccess
                    && restrictedDeletedIds.Any())
                {
                    using (PODataAccessSession session = new PODataAccessSession(result))
                    {
                        //Supprime les liens référentiels
                        if (result.IsSuccess)
                        {
                            // Links are removed before the codes, inside the same session, and the
                            // code rows are deleted only if this step succeeded.
                            result.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, restrictedDeletedIds));
                        }

                        if (result.IsSuccess)
                        {
                            using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                            DELETE p FROM @tableIds t 
                                INNER JOIN  PO.PigletMortality p ON t.DomainId = p.DomainId
                                    AND t.Id = p.Id"))
                            {
                                command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                                    domainId,
                                    restrictedDeletedIds,
                                    "tableIds"));

                                command.ExecuteNonQuery();
                            }
                        }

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
        /// Supprime les mortalites d'une liste de fermes
        /// </summary>
        public static BusinessResult<List<Guid>> DeletePigletMortalitiesFarms(
            int domainId,
            List<Guid> farmIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>()
            {
                Value = new List<Guid>()
            };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The link delete must come first because it finds links by joining through
                // PO.PigletMortality; once the code rows are gone the join would match nothing and
                // the links would remain.
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    -- Suppression des liens référentiels
                    DELETE rcl 
                    FROM PO.RepositoryConceptLink rcl
                        INNER JOIN PO.PigletMortality p ON rcl.DomainId = p.DomainId AND rcl.ConceptId = p.Id
                        INNER JOIN @tableIds t ON p.DomainId = t.DomainId AND p.FarmId = t.Id

                    -- Suppression des codes mortalité
                    DELETE p
                    FROM PO.PigletMortality p
                        INNER JOIN @tableIds t ON p.FarmId = t.Id AND p.DomainId = t.DomainId "))
                {
                    // Each farm id is sent in the Id column of the id table, paired with domainId,
                    // which is why the joins compare p.FarmId with t.Id.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                    command.ExecuteNonQuery();
                }

                //  Exécution de la transaction
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Renvoie les Ids fournis dont les PigletMortality sont encore utilisés
        /// </summary>
        private static BusinessResult<List<Guid>> CheckDeletedIds(int domainId, List<Guid> deletedIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT t.Id
                        FROM @tableIds t
                        WHERE Exists(SELECT 1 FROM PO.BreedingEventPigletMortalityValue b WHERE t.DomainId = b.DomainId AND t.Id = b.PigletMortalityId)
	                        OR EXISTS (SELECT 1 FROM PO.Tattooing ta WHERE t.DomainId = ta.DomainId AND t.Id = ta.PigletMortalityId)"))

                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, deletedIds, "tableIds"));

                    using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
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

                // On failure the list is emptied so the caller never gets a partial set of used
                // ids.
                if (!result.IsSuccess)
                {
                    result.Value.Clear();
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Maps one reader row with columns Id, Code, Name and Visible; every select that feeds it
        /// must return those column names.
        /// </summary>
        private static PigletMortality CreatePigletMortality(Data.DataAccessReaderResult dataReader)
        {
            // RepositoryConceptLinks starts empty so callers can use it without a null check when
            // no links are loaded.
            PigletMortality pigletMortality = new PigletMortality()
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                Visible = dataReader.GetValue<bool>("Visible"),
                RepositoryConceptLinks = new RepositoryConceptLinks()
            };

            return pigletMortality;
        }

        /// <summary>
        /// Création du paramètre instance de SqlDataRecord "type de table PigletMortality" pour les procédures stockées
        /// </summary>
        internal static System.Data.SqlClient.SqlParameter CreateTablePigletMortalitySqlParameter(
            int domainId,
            Guid farmId,
            List<PigletMortality> pigletMortalities,
            string parameterName)
        {
            string paramName = parameterName;
            // Accepts the name with or without the leading "@": "tableids" becomes "@tableids",
            // while "@tableids" is kept as is.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }

            System.Data.SqlClient.SqlParameter sqlParameter = new System.Data.SqlClient.SqlParameter(paramName, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTablePigletMortality]";
            // SqlClient rejects an empty record list for a structured parameter, so a null or
            // empty input is sent as null and the joins on it match no rows.
            if (pigletMortalities != null
                && pigletMortalities.Any())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> listSqlDataRecord = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // Code and Name are limited to 10 and 100 characters by this definition.
                Microsoft.SqlServer.Server.SqlMetaData[] tableDefinition = new Microsoft.SqlServer.Server.SqlMetaData[]
				{
					new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("FarmId", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("Code", System.Data.SqlDbType.NVarChar, 10),
					new Microsoft.SqlServer.Server.SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 100),
					new Microsoft.SqlServer.Server.SqlMetaData("Visible", System.Data.SqlDbType.Bit)
				};

                foreach (PigletMortality pigletMortality in pigletMortalities)
                {
                    // The same metadata array is shared by every record; each record holds one
                    // code.
                    Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(tableDefinition);

                    record.SetInt32(0, domainId);
                    record.SetGuid(1, farmId);
                    record.SetGuid(2, pigletMortality.Id);
                    record.SetString(3, pigletMortality.Code);
                    record.SetString(4, pigletMortality.Name);
                    record.SetBoolean(5, pigletMortality.Visible);

                    listSqlDataRecord.Add(record);
                }

                sqlParameter.Value = listSqlDataRecord;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }
        #endregion Methods

        #region RepositoryPigletMortality

        /// <summary>
        /// Charge toutes les entités d'un référentiel
        /// </summary>
        public static BusinessResult<List<RepositoryPigletMortality>> LoadRepositoryPigletMortalities(Guid repositoryId, string language, string country)
        {
            BusinessResult<List<RepositoryPigletMortality>> result = new BusinessResult<List<RepositoryPigletMortality>>();
            List<RepositoryPigletMortality> list = new List<RepositoryPigletMortality>();

            // A null or empty repositoryId adds an error and skips the query; Value is still set
            // to an empty list below.
            if (GuidHelper.IsNullOrEmpty(repositoryId))
            {
                result.AddError(BusinessErrorKindsCore.RepositoryPigletMortalityNull, @"\Core.PigletMortality.Errors.RepositoryPigletMortalityNull");
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Name is taken from the resource in the requested language and country, and
                    // falls back to the repository's own language and country when that lookup
                    // gives NULL.
                    using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT b.Id, b.RepositoryId, b.Code
                                , ISNULL(IW.GetResourceString(b.NameResourceId, @language, @country), IW.GetResourceString(b.NameResourceId, r.LanguageId, r.CountryId)) as Name
                            FROM PO.RepositoryPigletMortality b
	                            INNER JOIN PO.Repository r 
		                            ON r.Id = b.RepositoryId 
                            WHERE r.Id = @repositoryId 
                            ORDER BY b.Code "))
                    {
                        command.SetParam("repositoryId", repositoryId);
                        command.SetParam("language", language);
                        command.SetParam("country", country);

                        using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    list.Add(CreateRepositoryEntity(dataReader));
                                }
                            }
                        }
                    }

                    //  Chargement des liens
                    if (result.IsSuccess)
                    {
                        // Links are looked up by each entity Key, which combines the entry Id and
                        // its RepositoryId.
                        BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>> loadResult =
                            RepositoryDal.LoadRepositoryLinks(list.Select(rb => rb.Key).ToList());
                        result.Merge(loadResult);

                        // loadResult is tested instead of result; the indexer below throws a
                        // KeyNotFoundException if any key is missing from the returned dictionary.
                        if (loadResult.IsSuccess)
                        {
                            foreach (RepositoryPigletMortality repositoryEntity in list)
                            {
                                repositoryEntity.InnerLinks = loadResult.Value[repositoryEntity.Key];
                            }
                        }
                    }

                    session.Complete();
                }
            }

            // Value is set in every case, so callers get the rows read so far even after an error.
            result.Value = list;

            return result;
        }

        /// <summary>
        /// The Key pairs the entry Id with the RepositoryId read from the same row.
        /// </summary>
        private static RepositoryPigletMortality CreateRepositoryEntity(Data.DataAccessReaderResult dataReader)
        {
            return new RepositoryPigletMortality()
            {
                Key = new RepositoryConceptEntityKey()
                {
                    Id = dataReader.GetGuidValue("Id"),
                    RepositoryId = dataReader.GetGuidValue("RepositoryId")
                },
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name")
            };
        }
        #endregion

        #region PigletMortalityValue

        /// <summary>
        /// Charge la liste des valeurs de décompte mortalité pour des évènements zootechniques
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="breedingEventIds">liste des identifiants des évènements zootechniques</param>
        internal static BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> LoadPigletMortalityValues(
            int domainId,
            IEnumerable<Guid> breedingEventIds,
            bool onlyMortalityWithDate = false)
        {
            BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> result = new BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>>();
            result.Value = new Dictionary<Guid, List<PigletMortalityValue>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT m.Id, m.BreedingEventId, m.PigletMortalityId, m.Date, m.Number, m.Weight
                    FROM @tableIds t 
                        INNER JOIN PO.BreedingEventPigletMortalityValue m 
                        ON m.DomainId = t.DomainId
                        AND m.BreedingEventId = t.Id"))
                {
                    // The filter can be appended as a plain WHERE because the base query has none;
                    // it must be added before ExecuteReader runs.
                    if (onlyMortalityWithDate)
                    {
                        // Ajout du filtre de recherche SQL sur la date de la mortaltie de portée.
                        command.CommandText += " WHERE m.Date IS NOT NULL";
                    }

                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

                    using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {

                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                // The first row of an event creates its list; later rows of that
                                // event are added to the same list.
                                if (!result.Value.ContainsKey(breedingEventId))
                                {
                                    result.Value.Add(breedingEventId, new List<PigletMortalityValue>());
                                }

                                PigletMortalityValue value = CreatePigletMortalityValue(dataReader);

                                result.Value[breedingEventId].Add(value);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Met à jour les valeurs "décompte de mortalité" des évènements zootechniques
        /// </summary>
        internal static BusinessResult UpdatePigletMortalityValues(int domainId, Dictionary<Guid, List<PigletMortalityValue>> pigletMortalityValues)
        {
            BusinessResult result = new BusinessResult();

            List<Guid> deletedIds = pigletMortalityValues.Keys.ToList();

            // With no events nothing is opened and the call succeeds.
            if (deletedIds.Any())
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // The delete opens its own session nested in this one; the insert is skipped
                    // if the delete failed.
                    result.Merge(DeletePigletMortalityValues(domainId, deletedIds));

                    if (result.IsSuccess
                        && pigletMortalityValues != null
                        && pigletMortalityValues.Any())
                    {
                        // Keeps only entries whose list is neither null nor empty, so such events
                        // stay cleared after the delete.
                        Dictionary<Guid, List<PigletMortalityValue>> dico = pigletMortalityValues.Where(item => !item.Value.IsNullOrEmpty()).ToDictionary(item => item.Key, item => item.Value);

                        if (dico.Count >= 1)
                        {
                            result.Merge(AddPigletMortalityValues(domainId, dico));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // This outer session completes only when both the delete and the insert
                        // succeeded.
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Ajoute les valeurs "décompte de mortalité"
        /// </summary>
        internal static BusinessResult AddPigletMortalityValues(
            int domainId,
            Dictionary<Guid, List<PigletMortalityValue>> pigletMortalityValues)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.BreedingEventPigletMortalityValue (DomainId, Id, BreedingEventId, PigletMortalityId, Number, Date, Weight) 
                        SELECT DomainId, Id, BreedingEventId, PigletMortalityId, Number, Date, Weight
	                        FROM @tableBreedingEventPigletMortalityValue"))
                {
                    command.Parameters.Add(CreateTableBreedingEventPigletMortalityValueSqlParameter(domainId, pigletMortalityValues, "tableBreedingEventPigletMortalityValue"));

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
        /// Supprime les valeurs "décompte de mortalité" pour un ensemble d'évènements zootechniques.
        /// </summary>
        internal static BusinessResult DeletePigletMortalityValues(
            int domainId,
            IEnumerable<Guid> breedingEventDeletedIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                    DELETE m 
                    FROM PO.BreedingEventPigletMortalityValue m
	                INNER JOIN @tableIds t ON t.DomainId = m.DomainId 
		                AND t.Id = m.BreedingEventId"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventDeletedIds, "tableIds"));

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
        /// Maps one value row; every column except Id may be NULL and maps to a nullable property.
        /// </summary>
        private static PigletMortalityValue CreatePigletMortalityValue(Data.DataAccessReaderResult dataReader)
        {
            PigletMortalityValue pigletMortalityValue = new PigletMortalityValue()
            {
                Id = dataReader.GetGuidValue("Id"),
                PigletMortalityId = dataReader.GetNullableValue<Guid>("PigletMortalityId"),
                Date = dataReader.GetNullableValue<DateTime>("Date"),
                Number = dataReader.GetNullableValue<short>("Number").HasValue ? (int?)(dataReader.GetNullableValue<short>("Number").GetValueOrDefault()) : null,
                Weight = dataReader.GetNullableValue<decimal>("Weight")
            };

            return pigletMortalityValue;
        }

        /// <summary>
        /// Création du paramètre instance de SqlDataRecord "type de table BreedingEventPigletMortalityValue" pour les procédures stockées
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="dicoPigletMortalityValues">Valeurs de décompte mortalité par évènement zootechnique</param>
        /// <param name="parameterName">Nom du paramètre</param>
        private static System.Data.SqlClient.SqlParameter CreateTableBreedingEventPigletMortalityValueSqlParameter(
            int domainId,
            Dictionary<Guid, List<PigletMortalityValue>> dicoPigletMortalityValues,
            string parameterName)
        {
            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }

            System.Data.SqlClient.SqlParameter sqlParameter = new System.Data.SqlClient.SqlParameter(paramName, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableBreedingEventPigletMortalityValue]";
            // An empty dictionary is sent as null, because SqlClient rejects an empty record list
            // for a structured parameter.
            if (dicoPigletMortalityValues != null
                && dicoPigletMortalityValues.Any())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> listSqlDataRecord = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                Microsoft.SqlServer.Server.SqlMetaData[] tableDefinition = new Microsoft.SqlServer.Server.SqlMetaData[]
				{
					new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
					new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("PigletMortalityId", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("Number", System.Data.SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("Date", System.Data.SqlDbType.DateTime),
					new Microsoft.SqlServer.Server.SqlMetaData("Weight", System.Data.SqlDbType.Decimal, 19, 4),
				};

                foreach (KeyValuePair<Guid, List<PigletMortalityValue>> item in dicoPigletMortalityValues)
                {
                    Guid breedingEventId = item.Key;

                    // The breeding event id comes from the dictionary key, not from the value, so
                    // a value is written under the event it is listed with.
                    foreach (PigletMortalityValue pigletMorttalityValue in item.Value)
                    {
                        Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(tableDefinition);

                        record.SetInt32(0, domainId);
                        record.SetGuid(1, pigletMorttalityValue.Id);
                        record.SetGuid(2, breedingEventId);

                        // Fields of a nullable property that has no value are not set, so the
                        // record keeps them as DB null.
                        if (pigletMorttalityValue.PigletMortalityId.HasValue)
                        {
                            record.SetGuid(3, pigletMorttalityValue.PigletMortalityId.Value);
                        }
                        if (pigletMorttalityValue.Number.HasValue)
                        {
                            // The value is narrowed to short to match SmallInt; the unchecked cast
                            // needs Number to stay within -32768 to 32767.
                            record.SetInt16(4, (short)pigletMorttalityValue.Number.Value);
                        }
                        if (pigletMorttalityValue.Date.HasValue)
                        {
                            record.SetDateTime(5, pigletMorttalityValue.Date.Value);
                        }
                        if (pigletMorttalityValue.Weight.HasValue)
                        {
                            record.SetDecimal(6, pigletMorttalityValue.Weight.Value);
                        }

                        listSqlDataRecord.Add(record);
                    }
                }

                sqlParameter.Value = listSqlDataRecord;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }
        #endregion Private Methods

        #region Exist

        /// <summary>
        /// Returns which of the given code ids exist in the domain; missing ids are left out, so
        /// comparing the lengths of input and output shows whether all exist.
        /// </summary>
        internal static BusinessResult<List<Guid>> ExistPigletsMortalities(int domainId, List<Guid> pigletsMortalities)
        {

            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (Data.DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @tableIds t 
                            INNER JOIN PO.PigletMortality s ON t.DomainId = s.DomainId AND t.Id = s.Id "))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(
                        domainId,
                        pigletsMortalities,
                        "tableIds"));

                    using (Data.DataAccessReaderResult dataReader = command.ExecuteReader())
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

                // Completes only on success; on failure the list is cleared so no partial answer
                // is returned.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    result.Value.Clear();
                }

            }

            return result;
        }


        #endregion

    }
}
