/*
 * Reads and writes the farm breeds stored in PO.Breed, and the repository breeds and pig breeding
 * organisations that farm breeds can be linked to. Each method opens its own PODataAccessSession
 * on a BusinessResult that gathers errors and carries the returned value. Loads build Breed
 * entities through CreateEntity and then, depending on BreedPart flags, add repository concept
 * links and usage flags. Writes run CheckBreed first, then write the row and its links in one
 * session that is completed only when every step succeeded. The import methods load repository and
 * farm breeds, match the requested codes in memory, create or relink breeds, and persist them
 * through SaveBreeds, which sends them as a table-valued parameter built by
 * CreateTableBreedSqlParameter.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Repositories;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Classe Dal pour Breed
    /// </summary>
    internal static class BreedDal
    {
        /// <summary>
        /// Chargement
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant du site d'élevage</param>
        /// <returns>Liste des races</returns>
        public static BusinessResult<List<Breed>> LoadBreeds(int domainId, Guid farmId, BreedPart breedPart = BreedPart.All)
        {
            // The result is handed to the session, and the code reads IsSuccess right after each
            // command runs, so it relies on the session reporting command failures on this result
            // rather than throwing.
            BusinessResult<List<Breed>> businessResult = new BusinessResult<List<Breed>>();
            // Breeds are gathered in a local list and assigned to Value only at the end, after the
            // failure branch below has had a chance to empty it.
            List<Breed> breeds = new List<Breed>();
            using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
							SELECT Id, Code, Name, EndOfUse, Visible
							FROM PO.Breed 
							WHERE DomainId = @domainId 
								AND FarmId = @farmId 
							ORDER BY Code, Name "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // The loop also stops as soon as the result turns to failure. The ORDER BY
                        // returns breeds sorted by Code, then Name.
                        while (dataReader.Read() && businessResult.IsSuccess)
                        {
                            // CreateEntity gives every breed an empty RepositoryConceptLinks
                            // object, so breeds that get no entry from the link lookup below still
                            // expose non-null links.
                            breeds.Add(CreateEntity(dataReader));
                        }
                    }
                }

                // On complète avec les informations de liens référentiel et si la race est utilisée 
                if (businessResult.IsSuccess && breedPart.HasFlag(BreedPart.RepositoryConceptsLinks))
                {
                    // One batched call fetches links for all loaded ids and returns a dictionary
                    // keyed by breed id; a breed with no entry keeps the empty links set by
                    // CreateEntity.
                    BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> repositoryLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, breeds.Select(b => b.Id).ToList());
                    businessResult.Merge(repositoryLinksResult);
                    if (businessResult.IsSuccess)
                    {
                        foreach (Breed breed in breeds)
                        {
                            if (repositoryLinksResult.Value.ContainsKey(breed.Id))
                            {
                                breed.RepositoryConceptLinks = repositoryLinksResult.Value[breed.Id];
                            }
                        }
                    }
                }

                // On complète avec les informations de liens référentiel et si la race est utilisée 
                if (businessResult.IsSuccess && breedPart.HasFlag(BreedPart.UsedBreeds))
                {
                    // Two separate usage queries run. UsedBreeds looks at animals, breeders,
                    // crosses, farrowings and coverings; UsedCrossBreed looks only at crosses that
                    // carry a repository link.
                    BusinessResult<List<Guid>> breedUsedResult = UsedBreeds(domainId, breeds.Select(breed => breed.Id).ToList());
                    businessResult.Merge(breedUsedResult);
                    BusinessResult<List<Guid>> breedUsedInCrossBreedResult = UsedCrossBreed(domainId, breeds.Select(breed => breed.Id).ToList());
                    businessResult.Merge(breedUsedInCrossBreedResult);

                    // Each flag is written only when its own list is non-empty, and an empty list
                    // leaves that flag at the Breed default. For example, with used = {B1} and an
                    // empty cross list, B1.IsUsed becomes true and B2.IsUsed false, while
                    // IsUsedInRepositoryCrossBreed is not written for either.
                    if (businessResult.IsSuccess && (!breedUsedResult.Value.IsNullOrEmpty() || !breedUsedInCrossBreedResult.Value.IsNullOrEmpty()))
                    {
                        foreach (Breed breed in breeds)
                        {
                            if (!breedUsedResult.Value.IsNullOrEmpty())
                            {
                                breed.IsUsed = breedUsedResult.Value.Contains(breed.Id);
                            }

                            if (!breedUsedInCrossBreedResult.Value.IsNullOrEmpty())
                            {
                                breed.IsUsedInRepositoryCrossBreed = breedUsedInCrossBreedResult.Value.Contains(breed.Id);
                            }
                        }
                    }
                }

                // On any failure the caller receives an empty list instead of a partial one; the
                // errors stay on the result.
                if (!businessResult.IsSuccess)
                {
                    breeds.Clear();
                }

                // Complete is called whether or not an error occurred; by this point a failed load
                // has already emptied its list.
                acessSession.Complete();
            }

            businessResult.Value = breeds;

            return businessResult;
        }

        /// <summary>
        /// Chargement des races de production des unités de production données
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="breedIds">Identifiants de races</param>
        /// <returns>Listes de races de production par unité de production</returns>
        internal static BusinessResult<Dictionary<Guid, List<Guid>>> LoadBreedProductionUnits(int domainId, List<Guid> breedIds)
        {
            // Builds a map from production unit id to the breed ids that share its farm.
            BusinessResult<Dictionary<Guid, List<Guid>>> businessResult = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            {
                // Value is created before the session opens, so callers always receive a
                // dictionary, even an empty one.
                businessResult.Value = new Dictionary<Guid, List<Guid>>();

                using (PODataAccessSession transaction = new PODataAccessSession(businessResult))
                {
                    // Each requested breed is paired with every production unit on the same farm.
                    // For example, breeds B1 and B2 on farm F, where F has units P1 and P2, give
                    // P1 → [B1, B2] and P2 → [B1, B2]. Breeds on a farm with no production unit
                    // add nothing.
                    using (DataAccessCommand cmd = transaction.CreateSqlCommand(
                        @"
                        SELECT pu.Id AS ProductionUnitId, b.Id AS BreedId
                        FROM @tableIds t 
                            INNER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.Id = t.Id
                            INNER JOIN PO.ProductionUnit pu ON pu.DomainId = b.DomainId AND pu.FarmId = b.FarmId"))
                    {
                        // The helper tags each id with domainId, and both joins use that domain
                        // together with the id, so ids from another domain find no row.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedIds, "tableIds"));

                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    Guid productionUnitId = reader.GetGuidValue("ProductionUnitId");
                                    // The first row for a unit creates its list; later rows for
                                    // the same unit append to it.
                                    if (!businessResult.Value.ContainsKey(productionUnitId))
                                    {
                                        businessResult.Value.Add(productionUnitId, new List<Guid>());
                                    }

                                    businessResult.Value[productionUnitId].Add(reader.GetGuidValue("BreedId"));
                                }
                            }
                        }
                    }

                    // A failed read leaves no partial map behind.
                    if (!businessResult.IsSuccess)
                    {
                        businessResult.Value.Clear();
                    }

                    transaction.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="breedIds">Identifiants des races</param>
        /// <param name="breedPart">Partie chargée de la race</param>
        /// <returns>Liste des races</returns>
        public static BusinessResult<List<Breed>> LoadBreeds(int domainId, IEnumerable<Guid> breedIds, BreedPart breedPart = BreedPart.All)
        {
            // Unlike the farm overload, this one fills Value directly; the query has no ORDER BY,
            // and ids with no stored breed are simply absent.
            BusinessResult<List<Breed>> businessResult = new BusinessResult<List<Breed>>();
            businessResult.Value = new List<Breed>();

            using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
						SELECT b.Id, b.Code, b.Name, b.EndOfUse, b.Visible 
						FROM @tableIds t 
							INNER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.Id = t.Id"))
                {
                    // Each id in breedIds is paired with domainId in the table parameter that the
                    // join reads.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Breed breed = CreateEntity(dataReader);
                                businessResult.Value.Add(breed);
                            }
                        }
                    }
                }

                // On complète avec les informations de liens référentiel et si la race est utilisée 
                if (businessResult.IsSuccess && breedPart.HasFlag(BreedPart.RepositoryConceptsLinks))
                {
                    // The same link enrichment as the farm overload: breeds missing from the
                    // dictionary keep their empty links.
                    BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> repositoryLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, businessResult.Value.Select(b => b.Id).ToList());
                    businessResult.Merge(repositoryLinksResult);
                    if (businessResult.IsSuccess)
                    {
                        foreach (Breed breed in businessResult.Value)
                        {
                            if (repositoryLinksResult.Value.ContainsKey(breed.Id))
                            {
                                breed.RepositoryConceptLinks = repositoryLinksResult.Value[breed.Id];
                            }
                        }
                    }
                }

                // On complète avec l'information d'utilisation
                if (businessResult.IsSuccess && breedPart.HasFlag(BreedPart.UsedBreeds))
                {
                    // Only UsedBreeds runs here, so IsUsedInRepositoryCrossBreed is never written
                    // by this overload.
                    BusinessResult<List<Guid>> breedUsedResult = UsedBreeds(domainId, businessResult.Value.Select(breed => breed.Id).ToList());
                    businessResult.Merge(breedUsedResult);

                    // IsUsed is written only when at least one breed is in use; with no used breed
                    // at all, every IsUsed keeps its default.
                    if (businessResult.IsSuccess && breedUsedResult.Value != null && breedUsedResult.Value.Count > 0)
                    {
                        foreach (Breed breed in businessResult.Value)
                        {
                            breed.IsUsed = breedUsedResult.Value.Contains(breed.Id);
                        }
                    }
                }

                // Clearing on failure keeps callers from working with breeds whose enrichment is
                // incomplete.
                if (!businessResult.IsSuccess)
                {
                    businessResult.Value.Clear();
                }

                acessSession.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement multiple des races
        /// </summary>
        public static BusinessResult<List<Breed>> LoadBreeds(List<ConceptKey> keys)
        {
            // Each ConceptKey carries its own domain, so breeds from several domains can be loaded
            // in one call. No links or usage flags are added, and every breed keeps the empty
            // links from CreateEntity.
            BusinessResult<List<Breed>> operationResult = new BusinessResult<List<Breed>>()
            {
                Value = new List<Breed>()
            };

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(operationResult))
            {
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(@"
                            SELECT b.Id, b.Code, b.Name, b.EndOfUse, b.Visible
                            FROM @tableIds t
							    INNER JOIN PO.Breed b
							        ON t.DomainId = b.DomainId AND t.Id = b.Id"))
                {
                    // This helper overload builds the table from the keys themselves instead of
                    // from one domain and a list of ids.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(keys, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (operationResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                operationResult.Value.Add(CreateEntity(dataReader));
                            }
                        }
                    }
                }

                // Unlike the other loads, this one completes the session only on success.
                if (operationResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return operationResult;
        }

        /// <summary>
        /// Ajout
        /// </summary>
        public static BusinessResult AddBreed(int domainId, Guid farmId, Breed breed)
        {
            // Validation runs in its own session before the write session is opened, so a clash of
            // code or name stops the insert before any row is written.
            BusinessResult businessResult = new BusinessResult();

            businessResult.Merge(CheckBreed(domainId, farmId, breed));

            if (businessResult.IsSuccess)
            {
                using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
                {
                    if (businessResult.IsSuccess)
                    {
                        // The caller supplies breed.Id; the insert writes it as given, together
                        // with the domain and farm passed in.
                        using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
							INSERT INTO PO.Breed (Id, DomainId, FarmId, Code, Name, EndOfUse, Visible)
							VALUES (@id, @domainId, @farmId, @code, @name, @endOfUse, @visible) "))
                        {
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("farmId", farmId);
                            cmd.SetParam("id", breed.Id);
                            cmd.SetParam("code", breed.Code);
                            cmd.SetParam("name", breed.Name);
                            cmd.SetParam("endOfUse", breed.EndOfUse);
                            cmd.SetParam("visible", breed.Visible);

                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        // Links are saved in the same session as the row and only after the insert
                        // succeeded, keyed by the new breed id.
                        businessResult.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, breed.Id, breed.RepositoryConceptLinks));
                    }

                    // Complete is reached only when both the row and its links were written
                    // without error.
                    if (businessResult.IsSuccess)
                    {
                        acessSession.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Mise à jour d'une liste de races
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="breeds">Races à créer</param>
        /// <returns>Code race, identifiant Porc créé</returns>
        public static BusinessResult<Dictionary<Guid, Guid>> CreateBreeds(int domainId, Guid farmId, List<Breed> breeds)
        {
            // Création des nouvelles races
            // Pour chaque race dont le code n'est pas déjà utilisé, on crée
            // S'il y a un doublon avec une race dont le code est déjà utilisé, on applique le nom et code
            // Sinon, sois on prend le nom fourni avec X où X est la nième fois que le nom est déjà utilisé dans l'exploitation
            // Exemple : On importe 3 verrats avec tous le même code et le même nom
            // - Verrat1 -> Code = V1, Name = Verrat
            // - Verrat2 -> Code = V1, Name = Verrat1
            // - Verrat3 -> Code = V1, Name = Verrat2
            BusinessResult<Dictionary<Guid, Guid>> businessResult = new BusinessResult<Dictionary<Guid, Guid>>();
            {
                // Value is created up front, so an empty dictionary is returned when nothing could
                // be read.
                businessResult.Value = new Dictionary<Guid, Guid>();

                // Worked case for the naming step in the batch below: the farm already has names
                // Verrat and Verrat1, and a new code arrives named Verrat. Verrat is taken, so a
                // level 1 row appears; Verrat1 is taken, so level 2 follows; Verrat2 is free, so
                // recursion stops. MAX is 2 and the breed is inserted as Verrat2. A name that is
                // free stays at level 0 and is inserted unchanged.
                using (PODataAccessSession transaction = new PODataAccessSession(businessResult))
                {
                    // The batch first copies into @tableUnknownBreed the requested rows whose code
                    // is not yet in the farm, so rows whose code exists are never inserted. The
                    // recursive CTE then gives each such row level 0 if its name is free and level
                    // 1 if it is taken, and from any row at level L it adds L+1 when Name followed
                    // by L is taken. The insert writes DomainId, Id, FarmId, Code, Name and
                    // Visible.
                    using (DataAccessCommand cmd = transaction.CreateSqlCommand(@"
								declare @tableUnknownBreed PO.TypeTableBreed

								--Liste des codes race n'existants pas dans l'exploitation
								INSERT INTO @tableUnknownBreed(DomainId, Id, FarmId, Code, Name, Visible, EndOfUse)
								SELECT t.DomainId, t.Id, t.FarmId, t.Code, t.Name, t.Visible, t.EndOfUse
								FROM @breedsToCreate t
									LEFT OUTER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.FarmId = t.FarmId AND b.Code = t.Code
								WHERE b.Id IS NULL;

								WITH CTE_Breeds(DomainId, Id, FarmId, Code, Name, Visible, [Level])
								AS
								(
									-- Toutes les races demandées dont le nom n'est pas déjà utilisé
									SELECT t.DomainId, t.Id, t.FarmId, t.Code, t.Name, t.Visible, 0 as [Level]
									FROM @tableUnknownBreed t
										LEFT OUTER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.FarmId = t.FarmId AND b.Name = t.Name
									WHERE b.Name IS NULL
									UNION ALL
									-- Toutes les races demandées dont le nom est déjà utilisé
									SELECT t.DomainId, t.Id, t.FarmId, t.Code, t.Name, t.Visible, 1 as [Level]
									FROM @tableUnknownBreed t
										INNER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.FarmId = t.FarmId AND b.Name = t.Name
									UNION ALL
									-- Récursivité : Toutes les races demandées dont le nom + X est déjà utilisé
									SELECT t.DomainId, t.Id, t.FarmId, t.Code, t.Name, t.Visible, [Level] + 1
									FROM CTE_Breeds t
										INNER  JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.FarmId = t.FarmId AND b.Name = t.Name + CAST ([LEVEL] as nvarchar(3))
								)
								-- Si level = 0, alors ajout avec le nom demandé (car nom non utilisé)
								-- Sinon, ajout avec le nom demandé + Level
								INSERT INTO PO.Breed(DomainId, Id, FarmId, Code, Name, Visible)
								SELECT b.DomainId, b.Id, b.FarmId, b.Code, 
									CASE MAX([Level]) 
										WHEN 0 THEN b.Name 
										ELSE b.Name + CAST(MAX([Level]) as nvarchar(3))
									END,
									b.Visible
								FROM CTE_Breeds b
								GROUP BY b.DomainId, b.Id, b.FarmId, b.Code, b.Name, b.Visible;

								--On retourne les identifiants des races créées et déjà existantes
								SELECT t.Id AS SourceId, b.Id
								FROM @breedsToCreate t
									INNER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.FarmId = t.FarmId 
								WHERE b.Code = t.Code"))
                    {
                        // The whole input list travels as one PO.TypeTableBreed table parameter,
                        // stamped with domainId and farmId by the helper.
                        cmd.Parameters.Add(CreateTableBreedSqlParameter(domainId, farmId, breeds, "breedsToCreate"));

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // The last select pairs each requested row with the farm breed
                                    // holding its code, whether just inserted or already present.
                                    // For example, a requested X with code V1 in a farm that
                                    // already has Y with code V1 gives X → Y, so callers can map
                                    // their ids to stored ids.
                                    businessResult.Value.Add(dataReader.GetGuidValue("SourceId"), dataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        transaction.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Crée un paramètre de "type" Table
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="breeds">Races à créer</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL</returns>
        private static SqlParameter CreateTableBreedSqlParameter(int domainId, Guid farmId, List<Breed> breeds, string parameterName)
        {
            // Both "tablebreeds" and "@tablebreeds" end up as "@tablebreeds"; the prefix is added
            // only when it is missing.
            string localParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                localParameterName = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(localParameterName, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            // TypeName names the server-side table type, and records are filled by ordinal, so the
            // metadata below must list that type's columns in the same order.
            sqlParameter.TypeName = "[PO].[TypeTableBreed]";
            List<global::Microsoft.SqlServer.Server.SqlDataRecord> sources = new List<global::Microsoft.SqlServer.Server.SqlDataRecord>();
            // The array order fixes the ordinals 0 to 6 used by the Set calls below. Code is
            // declared as NVarChar(10) and Name as NVarChar(100).
            global::Microsoft.SqlServer.Server.SqlMetaData[] metaData = new global::Microsoft.SqlServer.Server.SqlMetaData[]
            {
                    new global::Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                    new global::Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                    new global::Microsoft.SqlServer.Server.SqlMetaData("FarmId", System.Data.SqlDbType.UniqueIdentifier),
                    new global::Microsoft.SqlServer.Server.SqlMetaData("Code", System.Data.SqlDbType.NVarChar, 10),
                    new global::Microsoft.SqlServer.Server.SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 100),
                    new global::Microsoft.SqlServer.Server.SqlMetaData("Visible", System.Data.SqlDbType.Bit),
                    new global::Microsoft.SqlServer.Server.SqlMetaData("EndOfUse", System.Data.SqlDbType.Date)
            };

            foreach (Breed item in breeds)
            {
                global::Microsoft.SqlServer.Server.SqlDataRecord record = new global::Microsoft.SqlServer.Server.SqlDataRecord(metaData);
                // Every record receives the domainId and farmId arguments, not values taken from
                // the breed, so all rows of one call belong to one domain and farm.
                record.SetInt32(0, domainId);
                record.SetGuid(1, item.Id);
                record.SetGuid(2, farmId);
                record.SetString(3, item.Code);
                record.SetString(4, item.Name);
                record.SetBoolean(5, item.Visible);
                // When EndOfUse has no value, ordinal 6 is left unset and the record keeps DBNull
                // for that column.
                if (item.EndOfUse.HasValue)
                {
                    record.SetDateTime(6, item.EndOfUse.Value);
                }

                sources.Add(record);
            }

            // The parameter value is the list of records, one per breed, in input order.
            sqlParameter.Value = sources;

            return sqlParameter;
        }

        /// <summary>
        /// Vérification d'une race
        /// </summary>
        private static BusinessResult CheckBreed(int domainId, Guid farmId, Breed breed)
        {
            // Looks for other breeds of the same farm that share the code or the name, and turns
            // each clash into an error on the returned result.
            BusinessResult businessResult = new BusinessResult();
            // Clashing rows are collected during the read, and the errors are added only after the
            // session has closed.
            List<Breed> otherBreeds = new List<Breed>();

            using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
            {
                if (businessResult.IsSuccess)
                {
                    // Id != @id excludes the breed being checked, so an update that keeps its own
                    // code and name does not clash with itself.
                    using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
						SELECT Code, Name
						FROM PO.Breed 
						WHERE DomainId = @domainId 
							AND FarmId = @farmId
							AND Id != @id 
							AND (Code = @code OR Name = @name) "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmid", farmId);
                        cmd.SetParam("id", breed.Id);
                        cmd.SetParam("code", breed.Code);
                        cmd.SetParam("name", breed.Name);

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            Breed item = null;

                            while (dataReader.Read())
                            {
                                // Rows are kept only while the result is still successful; after a
                                // failure the loop reads the rest without keeping them.
                                if (businessResult.IsSuccess)
                                {
                                    item = new Breed();

                                    item.Code = dataReader.GetStringValue("Code");
                                    item.Name = dataReader.GetStringValue("Name");

                                    otherBreeds.Add(item);
                                }
                            }
                        }
                    }
                }

                // The check is read-only, so the session is completed in every case.
                acessSession.Complete();
            }

            if (businessResult.IsSuccess)
            {
                // Each clashing row can add one code error, one name error or both. For example,
                // others (V1, Alpha) and (V2, Verrat) checked against (V1, Verrat) give a code
                // error from the first row and a name error from the second.
                foreach (Breed item in otherBreeds)
                {
                    // Codes are compared with C# string equality, which is ordinal, while names go
                    // through POStringHelper.AreEqual.
                    if (item.Code == breed.Code)
                    {
                        businessResult.AddError(() => breed.Code, BusinessErrorKindsCore.BreedCodeAllreadyUsed, "//Core.Breeding.Errors.CodeAllreadyExists", breed.Code);
                    }

                    if (POStringHelper.AreEqual(item.Name, breed.Name))
                    {
                        businessResult.AddError(() => breed.Name, BusinessErrorKindsCore.BreedNameAllreadyUsed, "//Core.Breeding.Errors.NameAllreadyExists", breed.Name);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Mise à jour
        /// </summary>
        public static BusinessResult UpdateBreed(int domainId, Guid farmId, Breed breed)
        {
            // Runs the same clash check as AddBreed, then updates the row and rewrites its links
            // in one session.
            BusinessResult businessResult = new BusinessResult();

            // The breed's own Id is excluded from the check, so it can keep its current code and
            // name.
            businessResult.Merge(CheckBreed(domainId, farmId, breed));

            if (businessResult.IsSuccess)
            {
                using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
                {
                    if (businessResult.IsSuccess)
                    {
                        // The WHERE clause uses only the domain and the Id; farmId serves the
                        // check and is not part of this update. Code, Name, EndOfUse and Visible
                        // are all overwritten with the values passed in.
                        using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
							UPDATE PO.Breed
							SET Code = @code, Name = @name, EndOfUse = @endOfUse, Visible = @visible
							WHERE DomainId = @domainId 
								AND Id = @id "))
                        {
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("id", breed.Id);
                            cmd.SetParam("code", breed.Code);
                            cmd.SetParam("name", breed.Name);
                            cmd.SetParam("endOfUse", breed.EndOfUse);
                            cmd.SetParam("visible", breed.Visible);

                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        // Links are saved after the row update, in the same session, using the
                        // breed's Id.
                        businessResult.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, breed.Id, breed.RepositoryConceptLinks));
                    }

                    if (businessResult.IsSuccess)
                    {
                        // The session is completed only when both the update and the link save
                        // succeeded.
                        acessSession.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Suppresion des races rattachées à un ou plusieurs sites
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmIds">Identifiant des sites</param>
        public static BusinessResult DeleteBreedsOfFarms(int domainId, List<Guid> farmIds)
        {
            // Removes every breed of the given farms together with their repository links.
            BusinessResult businessResult = new BusinessResult();
            {
                using (PODataAccessSession cx = new PODataAccessSession(businessResult))
                {
                    // Links are deleted first because that statement finds them by joining
                    // PO.Breed on the farm. Run after the breed delete, the join would find no
                    // breeds and the links would stay.
                    using (DataAccessCommand cmd = cx.CreateSqlCommand(@"
					-- Suppression des liens référentiels
					DELETE rcl 
					FROM PO.RepositoryConceptLink rcl
						INNER JOIN PO.Breed b ON rcl.DomainId = b.DomainId AND rcl.ConceptId = b.Id
						INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND b.FarmId = t.Id

					-- Suppression des races
					DELETE b
					FROM PO.Breed b
						INNER JOIN @tableIds t ON b.FarmId = t.Id AND b.DomainId = t.DomainId "))
                    {
                        // Here the table holds farm ids; both statements compare t.Id with
                        // b.FarmId, not with a breed id.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));

                        cmd.ExecuteNonQuery();
                    }

                    if (businessResult.IsSuccess)
                    {
                        cx.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Suppresion des races
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="ids">Identifiant des races</param>
        /// <returns></returns>
        public static BusinessResult<List<Guid>> DeleteBreeds(int domainId, List<Guid> ids)
        {
            // Deletes the requested breeds that are not in use and returns the ids that were found
            // in use and so were kept.
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            // After the usage check this list holds the in-use ids; it is what the method returns.
            List<Guid> breedIdsToBeDeleted = new List<Guid>();

            // On filtre sur les races utilisées
            BusinessResult<List<Guid>> breedUsedResult = UsedBreeds(domainId, ids);
            businessResult.Merge(breedUsedResult);

            if (businessResult.IsSuccess)
            {
                breedIdsToBeDeleted = breedUsedResult.Value;
            }

            // S'il y a des races non utilisées, on les supprime
            if (businessResult.IsSuccess)
            {
                // For example, ids {A, B, C} with B in use give unused {A, C}: A and C are deleted
                // and [B] is returned.
                List<Guid> unusedBreedIds = ids.Except(breedIdsToBeDeleted).ToList();
                // When every requested breed is in use, no session is opened and only the used ids
                // come back.
                if (unusedBreedIds.Count > 0)
                {
                    using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
                    {
                        if (businessResult.IsSuccess)
                        {
                            // Repository links of the unused breeds are removed before their rows,
                            // in the same session.
                            businessResult.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, unusedBreedIds));
                        }

                        if (businessResult.IsSuccess)
                        {
                            // Suppression des races non utilisées 
                            using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
								DELETE b
								FROM PO.Breed b
									INNER JOIN @tableIds t ON b.Id = t.Id AND b.DomainId = t.DomainId"))
                            {
                                cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, unusedBreedIds, "tableIds"));

                                cmd.ExecuteNonQuery();
                            }
                        }

                        if (businessResult.IsSuccess)
                        {
                            acessSession.Complete();
                        }
                        else
                        {
                            // On failure the returned list is emptied, while the errors stay on
                            // the result.
                            breedIdsToBeDeleted.Clear();
                        }
                    }
                }
            }

            businessResult.Value = breedIdsToBeDeleted;

            return businessResult;
        }

        /// <summary>
        /// Retourne la liste des races qui ne peuvent pas être supprimées parce que liées à des animaux,
        /// des saillies ou des valeurs génétiques.
        /// </summary>
        /// <returns>Liste des codes de races ne pouvant être supprimées</returns>
        public static BusinessResult<List<Guid>> UsedBreeds(int domainId, List<Guid> ids)
        {
            // Returns, among the given ids, those referenced by at least one usage table.
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            List<Guid> usedBreedIds = new List<Guid>();
            using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
            {
                if (businessResult.IsSuccess)
                {
                    // Seven selects are combined with UNION, which also removes duplicates, so an
                    // id referenced in several places is returned once. Only ids present in the
                    // table parameter can come back.
                    using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
						SELECT distinct aci.BreedId
						FROM PO.AnimalCareerInit aci
							INNER JOIN @tableIds t ON aci.BreedId = t.Id AND aci.DomainId = t.DomainId
						UNION 
						SELECT distinct b.BreedId
						FROM PO.Breeder b
							INNER JOIN @tableIds t ON b.BreedId = t.Id AND b.DomainId = t.DomainId
						UNION
						SELECT distinct cb.ChildBreedId AS BreedId
						FROM PO.CrossBreed cb
							INNER JOIN @tableIds t ON cb.ChildBreedId = t.Id AND cb.DomainId = t.DomainId 
						UNION
						SELECT distinct cb.FatherBreedId AS BreedId
						FROM PO.CrossBreed cb
							INNER JOIN @tableIds t ON cb.FatherBreedId = t.Id AND cb.DomainId = t.DomainId 
						UNION
						SELECT distinct cb.MotherBreedId AS BreedId
						FROM PO.CrossBreed cb
							INNER JOIN @tableIds t ON cb.MotherBreedId = t.Id AND cb.DomainId = t.DomainId 
                        UNION   -- Les tatoués
                        SELECT distinct bf.ChildBreedId AS BreedId
                        FROM PO.BreedingFarrowing bf
                            INNER JOIN @tableIds t ON bf.ChildBreedId = t.Id AND bf.DomainId = t.DomainId 
                        UNION   -- Les verrats de saillies
                        SELECT distinct bc.BoarBreedId AS BreedId
                        FROM PO.BreedingCovering bc
                            INNER JOIN @tableIds t ON bc.BoarBreedId = t.Id AND bc.DomainId = t.DomainId "))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                // The read stops as soon as the result records a failure.
                                while (dataReader.Read() && businessResult.IsSuccess)
                                {
                                    usedBreedIds.Add(dataReader.GetGuidValue("BreedId"));
                                }
                            }
                        }
                    }
                }

                if (!businessResult.IsSuccess)
                {
                    // A failed query yields an empty list, not a partial one.
                    usedBreedIds.Clear();
                }

                acessSession.Complete();
            }

            businessResult.Value = usedBreedIds;

            return businessResult;
        }

        /// <summary>
        /// Retourne la liste des races qui ne peuvent pas être supprimées parce que liées à des croisements lié à des référentiels.
        /// </summary>
        /// <returns>Liste des codes de races ne pouvant être supprimées</returns>
        private static BusinessResult<List<Guid>> UsedCrossBreed(int domainId, List<Guid> ids)
        {
            // Returns, among the given ids, those used as child, father or mother in a cross that
            // has a repository concept link.
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            List<Guid> usedBreedIds = new List<Guid>();

            using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
            {
                if (businessResult.IsSuccess)
                {
                    // Each branch joins PO.RepositoryConceptLink on the cross breed's Id, so a
                    // breed used only in crosses with no link is not returned here, although
                    // UsedBreeds still reports it.
                    using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
						SELECT distinct cb.ChildBreedId AS BreedId
						FROM PO.CrossBreed cb
							INNER JOIN @tableIds t ON cb.ChildBreedId = t.Id AND cb.DomainId = t.DomainId 
                            INNER JOIN PO.RepositoryConceptLink r ON cb.DomainId = r.DomainId And cb.Id = r.ConceptId
						UNION
						SELECT distinct cb.FatherBreedId AS BreedId
						FROM PO.CrossBreed cb
							INNER JOIN @tableIds t ON cb.FatherBreedId = t.Id AND cb.DomainId = t.DomainId 
                            INNER JOIN PO.RepositoryConceptLink r ON cb.DomainId = r.DomainId And cb.Id = r.ConceptId
						UNION
						SELECT distinct cb.MotherBreedId AS BreedId
						FROM PO.CrossBreed cb
							INNER JOIN @tableIds t ON cb.MotherBreedId = t.Id AND cb.DomainId = t.DomainId 
                            INNER JOIN PO.RepositoryConceptLink r ON cb.DomainId = r.DomainId And cb.Id = r.ConceptId "))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dataReader.Read() && businessResult.IsSuccess)
                                {
                                    usedBreedIds.Add(dataReader.GetGuidValue("BreedId"));
                                }
                            }
                        }
                    }
                }

                if (!businessResult.IsSuccess)
                {
                    usedBreedIds.Clear();
                }

                // The query only reads, and the session is completed whatever the outcome.
                acessSession.Complete();
            }

            businessResult.Value = usedBreedIds;

            return businessResult;
        }

        /// <summary>
        /// Retourne un résultats informant si les races données existent en BD
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="breedIds">Identifiants des races à contrôler</param>
        /// <returns>Informe si les races données existent en BD</returns>
        public static BusinessResult<List<Guid>> ExistBreeds(int domainId, List<Guid> breedIds)
        {
            // Value starts as an empty list, so a missing id is reported by its absence, never by
            // a null.
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                // Returns the subset of requested ids that have a stored breed; for example, {A,
                // B} with only A stored gives [A].
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(@"
						SELECT t.Id
						FROM @tableIds t 
							INNER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.Id = t.Id "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                businessResult.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // Completes on success; on failure it empties the partial list instead.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
                else
                {
                    businessResult.Value.Clear();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement des races référentielles
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        public static BusinessResult<List<RepositoryBreed>> LoadRepositoryBreeds(Guid repositoryId, string language, string country)
        {
            // Loads the breeds of one repository, each with its localised name and its inner
            // repository links.
            BusinessResult<List<RepositoryBreed>> businessResult = new BusinessResult<List<RepositoryBreed>>();
            List<RepositoryBreed> repositoryBreeds = new List<RepositoryBreed>();

            // A null or empty repository id adds an error and skips the query; Value is still set
            // to an empty list below.
            if (GuidHelper.IsNullOrEmpty(repositoryId))
            {
                businessResult.AddError(BusinessErrorKindsCore.RepositoryBreedNull, @"\Core.Breeding.Errors.RepositoryBreedNull");
            }

            if (businessResult.IsSuccess)
            {
                using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
                {
                    // The name is resolved in the requested language and country; ISNULL falls
                    // back to the repository's own language and country when that first lookup
                    // yields null.
                    using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
							SELECT b.Id, b.RepositoryId, b.Code
								, ISNULL(IW.GetResourceString(b.NameResourceId, @language, @country), IW.GetResourceString(b.NameResourceId, r.LanguageId, r.CountryId)) as Name
								, b.EndOfUse, b.RepositoryPigBreedingOrganizationId
							FROM PO.RepositoryBreed b
								INNER JOIN PO.Repository r 
									ON r.Id = b.RepositoryId
							WHERE r.Id = @repositoryId 
							ORDER BY b.Code "))
                    {
                        cmd.SetParam("repositoryId", repositoryId);
                        cmd.SetParam("language", language);
                        cmd.SetParam("country", country);
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    repositoryBreeds.Add(CreateRepositoryEntity(dataReader));
                                }
                            }
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        // On complète pour avoir les liens
                        BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>> links = RepositoryDal.LoadRepositoryLinks(repositoryBreeds.Select(rb => rb.Key).ToList());
                        businessResult.Merge(links);
                        if (businessResult.IsSuccess)
                        {
                            foreach (RepositoryBreed item in repositoryBreeds)
                            {
                                // The indexer expects the link lookup to return an entry for every
                                // key passed to it.
                                item.InnerLinks = links.Value[item.Key];
                            }
                        }
                    }

                    // The session is completed here even when the link lookup failed.
                    acessSession.Complete();
                }
            }

            businessResult.Value = repositoryBreeds;

            return businessResult;
        }

        /// <summary>
        /// Chargement des organismes de contrôles de performances associés à ce référentiel
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        public static BusinessResult<List<RepositoryPigBreedingOrganization>> LoadRepositoryPigBreedingOrganizations(Guid repositoryId)
        {
            // Loads the pig breeding organisations of one repository, sorted by Name and then
            // Code.
            BusinessResult<List<RepositoryPigBreedingOrganization>> businessResult = new BusinessResult<List<RepositoryPigBreedingOrganization>>();
            List<RepositoryPigBreedingOrganization> repositoryPigBreeds = new List<RepositoryPigBreedingOrganization>();

            // Same guard as LoadRepositoryBreeds: an empty repository id gives an error and no
            // query.
            if (GuidHelper.IsNullOrEmpty(repositoryId))
            {
                businessResult.AddError(BusinessErrorKindsCore.RepositoryBreedNull, @"\Core.Breeding.Errors.RepositoryBreedNull");
            }

            if (businessResult.IsSuccess)
            {
                using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
                {
                    if (businessResult.IsSuccess)
                    {
                        using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
							SELECT Id, RepositoryId, Code, Name
							FROM PO.RepositoryPigBreedingOrganization
							WHERE RepositoryId = @repositoryId
							ORDER BY Name, Code "))
                        {
                            cmd.SetParam("RepositoryId", repositoryId);
                            using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                            {
                                // The read stops as soon as the result records a failure.
                                while (dataReader.Read() && businessResult.IsSuccess)
                                {
                                    RepositoryPigBreedingOrganization item = new RepositoryPigBreedingOrganization();

                                    // Each organisation is keyed by its own Id together with the
                                    // repository it belongs to.
                                    item.Key = new RepositoryConceptEntityKey()
                                    {
                                        Id = dataReader.GetGuidValue("Id"),
                                        RepositoryId = dataReader.GetGuidValue("RepositoryId"),
                                    };
                                    item.Code = dataReader.GetStringValue("Code");
                                    item.Name = dataReader.GetStringValue("Name");

                                    repositoryPigBreeds.Add(item);
                                }
                            }
                        }
                    }

                    // After a failure the list is emptied, so callers never receive part of it.
                    if (!businessResult.IsSuccess)
                    {
                        repositoryPigBreeds.Clear();
                    }

                    acessSession.Complete();
                }
            }

            businessResult.Value = repositoryPigBreeds;

            return businessResult;
        }

        /// <summary>
        /// Création d'une entité OBjet métier Breed à partir d'un curseur.
        /// </summary>
        /// <param name="dataReader">curseur de donnée.</param>
        /// <returns>Entité OBjet métier Breed.</returns>
        private static Breed CreateEntity(DataAccessReaderResult dataReader)
        {
            // RepositoryConceptLinks is always set to a new empty object, so code such as the
            // import methods can read Links without a null check.
            return new Breed()
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                EndOfUse = dataReader.GetNullableValue<DateTime>("EndOfUse"),
                Visible = dataReader.GetValue<bool>("Visible"),
                RepositoryConceptLinks = new RepositoryConceptLinks(),
            };
        }

        /// <summary>
        /// Création d'une entité OBjet métier RepositoryBreed à partir d'un curseur.
        /// </summary>
        /// <param name="dataReader">curseur de donnée.</param>
        /// <returns>Entité OBjet métier RepositoryBreed.</returns>
        private static RepositoryBreed CreateRepositoryEntity(DataAccessReaderResult dataReader)
        {
            // Maps one reader row from PO.RepositoryBreed into a RepositoryBreed keyed by its Id
            // and RepositoryId.
            RepositoryBreed repositoryBreed = new RepositoryBreed();

            repositoryBreed.Key = new RepositoryConceptEntityKey()
                {
                    Id = dataReader.GetGuidValue("Id"),
                    RepositoryId = dataReader.GetGuidValue("RepositoryId"),
                };
            repositoryBreed.Code = dataReader.GetStringValue("Code");
            repositoryBreed.Name = dataReader.GetStringValue("Name");
            repositoryBreed.EndOfUse = dataReader.GetNullableValue<DateTime>("EndOfUse");

            // The organisation key is set only when the id read is not null or empty; it reuses
            // the repository id of the breed's own key.
            Guid pigBreedingOrganization = dataReader.GetGuidValue("RepositoryPigBreedingOrganizationId");
            if (!GuidHelper.IsNullOrEmpty(pigBreedingOrganization))
            {
                repositoryBreed.PigBreedingOrganization = new RepositoryConceptEntityKey()
                {
                    Id = pigBreedingOrganization,
                    RepositoryId = repositoryBreed.Key.RepositoryId,
                };
            }

            return repositoryBreed;
        }

        /// <summary>
        /// Chargement des races des site données liêes aux races d'un référentiels
        /// </summary>
        public static BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> LoadRepositoryBreedBreedLinks(int domainId, Guid repositoryId, Guid? farmId)
        {
            // Maps each repository breed to the farm breeds linked to it, keeping only the locked
            // link when one exists.
            BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> businessResult = new BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>>();
            businessResult.Value = new Dictionary<RepositoryConceptEntityKey, List<Guid>>();

            using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
            {
                // Rows are sorted by repository concept and then by IsLocked descending, so within
                // each concept a locked link, if any, comes first. The join keeps only links whose
                // breed belongs to the given farm.
                using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
						SELECT l.RepositoryId, l.RepositoryConceptId, l.ConceptId, l.IsLocked
						FROM PO.RepositoryConceptLink l
                            INNER JOIN PO.Breed b ON l.DomainId = b.DomainId And b.Id = l.ConceptId AND b.FarmId = @farmId
						WHERE l.DomainId = @domainId AND l.RepositoryId = @repositoryId
						ORDER BY l.RepositoryConceptId, IsLocked Desc "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("repositoryId", repositoryId);
                    // A null farmId is sent as the default Guid value.
                    cmd.SetParam("farmId", farmId.GetValueOrDefault());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            // The state carried across rows: the concept of the previous row and
                            // whether that concept's first row was locked.
                            Guid? previousRepositoryConceptId = null;
                            Guid? repositoryConceptId = null;
                            bool lockedFound = false;

                            while (dataReader.Read())
                            {
                                repositoryConceptId = dataReader.GetGuidValue("RepositoryConceptId");
                                // A row with the same concept as the previous one is added only
                                // when the first row was not locked. For example, R1 rows (B1,
                                // locked) then (B2, unlocked) give R1 → [B1], while R2 rows (B3,
                                // unlocked) then (B4, unlocked) give R2 → [B3, B4].
                                if (repositoryConceptId.Equals(previousRepositoryConceptId) && !lockedFound)
                                {
                                    businessResult.Value[new RepositoryConceptEntityKey { RepositoryId = repositoryId, Id = repositoryConceptId.Value }].Add(dataReader.GetGuidValue("ConceptId"));
                                }
                                else if (!repositoryConceptId.Equals(previousRepositoryConceptId))
                                {
                                    businessResult.Value.Add(new RepositoryConceptEntityKey { RepositoryId = repositoryId, Id = repositoryConceptId.Value }, new List<Guid> { dataReader.GetGuidValue("ConceptId") });
                                    // Only the first row of each concept sets lockedFound, which
                                    // thanks to the sort order is true exactly when that concept
                                    // has a locked link.
                                    lockedFound = dataReader.GetValue<bool>("IsLocked");
                                }

                                previousRepositoryConceptId = repositoryConceptId;
                            }
                        }
                    }
                }

                // A failed read returns an empty dictionary.
                if (!businessResult.IsSuccess)
                {
                    businessResult.Value.Clear();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Chargement des codes races des référentiels liêes aux races d'un site
        /// </summary>
        public static BusinessResult<Dictionary<Guid, string>> LoadBreedRepositoryLinks(int domainId, Guid repositoryId, IEnumerable<Guid> breedIds)
        {
            // Maps each given farm breed id to the code of the repository breed it is linked to in
            // one repository.
            BusinessResult<Dictionary<Guid, string>> businessResult = new BusinessResult<Dictionary<Guid, string>>();
            businessResult.Value = new Dictionary<Guid, string>();

            // An empty or null id list skips the session entirely and returns an empty dictionary.
            if (!breedIds.IsNullOrEmpty())
            {
                using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
                {
                    // The join compares the table's ProductionUnitId column with the link's
                    // RepositoryId, and that column is where the repository filter comes from;
                    // t.Id is matched with the farm breed id.
                    using (DataAccessCommand cmd = acessSession.CreateSqlCommand(@"
                        SELECT l.ConceptId, b.Code
                        FROM @tableIds t
	                        INNER JOIN PO.RepositoryConceptLink l 
                                ON t.DomainId = l.DomainId 
                                AND t.ProductionUnitId = l.RepositoryId
                                AND t.Id = l.ConceptId
                            INNER JOIN PO.RepositoryBreed b 
                                ON l.RepositoryId = b.RepositoryId 
                                AND l.RepositoryConceptId = b.Id
                        WHERE l.DomainId = @domainId "))
                    {
                        cmd.SetParam("domainId", domainId);
                        // This helper overload receives repositoryId alongside the breed ids to
                        // fill the table parameter.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, repositoryId, breedIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (businessResult.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    businessResult.Value.Add(dataReader.GetGuidValue("ConceptId"), dataReader.GetStringValue("Code"));
                                }
                            }
                        }
                    }

                    acessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Resolves each requested code to farm breed ids through one repository, linking or
        /// creating farm breeds as needed. A code that cannot be resolved and is not created is
        /// left out of the result.
        /// </summary>
        internal static BusinessResult<Dictionary<string, List<Guid>>> ImportBreedsWithRepository(int domainId, Guid farmId, Guid repositoryId, IEnumerable<string> breedCodes, string language, string country, bool isBreedToCreate)
        {
            BusinessResult<Dictionary<string, List<Guid>>> businessResult = new BusinessResult<Dictionary<string, List<Guid>>>();

            businessResult.Value = new Dictionary<string, List<Guid>>();

            // The outer session encloses the loads and SaveBreeds, which open their own sessions;
            // it is completed only if every step succeeded.
            using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
            {
                // Liste des nouvelles races à sauvegarder
                List<Breed> newBreeds = new List<Breed>();
                List<RepositoryBreed> repositoryBreeds = null;
                List<Breed> breeds = null;

                // Chargement des races référentiels
                BusinessResult<List<RepositoryBreed>> repositoryBreedsResult = LoadRepositoryBreeds(repositoryId, language, country);
                // A failed repository load skips the farm load, and the matching loop below is
                // skipped as well.
                businessResult.Merge(repositoryBreedsResult);
                if (businessResult.IsSuccess)
                {
                    repositoryBreeds = repositoryBreedsResult.Value;

                    // Chargement des races du site
                    BusinessResult<List<Breed>> farmBreedresult = LoadBreeds(domainId, farmId);
                    // The farm load uses the default BreedPart.All, because the matching below
                    // reads each breed's RepositoryConceptLinks.
                    businessResult.Merge(farmBreedresult);
                    if (businessResult.IsSuccess)
                    {
                        breeds = farmBreedresult.Value;
                    }
                }

                // Pour chaque code, on recherche toutes les entités de race du site ayant un lien sur la race référentiel de correspondance
                if (businessResult.IsSuccess)
                {
                    foreach (string breedCode in breedCodes)
                    {
                        // The code is matched against repository breeds with AreEqual, and the
                        // first match is taken.
                        RepositoryBreed repositoryBreed = repositoryBreeds.FirstOrDefault(item => item.Code.AreEqual(breedCode));
                        if (repositoryBreed != null)
                        {
                            // These are the farm breeds already linked to this repository breed;
                            // if any exist, they win over matching by code.
                            List<Breed> linkedBreeds = breeds.Where(breed => breed.RepositoryConceptLinks.Links.Exists(item => item.Key == repositoryBreed.Key)).ToList();
                            if (linkedBreeds.IsNullOrEmpty())
                            {
                                // On retourne le code pig de l'entité de revenante la plus pertinante
                                Breed breed = breeds.FirstOrDefault(item => item.Code.AreEqual(breedCode));
                                // No farm breed has the code either, so a new one is created only
                                // when isBreedToCreate is set.
                                if (breed == null)
                                {
                                    if (isBreedToCreate)
                                    {
                                        string searchName = repositoryBreed.Name;
                                        int level = 1;
                                        // The name is made unique among farm breeds, including
                                        // those created earlier in this call. For example, with
                                        // Large White and Large White1 taken, the tries are Large
                                        // White, then Large White1, and the result is Large
                                        // White2.
                                        while (breeds.Exists(item => item.Name.AreEqual(searchName)))
                                        {
                                            searchName = string.Format(CultureInfo.CurrentCulture, @"{0}{1}", repositoryBreed.Name, level++);
                                        }

                                        breed = new Breed()
                                        {
                                            Id = Guid.NewGuid(),
                                            Code = repositoryBreed.Code,
                                            Name = searchName,
                                            EndOfUse = repositoryBreed.EndOfUse,
                                            Visible = true,
                                            IsUsed = false,
                                            RepositoryConceptLinks = new RepositoryConceptLinks(),
                                        };

                                        breed.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink()
                                        {
                                            Key = repositoryBreed.Key,
                                            RepositoryId = repositoryId,
                                            IsLocked = repositoryBreed.Name.AreEqual(breed.Name),
                                        });

                                        newBreeds.Add(breed);
                                        // The new breed joins the working list, so later codes in
                                        // the same call see its code and name.
                                        breeds.Add(breed);
                                        businessResult.Value.Add(breedCode, new List<Guid> { breed.Id });
                                    }
                                }
                                else if (!breed.RepositoryConceptLinks.Links.Any(item => item.RepositoryId.IsEqual(repositoryId) && item.Key.HasValue))
                                {
                                    // On ne prend que la race non liée (aucunes races liées au référentiels)
                                    // Puis les règles suivantes pour le choix de la race par ordre de priorité décroissant
                                    // - Si la race trouvée par le code est sans lien référentiel alors on retourne le code pig de l'entité (race en cours d'analyse)
                                    // - SI pas de liens,
                                    //   - Si la race possède des liens référentiels, alors on match avec un lien fort (force des liens)
                                    //   - Si match avec propriétés faibles, alors on complète les liens avec le lien référentiel de la race référentiel
                                    if (!breed.RepositoryConceptLinks.Links.Exists(item => item.IsLocked) && BreedRule.AreEqualStrongLinkMinimalAttributes(breed, repositoryBreed))
                                    {
                                        // A locked link is added only when the breed has no locked
                                        // link yet and the strong attribute rule matches.
                                        breed.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink()
                                        {
                                            Key = repositoryBreed.Key,
                                            RepositoryId = repositoryId,
                                            IsLocked = true,
                                        });
                                        businessResult.Value.Add(breedCode, new List<Guid> { breed.Id });
                                        // The existing breed goes into newBreeds so that
                                        // SaveBreeds rewrites it together with the new link.
                                        newBreeds.Add(breed);
                                    }
                                    else if (BreedRule.AreEqualWeakLinkMinimalAttributes(breed, repositoryBreed))
                                    {
                                        // Otherwise, a weak match adds an unlocked link; with
                                        // neither match the code stays out of the result.
                                        breed.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink()
                                        {
                                            Key = repositoryBreed.Key,
                                            RepositoryId = repositoryId,
                                            IsLocked = false,
                                        });
                                        businessResult.Value.Add(breedCode, new List<Guid> { breed.Id });
                                        newBreeds.Add(breed);
                                    }
                                }
                            }
                            else
                            {
                                // On retourne toutes les races liées à ce référentiel qui ont le même code de correspondance données
                                if (linkedBreeds.Count == 1)
                                {
                                    // Both branches return the ids of all linked breeds; a single
                                    // link gives a one-item list.
                                    businessResult.Value.Add(breedCode, new List<Guid> { linkedBreeds[0].Id });
                                }
                                else
                                {
                                    businessResult.Value.Add(breedCode, linkedBreeds.Select(item => item.Id).ToList());
                                }
                            }
                        }
                        else
                        {
                            // On regarde si on trouve une race ayant le code de correspondance 
                            // Le cas arrive si on est en train d'importer des races dans un site auquel on vient d'affecter un référentiel pas encore enregistré
                            // Ou si une race a été créé dans le site
                            Breed breed = breeds.FirstOrDefault(item => item.Code.AreEqual(breedCode));
                            // The code is not in the repository, so the farm breed with the same
                            // code is used, or a new breed with no repository link is created.
                            if (breed == null)
                            {
                                if (isBreedToCreate)
                                {
                                    string searchName = breedCode;
                                    int level = 1;
                                    while (breeds.Exists(item => item.Name.AreEqual(searchName)))
                                    {
                                        searchName = string.Format(CultureInfo.CurrentCulture, @"{0}{1}", breedCode, level++);
                                    }

                                    breed = new Breed()
                                    {
                                        Id = Guid.NewGuid(),
                                        Code = breedCode,
                                        Name = searchName,
                                        Visible = true,
                                        RepositoryConceptLinks = new RepositoryConceptLinks(),
                                    };

                                    // The new breed carries no repository link, since there is no
                                    // repository breed to link it to.
                                    newBreeds.Add(breed);
                                    breeds.Add(breed);
                                    businessResult.Value.Add(breedCode, new List<Guid> { breed.Id });
                                }
                            }
                            else if (!breed.RepositoryConceptLinks.Links.Any(item => item.RepositoryId.IsEqual(repositoryId) && item.Key.HasValue))
                            {
                                // An existing breed is returned only when it has no keyed link in
                                // this repository; otherwise the code stays out of the result.
                                businessResult.Value.Add(breedCode, new List<Guid> { breed.Id });
                            }
                        }
                    }
                }

                // On sauvegarde les races en édition ajoutées à la liste
                if (businessResult.IsSuccess && !newBreeds.IsNullOrEmpty())
                {
                    // SaveBreeds updates breeds that already exist by Id, inserts the new ones,
                    // and saves the links of all of them.
                    BusinessResult breedSaveResult = SaveBreeds(domainId, farmId, newBreeds);
                    businessResult.Merge(breedSaveResult);
                }

                // Si c'est OK, on valide la transaction
                if (businessResult.IsSuccess)
                {
                    acessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Resolves each code to one farm breed id by exact code match, creating missing breeds
        /// when isBreedToCreate is set, with no repository involved.
        /// </summary>
        internal static BusinessResult<Dictionary<string, Guid>> ImportBreedsWithoutRepository(int domainId, Guid farmId, IEnumerable<string> breedCodes, bool isBreedToCreate)
        {
            BusinessResult<Dictionary<string, Guid>> businessResult = new BusinessResult<Dictionary<string, Guid>>();

            businessResult.Value = new Dictionary<string, Guid>();

            using (PODataAccessSession acessSession = new PODataAccessSession(businessResult))
            {
                // Liste des nouvelles races à sauvegarder
                List<Breed> newBreeds = new List<Breed>();
                List<Breed> breeds = null;

                // Chargement des races du site
                BusinessResult<List<Breed>> farmBreedresult = LoadBreeds(domainId, farmId, BreedPart.None);
                // BreedPart.None skips link and usage loading, since only codes and names are
                // compared here.
                businessResult.Merge(farmBreedresult);
                if (businessResult.IsSuccess)
                {
                    breeds = farmBreedresult.Value;

                    // Pour chaque code, on complète la liste des couples (espèce, code)
                    // pour les codes qui n'existent pas dans la liste des données on ajoute la nouvelle race à la liste
                    foreach (string breedCode in breedCodes)
                    {
                        // The first breed whose code matches with AreEqual is taken; breeds
                        // created earlier in this call are included.
                        Breed breed = breeds.FirstOrDefault(item => item.Code.AreEqual(breedCode));
                        if (breed == null)
                        {
                            if (isBreedToCreate)
                            {
                                // The name starts as the code and gets the suffixes 1, 2 and so on
                                // until no farm breed uses it.
                                string searchName = breedCode;
                                int level = 1;
                                while (breeds.Exists(item => item.Name.AreEqual(searchName)))
                                {
                                    searchName = string.Format(CultureInfo.CurrentCulture, @"{0}{1}", breedCode, level++);
                                }

                                breed = new Breed()
                                {
                                    Id = Guid.NewGuid(),
                                    Code = breedCode,
                                    Name = searchName,
                                    Visible = true,
                                    RepositoryConceptLinks = new RepositoryConceptLinks(),
                                };

                                newBreeds.Add(breed);
                                breeds.Add(breed);
                                businessResult.Value.Add(breedCode, breed.Id);
                            }
                        }
                        else
                        {
                            // An existing breed is returned whatever its repository links are.
                            businessResult.Value.Add(breedCode, breed.Id);
                        }
                    }
                }

                // On sauvegarde les races en édition ajoutées à la liste
                if (businessResult.IsSuccess && isBreedToCreate && !newBreeds.IsNullOrEmpty())
                {
                    // Saving runs only when new breeds were built; existing breeds are not
                    // rewritten.
                    BusinessResult breedSaveResult = SaveBreeds(domainId, farmId, newBreeds);
                    businessResult.Merge(breedSaveResult);
                }

                // Si c'est OK, on valide la transaction
                if (businessResult.IsSuccess)
                {
                    acessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Writes a batch of breeds for one farm, updating rows whose Id exists and inserting the
        /// others, and then saves their repository links.
        /// </summary>
        internal static BusinessResult SaveBreeds(int domainId, Guid farmId, List<Breed> breeds)
        {
            BusinessResult businessResult = new BusinessResult();

            // Within the batch, the UPDATE runs before the INSERT, so rows inserted by this batch
            // are not touched again by the update.
            using (PODataAccessSession transaction = new PODataAccessSession(businessResult))
            {
                // Sauvegarde de la liste de races
                using (DataAccessCommand cmd = transaction.CreateSqlCommand(@"
							UPDATE b
							SET	Code = t.code
								, Name = t.Name
								, EndOfUse = t.EndOfUse
								, Visible = t.Visible
							FROM @tablebreeds t
								INNER JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.Id = t.Id

							INSERT INTO PO.Breed (DomainId, Id, FarmId, Code, Name, EndOfUse, Visible)
							SELECT t.DomainId, t.Id, t.FarmId, t.Code, t.Name, t.EndOfUse, t.Visible
							FROM @tablebreeds t
								LEFT JOIN PO.Breed b ON b.DomainId = t.DomainId AND b.Id = t.Id
							WHERE b.Id IS NULL"))
                {
                    // The breeds travel as one PO.TypeTableBreed table parameter, with domainId
                    // and farmId stamped on every row.
                    cmd.Parameters.Add(CreateTableBreedSqlParameter(domainId, farmId, breeds, "tablebreeds"));

                    cmd.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    // Sauvegarde des liens référentiels
                    Dictionary<Guid, RepositoryConceptLinks> repositoryConceptLinks = new Dictionary<Guid, RepositoryConceptLinks>();
                    // The links of every breed in the list are passed on, including empty link
                    // objects, keyed by breed Id.
                    foreach (Breed item in breeds)
                    {
                        repositoryConceptLinks.Add(item.Id, item.RepositoryConceptLinks);
                    }

                    businessResult.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, repositoryConceptLinks));
                }

                if (businessResult.IsSuccess)
                {
                    // The session is completed only when both the breed rows and the links were
                    // saved.
                    transaction.Complete();
                }
            }

            return businessResult;
        }
    }
}
