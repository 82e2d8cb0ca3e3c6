using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    /// <summary>
    /// Accès aux données dédié à l'import des causes de réforme.
    /// </summary>
    internal static class ImportRepositoryCullingCauseDal
    {
        #region Chargement des ressources

        /// <summary>
        /// Charger les causes de réforme d'un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <returns>Liste des causes de réforme</returns>
        internal static BusinessResult<List<ImportRepositoryCullingCause>> LoadRepositoryCullingCauses(Guid repositoryId)
        {
            // Résultat métier avec le conteneur pour les valeurs qui sera renvoyé par la méthode
            var result = new BusinessResult<List<ImportRepositoryCullingCause>>();
            // The list is created up front, so callers get an empty list, never null, even on
            // failure.
            result.Value = new List<ImportRepositoryCullingCause>();

            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id, r.Code, r.NameResourceId, r.IsUsedForSow, r.IsUsedForBoar, r.LeavingReason, r.RepositoryCullingCauseFamilyId
                    FROM PO.RepositoryCullingCause r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    // Valorisation des paramètres SQL
                    sqlCommand.SetParam("repositoryId", repositoryId);

                    // Exécution de la requête
                    using (var dataReaderResult = sqlCommand.ExecuteReader())
                    {
                        // Rows are read only when opening the reader left the result successful;
                        // otherwise the empty list is returned with the error.
                        if (result.IsSuccess)
                        {
                            while (dataReaderResult.Read())
                            {
                                result.Value.Add(CreateRepositoryCullingCause(dataReaderResult));
                            }
                        }
                    }
                }

                // The session is completed even when the result failed, since a read changes
                // nothing.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Ajouter des causes de réforme à un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="cullingCauses">Causes de réforme</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult AddRepositoryCullingCauses(Guid repositoryId, List<ImportRepositoryCullingCause> cullingCauses)
        {
            // Résultat métier
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryCullingCause(RepositoryId, Id, Code, NameResourceId, IsUsedForSow, IsUsedForBoar, LeavingReason, RepositoryCullingCauseFamilyId)
                    SELECT t.RepositoryId, t.Id, t.Code, t.NameResourceId, t.IsUsedForSow, t.IsUsedForBoar, t.LeavingReason, t.RepositoryCullingCauseFamilyId
                        FROM @table t "))
                {
                    // Valorisation du paramètre liste
                    sqlCommand.Parameters.Add(CreateRepositoryCullingCausesSqlParameter(repositoryId, cullingCauses, "table"));

                    // Exécution de la requête
                    sqlCommand.ExecuteNonQuery();
                }

                // The insert is committed only on success. Otherwise the session is disposed
                // without Complete, so nothing from this batch is kept.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour des causes de réforme d'un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="cullingCauses">Causes de réforme</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult UpdateRepositoryCullingCauses(Guid repositoryId, List<ImportRepositoryCullingCause> cullingCauses)
        {
            // Résultat métier
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.NameResourceId = t.NameResourceId
                            , r.IsUsedForSow = t.IsUsedForSow
                            , r.IsUsedForBoar = t.IsUsedForBoar
                            , r.LeavingReason = t.LeavingReason
                            , r.RepositoryCullingCauseFamilyId = t.RepositoryCullingCauseFamilyId
                        FROM PO.RepositoryCullingCause r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    // Valorisation du paramètre liste
                    sqlCommand.Parameters.Add(CreateRepositoryCullingCausesSqlParameter(repositoryId, cullingCauses, "table"));

                    // Exécution de la requête
                    sqlCommand.ExecuteNonQuery();
                }

                // Committed only on success, so either every matched row is updated or none is.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer la liste des causes de réforme d'un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="cullingCauseIds">Liste des identifiants des causes de réforme à supprimer</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult DeleteRepositoryCullingCauses(Guid repositoryId, IEnumerable<Guid> cullingCauseIds)
        {
            // Résultat métier
            var result = new BusinessResult();

            // The three statements run in one batch inside one session. Links that point to the
            // causes are deleted before the causes themselves, so no link row is left pointing at
            // a removed entry. A repository link is removed when either of its two ends is one of
            // the deleted ids.
            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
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
                FROM PO.RepositoryCullingCause c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // Valorisation du paramètre liste
                    sqlCommand.Parameters.Add(CreateTableIdSqlParameter(repositoryId, cullingCauseIds, "table"));

                    // Exécution de la requête
                    sqlCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour les liens forts.
        /// </summary>
        /// <param name="repository">Référentiel filtré sur les lignes des liens forts</param>
        /// <param name="strongLinks">Liste de liens forts</param>    
        /// <param name="names">Liste des libellés à modifier</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult UpdateStrongLinks(ImportRepositoryCullingCauseLoaded repository, List<ImportRepositoryConceptLink> strongLinks, Dictionary<Guid, string> names)
        {
            // Résultat métier
            var result = new BusinessResult();

            // Strong links copy the repository values to the farm-level causes: code, name, both
            // usage flags and family. LeavingReason is sent but not written.
            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
                    UPDATE c
                    SET   c.Code = t.Code
                        , c.Name = t.Name
                        , c.IsUsedForSow = t.IsUsedForSow
                        , c.IsUsedForBoar = t.IsUsedForBoar
                        , c.CullingCauseFamilyId = t.CullingCauseFamilyId
                    FROM PO.CullingCause c
                        INNER JOIN @table t
                            ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // Valorisation du paramètre liste
                    sqlCommand.Parameters.Add(CreateCullingCausesSqlParameter(strongLinks, repository, names, "table"));

                    // Exécution de la requête
                    sqlCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour les liens faibles.
        /// </summary>
        /// <param name="repository">Référentiel filtré sur les lignes des liens faibles</param>
        /// <param name="weakLinks">Liste de liens faibles</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult UpdateWeakLinks(ImportRepositoryCullingCauseLoaded repository, List<ImportRepositoryConceptLink> weakLinks)
        {
            // Résultat métier
            var result = new BusinessResult();

            // Weak links copy only the sow and boar usage flags. Code, name and family of the
            // farm-level cause are kept.
            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
                        UPDATE v
                        SET   v.IsUsedForSow = t.IsUsedForSow
                            , v.IsUsedForBoar = t.IsUsedForBoar
                        FROM PO.CullingCause v
                            INNER JOIN @table t
                                ON t.DomainId = v.DomainId AND t.Id = v.Id "))
                {
                    // Valorisation du paramètre liste
                    sqlCommand.Parameters.Add(CreateCullingCausesSqlParameter(weakLinks, repository, new Dictionary<Guid, string>(), "table"));

                    // Exécution de la requête
                    sqlCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Créer un objet <see cref="ImportRepositoryCullingCause"/> depuis un DataReader
        /// </summary>
        /// <param name="dataReader">Résultat de la requête</param>
        /// <returns>Objet créé</returns>
        static ImportRepositoryCullingCause CreateRepositoryCullingCause(DataAccessReaderResult dataReader)
        {
            // RepositoryId is not read into the item, because the query already filters on a
            // single repository.
            var item = new ImportRepositoryCullingCause();

            item.Id = dataReader.GetGuidValue("Id");
            item.Code = dataReader.GetStringValue("Code");
            item.NameResourceId = dataReader.GetStringValue("NameResourceId");
            item.IsUsedForSow = dataReader.GetValue<bool>("IsUsedForSow");
            item.IsUsedForBoar = dataReader.GetValue<bool>("IsUsedForBoar");

            // LeavingReason is nullable in the table; when it is null, Mode keeps its default
            // value.
            var modeCode = dataReader.GetNullableValue<int>("LeavingReason");
            if (modeCode.HasValue)
            {
                item.Mode = EnumHelper.GetValueOfEnum<LeavingMode>(modeCode.Value);
            }

            // The family is optional; null means the cause belongs to no family.
            item.FamilyId = dataReader.GetNullableValue<Guid>("RepositoryCullingCauseFamilyId");

            return item;
        }

        /// <summary>
        /// Créer un paramètre SQL de type liste d'ids.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="ids">Liste d'ids utilisées</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL</returns>
        static SqlParameter CreateTableIdSqlParameter(Guid repositoryId, IEnumerable<Guid> ids, string parameterName)
        {
            // Préfixage obligatoire du nom du paramètre par le @ car on l'utilise dans le vrai SQL envoyé à la base.
            var parameterNameToUse = parameterName;
            // Callers may pass the name with or without "@". Either way it must match the "@table"
            // used in the SQL text, or the command fails on an undeclared variable.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameToUse = "@" + parameterName;
            }

            // A structured parameter must name the SQL Server table type; its column list and
            // order must match the metadata built below.
            var parameter = new SqlParameter(parameterNameToUse, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableRepositoryConceptKey]";

            // The table type orders its columns as Id then RepositoryId; the ordinals below must
            // follow this order, not the order of the other table types.
            if (!ids.IsNullOrEmpty())
            {
                var data = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                var dataDefinitions = new[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier)
                };

                foreach (var id in ids)
                {
                    var line = new Microsoft.SqlServer.Server.SqlDataRecord(dataDefinitions);

                    // Column 0 is Id and column 1 is RepositoryId, matching the metadata above.
                    line.SetGuid(0, id);
                    line.SetGuid(1, repositoryId);

                    data.Add(line);
                }

                parameter.Value = data;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Créer un paramètre SQL de type liste de causes de réforme.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="cullingCauses">Causes de réforme</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL</returns>
        static SqlParameter CreateRepositoryCullingCausesSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryCullingCause> cullingCauses, string parameterName)
        {
            // Préfixage obligatoire du nom du paramètre par le @ car on l'utilise dans le vrai SQL envoyé à la base.
            var parameterNameToUse = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameToUse = "@" + parameterName;
            }

            var parameter = new SqlParameter(parameterNameToUse, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // The column order of this table type is fixed by the metadata below: RepositoryId,
            // Id, NameResourceId, family, Code, flags, LeavingReason.
            parameter.TypeName = "[PO].[TypeTableRepositoryCullingCause]";

            // An empty or null list gives a null value, sent as an empty table, so the insert or
            // update affects no row.
            if (!cullingCauses.IsNullOrEmpty())
            {
                var data = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                var dataDefinitions = new[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("NameResourceId", SqlDbType.VarChar, 100),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryCullingCauseFamilyId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10),
                    new Microsoft.SqlServer.Server.SqlMetaData("IsUsedForSow", SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("IsUsedForBoar", SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("LeavingReason", SqlDbType.Int),
                };

                foreach (var cullingCause in cullingCauses)
                {
                    var line = new Microsoft.SqlServer.Server.SqlDataRecord(dataDefinitions);

                    // The repositoryId argument is written on every row and the item's own
                    // repository is ignored, so every row of one call belongs to one repository.
                    // The update joins on (RepositoryId, Id); rows with no match are ignored and
                    // never inserted.
                    line.SetGuid(0, repositoryId);
                    line.SetGuid(1, cullingCause.Id);
                    line.SetString(2, cullingCause.NameResourceId);
                    // A cause without a family leaves column 3 null, which stores a null
                    // RepositoryCullingCauseFamilyId on insert and clears it on update.
                    if (cullingCause.FamilyId.HasValue)
                    {
                        line.SetGuid(3, cullingCause.FamilyId.Value);
                    }
                    line.SetString(4, cullingCause.Code);
                    line.SetBoolean(5, cullingCause.IsUsedForSow);
                    line.SetBoolean(6, cullingCause.IsUsedForBoar);
                    // Mode is always sent as its numeric value, even for a cause read with a null
                    // LeavingReason.
                    line.SetInt32(7, EnumHelper.GetNumericValue(cullingCause.Mode).Value);

                    data.Add(line);
                }

                parameter.Value = data;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Créer un paramètre SQL de type liste de causes de réforme.
        /// </summary>
        /// <param name="links">Liens vers les causes de réforme</param>
        /// <param name="repository">Causes de réforme du référentiel</param>
        /// <param name="names">Liste des libellés des causes de réforme</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        static SqlParameter CreateCullingCausesSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryCullingCauseLoaded repository, Dictionary<Guid, string> names, string parameterName)
        {
            // Préfixage obligatoire du nom du paramètre par le @ car on l'utilise dans le vrai SQL envoyé à la base.
            var parameterNameToUse = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameToUse = "@" + parameterName;
            }

            var parameter = new SqlParameter(parameterNameToUse, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // Ten columns in the fixed order of this table type. Both link updates share it, even
            // though each statement reads only some of them.
            parameter.TypeName = "[PO].[TypeTableCullingCause]";

            if (!links.IsNullOrEmpty())
            {
                var data = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                var dataDefinitions = new[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("CullingCauseFamilyId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10),
                    new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 100),
                    new Microsoft.SqlServer.Server.SqlMetaData("IsUsedForSow", SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("IsUsedForBoar", SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("LeavingReason", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("Visible", SqlDbType.Bit),
                };

                foreach (var link in links)
                {
                    // Links whose repository concept is not among the loaded causes are skipped
                    // silently, so the repository passed in must already hold every cause that the
                    // links refer to.
                    var repositoryCullingCause = repository.CullingCauses.FirstOrDefault(item => item.Id.IsEqual(link.RepositoryConceptId));
                    if (repositoryCullingCause != null)
                    {
                        var line = new Microsoft.SqlServer.Server.SqlDataRecord(dataDefinitions);

                        // Each row targets the farm-level concept (DomainId, ConceptId), while its
                        // values come from the repository cause named by RepositoryConceptId.
                        line.SetInt32(0, link.DomainId);
                        line.SetGuid(1, link.ConceptId);
                        // FarmId is required by the table type but is not read by either update
                        // statement, so an empty Guid is enough here; farm rows are matched on
                        // DomainId and Id only.
                        line.SetGuid(2, Guid.Empty);
                        // With no family, column 3 is left null, so UpdateStrongLinks clears
                        // CullingCauseFamilyId on the farm-level row.
                        if (repositoryCullingCause.FamilyId.HasValue)
                        {
                            line.SetGuid(3, repositoryCullingCause.FamilyId.Value);
                        }
                        line.SetString(4, repositoryCullingCause.Code);
                        // A name is sent only for concepts present in the dictionary; otherwise
                        // the column stays null. UpdateWeakLinks passes an empty dictionary, so it
                        // never carries names, and its statement does not set Name either.
                        if (names.ContainsKey(link.ConceptId))
                        {
                            line.SetString(5, names[link.ConceptId]);
                        }
                        line.SetBoolean(6, repositoryCullingCause.IsUsedForSow);
                        line.SetBoolean(7, repositoryCullingCause.IsUsedForBoar);
                        line.SetInt32(8, EnumHelper.GetNumericValue(repositoryCullingCause.Mode).Value);
                        // Visible is also only there to fill the table type; neither update
                        // statement copies it to PO.CullingCause.
                        line.SetBoolean(9, false);
                        data.Add(line);
                    }
                }

                // When no link matched a loaded cause, the list is empty, so the parameter is set
                // to null and no farm-level row is updated; ADO.NET sends a null structured
                // parameter as an empty table-valued parameter.
                parameter.Value = data.IsNullOrEmpty() ? null : data;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Charger les références d'utilisation des causes de réforme à importer dans un référentiel.
        /// </summary>
        /// <param name="conceptKeys">Causes de réforme dont charger les références</param>
        /// <returns>Liste des références</returns>
        internal static BusinessResult<List<ImportUserConcept>> LoadCullingCauseUserConcepts(IEnumerable<ConceptKey> conceptKeys)
        {
            var result = new BusinessResult<List<ImportUserConcept>>();
            // The list is created up front, so callers get an empty list, never null, even on
            // failure.
            result.Value = new List<ImportUserConcept>();

            using (var session = new PODataAccessSession(result))
            {
                using (var sqlCommand = session.CreateSqlCommand(@"
                    SELECT c.DomainId, c.Id, f.Id as FarmId, fg.Id as FarmGroupId, fg.Type as FarmGroupType
                    FROM @table t
                        INNER JOIN PO.CullingCause c
                            ON c.DomainId = t.DomainId AND c.Id = t.Value
                        INNER JOIN PO.Farm f
                            ON c.DomainId = f.DomainId AND c.FarmId = f.Id
                        INNER JOIN PO.FarmGroup fg
                            ON fg.DomainId = f.DomainId AND fg.Id = f.FarmGroupId "))
                {
                    // With no keys the table is empty, and the inner joins return nothing.
                    var parameter = new DataAccessTableParameterDomainGuid("table");
                    foreach (var conceptKey in conceptKeys)
                    {
                        parameter.AddLine(conceptKey.DomainId, conceptKey.ConceptId);
                    }

                    sqlCommand.Parameters.Add(parameter.CreateSqlParameter());

                    using (var dataReaderResult = sqlCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReaderResult.Read())
                            {
                                result.Value.Add(CreateUserConcept(dataReaderResult));
                            }
                        }
                    }
                }
                // The session is completed whatever the result, since only reads are done.
                session.Complete();
            }

            return result;
        }

        #endregion User concepts

        #region Causes de réforme

        /// <summary>
        /// Charger les familles de causes de réforme d'un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <returns>Liste des familles de causes de réforme</returns>
        internal static BusinessResult<List<ImportRepositoryCullingCauseFamily>> LoadRepositoryCullingCauseFamilies(Guid repositoryId)
        {
            // Résultat métier avec le conteneur pour les valeurs qui sera renvoyé par la méthode
            var result = new BusinessResult<List<ImportRepositoryCullingCauseFamily>>();
            result.Value = new List<ImportRepositoryCullingCauseFamily>();

            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id, r.NameResourceId
                    FROM PO.RepositoryCullingCauseFamily r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    // Valorisation des paramètres SQL
                    sqlCommand.SetParam("repositoryId", repositoryId);

                    // Exécution de la requête
                    using (var dataReaderResult = sqlCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReaderResult.Read())
                            {
                                result.Value.Add(CreateRepositoryCullingCauseFamily(dataReaderResult));
                            }
                        }
                    }
                }

                // The session is completed whatever the result, since only reads are done.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Ajouter des familles de causes de réforme à un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="cullingCauseFamilies">Familles de causes de réforme</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult AddRepositoryCullingCauseFamilies(Guid repositoryId, List<ImportRepositoryCullingCauseFamily> cullingCauseFamilies)
        {
            // Résultat métier
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryCullingCauseFamily(RepositoryId, Id, NameResourceId)
                    SELECT t.RepositoryId, t.Id, t.NameResourceId
                        FROM @table t "))
                {
                    // Valorisation du paramètre liste
                    sqlCommand.Parameters.Add(CreateRepositoryCullingCauseFamiliesSqlParameter(repositoryId, cullingCauseFamilies, "table"));

                    // Exécution de la requête
                    sqlCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour des familles de causes de réforme d'un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="cullingCauseFamilies">Familles de causes de réforme</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult UpdateRepositoryCullingCauseFamilies(Guid repositoryId, List<ImportRepositoryCullingCauseFamily> cullingCauseFamilies)
        {
            // Résultat métier
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.NameResourceId = t.NameResourceId
                        FROM PO.RepositoryCullingCauseFamily r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    // Valorisation du paramètre liste
                    sqlCommand.Parameters.Add(CreateRepositoryCullingCauseFamiliesSqlParameter(repositoryId, cullingCauseFamilies, "table"));

                    // Exécution de la requête
                    sqlCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer la liste des familles de causes de réforme d'un référentiel.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="cullingCauseFamilyIds">Liste des identifiants des familles de causes de réforme à supprimer</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult DeleteRepositoryCullingCauseFamilies(Guid repositoryId, IEnumerable<Guid> cullingCauseFamilyIds)
        {
            // Résultat métier
            var result = new BusinessResult();

            // Same order as for the causes: repository links and concept links go first, then the
            // family rows. The family id is matched against both ends of a repository link.
            using (var session = new PODataAccessSession(result))
            {
                // Création de la requête SQL
                using (var sqlCommand = session.CreateSqlCommand(@"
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
                FROM PO.RepositoryCullingCauseFamily c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // Valorisation du paramètre liste
                    sqlCommand.Parameters.Add(CreateTableIdSqlParameter(repositoryId, cullingCauseFamilyIds, "table"));

                    // Exécution de la requête
                    sqlCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Créer un objet <see cref="ImportRepositoryCullingCauseFamily"/> depuis un DataReader
        /// </summary>
        /// <param name="dataReader">Résultat de la requête</param>
        /// <returns>Objet créé</returns>
        static ImportRepositoryCullingCauseFamily CreateRepositoryCullingCauseFamily(DataAccessReaderResult dataReader)
        {
            // RepositoryId is selected but not kept; every family returned belongs to the
            // repositoryId that was asked for.
            return new ImportRepositoryCullingCauseFamily()
            {
                Id = dataReader.GetGuidValue("Id"),
                NameResourceId = dataReader.GetStringValue("NameResourceId"),
            };
        }

        /// <summary>
        /// Créer un paramètre SQL de type liste de familles de causes de réforme.
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="cullingCauseFamilies">Familles de causes de réforme</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL</returns>
        static SqlParameter CreateRepositoryCullingCauseFamiliesSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryCullingCauseFamily> cullingCauseFamilies, string parameterName)
        {
            // Préfixage obligatoire du nom du paramètre par le @ car on l'utilise dans le vrai SQL envoyé à la base.
            var parameterNameToUse = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameToUse = "@" + parameterName;
            }

            var parameter = new SqlParameter(parameterNameToUse, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableRepositoryCullingCauseFamily]";

            // An empty or null list gives a null value, sent as an empty table, so the statement
            // affects no row.
            if (!cullingCauseFamilies.IsNullOrEmpty())
            {
                var data = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                var dataDefinitions = new[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("NameResourceId", SqlDbType.VarChar, 100),
                };

                foreach (var cullingCauseFamily in cullingCauseFamilies)
                {

                    var line = new Microsoft.SqlServer.Server.SqlDataRecord(dataDefinitions);
                    line.SetGuid(0, repositoryId);
                    line.SetGuid(1, cullingCauseFamily.Id);
                    line.SetString(2, cullingCauseFamily.NameResourceId);

                    data.Add(line);
                }

                parameter.Value = data;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Charger les références d'utilisation des familles de causes de réforme à importer dans un référentiel.
        /// </summary>
        /// <param name="conceptKeys">Familles de causes de réforme dont charger les références</param>
        /// <returns>Liste des références</returns>
        internal static BusinessResult<List<ImportUserConcept>> LoadCullingCauseFamilyUserConcepts(IEnumerable<ConceptKey> conceptKeys)
        {
            var result = new BusinessResult<List<ImportUserConcept>>();
            result.Value = new List<ImportUserConcept>();

            using (var session = new PODataAccessSession(result))
            {
                using (var sqlCommand = session.CreateSqlCommand(@"
                    SELECT c.DomainId, c.Id, f.Id as FarmId, fg.Id as FarmGroupId, fg.Type as FarmGroupType
                    FROM @table t
                        INNER JOIN PO.CullingCauseFamily c
                            ON c.DomainId = t.DomainId AND c.Id = t.Value
                        INNER JOIN PO.Farm f
                            ON c.DomainId = f.DomainId AND c.FarmId = f.Id
                        INNER JOIN PO.FarmGroup fg
                            ON fg.DomainId = f.DomainId AND fg.Id = f.FarmGroupId "))
                {
                    var parameter = new DataAccessTableParameterDomainGuid("table");
                    foreach (var conceptKey in conceptKeys)
                    {
                        parameter.AddLine(conceptKey.DomainId, conceptKey.ConceptId);
                    }

                    sqlCommand.Parameters.Add(parameter.CreateSqlParameter());

                    using (var dataReaderResult = sqlCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReaderResult.Read())
                            {
                                result.Value.Add(CreateUserConcept(dataReaderResult));
                            }
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Créer un référence d'utilisation pour un concept depuis un DataReader.
        /// </summary>
        /// <param name="dataReader">Résultat de la requête</param>
        /// <returns>Référence d'utilisation</returns>
        internal static ImportUserConcept CreateUserConcept(DataAccessReaderResult dataReader)
        {
            // Each selected row becomes one usage reference: the concept key, its farm, and that
            // farm's group with its kind.
            return new ImportUserConcept()
            {
                DomainId = dataReader.GetValue<int>("DomainId"),
                ConceptId = dataReader.GetGuidValue("Id"),
                FarmId = dataReader.GetGuidValue("FarmId"),
                FarmGroupId = dataReader.GetGuidValue("FarmGroupId"),
                FarmGroupKind = EnumHelper.GetValueOfEnum<FarmGroupType>(dataReader.GetValue<int>("FarmGroupType")),
            };
        }

        #endregion
    }
}
