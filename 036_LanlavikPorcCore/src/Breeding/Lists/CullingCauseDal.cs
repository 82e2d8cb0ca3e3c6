namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Microsoft.SqlServer.Server;

    /// <summary>
    /// Classe statique d'accès aux données pour les causes de réformes
    /// </summary>
    internal static class CullingCauseDal
    {
        #region Fonctions privées

        /// <summary>
        /// Créé une cause de réforme à partir d'un data reader
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>La cause de réforme</returns>
        private static CullingCause CreateEntity(DataAccessReaderResult dataReader)
        {
            // Every column read here must appear in the SELECT of each caller; the four loaders
            // all select the same eight columns. The links start empty so callers that skip the
            // links part still get a non-null object.
            var culling = new CullingCause();
            culling.Id = dataReader.GetGuidValue("Id");
            culling.Code = dataReader.GetStringValue("Code");
            culling.Name = dataReader.GetStringValue("Name");
            culling.IsUsedForSow = dataReader.GetValue<bool>("IsUsedForSow");
            culling.IsUsedForBoar = dataReader.GetValue<bool>("IsUsedForBoar");
            // The stored integer is mapped back to LeavingMode; writes store
            // Mode.GetNumericValue(), so both sides must use the same numbering.
            culling.Mode = EnumHelper.GetValueOfEnum<LeavingMode>(dataReader.GetValue<int>("LeavingReason"));
            culling.FamilyId = dataReader.GetNullableValue<Guid>("CullingCauseFamilyId");
            culling.Visible = dataReader.GetValue<bool>("Visible");
            culling.RepositoryConceptLinks = new RepositoryConceptLinks();
            return culling;
        }

        /// <summary>
        /// Create a new <see cref="RepositoryCullingCause"/>
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>The repository cause of culling</returns>
        private static RepositoryCullingCause CreateRepositoryEntity(DataAccessReaderResult dataReader)
        {
            var culling = new RepositoryCullingCause();
            // A repository entity is keyed by the pair (Id, RepositoryId), not by Id alone.
            culling.Key = new RepositoryConceptEntityKey { Id = dataReader.GetGuidValue("Id"), RepositoryId = dataReader.GetGuidValue("RepositoryId") };
            culling.Code = dataReader.GetStringValue("Code");
            culling.Name = dataReader.GetStringValue("Name");
            culling.IsUsedForSow = dataReader.GetValue<bool>("IsUsedForSow");
            culling.IsUsedForBoar = dataReader.GetValue<bool>("IsUsedForBoar");
            culling.Mode = EnumHelper.GetValueOfEnum<LeavingMode>(dataReader.GetValue<int>("LeavingReason"));

            // Both a null and an empty family id leave FamilyId unset. A present family is keyed
            // in the same repository as the cause itself.
            Guid? familyId = dataReader.GetNullableValue<Guid>("RepositoryCullingCauseFamilyId");
            if (!familyId.IsNullOrEmpty())
            {
                culling.FamilyId = new RepositoryConceptEntityKey { Id = (Guid)familyId, RepositoryId = culling.Key.RepositoryId };
            }

            return culling;
        }
        
        #endregion

        /// <summary>
        /// Fonction pour obtenir une cause de réforme à partir de son id
        /// </summary>
        /// <param name="domainId">id du domaine</param>
        /// <param name="id">Id de la cause de réforme</param>
        /// <param name="part">Spécifie la partie de cause de réforme à charger</param>
        /// <returns>Retourne la cause de réforme recherchée</returns>
        public static BusinessResult<CullingCause> LoadCullingCause(int domainId, Guid id, CullingCausePart part)
        {
            // Steps run in order and each runs only while the result is still a success, so one
            // failure stops every later load.
            var result = new BusinessResult<CullingCause>();
            var repositoryConceptLinks = new RepositoryConceptLinks();
            BusinessResult<SexUsage> isUsedResult = null;

            // si le chargement inclu l'information d'utilisation du genre de la cause de réforme
            if (part.HasFlag(CullingCausePart.SexUsage))
            {
                // This is computed before the row is read because the row itself carries no usage;
                // the flags are applied once the entity exists.
                isUsedResult = IsUsedCullingCause(domainId, id);
                result.Merge(isUsedResult);
            }

            // Links are loaded for this single id. An id with no links keeps the empty
            // RepositoryConceptLinks set above.
            if (result.IsSuccess && part.HasFlag(CullingCausePart.RepositoryConceptLinks))
            {
                // chargement des liens référentiels
                var repositoryConceptLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, new List<Guid> { id });
                result.Merge(repositoryConceptLinksResult);
                if (result.IsSuccess)
                {
                    if (repositoryConceptLinksResult.Value.ContainsKey(id))
                    {
                        repositoryConceptLinks = repositoryConceptLinksResult.Value[id];
                    }
                }
            }

            CullingCause culling = null;
            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    // Chargement de la cause de réforme
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT Id, CullingCauseFamilyId, Code, Name, IsUsedForSow, IsUsedForBoar, LeavingReason, Visible
                        FROM PO.CullingCause
                        WHERE DomainId = @domainId 
                            AND Id = @id "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("id", id);
                        using (DataAccessReaderResult rs = cmd.ExecuteReader())
                        {
                            // The reader is consumed only when the session opened without error.
                            if (result.IsSuccess)
                            {
                                if (rs.Read())
                                {
                                    culling = CreateEntity(rs);

                                    // isUsedResult is non-null here because the same flag caused
                                    // it to be loaded above.
                                    if (part.HasFlag(CullingCausePart.SexUsage))
                                    {
                                        // Each flag is tested on its own. For example, a usage of
                                        // 3 (Femelle | Male) sets both output flags.
                                        culling.IsUsedInBoarOutput = (isUsedResult.Value & SexUsage.Male) == SexUsage.Male;
                                        culling.IsUsedInSowOutput = (isUsedResult.Value & SexUsage.Femelle) == SexUsage.Femelle;
                                    }
                                    if (part.HasFlag(CullingCausePart.RepositoryConceptLinks))
                                    {
                                        culling.RepositoryConceptLinks = repositoryConceptLinks;
                                    }
                                }
                                else
                                {
                                    // A missing row is reported as a business error, not as a null
                                    // value. Callers such as UpdateCullingCause rely on this.
                                    result.AddError(BusinessErrorKindsCore.CullingCauseIdNotFound, "//Core.Breeding.Errors.CullingCauseIdNotFound");
                                }
                            }
                        }
                    }

                    session.Complete();
                }
            }

            // Value stays null on any failure, so a partly built entity is never returned.
            if (result.IsSuccess)
            {
                result.Value = culling;
            }

            return result;
        }

        /// <summary>
        /// Vérifie si une liste de cause de réforme existe
        /// </summary>
        /// <param name="domainId">id du domaine</param>
        /// <param name="cullingCauseIds">Liste d'id des cause de réformes</param>
        /// <returns>Retourne la liste des cause de réformes existantes</returns>
        internal static BusinessResult<List<Guid>> ExistCullingCauses(int domainId, List<Guid> cullingCauseIds)
        {
            var result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                // Recherche des causes de réforme existantes
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"SELECT t.Id
                                                                            FROM @tableIds t 
                                                                                INNER JOIN PO.CullingCause c 
                                                                                    ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // The table parameter pairs every id with domainId, and the join uses both
                    // columns, so ids from another domain are never returned.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, cullingCauseIds, "tableIds"));
                    using (DataAccessReaderResult rs = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Ids that do not exist are left out. The result holds only the
                            // existing subset, in the order the server returns.
                            while (rs.Read())
                            {
                                result.Value.Add(rs.GetGuidValue("Id"));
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
        /// Charge les causes de réformes d'une exploitation
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="farmId">Exploitation</param>
        /// <param name="part">Spécifie comment doit être chargée les causes de réforme</param>
        /// <returns>Liste des causes de réformes chargées</returns>
        public static BusinessResult<List<CullingCause>> LoadCullingCauses(int domainId, Guid farmId, CullingCausePart part)
        {
            var result = new BusinessResult<List<CullingCause>>();
            var culls = new List<CullingCause>();

            // This starts as an empty dictionary so the lookup in the read loop works when usage
            // is not requested.
            BusinessResult<Dictionary<Guid, SexUsage>> isUsedResult = new BusinessResult<Dictionary<Guid, SexUsage>>();
            isUsedResult.Value = new Dictionary<Guid, SexUsage>();

            // si le chargement inclu l'information d'utilisation du genre de la cause de réforme par les sorties de portées
            if (part.HasFlag(CullingCausePart.SexUsage))
            {
                // chargement des id de causes utilisés par les mouvements
                isUsedResult = LoadUsedCullingCauseIds(domainId, farmId);
                // Usage for the whole farm is loaded in one query rather than once per cause.
                result.Merge(isUsedResult);
            }

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    // Chargement des causes de réformes
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            SELECT Id, CullingCauseFamilyId, Code, Name, IsUsedForSow, IsUsedForBoar, LeavingReason, Visible
                            FROM PO.CullingCause
                            WHERE DomainId = @domainId 
                                AND FarmId = @farmId 
                            ORDER BY Code "))
                        {
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("farmId", farmId);
                            using (DataAccessReaderResult rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    var culling = CreateEntity(rs);

                                    // A cause that no breeding output uses has no entry and keeps
                                    // both output flags false.
                                    if (isUsedResult.Value.ContainsKey(culling.Id))
                                    {
                                        culling.IsUsedInBoarOutput = (isUsedResult.Value[culling.Id] & SexUsage.Male) == SexUsage.Male;
                                        culling.IsUsedInSowOutput = (isUsedResult.Value[culling.Id] & SexUsage.Femelle) == SexUsage.Femelle;
                                    }

                                    culls.Add(culling);
                                }
                            }
                        }
                    }

                    // chargement des liens référentiels si besoin
                    if (result.IsSuccess && part.HasFlag(CullingCausePart.RepositoryConceptLinks))
                    {
                        // chargement des liens référentiels
                        var repositoryConceptLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, culls.Select(c => c.Id).ToList());
                        result.Merge(repositoryConceptLinksResult);

                        if (result.IsSuccess)
                        {
                            foreach (CullingCause currentCulling in culls)
                            {
                                if (repositoryConceptLinksResult.Value.ContainsKey(currentCulling.Id))
                                {
                                    currentCulling.RepositoryConceptLinks = repositoryConceptLinksResult.Value[currentCulling.Id];
                                }
                            }
                        }
                    }

                    // On failure an empty list is returned rather than a partial one.
                    if (!result.IsSuccess)
                    {
                        culls.Clear();
                    }

                    session.Complete();
                }
            }

            // Value is always a non-null list, even on failure.
            result.Value = culls;
            return result;
        }

        /// <summary>
        /// Charge les causes de réformes à partir de leurs identifiants
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="ids">Identifiants des causes de réforme</param>
        /// <param name="cullingCausePart">Spécifie comment doent être chargées l'objet</param>
        /// <returns>Liste des causes de réformes chargées</returns>
        internal static BusinessResult<List<CullingCause>> LoadCullingCauses(int domainId, List<Guid> ids, CullingCausePart cullingCausePart = CullingCausePart.SexUsage | CullingCausePart.RepositoryConceptLinks)
        {
            // Unlike the farm overload, this one never fills the SexUsage flags, even though its
            // default part includes SexUsage.
            var result = new BusinessResult<List<CullingCause>>();
            result.Value = new List<CullingCause>();

            // Chargement des causes de réformes
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT c.Id, c.CullingCauseFamilyId, c.Code, c.Name, c.IsUsedForSow, c.IsUsedForBoar, c.LeavingReason, c.Visible
                        FROM PO.CullingCause c
                        INNER JOIN @tableIds t ON c.DomainId = t.DomainId AND c.Id = t.Id "))
                {
                    // Only the rows whose domain and id match the table are returned; unknown ids
                    // are dropped silently.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));
                    cmd.SetParam("domainId", domainId);
                    using (DataAccessReaderResult rs = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (rs.Read())
                            {
                                CullingCause culling = CreateEntity(rs);
                                result.Value.Add(culling);
                            }
                        }
                    }
                }

                // chargement des liens référentiels si besoin
                if (result.IsSuccess && cullingCausePart.HasFlag(CullingCausePart.RepositoryConceptLinks))
                {
                    var repositoryConceptLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, result.Value.Select(c => c.Id).ToList());
                    result.Merge(repositoryConceptLinksResult);

                    if (result.IsSuccess)
                    {
                        foreach (CullingCause currentCulling in result.Value)
                        {
                            if (repositoryConceptLinksResult.Value.ContainsKey(currentCulling.Id))
                            {
                                currentCulling.RepositoryConceptLinks = repositoryConceptLinksResult.Value[currentCulling.Id];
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
        /// Charge les causes de réforme d'un élevage correspondante avec une certaine clé
        /// </summary>
        /// <param name="keys">La liste de clé</param>
        /// <returns>Un BusinessResult contenant la liste de cause de réforme recherchée</returns>
        public static BusinessResult<List<CullingCause>> LoadCullingCauses(List<ConceptKey> keys)
        {
            var result = new BusinessResult<List<CullingCause>>();
            result.Value = new List<CullingCause>();

            // Chargement des causes de réformes
            using (var session = new PODataAccessSession(result))
            {
                // construction de la requete
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"SELECT c.Id, c.CullingCauseFamilyId, c.Code, c.Name, c.IsUsedForSow, c.IsUsedForBoar, c.LeavingReason, c.Visible
                    FROM @tableIds t
						INNER JOIN PO.CullingCause c
							ON t.DomainId = c.DomainId AND t.Id = c.Id"))
                {
                    // construction de la table des id de causes de réforme
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(keys, "tableIds"));

                    // execution de la requête
                    using (DataAccessReaderResult rdr = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (rdr.Read())
                            {
                                result.Value.Add(CreateEntity(rdr));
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
        /// Ajoute une cause de réforme
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="cause">La cause de réforme à ajouter</param>
        public static BusinessResult AddCullingCause(int domainId, Guid farmId, CullingCause cause)
        {
            // The duplicate check runs in its own session before the insert. It excludes rows with
            // the same Id as the cause being checked.
            var result = new BusinessResult();

            // Vérification de la validité de la cause de réforme
            result.Merge(CheckCullingCause(domainId, farmId, cause));

            if (result.IsSuccess)
            {
                // instanciation du contexte de la transaction
                using (var session = new PODataAccessSession(result))
                {
                    // ajout de la cause de réforme
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            INSERT INTO PO.CullingCause (Id, DomainId, FarmId, Code, Name, IsUsedForSow, IsUsedForBoar, LeavingReason, CullingCauseFamilyId, Visible)
                            VALUES (@id, @domainId, @farmId, @code, @name, @isUsedForSow, @isUsedForBoar, @leavingReason, @familyId, @visible) "))
                        {
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("farmId", farmId);
                            cmd.SetParam("id", cause.Id);
                            cmd.SetParam("code", cause.Code);
                            cmd.SetParam("name", cause.Name);
                            cmd.SetParam("isUsedForSow", cause.IsUsedForSow);
                            cmd.SetParam("isUsedForBoar", cause.IsUsedForBoar);
                            cmd.SetParam("leavingReason", cause.Mode.GetNumericValue());
                            // A null FamilyId leaves the column without a family.
                            cmd.SetParam("familyId", cause.FamilyId);
                            cmd.SetParam("visible", cause.Visible);

                            cmd.ExecuteNonQuery();
                        }
                    }

                    // sauvegarde des liens référentiels
                    if (result.IsSuccess)
                    {
                        // Links are saved in the same session as the insert, and the session is
                        // completed only if both succeed.
                        result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, cause.Id, cause.RepositoryConceptLinks));
                    }

                    // complétion de la transaction si elle a réussie
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Ajoute une liste de causes de réformes à l'exploitation
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="causes">La liste des causes de réformes</param>
        public static BusinessResult AddCullingCauses(int domainId, Guid farmId, List<CullingCause> causes)
        {
            var result = new BusinessResult();

            // instanciation du contexte de la transaction
            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // ajout des causes de réforme
                    foreach (var current in causes)
                    {
                        result.Merge(AddCullingCause(domainId, farmId, current));

                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                // complétion de la transaction si elle a réussie
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Edite La cause de réforme à partie de son Id
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="cause">La cause à modifier</param>
        /// <returns>Retourne le résultat de l'update</returns>
        public static BusinessResult UpdateCullingCause(int domainId, Guid farmId, CullingCause cause)
        {
            var result = new BusinessResult();
            // This starts as an empty result so the null check on Value below holds when earlier
            // steps fail.
            var loadCulling = new BusinessResult<CullingCause>();

            if (result.IsSuccess)
            {
                result.Merge(CheckCullingCause(domainId, farmId, cause));
            }

            if (result.IsSuccess)
            {
                // Only usage is needed here, so repository links are not loaded.
                loadCulling = LoadCullingCause(domainId, cause.Id, CullingCausePart.SexUsage);
                result.Merge(loadCulling);
            }

            // A cause used by breeding outputs is partly locked. A sex flag may not be switched
            // off while outputs of that sex use the cause, and the leaving mode may not change at
            // all while any output uses it.
            if (result.IsSuccess && loadCulling.Value != null)
            {
                if (loadCulling.Value.IsUsedInBoarOutput || loadCulling.Value.IsUsedInSowOutput)
                {
                    // Turning a sex on, or off when that sex has no outputs, is still allowed.
                    if (!cause.IsUsedForBoar && loadCulling.Value.IsUsedForBoar && loadCulling.Value.IsUsedInBoarOutput)
                    {
                        result.AddError(() => cause.IsUsedForBoar, BusinessErrorKindsCore.CullingCauseLockedAttributeUpdated, "Core.Breeding.Errors.CullingCauseLockedSexUpdated");
                    }

                    if (!cause.IsUsedForSow && loadCulling.Value.IsUsedForSow && loadCulling.Value.IsUsedInSowOutput)
                    {
                        result.AddError(() => cause.IsUsedForSow, BusinessErrorKindsCore.CullingCauseLockedAttributeUpdated, "Core.Breeding.Errors.CullingCauseLockedSexUpdated");
                    }

                    // Any usage locks the mode, whichever sex it comes from.
                    if (cause.Mode != loadCulling.Value.Mode)
                    {
                        result.AddError(() => cause.Mode, BusinessErrorKindsCore.CullingCauseLockedAttributeUpdated, "Core.Breeding.Errors.CullingCauseLockedModeUpdated");
                    }
                }
            }

            if (result.IsSuccess)
            {
                using (var session = new PODataAccessSession(result))
                {
                    // Mise à jour de la cause de réforme
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE PO.CullingCause
                            SET Code = @code, Name = @name
                                , IsUsedForSow = @isUsedForSow
                                , IsUsedForBoar = @isUsedForBoar
                                , LeavingReason = @leavingReason
                                , CullingCauseFamilyId = @familyId
                                , Visible = @visible
                            WHERE DomainId = @domainId AND Id = @id "))
                        {
                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("id", cause.Id);
                            cmd.SetParam("code", cause.Code);
                            cmd.SetParam("name", cause.Name);
                            cmd.SetParam("isUsedForSow", cause.IsUsedForSow);
                            cmd.SetParam("isUsedForBoar", cause.IsUsedForBoar);
                            cmd.SetParam("leavingReason", cause.Mode.GetNumericValue());
                            cmd.SetParam("familyId", cause.FamilyId);
                            cmd.SetParam("visible", cause.Visible);

                            cmd.ExecuteNonQuery();
                        }
                    }

                    // sauvegarde des liens référentiels
                    if (result.IsSuccess)
                    {
                        // The saved links replace those held for this cause, within the same
                        // session as the update.
                        result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, cause.Id, cause.RepositoryConceptLinks));
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression d'une ou plusieurs causes de réformes
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="ids">Identifiants des causes de réformes</param>
        /// <returns>Retourne le résultat de la suppression</returns>
        public static BusinessResult<List<Guid>> DeleteCullingCauses(int domainId, List<Guid> ids)
        {
            var result = new BusinessResult<List<Guid>>();
            var usedIds = new List<Guid>();

            // chargement des causes de réformes utilisées dans les sorties de portées
            BusinessResult<List<Guid>> usedCullingCausesResult = UsedCullingCauses(domainId, ids);
            result.Merge(usedCullingCausesResult);

            if (result.IsSuccess)
            {
                usedIds = usedCullingCausesResult.Value;
            }

            if (result.IsSuccess)
            {
                // suppression que des causes non utilisées dans les sorties de portées
                var deletedIds = ids.Except(usedIds).ToList();
                if (deletedIds.Count > 0)
                {
                    // suppression des liens référentiels
                    result.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, deletedIds));

                    using (var session = new PODataAccessSession(result))
                    {
                        // Suppression de la cause de réforme
                        if (result.IsSuccess)
                        {
                            using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                DELETE cc
                                FROM PO.CullingCause cc
                                    INNER JOIN @tableIds t ON cc.Id = t.Id AND cc.DomainId = t.DomainId "))
                            {
                                cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, deletedIds, "tableIds"));
                                cmd.ExecuteNonQuery();
                            }
                        }

                        if (result.IsSuccess)
                        {
                            session.Complete();
                        }
                        else
                        {
                            // On failure the list is cleared, so the caller cannot read it as
                            // "these were kept".
                            usedIds.Clear();
                        }
                    }
                }
            }

            result.Value = usedIds;
            return result;
        }

        /// <summary>
        /// Check if the cause of culling corresponding to search information already exist
        /// </summary>
        /// <param name="domainId">The current domain of work</param>
        /// <param name="farmId">The current farm of work</param>
        /// <param name="cullingCauseSearched">The cause of culling you search</param>
        /// <returns>A result in error if it already exist a cause of culling with same code or name</returns>
        private static BusinessResult CheckCullingCause(int domainId, Guid farmId, CullingCause cullingCauseSearched)
        {
            // Recherche des causes de réforme de même code ou de même nom
            var result = new BusinessResult();
            var cullings = new List<CullingCause>();
            CullingCause cul;

            using (var session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (var cmd = session.CreateSqlCommand(@"
                        SELECT Code, Name 
                        FROM PO.CullingCause 
                        WHERE domainId = @domainId 
                            AND FarmId = @farmId 
                            AND Id != @id 
                            AND (Code = @code 
                                OR Name = @name) "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmId", farmId);
                        cmd.SetParam("id", cullingCauseSearched.Id);
                        cmd.SetParam("code", cullingCauseSearched.Code);
                        cmd.SetParam("name", cullingCauseSearched.Name);

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (result.IsSuccess)
                                {
                                    // Only Code and Name are read, because they are all the
                                    // comparison below needs.
                                    cul = new CullingCause();
                                    cul.Code = reader.GetStringValue("Code");
                                    cul.Name = reader.GetStringValue("Name");
                                    cullings.Add(cul);
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            if (result.IsSuccess)
            {
                // One matching row can raise both errors, and several rows can raise the same
                // error more than once. Both messages use the same error kind.
                foreach (CullingCause culling in cullings)
                {
                    // Code is compared with ==, while Name uses AreEqual below, so the two fields
                    // may differ in how they treat case.
                    if (culling.Code == cullingCauseSearched.Code)
                    {
                        result.AddError(BusinessErrorKindsCore.CullingCauseCodeAllreadyUsed, "Core.Breeding.Errors.CullingCauseCodeExists");
                    }

                    if (culling.Name.AreEqual(cullingCauseSearched.Name))
                    {
                        result.AddError(BusinessErrorKindsCore.CullingCauseCodeAllreadyUsed, "Core.Breeding.Errors.CullingCauseNameExists");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimme toutes les causes de réforme d'une liste d'exploitations
        /// </summary>
        /// <param name="domainId">id du domaine</param>
        /// <param name="farmIds">la liste d'id d'exploitations</param>
        /// <returns>retourne le résultat de la suppression</returns>
        public static BusinessResult DeleteCullingCausesOfFarms(int domainId, List<Guid> farmIds)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Links are deleted before the causes because the first DELETE finds links by
                // joining on the causes that the second DELETE removes.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"-- Suppression des liens référentiels
                    DELETE rcl 
                    FROM PO.RepositoryConceptLink rcl
                        INNER JOIN PO.CullingCause cc ON rcl.DomainId = cc.DomainId AND rcl.ConceptId = cc.Id
                        INNER JOIN @tableIds t ON cc.DomainId = t.DomainId AND cc.FarmId = t.Id

                    -- Suppression des causes de réformes
                    DELETE cc
                    FROM PO.CullingCause cc
                        INNER JOIN @tableIds t ON cc.FarmId = t.Id AND cc.DomainId = t.DomainId "))
                {
                    // Here the table's Id column carries farm ids, not cause ids.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge l'utilisation de la cause de réforme au travers des événements de portés de l'élevage 
        /// </summary>
        /// <param name="domainId">id du domaine</param>
        /// <param name="id">id de la cause cherchée</param>
        /// <returns>Retourne une BusinessResult contenant les usages déjà fait par le genre</returns>
        private static BusinessResult<SexUsage> IsUsedCullingCause(int domainId, Guid id)
        {
            var result = new BusinessResult<SexUsage>();
            result.Value = SexUsage.None;

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    // Without a GROUP BY the aggregate always returns exactly one row. When
                    // nothing matches, MIN and MAX are NULL and both CASEs give 0, which is None.
                    // Bit 1 is set when the smallest breeder sex equals the female data value, and
                    // bit 2 when the largest equals the male value; this reports both sexes only
                    // when the female value sorts below the male value. For example, a cause used
                    // by one sow and one boar gives 1 + 2 = 3.
                    const string SqlCommand = @"
                        SELECT CASE WHEN MIN(b.Sex) = '{0}' THEN 1 ELSE 0 END + CASE WHEN MAX(b.Sex) = '{1}' THEN 2 ELSE 0 END SexUsage
                        FROM PO.BreedingOutput bo
	                        INNER JOIN PO.BreedingEvent be ON be.DomainId = bo.DomainId AND be.Id = bo.BreedingEventId
	                        INNER JOIN PO.Breeder b ON b.DomainId = be.DomainId AND b.Id = be.BreederId
                        WHERE bo.DomainId = @domainId And bo.CullingCauseId = @cullingCauseId ";

                    // The sex values are written into the SQL text with the invariant culture, so
                    // the CASE compares against the same strings stored in Breeder.Sex.
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, SqlCommand, Sex.Female.GetDataValue(), Sex.Male.GetDataValue());
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("cullingCauseId", id);

                    using (DataAccessReaderResult rs = cmd.ExecuteReader())
                    {
                        if (rs.Read() && result.IsSuccess)
                        {
                            // The integer from SQL is read directly as the private SexUsage enum,
                            // so the 1 and 2 in the SQL must match Femelle and Male.
                            result.Value = rs.GetValue<SexUsage>("SexUsage");
                        }
                    }

                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Fonction pour recuperer les causes de réforme utilisée dans les sortie de portées 
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="ids">Les identifants des causes de réforme à rechercher</param>
        /// <returns>Retourne une BusinessResult contenant la liste du résultat de la requête</returns>
        private static BusinessResult<List<Guid>> UsedCullingCauses(int domainId, List<Guid> ids)
        {
            var result = new BusinessResult<List<Guid>>();
            var breedingCauses = new List<Guid>();

            using (var session = new PODataAccessSession(result))
            {
                // Recherche d'utilisation des causes de réforme dans les sorties de portées
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @tableIds t
                        WHERE EXISTS(SELECT 1 FROM PO.BreedingOutput bo WHERE bo.DomainId = t.DomainId AND bo.CullingCauseId = t.Id)"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                    using (DataAccessReaderResult rs = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (rs.Read() && result.IsSuccess)
                            {
                                breedingCauses.Add(rs.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // A failure yields an empty list, never a partial one.
                if (!result.IsSuccess)
                {
                    breedingCauses.Clear();
                }

                session.Complete();
            }

            result.Value = breedingCauses;
            return result;
        }

        /// <summary>
        /// Load used cause usage
        /// </summary>
        /// <param name="domainId">The current domain of work</param>
        /// <param name="farmId">The current farm of work</param>
        /// <returns>A dictionary of used cause with the gender of this use</returns>
        private static BusinessResult<Dictionary<Guid, SexUsage>> LoadUsedCullingCauseIds(int domainId, Guid farmId)
        {
            var result = new BusinessResult<Dictionary<Guid, SexUsage>>();
            result.Value = new Dictionary<Guid, SexUsage>();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    const string SqlCommand = @"
                                SELECT bo.CullingCauseId, CASE WHEN MIN(b.Sex) = '{0}' THEN 1 ELSE 0 END + CASE WHEN MAX(b.Sex) = '{1}' THEN 2 ELSE 0 END SexUsage
                                FROM PO.CullingCause cc
	                                INNER JOIN PO.BreedingOutput bo ON bo.DomainId = cc.DomainId AND bo.CullingCauseId = cc.Id
	                                INNER JOIN PO.BreedingEvent be ON be.DomainId = bo.DomainId AND be.Id = bo.BreedingEventId
	                                INNER JOIN PO.Breeder b ON b.DomainId = be.DomainId AND b.Id = be.BreederId
                                WHERE cc.DomainId = @domainId AND cc.FarmId = @farmId
                                GROUP BY bo.CullingCauseId ";

                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, SqlCommand, Sex.Female.GetDataValue(), Sex.Male.GetDataValue());
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);

                    using (DataAccessReaderResult rs = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (rs.Read() && result.IsSuccess)
                            {
                                // GROUP BY yields one row per cause id, so Add never meets a
                                // duplicate key.
                                result.Value.Add(rs.GetGuidValue("CullingCauseId"), rs.GetValue<SexUsage>("SexUsage"));
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    result.Value.Clear();
                }

                session.Complete();
            }

            return result;
        }

        #region Import

        /// <summary>
        /// Chargement de la liste des causes de reforme du référentielle
        /// </summary>
        /// <param name="repositoryId">Repository id</param>
        /// <param name="language">Langue du domaine</param>
        /// <param name="country">Pays du domaine</param>
        /// <returns>Return list of <see cref="RepositoryCullingCause"/></returns>
        public static BusinessResult<List<RepositoryCullingCause>> LoadRepositoryCullingCauses(Guid repositoryId, string language, string country)
        {
            var result = new BusinessResult<List<RepositoryCullingCause>>();
            var repositoryCullingCauses = new List<RepositoryCullingCause>();

            using (var session = new PODataAccessSession(result))
            {
                const string SqlCommand = @"
                        SELECT c.Id, c.RepositoryId, c.Code
                            , ISNULL(IW.GetResourceString(c.NameResourceId, @language, @country), IW.GetResourceString(c.NameResourceId, r.LanguageId, r.CountryId)) as Name
                            , c.RepositoryCullingCauseFamilyId, c.IsUsedForSow, c.IsUsedForBoar, c.LeavingReason
                        FROM PO.RepositoryCullingCause c
	                        INNER JOIN PO.Repository r 
		                        ON r.Id = c.RepositoryId 
                        WHERE r.Id = @repositoryId
                        ORDER BY c.Code";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SqlCommand))
                {
                    cmd.SetParam("repositoryId", repositoryId);
                    cmd.SetParam("language", language);
                    cmd.SetParam("country", country);

                    using (DataAccessReaderResult rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // On error the loop stops early, and the partial list is cleared
                            // below.
                            if (!result.IsSuccess)
                            {
                                break;
                            }

                            RepositoryCullingCause entity = CreateRepositoryEntity(rs);

                            repositoryCullingCauses.Add(entity);
                        }
                    }
                }

                // Chargement des liens des causes de réforme du référentielle
                if (result.IsSuccess)
                {
                    BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>> repositoryLinksLoaded =
                        RepositoryDal.LoadRepositoryLinks(repositoryCullingCauses.Select(c => c.Key).ToList());
                    result.Merge(repositoryLinksLoaded);
                    if (result.IsSuccess)
                    {
                        foreach (RepositoryCullingCause current in repositoryCullingCauses)
                        {
                            // The indexer assumes LoadRepositoryLinks returns an entry for every
                            // key it was given; a missing key would throw.
                            current.InnerLinks = repositoryLinksLoaded.Value[current.Key];
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    repositoryCullingCauses.Clear();
                }

                session.Complete();
            }

            result.Value = repositoryCullingCauses;
            return result;
        }

        /// <summary>
        /// Permet de récupérer le code de la cause de réforme du référentiel associé à l'objet local
        /// </summary>
        /// <param name="domainId">domain id</param>
        /// <param name="repositoryId">repository id</param>
        /// <param name="cullingCauseIds">liste d'ids de cause de réforme locale dont on veut récupérer le code de la cause de réforme du référentiel</param>
        /// <returns>retourne une liste associant l'id de la cause de réforme locale et le code de la cause de réforme du référentiel</returns>
        public static BusinessResult<Dictionary<Guid, string>> LoadCullingCauseRepositoryLinks(int domainId, Guid repositoryId, IEnumerable<Guid> cullingCauseIds)
        {
            var result = new BusinessResult<Dictionary<Guid, string>>();
            result.Value = new Dictionary<Guid, string>();

            if (!cullingCauseIds.IsNullOrEmpty())
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT l.ConceptId, cc.Code
                        FROM @tableIds t
	                        INNER JOIN PO.RepositoryConceptLink l 
                                ON t.DomainId = l.DomainId 
                                AND t.ProductionUnitId = l.RepositoryId
                                AND t.Id = l.ConceptId
                            INNER JOIN PO.RepositoryCullingCause cc
                                ON l.RepositoryId = cc.RepositoryId 
                                AND l.RepositoryConceptId = cc.Id
                        WHERE l.DomainId = @domainId "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, repositoryId, cullingCauseIds, "tableIds"));

                        using (DataAccessReaderResult rs = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (rs.Read())
                                {
                                    // Add throws if one local cause is linked to two causes of
                                    // this repository.
                                    result.Value.Add(rs.GetGuidValue("ConceptId"), rs.GetStringValue("Code"));
                                }
                            }
                        }
                    }

                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Import d'une liste de cause de reforme sans référentiel
        /// </summary>
        /// <param name="domainId">domain id</param>
        /// <param name="farmId">farm id</param>
        /// <param name="cullingCauseCodes">cullingCause codes</param>
        /// <param name="isToCreate">if true [is to create].</param>
        /// <returns>retourne une list associant le code cause de réforme à son id.</returns>
        internal static BusinessResult<Dictionary<string, Guid>> ImportCullingCausesWithoutRepository(int domainId, Guid farmId, List<string> cullingCauseCodes, bool isToCreate)
        {
            var result = new BusinessResult<Dictionary<string, Guid>>();
            result.Value = new Dictionary<string, Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                var toSaveCullingCauses = new List<CullingCause>();
                List<CullingCause> localCullingCauses = null;

                // chargement des causes de reforme de l'exploitations
                var cullingCausesLoaed = LoadCullingCauses(domainId, farmId, CullingCausePart.None);
                result.Merge(cullingCausesLoaed);
                if (result.IsSuccess)
                {
                    localCullingCauses = cullingCausesLoaed.Value;

                    // Pour chaque codes de cause de reforme à importer
                    foreach (string cullingCauseCode in cullingCauseCodes)
                    {
                        // recherche s'il y a une cause de reforme locale avec ce code
                        CullingCause localCulling = localCullingCauses.FirstOrDefault(item => item.Code.AreEqual(cullingCauseCode));

                        if (localCulling == null)
                        {
                            // si pas de correspondance et que l'on doit creer la cause de reforme
                            if (isToCreate)
                            {
                                // il faut créer la cause de reforme locale

                                // recherche d'un nom pas utilisé
                                string searchName = cullingCauseCode;
                                int index = 1;
                                // This picks the first free name. For example, if "AB" is taken as
                                // a name, the code "AB" is named "AB1", then "AB2" if that is
                                // taken too.
                                while (localCullingCauses.Exists(item => item.Name.AreEqual(searchName)))
                                {
                                    searchName = string.Format(CultureInfo.CurrentCulture, "{0}{1}", cullingCauseCode, index++);
                                }

                                // creation de la cause de reforme
                                localCulling =
                                    new CullingCause
                                    {
                                        Id = Guid.NewGuid(),
                                        Code = cullingCauseCode,
                                        Name = searchName,
                                        IsUsedForSow = true,
                                        IsUsedForBoar = true,
                                        Mode = LeavingMode.Death,
                                        Visible = true
                                    };

                                localCulling.RepositoryConceptLinks = new RepositoryConceptLinks();

                                toSaveCullingCauses.Add(localCulling);
                                // The new cause is added to the local list so later codes in the
                                // same import see its code and name. A repeated code then maps to
                                // this cause instead of creating a second one.
                                localCullingCauses.Add(localCulling);

                                // On ajoute à la liste de résultat on l'identifiant de la cause de reforme
                                result.Value.Add(cullingCauseCode, localCulling.Id);
                            }
                        }
                        else
                        {
                            // On ajoute à la liste de résultat on l'identifiant de la cause de reforme
                            result.Value[cullingCauseCode] = localCulling.Id;
                        }
                    }
                }

                // Si tout c'est bien passé et qu'il y a des causes de réforme à créer
                if (result.IsSuccess && isToCreate && !toSaveCullingCauses.IsNullOrEmpty())
                {
                    // sauvegarde des causes de réforme
                    BusinessResult saveBusinessResult = SaveCullingCauses(domainId, farmId, toSaveCullingCauses);
                    result.Merge(saveBusinessResult);
                }

                if (result.IsSuccess)
                {
                    // Validation de la session
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Import d'une liste de cause de reforme avec référentiel
        /// </summary>
        /// <param name="domainId">domain id</param>
        /// <param name="farmId">farm id</param>
        /// <param name="repositoryId">repository id</param>
        /// <param name="cullingCauseCodes">cullingCause codes</param>
        /// <param name="language">language current</param>
        /// <param name="country">country current</param>
        /// <param name="isToCreate">if true [is to create].</param>
        /// <returns>retourne une liste associant le code cause de réforme à leurs id.</returns>
        internal static BusinessResult<Dictionary<string, List<Guid>>> ImportCullingCausesWithRepository(int domainId, Guid farmId, Guid repositoryId, List<string> cullingCauseCodes, string language, string country, bool isToCreate)
        {
            var result = new BusinessResult<Dictionary<string, List<Guid>>>();
            result.Value = new Dictionary<string, List<Guid>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                var toSaveCullingCauses = new List<CullingCause>();
                var toAddCullingCauseFamilies = new List<CullingCauseFamily>();

                // chargement des causes de reforme du referentiel
                List<RepositoryCullingCause> repositoryCullingCauses = null;
                List<RepositoryCullingCauseFamily> repositoryCullingCauseFamilies = null;

                // chargement des causes de reforme de l'elevage
                List<CullingCause> localCullingCauses = null;
                List<CullingCauseFamily> localCullingCauseFamilies = null;

                // récupération du code du référentiel par defaut 
                string defaultRepositoryCode = string.Empty;
                BusinessResult<Repository> repoLoaded =
                    RepositoryDal.LoadRepository(repositoryId, language, country);
                result.Merge(repoLoaded);

                if (result.IsSuccess)
                {
                    // DefaultCode is the fallback code used when a code cannot be linked to a
                    // local cause; it may be empty.
                    defaultRepositoryCode = repoLoaded.Value.DefaultCode;
                }

                // chargement des causes de reforme du référentielle
                if (result.IsSuccess)
                {
                    BusinessResult<List<RepositoryCullingCause>> repositoryCullingCausesLoaded = LoadRepositoryCullingCauses(repositoryId, language, country);
                    result.Merge(repositoryCullingCausesLoaded);

                    if (result.IsSuccess)
                    {
                        repositoryCullingCauses = repositoryCullingCausesLoaded.Value;

                        // chargement des causes de reforme locales
                        BusinessResult<List<CullingCause>> localCullingCausesLoaded = LoadCullingCauses(domainId, farmId, CullingCausePart.SexUsage | CullingCausePart.RepositoryConceptLinks);
                        result.Merge(localCullingCausesLoaded);
                        if (result.IsSuccess)
                        {
                            localCullingCauses = localCullingCausesLoaded.Value;
                        }
                    }
                }

                // chargement des familles de causes de reforme du referentielle
                if (result.IsSuccess)
                {
                    BusinessResult<List<RepositoryCullingCauseFamily>> repositoryCullingCauseFamiliesLoaded =
                        CullingCauseFamilyDal.LoadRepositoryCullingCauseFamilies(repositoryId, language, country);
                    result.Merge(repositoryCullingCauseFamiliesLoaded);

                    if (result.IsSuccess)
                    {
                        repositoryCullingCauseFamilies = repositoryCullingCauseFamiliesLoaded.Value;
                    }
                }

                // chargement des familles de cause de reforme du troupeau local
                if (result.IsSuccess)
                {
                    BusinessResult<List<CullingCauseFamily>> localCullingCauseFamiliesLoaded =
                        CullingCauseFamilyDal.LoadCullingCauseFamilies(domainId, farmId);
                    result.Merge(localCullingCauseFamiliesLoaded);

                    if (result.IsSuccess)
                    {
                        localCullingCauseFamilies = localCullingCauseFamiliesLoaded.Value;
                    }
                }

                // parcours des codes d'importation
                if (result.IsSuccess)
                {
                    // Each call may add to localCullingCauses, toSaveCullingCauses and
                    // toAddCullingCauseFamilies, so later codes see causes and families created
                    // for earlier ones.
                    foreach (string searchCode in cullingCauseCodes)
                    {
                        List<Guid> cullingCauseIdsFinded = SearchCorrespondingResource(
                            searchCode,
                            repositoryId,
                            defaultRepositoryCode,
                            repositoryCullingCauses,
                            repositoryCullingCauseFamilies,
                            localCullingCauses,
                            localCullingCauseFamilies,
                            isToCreate,
                            toSaveCullingCauses,
                            toAddCullingCauseFamilies);

                        // This throws if the same code appears twice in cullingCauseCodes.
                        result.Value.Add(searchCode, cullingCauseIdsFinded);
                    }
                }

                // Si tout c'est bien passé et qu'il y a des familles de causes de réforme à créer
                if (result.IsSuccess && !toAddCullingCauseFamilies.IsNullOrEmpty())
                {
                    // enregistrement des nouvelles familles de cullings
                    result.Merge(CullingCauseFamilyDal.AddCullingCauseFamilies(domainId, farmId, toAddCullingCauseFamilies));
                }

                // Si tout c'est bien passé et qu'il y a des causes de réforme à créer
                if (result.IsSuccess && !toSaveCullingCauses.IsNullOrEmpty())
                {
                    // The MERGE inserts new causes and updates existing ones that received a new
                    // link.
                    result.Merge(SaveCullingCauses(domainId, farmId, toSaveCullingCauses));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Search the corresponding resources (cull).
        /// </summary>
        /// <param name="searchCode">Code of cull research.</param>
        /// <param name="repositoryId">id of repository.</param>
        /// <param name="defaultRepositoryCode">if of repository default.</param>
        /// <param name="repositoryCullingCauses">repository culls that correspond to code.</param>
        /// <param name="repositoryCullingCauseFamilies">repository culls families that correspond to code.</param>
        /// <param name="cullingCauses">Culls local.</param>
        /// <param name="cullingCauseFamilies">Cull families local.</param>
        /// <param name="isToCreate">if true, create cull.</param>
        /// <param name="toSaveCullingCauses">List of cull will be saved.</param>
        /// <param name="toAddCullingCauseFamilies">List of culls families will be saved.</param>
        /// <returns>List of corresponding resources cull id.</returns>
        private static List<Guid> SearchCorrespondingResource(
            string searchCode,
            Guid repositoryId,
            string defaultRepositoryCode,
            List<RepositoryCullingCause> repositoryCullingCauses,
            List<RepositoryCullingCauseFamily> repositoryCullingCauseFamilies,
            List<CullingCause> cullingCauses,
            List<CullingCauseFamily> cullingCauseFamilies,
            bool isToCreate,
            List<CullingCause> toSaveCullingCauses,
            List<CullingCauseFamily> toAddCullingCauseFamilies)
        {
            // The order of tests sets the priority. First comes a local cause already linked to
            // the repository cause with the same code. Next comes a local cause with that code,
            // linked strongly or weakly when its attributes allow. Then a new cause is created. As
            // a last resort the search is retried with the default code.
            List<Guid> resultCorrespondingResourceIds = new List<Guid>();

            // Recherche de referentiel par le code
            RepositoryCullingCause repositoryCulling = repositoryCullingCauses.FirstOrDefault(item => item.Code.AreEqual(searchCode));

            // s'il y a un referentiel pour ce code
            if (repositoryCulling != null)
            {
                // recherche de résource locale avec ce referentiel
                List<CullingCause> finded = cullingCauses.Where(breed => breed.RepositoryConceptLinks.Links.Exists(item => item.Key == repositoryCulling.Key)).ToList();

                // s'il n'y a pas de résource locale avec ce referentiel
                if (finded.IsNullOrEmpty())
                {
                    // recherche de résource avec ce code
                    CullingCause finded2 = cullingCauses.FirstOrDefault(item => item.Code.AreEqual(searchCode));

                    // si pas de résource avec ce code
                    if (finded2 == null)
                    {
                        // creer la résource
                        if (isToCreate)
                        {
                            // recherche d'un nom pas utilisé
                            string searchName = repositoryCulling.Name;
                            int i = 1;
                            // The search starts from the repository name, not the code. For
                            // example, if "Lameness" is taken, "Lameness1" is used instead.
                            while (cullingCauses.Exists(item => item.Name.AreEqual(searchName)))
                            {
                                searchName = string.Format(CultureInfo.CurrentCulture, "{0}{1}", repositoryCulling.Name, i++);
                            }

                            // s'il y a une famille de cull dans le referentiel
                            Guid? cullingCauseFamilyId = null;
                            if (repositoryCulling.FamilyId.HasValue)
                            {
                                // recherche du referentiel de la famille de cull
                                RepositoryCullingCauseFamily repositoryFamily = repositoryCullingCauseFamilies.FirstOrDefault(item => item.Key == repositoryCulling.FamilyId);

                                // s'il y a un referentiel de la famille de cull
                                if (repositoryFamily != null)
                                {
                                    // recherche d'une famille de cull avec le meme nom que le referentiel
                                    CullingCauseFamily localCullingCauseFamily = cullingCauseFamilies.FirstOrDefault(item => item.Name.AreEqual(repositoryFamily.Name));

                                    // si famille de cull du local correspondant
                                    if (localCullingCauseFamily != null)
                                    {
                                        // on recupere l'id
                                        cullingCauseFamilyId = localCullingCauseFamily.Id;
                                    }
                                    else
                                    {
                                        localCullingCauseFamily = new CullingCauseFamily
                                        {
                                            Id = Guid.NewGuid(),
                                            Name = repositoryFamily.Name,
                                            Visible = true,
                                        };

                                        cullingCauseFamilyId = localCullingCauseFamily.Id;

                                        // on ajoute la famille aux familles de culls du local
                                        toAddCullingCauseFamilies.Add(localCullingCauseFamily);
                                    }
                                }
                            }

                            CullingCause newLocalCull = new CullingCause
                            {
                                Id = Guid.NewGuid(),
                                Code = repositoryCulling.Code,
                                Name = searchName,
                                IsUsedForBoar = repositoryCulling.IsUsedForBoar,
                                IsUsedForSow = repositoryCulling.IsUsedForSow,
                                Mode = repositoryCulling.Mode,
                                FamilyId = cullingCauseFamilyId,
                                Visible = true
                            };

                            newLocalCull.RepositoryConceptLinks = new RepositoryConceptLinks();
                            newLocalCull.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink
                            {
                                Key = repositoryCulling.Key,
                                RepositoryId = repositoryId,
                                IsLocked = repositoryCulling.Name.AreEqual(newLocalCull.Name)
                            });

                            toSaveCullingCauses.Add(newLocalCull);
                            // The new cause is added to the shared list so later codes see its
                            // name and code.
                            cullingCauses.Add(newLocalCull);

                            resultCorrespondingResourceIds.Add(newLocalCull.Id);
                        }
                    }
                    else
                    {
                        // recherche s'il n'y a pas deja un lien vers un referentiel
                        if (!finded2.RepositoryConceptLinks.Links.Any(item => item.RepositoryId.IsEqual(repositoryId) && item.Key.HasValue))
                        {
                            // recherche le referentiel de la famille de culling locale
                            RepositoryCullingCauseFamily repositoryFamily = null;
                            if (repositoryCulling.FamilyId.HasValue)
                            {
                                repositoryFamily = repositoryCullingCauseFamilies.FirstOrDefault(item => item.Key == repositoryCulling.FamilyId);
                            }

                            // recherche la famille de culling locale
                            CullingCauseFamily localCullingCauseFamily = null;
                            if (!finded2.FamilyId.IsNullOrEmpty())
                            {
                                localCullingCauseFamily = cullingCauseFamilies.FirstOrDefault(item => finded2.FamilyId.IsEqual(item.Id));
                            }

                            // A strong link needs the cause to have no locked link yet and to
                            // match the repository's minimal attributes, families included. When
                            // that fails, a weak link needs fewer attributes to match.
                            if (!finded2.RepositoryConceptLinks.Links.Exists(item => item.IsLocked) && CullingCauseRule.AreEqualStrongLinkMinimalAttributes(finded2, localCullingCauseFamily, repositoryCulling, repositoryFamily))
                            {
                                finded2.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink { Key = repositoryCulling.Key, RepositoryId = repositoryId, IsLocked = true });
                                resultCorrespondingResourceIds.Add(finded2.Id);

                                // The existing cause is queued so the MERGE can save its new link;
                                // the MERGE also rewrites its other columns with their current
                                // values.
                                toSaveCullingCauses.Add(finded2);
                            }
                            else if (CullingCauseRule.AreEqualWeakLinkMinimalAttributes(finded2, repositoryCulling))
                            {
                                finded2.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink { Key = repositoryCulling.Key, RepositoryId = repositoryId, IsLocked = false });
                                resultCorrespondingResourceIds.Add(finded2.Id);

                                toSaveCullingCauses.Add(finded2);
                            }
                            else if (!string.IsNullOrEmpty(defaultRepositoryCode) && !searchCode.Equals(defaultRepositoryCode, StringComparison.InvariantCultureIgnoreCase))
                            {
                                resultCorrespondingResourceIds.AddRange(SearchCorrespondingResource(defaultRepositoryCode, repositoryId, defaultRepositoryCode, repositoryCullingCauses, repositoryCullingCauseFamilies, cullingCauses, cullingCauseFamilies, isToCreate, toSaveCullingCauses, toAddCullingCauseFamilies));
                            }
                        }
                        else if (!string.IsNullOrEmpty(defaultRepositoryCode) && !searchCode.Equals(defaultRepositoryCode, StringComparison.InvariantCultureIgnoreCase))
                        {
                            resultCorrespondingResourceIds.AddRange(SearchCorrespondingResource(defaultRepositoryCode, repositoryId, defaultRepositoryCode, repositoryCullingCauses, repositoryCullingCauseFamilies, cullingCauses, cullingCauseFamilies, isToCreate, toSaveCullingCauses, toAddCullingCauseFamilies));
                        }
                    }
                }
                else if (finded.Count == 1)
                {
                    // This branch keeps the first match when exactly one local cause is linked.
                    resultCorrespondingResourceIds.Add(finded[0].Id); // il ne peut y en avoir qu'une
                }
                else
                {
                    // Several local causes can be linked to the same repository cause, and all of
                    // them are returned.
                    resultCorrespondingResourceIds.AddRange(finded.Select(item => item.Id));
                }
            }
            else
            {
                // recherche de résource avec ce code
                CullingCause finded2 = cullingCauses.FirstOrDefault(item => item.Code.AreEqual(searchCode));

                // si pas de résource avec ce code
                if (finded2 == null)
                {
                    // creer la résource
                    if (isToCreate)
                    {
                        // recherche d'un nom pas utilisé
                        string searchName = searchCode;
                        int i = 1;
                        while (cullingCauses.Exists(item => item.Name.AreEqual(searchName)))
                        {
                            searchName = string.Format(CultureInfo.CurrentCulture, "{0}{1}", searchCode, i++);
                        }

                        // creation de la cause de reforme
                        finded2 = new CullingCause
                        {
                            Id = Guid.NewGuid(),
                            Code = searchCode,
                            Name = searchName,
                            IsUsedForBoar = true,
                            IsUsedForSow = true,
                            Mode = LeavingMode.Death,
                            Visible = true
                        };

                        finded2.RepositoryConceptLinks = new RepositoryConceptLinks();

                        toSaveCullingCauses.Add(finded2);
                        cullingCauses.Add(finded2);

                        resultCorrespondingResourceIds.Add(finded2.Id);
                    }
                }
                else
                {
                    // recherche s'il n'y a pas deja un lien vers un referentiel
                    if (!finded2.RepositoryConceptLinks.Links.Any(item => item.RepositoryId.IsEqual(repositoryId) && item.Key.HasValue))
                    {
                        resultCorrespondingResourceIds.Add(finded2.Id);
                    }
                    else if (!string.IsNullOrEmpty(defaultRepositoryCode) && !searchCode.Equals(defaultRepositoryCode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        resultCorrespondingResourceIds.AddRange(SearchCorrespondingResource(defaultRepositoryCode, repositoryId, defaultRepositoryCode, repositoryCullingCauses, repositoryCullingCauseFamilies, cullingCauses, cullingCauseFamilies, isToCreate, toSaveCullingCauses, toAddCullingCauseFamilies));
                    }
                }
            }

            return resultCorrespondingResourceIds;
        }

        /// <summary>
        /// Enregistre des cause de reforme en base
        /// </summary>
        /// <param name="domainId">domain id</param>
        /// <param name="farmId">farm id</param>
        /// <param name="cullingCauses">culling causes</param>
        /// <returns>retourne le résultat de l'enregistrement</returns>
        internal static BusinessResult SaveCullingCauses(int domainId, Guid farmId, List<CullingCause> cullingCauses)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            MERGE PO.CullingCause AS target
                            USING (SELECT DomainId, Id, FarmId, Code, Name, IsUsedForSow, IsUsedForBoar, LeavingReason, CullingCauseFamilyId, Visible
		                            FROM @table) AS source
	                            ON (target.DomainId = source.DomainId
	                            AND target.Id = source.Id)
                            WHEN MATCHED THEN
	                            UPDATE SET 
		                              target.Code = source.Code
		                            , target.Name = source.Name
		                            , target.IsUsedForSow = source.IsUsedForSow
		                            , target.IsUsedForBoar = source.IsUsedForBoar
		                            , target.LeavingReason = source.LeavingReason
		                            , target.CullingCauseFamilyId = source.CullingCauseFamilyId
                                    , target.Visible = source.Visible
                            WHEN NOT MATCHED BY TARGET THEN
	                            INSERT (DomainId, Id, FarmId, Code, Name, IsUsedForSow, IsUsedForBoar, LeavingReason, CullingCauseFamilyId, Visible) 
	                            VALUES (source.DomainId, source.Id, source.FarmId, source.Code, source.Name, source.IsUsedForSow, source.IsUsedForBoar, source.LeavingReason, source.CullingCauseFamilyId, source.Visible) 
                            ; "))
                {
                    // ajout de la table en parametre
                    cmd.Parameters.Add(CreateTableCullingCauseSqlParameter(domainId, farmId, cullingCauses, "table"));

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    Dictionary<Guid, RepositoryConceptLinks> conceptLinks = new Dictionary<Guid, RepositoryConceptLinks>();
                    foreach (CullingCause current in cullingCauses)
                    {
                        // Add throws if the same cause appears twice in the list, for example when
                        // two import codes queued the same existing cause.
                        conceptLinks.Add(current.Id, current.RepositoryConceptLinks);
                    }

                    result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, conceptLinks));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Create a structured table of culls
        /// </summary>
        /// <param name="domainId">Identifiant of the domain</param>
        /// <param name="farmId">Identifiant of the farm</param>
        /// <param name="cullingCauses">List of cullings</param>
        /// <param name="parameterName">The name of the structured table</param>
        /// <returns>A <see cref="SqlParameter"/> corresponding to the structured table of culls</returns>
        private static SqlParameter CreateTableCullingCauseSqlParameter(int domainId, Guid farmId, List<CullingCause> cullingCauses, string parameterName)
        {
            // The "@" is added only when it is missing, so both "table" and "@table" give the same
            // name.
            var paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }

            var sqlParam = new SqlParameter(paramName, SqlDbType.Structured);
            sqlParam.Direction = ParameterDirection.Input;
            // This must name the server-side table type, and the metadata below must match its
            // column order, types and lengths.
            sqlParam.TypeName = "[PO].[TypeTableCullingCause]";

            var sqlDataRecords = new List<SqlDataRecord>(); // Records of the structured table 
            var metaData = new SqlMetaData[] // Columns of the structured table
                            {
                                new SqlMetaData("DomainId", SqlDbType.Int),
                                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                                new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                                new SqlMetaData("CullingCauseFamilyId", SqlDbType.UniqueIdentifier),
                                new SqlMetaData("Code", SqlDbType.NVarChar, 10),
                                new SqlMetaData("Name", SqlDbType.NVarChar, 100),
                                new SqlMetaData("IsUsedForSow", SqlDbType.Bit),
                                new SqlMetaData("IsUsedForBoar", SqlDbType.Bit),
                                new SqlMetaData("LeavingReason", SqlDbType.Int),
                                new SqlMetaData("Visible", SqlDbType.Bit),
                            };

            foreach (CullingCause current in cullingCauses)
            {
                var record = new SqlDataRecord(metaData);

                record.SetInt32(0, domainId);
                record.SetGuid(1, current.Id);
                record.SetGuid(2, farmId);

                // When FamilyId is null or empty, column 3 is left unset and is sent as NULL.
                if (!current.FamilyId.IsNullOrEmpty())
                {
                    record.SetGuid(3, (Guid)current.FamilyId);
                }

                // The ordinals follow the metadata order above, not the order of the MERGE column
                // lists, which select by name.
                record.SetString(4, current.Code);
                record.SetString(5, current.Name);
                record.SetBoolean(6, current.IsUsedForSow);
                record.SetBoolean(7, current.IsUsedForBoar);
                record.SetInt32(8, current.Mode.GetNumericValue());
                record.SetBoolean(9, current.Visible);

                sqlDataRecords.Add(record);
            }

            sqlParam.Value = sqlDataRecords;

            return sqlParam;
        }
        #endregion

        /// <summary>
        /// enum pour connaitre l'utilisation d'une cause de reforme
        /// </summary>
        [Flags]
        private enum SexUsage
        {
            /// <summary>
            /// pas utilisé
            /// </summary>
            None = 0,

            /// <summary>
            /// utilisé pour les femelles
            /// </summary>
            Femelle = 1,

            /// <summary>
            /// utilisé pour les males
            /// </summary>
            Male = 2,
        }
    }
}
