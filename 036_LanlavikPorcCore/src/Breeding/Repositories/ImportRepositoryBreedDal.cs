/*
 * Reads and writes the breed, crossbreed and pig breeding organisation rows of an imported
 * reference in the PO schema. It also copies a few reference attributes onto the farm-side
 * PO.Breed and PO.CrossBreed rows reached through concept links. Each loading or writing method
 * opens its own PODataAccessSession bound to a BusinessResult and runs one SQL command. Load
 * methods call Complete unconditionally, while write methods call it only if the result is still
 * successful. Writes pass their rows as one table-valued parameter named @table, built by a
 * private helper whose SqlMetaData column order must match the server table type named in
 * TypeName.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Progiciel.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    /// <summary>
    /// Couche d'accès aux données spécifiques à la synchronisation des races de référence
    /// </summary>
    internal static class ImportRepositoryBreedDal
    {
        /// <summary>
        /// Méthode permettant de charger une référence de races
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult<List<ImportRepositoryBreed>> LoadRepositoryBreeds(Guid repositoryId)
        {
            // The result object is handed to the session below, and its IsSuccess flag is what
            // gates reading the rows and is what the caller inspects.
            BusinessResult<List<ImportRepositoryBreed>> result = new BusinessResult<List<ImportRepositoryBreed>>();
            // The list is created before the query runs, so a caller always gets a non-null list.
            // It stays empty when the repository has no breeds or when the query does not succeed.
            result.Value = new List<ImportRepositoryBreed>();
            // The session is bound to the result, and disposing it at the end of the block ends
            // the unit of work whether or not Complete was reached.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Only rows of the given repository are returned. All six columns listed here are
                // the ones the reader helper below looks up by name, so renaming a column in this
                // SELECT breaks CreateRepositoryBreed.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id, r.Code, r.NameResourceId, r.EndOfUse, r.RepositoryPigBreedingOrganizationId
                    FROM PO.RepositoryBreed r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    // Binds the @repositoryId placeholder of the WHERE clause. The name passed
                    // here must stay identical to the one used in the SQL text.
                    command.SetParam("repositoryId", repositoryId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Rows are read only while the result still reports success, so a failed
                        // execution leaves Value as the empty list created above rather than a
                        // partial one.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row becomes one ImportRepositoryBreed, and rows are
                                // appended in the order the reader returns them. The query has no
                                // ORDER BY, so that order is not guaranteed.
                                result.Value.Add(CreateRepositoryBreed(dataReader));
                            }
                        }
                    }
                }
                // Complete is called even when reading failed. The state of the operation is
                // carried by result, not by whether the session completed.
                session.Complete();
            }
            // The caller must check IsSuccess before trusting Value, since Value is non-null in
            // every case.
            return result;
        }

        /// <summary>
        /// Méthode permettant d'ajouter une référence de races
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="breeds">Races</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult AddRepositoryBreeds(Guid repositoryId, List<ImportRepositoryBreed> breeds)
        {
            // Unlike the load methods, this write method creates a non-generic result because it
            // only reports success or failure.
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Inserts every row of the table-valued parameter in one statement. The
                // RepositoryId column comes from the parameter builder, which stamps the method's
                // repositoryId on each row whatever the breeds carry.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryBreed(RepositoryId, Id, Code, NameResourceId, EndOfUse, RepositoryPigBreedingOrganizationId)
                    SELECT t.RepositoryId, t.Id, t.Code, t.NameResourceId, t.EndOfUse, t.RepositoryPigBreedingOrganizationId
                        FROM @table t "))
                {
                    // The name "table" is turned into "@table" by the builder so it matches the
                    // placeholder in the SQL text. An empty or null list is sent as a table with
                    // no rows, so nothing is inserted.
                    command.Parameters.Add(CreateRepositoryBreedsSqlParameter(repositoryId, breeds, "table"));
                    command.ExecuteNonQuery();
                }
                // Complete is reached only if the INSERT left the result successful. Otherwise the
                // session is disposed without completing and the insert is not committed as done.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour une référence de races
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="breeds">Races</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult UpdateRepositoryBreeds(Guid repositoryId, List<ImportRepositoryBreed> breeds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Only existing rows whose RepositoryId and Id both match a row of @table are
                // changed. Rows of @table without a stored counterpart are silently ignored, and
                // stored rows missing from @table keep their values.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.NameResourceId = t.NameResourceId
                            , r.EndOfUse = t.EndOfUse
                            , r.RepositoryPigBreedingOrganizationId = t.RepositoryPigBreedingOrganizationId
                        FROM PO.RepositoryBreed r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    // The same builder as the insert is used, so the update receives exactly the
                    // columns the INSERT would write, and a null organisation or end-of-use date
                    // overwrites the stored value with NULL.
                    command.Parameters.Add(CreateRepositoryBreedsSqlParameter(repositoryId, breeds, "table"));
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
        /// Méthode permettant de supprimer une référence de races
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="breedIds">Identifiants des races</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult DeleteRepositoryBreeds(Guid repositoryId, IEnumerable<Guid> breedIds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Three deletes run in one command and in this order. First come the links in
                // PO.RepositoryLink where the concept appears on either side, then the concept
                // links, and only then the breed rows themselves, so that no link row is left
                // pointing at a removed breed.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryConceptLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryConceptId = t.Id

                DELETE c
                FROM PO.RepositoryBreed c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // The key table holds one row per breed id, each paired with repositoryId. For
                    // example, ids {A, B} in repository R give the rows (A, R) and (B, R), and all
                    // three deletes match against them.
                    command.Parameters.Add(CreateTableIdSqlParameter(repositoryId, breedIds, "table"));
                    command.ExecuteNonQuery();
                }
                // If any of the three deletes fails, Complete is skipped, so the whole command is
                // treated as one unit rather than leaving the links removed and the breeds kept.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour à minima les attributs des races de génétique à partir d'une référence
        /// </summary>
        /// <param name="repository">Référence</param>
        /// <param name="names">Noms des ressources</param>
        /// <param name="strongLinks">Liaisons fortes</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult UpdateBreedStrongLinks(ImportRepositoryBreedLoaded repository, List<ImportRepositoryConceptLink> strongLinks, Dictionary<Guid, string> names)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Updates the farm-side PO.Breed rows keyed by DomainId and Id. Only Code, Name
                // and EndOfUse are written. The other columns of the table type are filled by the
                // builder solely because the type requires them.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    UPDATE c
                    SET   c.Code = t.Code
                        , c.Name = t.Name
                        , c.EndOfUse = t.EndOfUse
                    FROM PO.Breed c
                        INNER JOIN @table t
                            ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // The builder turns each strong link into a farm breed row, taking values from
                    // the loaded repository breed and the names dictionary. Links whose repository
                    // breed is not found produce no row, so the UPDATE simply skips them.
                    command.Parameters.Add(CreateBreedsSqlParameter(strongLinks, repository, names, "table"));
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
        /// Méthode permettant de créer une référence de race
        /// </summary>
        /// <param name="dataReader">Lecteur de données</param>
        /// <returns>Référence de race</returns>
        private static ImportRepositoryBreed CreateRepositoryBreed(DataAccessReaderResult dataReader)
        {
            // Maps one reader row by column name. EndOfUse and the organisation id are read as
            // nullable values, so NULL in the database becomes a null property rather than a
            // default date or Guid.Empty.
            ImportRepositoryBreed breed = new ImportRepositoryBreed
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                NameResourceId = dataReader.GetStringValue("NameResourceId"),
                EndOfUse = dataReader.GetNullableValue<DateTime>("EndOfUse"),
                PigBreedingOrganizationId = dataReader.GetNullableValue<Guid>("RepositoryPigBreedingOrganizationId")
            };
            return breed;
        }

        /// <summary>
        /// Méthode permettant de créer une structured request parameter représentant une table d'identifiants (Id et RepositoryId)
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="ids">Identifiants</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre Sql</returns>
        private static SqlParameter CreateTableIdSqlParameter(Guid repositoryId, IEnumerable<Guid> ids, string parameterName)
        {
            // Accepts a name with or without the leading "@". For example, "table" becomes
            // "@table" and "@table" is left as is, so it always matches the placeholder in the
            // SQL.
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }
            // A Structured parameter is how SqlClient sends a table-valued parameter. Its rows are
            // supplied as SqlDataRecord objects whose layout is given by SqlMetaData.
            SqlParameter parameter = new SqlParameter(paramName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // The server-side table type named here must exist and declare the same columns in the
            // same order as the metadata below, because records are matched to it by position.
            parameter.TypeName = "[PO].[TypeTableRepositoryConceptKey]";
            // An empty enumeration of SqlDataRecord is rejected by SqlClient, so the no-ids case
            // falls through to a null Value, which the server sees as an empty table.
            if (!ids.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();
                // This key type lists Id before RepositoryId, the reverse of the other builders,
                // and the SetGuid ordinals below follow that order: 0 is the concept id and 1 is
                // the repository.
                var tableParameterMetadata = new[]
                {
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier)
                    };
                // Every id yields one record. Duplicate ids are not removed, so they produce
                // duplicate key rows, which only make the joined deletes match the same rows
                // again.
                foreach (Guid id in ids)
                {
                    var record = new SqlDataRecord(tableParameterMetadata);
                    record.SetGuid(0, id);
                    record.SetGuid(1, repositoryId);
                    records.Add(record);
                }
                parameter.Value = records;
                return parameter;
            }
            // Reached when there are no ids. With a null table the three deletes match nothing and
            // succeed without removing any row.
            parameter.Value = null;
            return parameter;
        }

        /// <summary>
        /// Méthode permettant de créer une structured request parameter représentant une collection de races de référence
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="breeds">Races</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre Sql</returns>
        private static SqlParameter CreateRepositoryBreedsSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryBreed> breeds, string parameterName)
        {
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }
            SqlParameter parameter = new SqlParameter(paramName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // The records built below must follow the column order of this server type, which the
            // metadata array declares.
            parameter.TypeName = "[PO].[TypeTableRepositoryBreed]";
            if (!breeds.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();
                // The six columns follow the type's declared order, not the order used in the
                // INSERT text. Sizes bound the values, for example Code at 10 characters and
                // NameResourceId at 100.
                var tableParameterMetadata = new[]
                {
                        new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("RepositoryPigBreedingOrganizationId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("NameResourceId", SqlDbType.VarChar, 100L),
                        new SqlMetaData("Code", SqlDbType.NVarChar, 10L),
                        new SqlMetaData("EndOfUse", SqlDbType.Date)
                    };
                foreach (ImportRepositoryBreed breed in breeds)
                {
                    var record = new SqlDataRecord(tableParameterMetadata);
                    // The repository id comes from the method argument, not from the breed, so
                    // every row lands in the same repository.
                    record.SetGuid(0, repositoryId);
                    record.SetGuid(1, breed.Id);
                    // When the breed has no organisation, ordinal 2 is left unset. A freshly
                    // created SqlDataRecord field is DBNull, so the row carries NULL for
                    // RepositoryPigBreedingOrganizationId.
                    if (breed.PigBreedingOrganizationId.HasValue)
                    {
                        record.SetGuid(2, breed.PigBreedingOrganizationId.Value);
                    }
                    // NameResourceId and Code are written as given. These columns are declared
                    // non-nullable by the metadata only in size, so their content is passed
                    // through unchanged.
                    record.SetString(3, breed.NameResourceId);
                    record.SetString(4, breed.Code);
                    // A missing end-of-use date likewise leaves ordinal 5 unset, sending NULL to
                    // the Date column.
                    if (breed.EndOfUse.HasValue)
                    {
                        record.SetDateTime(5, breed.EndOfUse.Value);
                    }
                    records.Add(record);
                }
                parameter.Value = records;
                return parameter;
            }
            parameter.Value = null;
            return parameter;
        }

        /// <summary>
        /// Méthode permettant de créer une structured request parameter représentant une collection de races de la ferme d'élevage
        /// </summary>
        /// <param name="links">Liaisons</param>
        /// <param name="repository">Référence</param>
        /// <param name="names">Noms des ressources</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre Sql</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static SqlParameter CreateBreedsSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryBreedLoaded repository, Dictionary<Guid, string> names, string parameterName)
        {
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }
            SqlParameter parameter = new SqlParameter(paramName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // The farm-side breed type has more columns than the strong-link UPDATE reads, and
            // every record must still match its full layout.
            parameter.TypeName = "[PO].[TypeTableBreed]";
            if (!links.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();
                // The seven columns are DomainId, Id, FarmId, Code, Name, Visible and EndOfUse, in
                // the server type's order. The ordinals 0 to 6 used below index into this array.
                var tableParameterMetadata = new[]
                {
                        new SqlMetaData("DomainId", SqlDbType.Int),
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("Code", SqlDbType.NVarChar, 10L),
                        new SqlMetaData("Name", SqlDbType.NVarChar, 100L),
                        new SqlMetaData("Visible", SqlDbType.Bit),
                        new SqlMetaData("EndOfUse", SqlDbType.Date)
                    };
                foreach (ImportRepositoryConceptLink link in links)
                {
                    // Finds the repository breed that the link points to by comparing its Id with
                    // link.RepositoryConceptId. This is a linear scan per link, so n links over m
                    // breeds cost n×m comparisons.
                    var breed = repository.Breeds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, link.RepositoryConceptId));
                    // A link whose repository breed is not in the loaded repository contributes no
                    // row. For example, three links with two matches give two records.
                    if (breed != null)
                    {
                        var record = new SqlDataRecord(tableParameterMetadata);
                        // The row is keyed by the link's domain and farm concept id, which are the
                        // two columns the UPDATE joins PO.Breed on. The repository breed's own id
                        // is not sent.
                        record.SetInt32(0, link.DomainId);
                        record.SetGuid(1, link.ConceptId);
                        // FarmId and Visible at ordinal 5 are fixed values that fill the type's
                        // layout. The UPDATE does not assign them, so they never reach PO.Breed.
                        record.SetGuid(2, Guid.Empty);
                        record.SetString(3, breed.Code);
                        // The name is looked up by the farm concept id, not by the repository
                        // breed id. Without an entry, ordinal 4 stays NULL and the UPDATE writes
                        // NULL into PO.Breed.Name.
                        if (names.ContainsKey(link.ConceptId))
                        {
                            record.SetString(4, names[link.ConceptId]);
                        }
                        record.SetBoolean(5, false);
                        if (breed.EndOfUse.HasValue)
                        {
                            record.SetDateTime(6, breed.EndOfUse.Value);
                        }
                        records.Add(record);
                    }
                }
                // Links can all fail to match even when the input is not empty, so the resulting
                // list is checked again and replaced by null to avoid sending SqlClient an empty
                // record list.
                parameter.Value = records.IsNullOrEmpty() ? null : records;
                return parameter;
            }
            parameter.Value = null;
            return parameter;
        }

        /// <summary>
        /// Méthode permettant de charger une référence de croisements
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult<List<ImportRepositoryCrossBreed>> LoadRepositoryCrossBreeds(Guid repositoryId)
        {
            BusinessResult<List<ImportRepositoryCrossBreed>> result = new BusinessResult<List<ImportRepositoryCrossBreed>>();
            result.Value = new List<ImportRepositoryCrossBreed>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Selects every crossbreed column of the repository. CreateRepositoryCrossBreed
                // reads each of these by name, so the two lists must stay in step.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id
                        , r.FatherRepositoryBreedId, r.MotherRepositoryBreedId, r.ChildRepositoryBreedId
                        , r.FemalesTattooing, r.MalesTattooing, r.StillbornsTattooing
                        , r.TeatsTest, r.LeftRightTeatsTest, r.BadGoodTeatsTest
                        , r.CoveringCondition, r.TattooingNewYearIncrement
                        , r.TattooingMask, r.FirstTattooing, r.LastTattooing
                        , r.SpecificNumberMask, r.FirstSpecificNumber, r.LastSpecificNumber
                    FROM PO.RepositoryCrossBreed r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    command.SetParam("repositoryId", repositoryId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Appends one mapped crossbreed per row, only while the execution
                                // reported success.
                                result.Value.Add(CreateRepositoryCrossBreed(dataReader));
                            }
                        }
                    }
                }
                // As with breeds, Complete runs regardless of the outcome, and the caller relies
                // on result to tell success from failure.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant d'ajouter une référence de croisements
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="crossBreeds">Croisements</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult AddRepositoryCrossBreeds(Guid repositoryId, List<ImportRepositoryCrossBreed> crossBreeds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The INSERT copies columns by name from @table, so the order in this statement is
                // free. The order of the table type's columns is fixed by the metadata in the
                // builder.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryCrossBreed(RepositoryId, Id
                        , FatherRepositoryBreedId, MotherRepositoryBreedId, ChildRepositoryBreedId
                        , FemalesTattooing, MalesTattooing, StillbornsTattooing
                        , TeatsTest, LeftRightTeatsTest, BadGoodTeatsTest
                        , CoveringCondition, TattooingNewYearIncrement
                        , TattooingMask, FirstTattooing, LastTattooing
                        , SpecificNumberMask, FirstSpecificNumber, LastSpecificNumber)
                    SELECT t.RepositoryId, t.Id
                        , t.FatherRepositoryBreedId, t.MotherRepositoryBreedId, t.ChildRepositoryBreedId
                        , t.FemalesTattooing, t.MalesTattooing, t.StillbornsTattooing
                        , t.TeatsTest, t.LeftRightTeatsTest, t.BadGoodTeatsTest
                        , t.CoveringCondition, t.TattooingNewYearIncrement
                        , t.TattooingMask, t.FirstTattooing, t.LastTattooing
                        , t.SpecificNumberMask, t.FirstSpecificNumber, t.LastSpecificNumber
                        FROM @table t "))
                {
                    // The builder stamps repositoryId on every row and converts CoveringCondition
                    // to its stored character form. An empty list inserts nothing.
                    command.Parameters.Add(CreateRepositoryCrossBreedsSqlParameter(repositoryId, crossBreeds, "table"));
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
        /// Méthode permettant de mettre à jour une référence de croisements
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="crossBreeds">Croisements</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult UpdateRepositoryCrossBreeds(Guid repositoryId, List<ImportRepositoryCrossBreed> crossBreeds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Overwrites every crossbreed attribute, including the three repository breed
                // references, for rows matching on RepositoryId and Id. Unmatched rows on either
                // side are left alone.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.FatherRepositoryBreedId = t.FatherRepositoryBreedId
                            , r.MotherRepositoryBreedId = t.MotherRepositoryBreedId
                            , r.ChildRepositoryBreedId = t.ChildRepositoryBreedId
                            , r.FemalesTattooing = t.FemalesTattooing
                            , r.MalesTattooing = t.MalesTattooing
                            , r.StillbornsTattooing = t.StillbornsTattooing
                            , r.TeatsTest = t.TeatsTest
                            , r.LeftRightTeatsTest = t.LeftRightTeatsTest
                            , r.BadGoodTeatsTest = t.BadGoodTeatsTest
                            , r.CoveringCondition = t.CoveringCondition
                            , r.TattooingNewYearIncrement = t.TattooingNewYearIncrement
                            , r.TattooingMask = t.TattooingMask
                            , r.FirstTattooing = t.FirstTattooing
                            , r.LastTattooing = t.LastTattooing
                            , r.SpecificNumberMask = t.SpecificNumberMask
                            , r.FirstSpecificNumber = t.FirstSpecificNumber
                            , r.LastSpecificNumber = t.LastSpecificNumber
                        FROM PO.RepositoryCrossBreed r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    command.Parameters.Add(CreateRepositoryCrossBreedsSqlParameter(repositoryId, crossBreeds, "table"));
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
        /// Méthode permettant de supprimer une référence de croisements
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="crossBreedIds">Identifiants des croisements</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult DeleteRepositoryCrossBreeds(Guid repositoryId, IEnumerable<Guid> crossBreedIds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Follows the same three-step order as the breed delete: links referencing the
                // crossbreed on either side, then concept links, then the crossbreed rows, all
                // inside one command.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryConceptLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryConceptId = t.Id

                DELETE c
                FROM PO.RepositoryCrossBreed c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // Builds the same (Id, RepositoryId) key table as for breeds, so a crossbreed
                    // id and a breed id sharing a value would match the same link rows.
                    command.Parameters.Add(CreateTableIdSqlParameter(repositoryId, crossBreedIds, "table"));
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
        /// Méthode permettant de mettre à jour à minima les attributs des croisements à partir d'une référence
        /// </summary>
        /// <param name="repository">Référence</param>
        /// <param name="strongLinks">Liaisons fortes</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult UpdateCrossBreedStrongLinks(ImportRepositoryBreedLoaded repository, List<ImportRepositoryConceptLink> strongLinks)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Only the three tattooing flags and CoveringCondition of the farm crossbreeds are
                // refreshed. Parent breeds, masks and ranges on the farm side are not touched by
                // this statement.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    UPDATE c
                    SET   c.FemalesTattooing = t.FemalesTattooing
                        , c.MalesTattooing = t.MalesTattooing
                        , c.StillbornsTattooing = t.StillbornsTattooing
                        , c.CoveringCondition = t.CoveringCondition
                    FROM PO.CrossBreed c
                        INNER JOIN @table t
                            ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // Rows are produced only for links whose crossbreed exists in the loaded
                    // repository, and each row is keyed by the link's DomainId and ConceptId.
                    command.Parameters.Add(CreateCrossBreedsSqlParameter(strongLinks, repository, "table"));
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
        /// Méthode permettant de créer une référence de croisement
        /// </summary>
        /// <param name="dataReader">Lecteur de données</param>
        /// <returns>Référence de croisement</returns>
        private static ImportRepositoryCrossBreed CreateRepositoryCrossBreed(DataAccessReaderResult dataReader)
        {
            // Parent and child breed ids are read as non-nullable Guids. CoveringCondition is
            // stored as a string and converted back to the enum by EnumHelper, the inverse of the
            // GetDataValue call used when writing.
            ImportRepositoryCrossBreed crossBreed = new ImportRepositoryCrossBreed
            {
                Id = dataReader.GetGuidValue("Id"),
                FatherBreedId = dataReader.GetGuidValue("FatherRepositoryBreedId"),
                MotherBreedId = dataReader.GetGuidValue("MotherRepositoryBreedId"),
                ChildBreedId = dataReader.GetGuidValue("ChildRepositoryBreedId"),
                FemalesTattooing = dataReader.GetValue<bool>("FemalesTattooing"),
                MalesTattooing = dataReader.GetValue<bool>("MalesTattooing"),
                StillbornsTattooing = dataReader.GetValue<bool>("StillbornsTattooing"),
                TeatsTest = dataReader.GetValue<bool>("TeatsTest"),
                BadGoodTeatsTest = dataReader.GetValue<bool>("BadGoodTeatsTest"),
                LeftRightTeatsTest = dataReader.GetValue<bool>("LeftRightTeatsTest"),
                TattooingNewYearIncrement = dataReader.GetValue<bool>("TattooingNewYearIncrement"),
                CoveringCondition = EnumHelper.GetValueOfEnum<CoveringCondition>(dataReader.GetStringValue("CoveringCondition")),
                TattooingMask = dataReader.GetStringValue("TattooingMask"),
                FirstTattooing = dataReader.GetStringValue("FirstTattooing"),
                LastTattooing = dataReader.GetStringValue("LastTattooing"),
                SpecificNumberMask = dataReader.GetStringValue("SpecificNumberMask"),
                FirstSpecificNumber = dataReader.GetStringValue("FirstSpecificNumber"),
                LastSpecificNumber = dataReader.GetStringValue("LastSpecificNumber")
            };
            return crossBreed;
        }

        /// <summary>
        /// Méthode permettant de créer une structured request parameter représentant une collection de croisements de référence
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="crossBreeds">Croisements</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre Sql</returns>
        private static SqlParameter CreateRepositoryCrossBreedsSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryCrossBreed> crossBreeds, string parameterName)
        {
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }
            // Same "@" prefix rule and Structured parameter as the other builders, so "table" maps
            // to @table.
            SqlParameter parameter = new SqlParameter(paramName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableRepositoryCrossBreed]";
            if (!crossBreeds.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();
                // The 19 columns follow the server type's order, which differs from the INSERT
                // text. For example BadGoodTeatsTest is declared at ordinal 9 before
                // LeftRightTeatsTest at 10, and the SetBoolean calls below use those same
                // ordinals.
                var tableParameterMetadata = new[]
                {
                        new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("FatherRepositoryBreedId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("MotherRepositoryBreedId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("ChildRepositoryBreedId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("FemalesTattooing", SqlDbType.Bit),
                        new SqlMetaData("MalesTattooing", SqlDbType.Bit),
                        new SqlMetaData("StillbornsTattooing", SqlDbType.Bit),
                        new SqlMetaData("TeatsTest", SqlDbType.Bit),
                        new SqlMetaData("BadGoodTeatsTest", SqlDbType.Bit),
                        new SqlMetaData("LeftRightTeatsTest", SqlDbType.Bit),
                        new SqlMetaData("TattooingNewYearIncrement", SqlDbType.Bit),
                        new SqlMetaData("CoveringCondition", SqlDbType.Char, 1L),
                        new SqlMetaData("TattooingMask", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("FirstTattooing", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("LastTattooing", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("SpecificNumberMask", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("FirstSpecificNumber", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("LastSpecificNumber", SqlDbType.NVarChar, 20L)
                    };
                foreach (ImportRepositoryCrossBreed crossBreed in crossBreeds)
                {
                    var record = new SqlDataRecord(tableParameterMetadata);
                    record.SetGuid(0, repositoryId);
                    record.SetGuid(1, crossBreed.Id);
                    record.SetGuid(2, crossBreed.FatherBreedId);
                    record.SetGuid(3, crossBreed.MotherBreedId);
                    record.SetGuid(4, crossBreed.ChildBreedId);
                    record.SetBoolean(5, crossBreed.FemalesTattooing);
                    record.SetBoolean(6, crossBreed.MalesTattooing);
                    record.SetBoolean(7, crossBreed.StillbornsTattooing);
                    record.SetBoolean(8, crossBreed.TeatsTest);
                    record.SetBoolean(9, crossBreed.BadGoodTeatsTest);
                    record.SetBoolean(10, crossBreed.LeftRightTeatsTest);
                    record.SetBoolean(11, crossBreed.TattooingNewYearIncrement);
                    // CoveringCondition goes into a Char(1) column, so its data value must be a
                    // single character for the record to accept it.
                    record.SetString(12, EnumHelper.GetDataValue(crossBreed.CoveringCondition));
                    // The mask and range strings fill ordinals 13 to 18, each bounded at 20
                    // characters by the metadata.
                    record.SetString(13, crossBreed.TattooingMask);
                    record.SetString(14, crossBreed.FirstTattooing);
                    record.SetString(15, crossBreed.LastTattooing);
                    record.SetString(16, crossBreed.SpecificNumberMask);
                    record.SetString(17, crossBreed.FirstSpecificNumber);
                    record.SetString(18, crossBreed.LastSpecificNumber);
                    records.Add(record);
                }
                parameter.Value = records;
                return parameter;
            }
            parameter.Value = null;
            return parameter;
        }

        /// <summary>
        /// Méthode permettant de créer une structured request parameter représentant une collection de croisements de la ferme d'élevage
        /// </summary>
        /// <param name="links">Liaisons</param>
        /// <param name="repository">Référence</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre Sql</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static SqlParameter CreateCrossBreedsSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryBreedLoaded repository, string parameterName)
        {
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }
            SqlParameter parameter = new SqlParameter(paramName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // The farm crossbreed type carries 24 columns. Every record must match that layout
            // even though the strong-link UPDATE reads only four of them.
            parameter.TypeName = "[PO].[TypeTableCrossBreed]";
            if (!links.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();
                // The ordinals run 0 to 23 in this order. In particular CoveringCondition sits at
                // ordinal 15, TattooingNewYearIncrement at 19 and SpecificTattooingKind at 21,
                // which is why the calls below jump between indexes.
                var tableParameterMetadata = new[]
                {
                        new SqlMetaData("DomainId", SqlDbType.Int),
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("FatherBreedId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("MotherBreedId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("ChildBreedId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("FemalesTattooing", SqlDbType.Bit),
                        new SqlMetaData("MalesTattooing", SqlDbType.Bit),
                        new SqlMetaData("StillbornsTattooing", SqlDbType.Bit),
                        new SqlMetaData("Visible", SqlDbType.Bit),
                        new SqlMetaData("TeatsTest", SqlDbType.Bit),
                        new SqlMetaData("LeftRightTeatsTest", SqlDbType.Bit),
                        new SqlMetaData("BadGoodTeatsTest", SqlDbType.Bit),
                        new SqlMetaData("TattooingKind", SqlDbType.Char, 1L),
                        new SqlMetaData("TattooingOrder", SqlDbType.Char, 1L),
                        new SqlMetaData("CoveringCondition", SqlDbType.Char, 1L),
                        new SqlMetaData("FirstTattooing", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("LastTattooing", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("TattooingMask", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("TattooingNewYearIncrement", SqlDbType.Bit),
                        new SqlMetaData("FirstSpecificNumber", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("SpecificTattooingKind", SqlDbType.Char, 1L),
                        new SqlMetaData("SpecificNumberMask", SqlDbType.NVarChar, 20L),
                        new SqlMetaData("LastSpecificNumber", SqlDbType.NVarChar, 20L),
                    };
                foreach (ImportRepositoryConceptLink link in links)
                {
                    // Looks up the repository crossbreed that the link names through
                    // RepositoryConceptId. A link without a match is skipped and yields no row.
                    var crossBreed = repository.CrossBreeds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, link.RepositoryConceptId));
                    if (crossBreed != null)
                    {
                        var record = new SqlDataRecord(tableParameterMetadata);
                        record.SetInt32(0, link.DomainId);
                        record.SetGuid(1, link.ConceptId);
                        // On ne synchronise pas l'unité de production associée
                        record.SetGuid(2, Guid.Empty);
                        // On ne synchronise pas la race père associée
                        record.SetGuid(3, Guid.Empty);
                        // On ne synchronise pas la race mère associée
                        record.SetGuid(4, Guid.Empty);
                        // On ne synchronise pas la race enfant associée
                        record.SetGuid(5, Guid.Empty);
                        // These three flags, together with the value at ordinal 15, are the only
                        // fields the UPDATE in UpdateCrossBreedStrongLinks reads from each row.
                        record.SetBoolean(6, crossBreed.FemalesTattooing);
                        record.SetBoolean(7, crossBreed.MalesTattooing);
                        record.SetBoolean(8, crossBreed.StillbornsTattooing);
                        // On ne résout pas Visible
                        record.SetBoolean(9, false);
                        // On ne résout pas TeatsTest
                        record.SetBoolean(10, false);
                        // On ne résout pas LeftRightTeatsTest
                        record.SetBoolean(11, false);
                        // On ne résout pas BadGoodTeatsTest
                        record.SetBoolean(12, false);
                        // On ne résout pas TattooingKind
                        record.SetString(13, string.Empty);
                        // On ne résout pas TattooingOrder
                        record.SetString(15, EnumHelper.GetDataValue(crossBreed.CoveringCondition));
                        // On ne résout pas TattooingNewYearIncrement
                        record.SetBoolean(19, false);
                        // On ne résout pas SpecificTattooingKind
                        record.SetString(21, string.Empty);
                        // Ordinals never assigned above, namely 14, 16, 17, 18, 20, 22 and 23,
                        // stay DBNull in the record and reach the server as NULL.
                        records.Add(record);
                    }
                }
                // If no link matched a crossbreed, the list is empty and Value becomes null, so
                // the UPDATE runs against an empty table and changes nothing.
                parameter.Value = records.IsNullOrEmpty() ? null : records;
                return parameter;
            }
            parameter.Value = null;
            return parameter;
        }

        /// <summary>
        /// Méthode permettant de charger une référence d'organismes d'amélioration génétique porcine
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult<List<ImportRepositoryPigBreedingOrganization>> LoadRepositoryPigBreedingOrganizations(Guid repositoryId)
        {
            // Loads the organisations of one repository, starting from an empty list that is
            // returned unchanged when there are no rows or the query fails.
            BusinessResult<List<ImportRepositoryPigBreedingOrganization>> result = new BusinessResult<List<ImportRepositoryPigBreedingOrganization>>();
            result.Value = new List<ImportRepositoryPigBreedingOrganization>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The four selected columns feed CreateRepositoryPigBreedingOrganization.
                // RepositoryId is filtered on but not mapped by the reader helper.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id, r.Code, r.Name
                    FROM PO.RepositoryPigBreedingOrganization r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    command.SetParam("repositoryId", repositoryId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateRepositoryPigBreedingOrganization(dataReader));
                            }
                        }
                    }
                }
                // Completion does not depend on success here either. The returned result carries
                // the outcome.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant d'ajouter une référence d'organismes d'amélioration génétique porcine
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="pigBreedingOrganizations">Organismes d'amélioration génétique porcines</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult AddRepositoryPigBreedingOrganizations(Guid repositoryId, List<ImportRepositoryPigBreedingOrganization> pigBreedingOrganizations)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Inserts code and name for each organisation under the given repository, in one
                // statement fed by the table-valued parameter.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryPigBreedingOrganization(RepositoryId, Id, Code, Name)
                    SELECT t.RepositoryId, t.Id, t.Code, t.Name
                        FROM @table t "))
                {
                    command.Parameters.Add(CreateRepositoryPigBreedingOrganizationsSqlParameter(repositoryId, pigBreedingOrganizations, "table"));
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
        /// Méthode permettant de mettre à jour une référence d'organismes d'amélioration génétique porcine
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="pigBreedingOrganizations">Organismes d'amélioration génétique porcines</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult UpdateRepositoryPigBreedingOrganizations(Guid repositoryId, List<ImportRepositoryPigBreedingOrganization> pigBreedingOrganizations)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Refreshes code and name of stored organisations matching on RepositoryId and Id.
                // Missing or extra rows are ignored.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.Name = t.Name
                        FROM PO.RepositoryPigBreedingOrganization r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    command.Parameters.Add(CreateRepositoryPigBreedingOrganizationsSqlParameter(repositoryId, pigBreedingOrganizations, "table"));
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
        /// Méthode permettant de supprimer une référence d'organismes d'amélioration génétique porcine
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="pigBreedingOrganizationIds">Identifiants des organismes d'amélioration génétique porcine</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult DeleteRepositoryPigBreedingOrganizations(Guid repositoryId, IEnumerable<Guid> pigBreedingOrganizationIds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Unlike the breed and crossbreed deletes, only the organisation rows are removed.
                // No PO.RepositoryLink or PO.RepositoryConceptLink rows are deleted here.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                DELETE c
                FROM PO.RepositoryPigBreedingOrganization c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // The same key-table builder as the other deletes turns the ids into (Id,
                    // RepositoryId) rows. An empty id list deletes nothing.
                    command.Parameters.Add(CreateTableIdSqlParameter(repositoryId, pigBreedingOrganizationIds, "table"));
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
        /// Méthode permettant de créer une référence d'organisme d'amélioration génétique porcine
        /// </summary>
        /// <param name="dataReader">Lecteur de données</param>
        /// <returns>Référence d'organisme d'amélioration génétique porcine</returns>
        private static ImportRepositoryPigBreedingOrganization CreateRepositoryPigBreedingOrganization(DataAccessReaderResult dataReader)
        {
            // Maps only Id, Code and Name from the current reader row.
            ImportRepositoryPigBreedingOrganization pigBreedingOrganization = new ImportRepositoryPigBreedingOrganization
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name")
            };
            return pigBreedingOrganization;
        }

        /// <summary>
        /// Méthode permettant de créer une structured request parameter représentant une collection d'organismes d'amélioration génétique porcine de référence
        /// </summary>
        /// <param name="repositoryId">Identifiant de la référence</param>
        /// <param name="pigBreedingOrganizations">Organismes d'amélioration génétique porcine</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre Sql</returns>
        private static SqlParameter CreateRepositoryPigBreedingOrganizationsSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryPigBreedingOrganization> pigBreedingOrganizations, string parameterName)
        {
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }
            SqlParameter parameter = new SqlParameter(paramName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // The records below must match this server type's column order, which is given by the
            // metadata that follows.
            parameter.TypeName = "[PO].[TypeTableRepositoryPigBreedingOrganization]";
            if (!pigBreedingOrganizations.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();
                // Four columns in type order, with Code limited to 10 characters and Name to 100.
                var tableParameterMetadata = new[]
                {
                        new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("Code", SqlDbType.NVarChar, 10L),
                        new SqlMetaData("Name", SqlDbType.NVarChar, 100L)
                    };
                foreach (ImportRepositoryPigBreedingOrganization pigBreedingOrganization in pigBreedingOrganizations)
                {
                    var record = new SqlDataRecord(tableParameterMetadata);
                    record.SetGuid(0, repositoryId);
                    record.SetGuid(1, pigBreedingOrganization.Id);
                    record.SetString(2, pigBreedingOrganization.Code);
                    record.SetString(3, pigBreedingOrganization.Name);
                    records.Add(record);
                }
                parameter.Value = records;
                return parameter;
            }
            parameter.Value = null;
            return parameter;
        }

        /// <summary>
        /// Méthode permettant de charger des couples de clés étrangères pointant vers une races, les croisements
        /// </summary>
        /// <param name="conceptKeys">Clés des races, croisements</param>
        /// <returns>Résultat de l'opération</returns>
        internal static BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> conceptKeys)
        {
            // The list starts empty, so keys that match no breed simply add nothing to it.
            BusinessResult<List<ImportUserConcept>> result = new BusinessResult<List<ImportUserConcept>>();
            result.Value = new List<ImportUserConcept>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Starts from the key table and inner-joins PO.Breed, then its farm, then the
                // farm's group, all within the key's domain. A key with no breed row, or a breed
                // whose farm or group is missing, produces no result row.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT c.DomainId, c.Id, f.Id as FarmId, fg.Id as FarmGroupId, fg.Type as FarmGroupType
                    FROM @table t
                        INNER JOIN PO.Breed c
                            ON c.DomainId = t.DomainId AND c.Id = t.Value
                        INNER JOIN PO.Farm f
                            ON c.DomainId = f.DomainId AND c.FarmId = f.Id
                        INNER JOIN PO.FarmGroup fg
                            ON fg.DomainId = f.DomainId AND fg.Id = f.FarmGroupId "))
                {
                    // The key table is built through the shared DataAccessTableParameterDomainGuid
                    // helper rather than a local builder. Its DomainId and Value columns are what
                    // the SQL joins on.
                    DataAccessTableParameterDomainGuid parameter = new DataAccessTableParameterDomainGuid("table");
                    foreach (ConceptKey conceptKey in conceptKeys)
                    {
                        // Adds one line per key in the order given. conceptKeys must not be null,
                        // because the foreach would throw before any SQL runs.
                        parameter.AddLine(conceptKey.DomainId, conceptKey.ConceptId);
                    }
                    command.Parameters.Add(parameter.CreateSqlParameter());

                    // Each returned row pairs a breed with its farm and farm group. Rows are read
                    // only while result still reports success.
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateUserConcept(dataReader));
                            }
                        }
                    }
                }
                // Completes the session unconditionally, like the other load methods.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant créer un couple de clés étrangères pointant vers une races, un croisements
        /// </summary>
        /// <param name="dataReader">Lecteur de données</param>
        /// <returns>Couple de clés étrangères pointant vers une races, un croisements</returns>
        internal static ImportUserConcept CreateUserConcept(DataAccessReaderResult dataReader)
        {
            // DomainId and FarmGroupType are read as integers. The group type integer is converted
            // to FarmGroupType by EnumHelper, and the farm and group ids come from the FarmId and
            // FarmGroupId aliases in the SELECT.
            ImportUserConcept userConcept = new ImportUserConcept
            {
                DomainId = dataReader.GetValue<int>("DomainId"),
                ConceptId = dataReader.GetGuidValue("Id"),
                FarmId = dataReader.GetGuidValue("FarmId"),
                FarmGroupId = dataReader.GetGuidValue("FarmGroupId"),
                FarmGroupKind = EnumHelper.GetValueOfEnum<FarmGroupType>(dataReader.GetValue<int>("FarmGroupType"))
            };
            return userConcept;
        }
    }
}
