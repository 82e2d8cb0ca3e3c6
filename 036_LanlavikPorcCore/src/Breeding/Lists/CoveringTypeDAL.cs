namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core;
    using Lanlavik.Porc.Core.Common.Repositories;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using Data = global::Lanlavik.Data;

    #region Documentation

    /// <summary>
    /// DAL for referential coveringType.
    /// </summary>
    #endregion
    internal static class CoveringTypeDal
    {
        #region Methods

        #region  externe
        #region Load

        #region  Public methods

        /// <summary>
        /// Charge la liste des types de saillie pour la ferme passée en paramètre.
        /// </summary>
        /// <param name="domainId">L'identifiant de domaine.</param>
        /// <param name="farmId">L'identifiant de ferme.</param>
        /// <param name="part">La partie à charger.</param>
        /// <exception cref="Exception" />
        /// <returns>La liste des types de saillie souhaitée encapsulée dans un paquet d'erreurs.</returns>
        public static BusinessResult<List<CoveringType>> LoadCoveringTypes(int domainId, Guid farmId, CoveringTypePart part)
        {
            // Used ids start as an empty list, so when IsUsed is not requested, every IsUsed flag
            // stays false.
            BusinessResult<List<CoveringType>> result = new BusinessResult<List<CoveringType>>();
            List<CoveringType> coveringTypes = new List<CoveringType>();
            BusinessResult<List<Guid>> usedCoveringTypeIdsResult = new BusinessResult<List<Guid>>();
            usedCoveringTypeIdsResult.Value = new List<Guid>();

            // Déterminer si les types de saillie sont utilisés
            if (part.HasFlag(CoveringTypePart.IsUsed))
            {
                // The used-id query runs in its own session before the load session is opened. Its
                // failure stops the load.
                usedCoveringTypeIdsResult = LoadUsedCoveringTypeIds(domainId, farmId);
                result.Merge(usedCoveringTypeIdsResult);
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    #region Chargement Données
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT Id, Code, Name, BoarOrigin, Visible
                            FROM PO.CoveringType
                            WHERE DomainId = @domainId
                                AND FarmId = @farmId
                            ORDER BY Code"))
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("farmId", farmId);

                            using (DataAccessReaderResult dataReader = command.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    if (result.IsSuccess)
                                    {
                                        CoveringType coveringType = CreateCoveringType(dataReader);
                                        // The check is a linear Contains on a list, so the cost
                                        // grows with the number of used types times the number of
                                        // rows.
                                        coveringType.IsUsed = usedCoveringTypeIdsResult.Value.Contains(coveringType.Id);
                                        coveringTypes.Add(coveringType);
                                    }
                                }
                            }
                        }
                    }

                    if (result.IsSuccess && part.HasFlag(CoveringTypePart.RepositoryLinks))
                    {
                        BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> repositoryConceptLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, coveringTypes.Select(ct => ct.Id).ToList());
                        result.Merge(repositoryConceptLinksResult);
                        if (result.IsSuccess)
                        {
                            foreach (CoveringType coveringType in coveringTypes)
                            {
                                // Types with no repository link keep the empty
                                // RepositoryConceptLinks that CreateCoveringType sets, never null.
                                if (repositoryConceptLinksResult.Value.ContainsKey(coveringType.Id))
                                {
                                    coveringType.RepositoryConceptLinks = repositoryConceptLinksResult.Value[coveringType.Id];
                                }
                            }
                        }
                    }

                    // On failure the caller gets an empty list rather than a partial one.
                    if (!result.IsSuccess)
                    {
                        coveringTypes.Clear();
                    }

                    #endregion
                    // Complete is called even on failure. This is a read-only path, so there are
                    // no writes to roll back.
                    session.Complete();
                }
            }

            result.Value = coveringTypes;
            return result;
        }

        /// <summary>
        /// Charge la liste des types de saillie trouvées à partir de leurs identifiants.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="ids">Les identifiants des types de saillie à charger.</param>
        /// <exception cref="Exception" />
        /// <returns>La liste des types de saillie souhaitée encapsulée dans un paquet d'erreurs.</returns>
        public static BusinessResult<List<CoveringType>> LoadCoveringTypes(int domainId, List<Guid> ids)
        {
            List<ConceptKey> keys = new List<ConceptKey>();
            // A null or empty id list yields an empty key table, so the join returns no rows.
            if (!ids.IsNullOrEmpty())
            {
                foreach (Guid Id in ids)
                {
                    keys.Add(new ConceptKey { DomainId = domainId, ConceptId = Id });
                }
            }

            return LoadCoveringTypes(keys);
        }

        /// <summary>
        /// Charge la liste des types de saillie trouvées à partir de leurs identifiants.
        /// </summary>
        /// <param name="keys">Les identifiants des types de saillie à charger.</param>
        /// <exception cref="Exception" />
        /// <returns>La liste des métiers souhaités encapsulée dans un paquet d'erreurs.</returns>
        public static BusinessResult<List<CoveringType>> LoadCoveringTypes(List<ConceptKey> keys)
        {
            BusinessResult<List<CoveringType>> result = new BusinessResult<List<CoveringType>>();
            result.Value = new List<CoveringType>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT c.Id, Code, Name, BoarOrigin, Visible
                            FROM @tableIds t
							    INNER JOIN PO.CoveringType c
							        ON t.DomainId = c.DomainId AND t.Id = c.Id"))
                {
                    // Each key carries its own DomainId, so keys from several domains can be
                    // loaded in one call.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(keys, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // The result is tested only once, before reading. Each row is read, with
                        // no further success check.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                CoveringType coveringType = CreateCoveringType(dataReader);
                                result.Value.Add(coveringType);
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
        /// Charge le type de saillie correspondant au code passé en paramètre.
        /// </summary>
        /// <param name="domainId">L'identifiant de domaine</param>
        /// <param name="id">L'identifiant du type de saillie à rechercher.</param>
        /// <returns>Le type de saillie correspondant au code souhaité encapsulé dans un paquet d'erreurs.</returns>
        public static BusinessResult<CoveringType> LoadCoveringType(int domainId, Guid id)
        {
            BusinessResult<CoveringType> result = new BusinessResult<CoveringType>();
            CoveringType coveringType = null;
            // The default false keeps IsUsed false when the usage lookup is skipped.
            BusinessResult<bool> isUsedResult = new BusinessResult<bool>
            {
                Value = false,
            };

            if (result.IsSuccess)
            {
                // IsUsedCoveringType never adds errors; a failed lookup just gives false. This
                // Merge therefore cannot stop the load.
                isUsedResult = IsUsedCoveringType(domainId, id);
                result.Merge(isUsedResult);
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    #region Chargement Données
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT Id, Code, Name, BoarOrigin, Visible
                            FROM PO.CoveringType
                            WHERE Id = @id
                                AND DomainId = @domainId "))
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("id", id);

                            using (DataAccessReaderResult dataReader = command.ExecuteReader())
                            {
                                // When no row matches the id, coveringType stays null and success
                                // is kept. Callers must test Value for null.
                                if (dataReader.Read() && result.IsSuccess)
                                {
                                    coveringType = CreateCoveringType(dataReader);
                                    coveringType.IsUsed = isUsedResult.Value;
                                }
                            }

                            // The unknown-type error is raised only when the reader failed, not
                            // when the id is simply absent.
                            if (!result.IsSuccess)
                            {
                                coveringType = null;
                                result.AddError(BusinessErrorKindsCore.CoveringTypeCodeUnknown, "Core.Breeding.Errors.CoveringTypeUnknown");
                            }
                        }
                    }

                    if (result.IsSuccess && coveringType != null)
                    {
                        // Links are loaded only for a found type, so an unknown id makes no second
                        // query.
                        BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> repositoryConceptLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, new List<Guid> { coveringType.Id });
                        result.Merge(repositoryConceptLinksResult);
                        if (result.IsSuccess && repositoryConceptLinksResult.Value.ContainsKey(coveringType.Id))
                        {
                            coveringType.RepositoryConceptLinks = repositoryConceptLinksResult.Value[coveringType.Id];
                        }
                    }

                    if (!result.IsSuccess)
                    {
                        coveringType = null;
                    }

                    #endregion
                    session.Complete();
                }
            }

            result.Value = coveringType;
            return result;
        }

        /// <summary>
        /// Crée le type de saillie correspondant au curseur passé en paramètre.
        /// </summary>
        /// <param name="dataReader">Le curseur à traiter.</param>
        /// <returns>Le type de saillie correspondant.</returns>
        private static CoveringType CreateCoveringType(DataAccessReaderResult dataReader)
        {
            // RepositoryConceptLinks always starts as an empty object, so later code can read
            // Links without a null check.
            CoveringType coveringType = new CoveringType
                {
                    Id = dataReader.GetGuidValue("Id"),
                    Code = dataReader.GetStringValue("Code"),
                    Name = dataReader.GetStringValue("Name"),
                    BoarOrigin = EnumHelper.GetValueOfEnum<CoveringTypeBoarOrigin>(dataReader.GetValue<int>("BoarOrigin")),
                    Visible = dataReader.GetValue<bool>("Visible"),
                    RepositoryConceptLinks = new RepositoryConceptLinks()
                };

            return coveringType;
        }

        /// <summary>
        /// Vérifie si les types de saillie existent.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="coveringTypeIds">Les types de saillies à vérifier.</param>
        /// <exception cref="Exception" />
        /// <returns>Liste des identifiants des types de saillies existant encapsulée dans un paquet d'erreurs.</returns>
        public static BusinessResult<List<Guid>> ExistCoveringTypes(int domainId, List<Guid> coveringTypeIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                   @"
                        SELECT t.Id
                        FROM @tableIds t 
                            INNER JOIN PO.CoveringType c ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // Ids not found in the table are simply missing from the result. The returned
                    // list holds only existing ids.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringTypeIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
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

                if (result.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    // On failure the list is emptied, so a partial set of ids is never returned.
                    result.Value.Clear();
                }
            }

            return result;
        }

        /// <summary>
        /// Controle que le type de saillie sélectionné est utilisée dans des données en base.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="id">L'identifiant du type de saillie a contrôler.</param>
        /// <exception cref="Exception" />
        /// <returns>Une valeur indiquant si le code racine est utilisé dans des données en base encapsulé dans un paquet d'erreurs.</returns>
        private static BusinessResult<bool> IsUsedCoveringType(int domainId, Guid id)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            BusinessResult<List<Guid>> commonResult = UsedCoveringTypes(domainId, new List<Guid> { id });
            // The usage lookup error is dropped. A failed query reports the type as unused.
            result.Value = commonResult.IsSuccess && commonResult.Value != null && commonResult.Value.Contains(id);

            return result;
        }

        /// <summary>
        /// Charge les identifiants des types de saillie qui sont utilisées par des élements en base pour une ferme encapsulés dans un paquet d'erreurs.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <exception cref="Exception" />
        /// <returns>La liste des identifiants des types de saillies utilisées.</returns>
        public static BusinessResult<List<Guid>> LoadUsedCoveringTypeIds(int domainId, Guid farmId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> usedCoveringTypeIds = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // A type counts as used when a career init row or a breeding covering row refers
                // to it. Both tables are scoped by DomainId.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            Select ct.Id 
                            From PO.CoveringType ct
                            Where ct.DomainId = @domainId
	                            AND ct.FarmId = @farmId
	                            AND (EXISTS(SELECT 1 FROM PO.AnimalCareerInit aci WHERE aci.DomainId = ct.DomainId AND aci.CoveringTypeId = ct.Id)
    	                            OR EXISTS(SELECT 1 FROM PO.BreedingCovering bc WHERE bc.DomainId = ct.DomainId and bc.CoveringTypeId = ct.Id))"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("farmId", farmId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid coveringTypeId = dataReader.GetGuidValue("Id");
                                usedCoveringTypeIds.Add(coveringTypeId);
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    usedCoveringTypeIds.Clear();
                }

                // This is a read-only query, so Complete is called whatever the result.
                session.Complete();
            }

            result.Value = usedCoveringTypeIds;
            return result;
        }

        /// <summary>
        /// Charge les identifiants des types de saillie utilisées par des donnees en base.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="ids">Les types de saillie a analysées.</param>
        /// <exception cref="Exception" />
        /// <returns>Les identifiants des types de saillie utilisées encapsulés dans un paquet d'erreurs.</returns>
        public static BusinessResult<List<Guid>> UsedCoveringTypes(int domainId, IEnumerable<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> usedCoveringTypes = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @"
                        Select t.Id
                        From @tableIds t
                        Where EXISTS(SELECT 1 FROM PO.AnimalCareerInit aci WHERE aci.DomainId = t.DomainId AND aci.CoveringTypeId = t.Id)
                            OR EXISTS(SELECT 1 FROM PO.BreedingCovering bc WHERE bc.DomainId = t.DomainId and bc.CoveringTypeId = t.Id)"))
                    {
                        // The same two usage tests as in LoadUsedCoveringTypeIds, applied to the
                        // given ids rather than to a whole farm. Any new table that refers to
                        // covering types must be added to both queries.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read() && result.IsSuccess)
                                {
                                    usedCoveringTypes.Add(dataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    usedCoveringTypes.Clear();
                }

                session.Complete();
            }

            result.Value = usedCoveringTypes;
            return result;
        }
        #endregion
        #endregion

        #region Save

        /// <summary>
        /// Ajoute le type de saillie.
        /// </summary>
        /// <param name="domainId">L'identifiant de domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="coveringType">Type de saillie à modifier.</param>
        /// <exception cref="Exception" />
        /// <returns>Message de notification ou d'erreur de l'enregistrement encapsulé dans un paquet d'erreurs.</returns>
        public static BusinessResult AddCoveringType(int domainId, Guid farmId, CoveringType coveringType)
        {
            BusinessResult result = new BusinessResult();

            // Ouverture d'une connexion
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Verifier si le type de saillie existe pour bloquer les doublons
                if (result.IsSuccess)
                {
                    // The duplicate check runs before the insert. Because it excludes the row's
                    // own Id, a reused Id is not caught here.
                    result.Merge(CheckCoveringType(domainId, farmId, coveringType.Id, coveringType.Code, coveringType.Name));
                }

                #region Insert
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                            INSERT INTO PO.CoveringType (Id, DomainId, FarmId, Code, Name, BoarOrigin, Visible)
                            VALUES (@id, @domainId, @farmId, @code, @name, @boarOrigin, @visible) "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmId", farmId);
                        command.SetParam("id", coveringType.Id);
                        command.SetParam("code", coveringType.Code);
                        command.SetParam("name", coveringType.Name);
                        command.SetParam("boarOrigin", EnumHelper.GetNumericValue(coveringType.BoarOrigin));
                        command.SetParam("visible", coveringType.Visible);
                        command.ExecuteNonQuery();
                    }
                }
                #endregion

                // Sauvegarde des lien de référentiel.
                if (result.IsSuccess)
                {
                    // Links are saved in the same session as the insert. Complete is called only
                    // when both succeed, otherwise the insert is not kept.
                    result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, coveringType.Id, coveringType.RepositoryConceptLinks));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Modifie le type de saillie.
        /// </summary>
        /// <param name="domainId">L'identifiant de domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="coveringType">Type de saillie à modifier.</param>
        /// <exception cref="Exception" />
        /// <returns>Message de notification ou d'erreur de l'enregistrement encapsulé dans un paquet d'erreurs.</returns>
        public static BusinessResult UpdateCoveringType(int domainId, Guid farmId, CoveringType coveringType)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult<CoveringType> loadResult = LoadCoveringType(domainId, coveringType.Id);
            result.Merge(loadResult);
            // A type already in use may not change BoarOrigin. The other fields can still change.
            // A missing type (null Value) skips this check.
            if (result.IsSuccess && loadResult.Value != null && loadResult.Value.IsUsed && coveringType.BoarOrigin != loadResult.Value.BoarOrigin)
            {
                result.AddError(BusinessErrorKindsCore.CoveringTypeBoarOriginCannotBeChanged, "//Core.Breeding.Errors.CoveringTypeBoarOriginCannotBeChanged");
            }

            // Verifier si le type de saillie existe pour bloquer les doublons
            if (result.IsSuccess)
            {
                // The update may keep its own code and name, because CheckCoveringType excludes
                // the row with the same Id.
                result.Merge(CheckCoveringType(domainId, farmId, coveringType.Id, coveringType.Code, coveringType.Name));
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                                UPDATE PO.CoveringType
                                SET Code = @code
                                    , Name = @name
                                    , BoarOrigin = @boarOrigin
                                    , Visible = @visible
                                WHERE Id = @id
                                    AND DomainId = @domainId
                                    AND FarmId = @farmId"))
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("FarmId", farmId);
                            command.SetParam("id", coveringType.Id);
                            command.SetParam("code", coveringType.Code);
                            command.SetParam("name", coveringType.Name);
                            command.SetParam("boarOrigin", EnumHelper.GetNumericValue(coveringType.BoarOrigin));
                            command.SetParam("visible", coveringType.Visible);
                            command.ExecuteNonQuery();
                        }
                    }

                    // Modification des liens de référentiel.
                    if (result.IsSuccess)
                    {
                        result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, coveringType.Id, coveringType.RepositoryConceptLinks));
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
        /// Supprimer le type de saillie.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="ids">Le type de saillie à supprimer.</param>
        /// <exception cref="Exception" />
        /// <returns>Les identfiants des types de saillie non supprimés encapsulés dans un paquet d'erreurs.</returns>
        public static BusinessResult<List<Guid>> DeleteCoveringTypes(int domainId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> idsNotDeleted = new List<Guid>();

            // Types in use are kept and returned as not deleted. Only unused ids reach the DELETE.
            BusinessResult<List<Guid>> commonResult = UsedCoveringTypes(domainId, ids);
            result.Merge(commonResult);
            if (result.IsSuccess)
            {
                idsNotDeleted = commonResult.Value;
            }
            if (result.IsSuccess)
            {
                // Except also drops duplicate ids from the list.
                List<Guid> idsToDelete = ids.Except(idsNotDeleted).ToList();
                if (idsToDelete.Count > 0 && result.IsSuccess)
                {
                    using (PODataAccessSession session = new PODataAccessSession(result))
                    {
                        if (result.IsSuccess)
                        {
                            // The reference links are removed before the types, inside the same
                            // session.
                            result.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, idsToDelete));
                        }

                        if (result.IsSuccess)
                        {
                            using (DataAccessCommand command = session.CreateSqlCommand(@"
                                DELETE ct
                                FROM PO.CoveringType ct
                                    INNER JOIN @tableIds t ON ct.Id = t.Id AND ct.DomainId = t.DomainId "))
                            {
                                command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, idsToDelete, "tableIds"));
                                command.ExecuteNonQuery();
                            }
                        }

                        if (result.IsSuccess)
                        {
                            session.Complete();
                        }
                        else
                        {
                            // On failure nothing is deleted, but the returned list is cleared and
                            // no longer lists the types that are in use.
                            idsNotDeleted.Clear();
                        }
                    }

                }
            }

            result.Value = idsNotDeleted;
            return result;
        }

        /// <summary>
        /// Suppression des types de saillie appartenant aux fermes passées en paramètre.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmIds">Les fermes à traiter.</param>
        /// <exception cref="Exception" />
        /// <returns>Message de notification ou d'erreur de la suppression encapsulé dans un paquet d'erreurs.</returns>
        public static BusinessResult DeleteCoveringTypesOfFarms(int domainId, List<Guid> farmIds)
        {
            // Both deletes run in one batch. The links are removed first, because the second
            // statement removes the types the first join relies on. Usage is not checked here.
            string sqlQuery = @"
                    -- Suppression des liens référentiels
                    DELETE rcl 
                    FROM PO.RepositoryConceptLink rcl
                        INNER JOIN PO.CoveringType ct ON rcl.DomainId = ct.DomainId AND rcl.ConceptId = ct.Id
                        INNER JOIN @tableIds t ON ct.DomainId = t.DomainId AND ct.FarmId = t.Id

                    -- Suppression des types de saillies
                    DELETE ct
                    FROM PO.CoveringType ct
                        INNER JOIN @tableIds t ON ct.FarmId = t.Id AND ct.DomainId = t.DomainId ";

            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sqlQuery))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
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
        /// Controle si le type de saillie passé en paramètre existe déjà en base.
        /// </summary>
        /// <param name="domainId">L'identifiant de domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="id">Type de saillie.</param>
        /// <param name="code">Code du type de saillie a vérifié.</param>
        /// <param name="name">Libellé du type de saillie a vérifié.</param>
        /// <exception cref="Exception" />
        /// <returns>Message d'erreur si le type de saillie existe et des messages d'avertissement si les champs sont vides encapsulé dans un paquet d'erreurs.</returns>
        private static BusinessResult CheckCoveringType(int domainId, Guid farmId, Guid id, string code, string name)
        {
            BusinessResult result = new BusinessResult();
            List<CoveringType> listCoveringType = new List<CoveringType>();
            CoveringType coveringType = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                #region Test Existance CoveringType
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Code, Name
                        FROM PO.CoveringType
                        WHERE DomainId = @domainId
                            AND FarmId = @farmId
                            AND Id != @id
                            AND (Code = @code
                                OR Name = @name) "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmId", farmId);
                        command.SetParam("id", id);
                        command.SetParam("code", code);
                        command.SetParam("name", name);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                if (result.IsSuccess)
                                {
                                    coveringType = new CoveringType();
                                    coveringType.Code = dataReader.GetStringValue("Code");
                                    coveringType.Name = dataReader.GetStringValue("Name");
                                    listCoveringType.Add(coveringType);
                                }
                            }
                        }
                    }
                }
                #endregion
                // Complete is called even though the session only reads.
                session.Complete();
            }

            // Affichage de messages d'erreur/avertissement
            if (result.IsSuccess)
            {
                foreach (CoveringType loadCoveringTypeByCode in listCoveringType)
                {
                    // Code uses an exact == comparison while Name uses POStringHelper.AreEqual. A
                    // row matching on both adds two errors.
                    if (loadCoveringTypeByCode.Code == code)
                    {
                        result.AddError(BusinessErrorKindsCore.CoveringTypeCodeAllreadyUsed, "//Core.Breeding.Errors.CodeAllreadyExists", code);
                    }

                    if (POStringHelper.AreEqual(loadCoveringTypeByCode.Name, name))
                    {
                        result.AddError(BusinessErrorKindsCore.CoveringTypeNameAllreadyUsed, "//Core.Breeding.Errors.NameAllreadyExists", name);
                    }
                }
            }

            return result;
        }
        #endregion
        #endregion

        #region Coverging Type Referentiel.

        /// <summary>
        /// Recupere la liste des type de saillie référentiel.
        /// </summary>
        /// <param name="repositoryId">Le référentiel des type de saillie.</param>
        /// <param name="language">La langue dans laquelle rechercher les libélé.</param>
        /// <param name="country">Le pays dans lequel rechercher les libélé.</param>
        /// <returns>Retourne la liste des type de saillie référentiel, un paquet d'erreurs vide sinon.</returns>
        public static BusinessResult<List<RepositoryCoveringType>> LoadRepositoryCoveringTypes(Guid repositoryId, string language, string country)
        {
            BusinessResult<List<RepositoryCoveringType>> result = new BusinessResult<List<RepositoryCoveringType>>();

            // An empty or null repository id gives an error and an empty list, and no query is
            // run.
            if (GuidHelper.IsNullOrEmpty(repositoryId))
            {
                result.AddError(BusinessErrorKindsCore.RepositoryCoveringTypeNull, "//Core.Breeding.Errors.RepositoryCoveringTypeNull");
            }

            List<RepositoryCoveringType> repositoryCoveringTypes = new List<RepositoryCoveringType>();

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                            @"
                            SELECT c.Id, c.RepositoryId, c.Code
                                , ISNULL(IW.GetResourceString(c.NameResourceId, @language, @country), IW.GetResourceString(c.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , c.BoarOrigin
                            FROM PO.RepositoryCoveringType c
	                            INNER JOIN PO.Repository r 
		                            ON r.Id = c.RepositoryId
                            WHERE r.Id = @repositoryId
                            ORDER BY c.Code ")
                        )
                    {
                        command.SetParam("repositoryId", repositoryId);
                        command.SetParam("language", language);
                        command.SetParam("country", country);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    repositoryCoveringTypes.Add(CreateRepositoryCoveringType(dataReader));
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>> loadlinksResult = RepositoryDal.LoadRepositoryLinks(repositoryCoveringTypes.Select(rct => rct.Key).ToList());
                        result.Merge(loadlinksResult);
                        if (loadlinksResult.IsSuccess)
                        {
                            foreach (RepositoryCoveringType repositoryCoveringType in repositoryCoveringTypes)
                            {
                                // The indexer assumes LoadRepositoryLinks returns one entry for
                                // each key asked for. A missing key throws KeyNotFoundException.
                                repositoryCoveringType.InnerLinks = loadlinksResult.Value[repositoryCoveringType.Key];
                            }
                        }
                    }

                    if (!result.IsSuccess)
                    {
                        repositoryCoveringTypes.Clear();
                    }

                    session.Complete();
                }
            }

            result.Value = repositoryCoveringTypes;
            return result;
        }

        /// <summary>
        /// Crée le type de saillie référentiel correspondant au curseur passé en paramètre.
        /// </summary>
        /// <param name="dataReader">Le curseur à traiter.</param>
        /// <returns>Le type de saillie référentiel correspondant.</returns>
        private static RepositoryCoveringType CreateRepositoryCoveringType(DataAccessReaderResult dataReader)
        {
            RepositoryCoveringType repositoryCoveringType = new RepositoryCoveringType
                {
                    Key = new RepositoryConceptEntityKey
                    {
                        Id = dataReader.GetGuidValue("Id"),
                        RepositoryId = dataReader.GetGuidValue("RepositoryId")
                    },
                    Code = dataReader.GetStringValue("Code"),
                    Name = dataReader.GetStringValue("Name"),
                    BoarOrigin = dataReader.GetValue<CoveringTypeBoarOrigin>("BoarOrigin")
                };

            return repositoryCoveringType;
        }
        #endregion
        #region Import

        /// <summary>
        /// Charge la liste des types de saillie pour la ferme passée en paramètre.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="coveringTypeIds">Les identifiants des types de saillie à charger.</param>
        /// <param name="coveringTypePart">La partie à charger.</param>
        /// <exception cref="Exception" />
        /// <returns>La liste des types de saillie souhaitée encapsulée dans un paquet d'erreurs.</returns>
        public static BusinessResult<List<CoveringType>> LoadCoveringTypes(int domainId, IEnumerable<Guid> coveringTypeIds, CoveringTypePart coveringTypePart = CoveringTypePart.IsUsed | CoveringTypePart.RepositoryLinks)
        {
            BusinessResult<List<CoveringType>> result = new BusinessResult<List<CoveringType>>();
            result.Value = new List<CoveringType>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    @"
                    SELECT c.Id, c.Code, c.Name, c.BoarOrigin, c.Visible 
                    FROM @tableIds t 
                        INNER JOIN PO.CoveringType c ON t.DomainId = c.DomainId AND t.Id = c.Id"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringTypeIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                CoveringType coveringType = CreateCoveringType(dataReader);
                                result.Value.Add(coveringType);
                            }
                        }
                    }
                }

                if (result.IsSuccess && coveringTypePart.HasFlag(CoveringTypePart.IsUsed))
                {
                    // The usage lookup is made for the ids requested, not just the ones found. Ids
                    // that were not found add no flags.
                    BusinessResult<List<Guid>> usedCoveringTypeIdsResult = UsedCoveringTypes(domainId, coveringTypeIds);
                    result.Merge(usedCoveringTypeIdsResult);
                    if (result.IsSuccess)
                    {
                        foreach (CoveringType coveringType in result.Value)
                        {
                            if (usedCoveringTypeIdsResult.Value.Contains(coveringType.Id))
                            {
                                coveringType.IsUsed = true;
                            }
                        }
                    }
                }

                if (result.IsSuccess && coveringTypePart.HasFlag(CoveringTypePart.RepositoryLinks))
                {
                    BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> repositoryConceptLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, result.Value.Select(c => c.Id).ToList());
                    result.Merge(repositoryConceptLinksResult);
                    if (result.IsSuccess)
                    {
                        foreach (CoveringType coveringType in result.Value)
                        {
                            if (repositoryConceptLinksResult.Value.ContainsKey(coveringType.Id))
                            {
                                coveringType.RepositoryConceptLinks = repositoryConceptLinksResult.Value[coveringType.Id];
                            }
                        }
                    }
                }

                // Complete is called whatever the result. Only reads are done.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des types de saillies qui correspondent aux codes passés en paramètre, tout en tenant en compte de l'utilisation des types de saillies.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifant de la ferme.</param>
        /// <param name="coveringTypeCodes">Les codes des types de saillie recherché.</param>
        /// <exception cref="Exception" />
        /// <returns>La liste des types de saillies souhaitée encapsulée dans un paquet d'erreurs.</returns>
        internal static BusinessResult<List<CoveringType>> LoadCoveringTypesFromCode(int domainId, Guid farmId, List<string> coveringTypeCodes)
        {
            BusinessResult<List<CoveringType>> result = new BusinessResult<List<CoveringType>>();
            List<CoveringType> loadCoveringTypes = new List<CoveringType>();
            BusinessResult<List<Guid>> usedCoveringTypeIdsResult = new BusinessResult<List<Guid>>();
            if (result.IsSuccess)
            {
                // Usage is loaded for the whole farm and then matched against the types found by
                // code.
                usedCoveringTypeIdsResult = LoadUsedCoveringTypeIds(domainId, farmId);
                result.Merge(usedCoveringTypeIdsResult);
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                     #region Chargement Données
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT c.Id, c.Code, c.Name, c.BoarOrigin, c.Visible
                            FROM @table t
                                INNER JOIN PO.CoveringType c ON c.DomainId = t.DomainId AND c.FarmId = t.Id AND c.Code = t.Value"))
                        {
                            // Each row of the table pairs the farm id with one code, so the join
                            // matches on domain, farm and code together.
                            command.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, coveringTypeCodes, "table"));
                            using (DataAccessReaderResult dataReader = command.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    if (result.IsSuccess)
                                    {
                                        CoveringType coveringType = CreateCoveringType(dataReader);
                                        coveringType.IsUsed = usedCoveringTypeIdsResult.Value.Contains(coveringType.Id);
                                        loadCoveringTypes.Add(coveringType);
                                    }
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> repositoryConceptLinksResult = RepositoryDal.LoadRepositoryConceptLinks(domainId, loadCoveringTypes.Select(ct => ct.Id).ToList());
                        result.Merge(repositoryConceptLinksResult);
                        if (result.IsSuccess)
                        {
                            foreach (CoveringType coveringType in loadCoveringTypes)
                            {
                                if (repositoryConceptLinksResult.Value.ContainsKey(coveringType.Id))
                                {
                                    coveringType.RepositoryConceptLinks = repositoryConceptLinksResult.Value[coveringType.Id];
                                }
                            }
                        }
                    }

                    if (!result.IsSuccess)
                    {
                        loadCoveringTypes.Clear();
                    }

                    #endregion
                    session.Complete();
                }
            }

            result.Value = loadCoveringTypes;
            return result;
        }

        /// <summary>
        /// Créer les types de saillies à partir du référentiel.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifant de la ferme.</param>
        /// <param name="repositoryId">L'identifiant du référentiel de types de saillies.</param>
        /// <param name="coveringTypeCodes">La liste des codes des types de saillies a importer.</param>
        /// <param name="isToCreate">Créer les types de saillie non existant.</param>
        /// <param name="language">La langue dans laquelle rechercher les libellés.</param>
        /// <param name="country">Le pays dans lequel rechercher les libellés.</param>
        /// <exception cref="Exception" />
        /// <returns>Le dictionnaire du codes des types de saillies souhaité encapsulé dans un paquet d'erreurs : Key : code du type de saillie, value : les Id des types de saillie.</returns>
        internal static BusinessResult<Dictionary<string, List<Guid>>> ImportCoveringTypesWithRepository(int domainId, Guid farmId, Guid repositoryId, IEnumerable<string> coveringTypeCodes, bool isToCreate, string language, string country)
        {
            BusinessResult<Dictionary<string, List<Guid>>> result = new BusinessResult<Dictionary<string, List<Guid>>>();
            result.Value = new Dictionary<string, List<Guid>>();

            // The outer session is opened first, so the loads and the final save below run inside
            // it, and Complete is called only when every step succeeded.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                List<CoveringType> coveringTypesToSave = new List<CoveringType>();
                List<RepositoryCoveringType> repositoryCoveringTypes = null;
                List<CoveringType> coveringTypesInBase = null;

                // On charge les types de saillies du référentiel.
                BusinessResult<List<RepositoryCoveringType>> loadRepositoryCoveringTypesResult = LoadRepositoryCoveringTypes(repositoryId, language, country);
                result.Merge(loadRepositoryCoveringTypesResult);
                if (result.IsSuccess)
                {
                    repositoryCoveringTypes = loadRepositoryCoveringTypesResult.Value;

                    // On charge les types de saillies en base.
                    BusinessResult<List<CoveringType>> loadCoveringTypesResult = LoadCoveringTypes(domainId, farmId, CoveringTypePart.RepositoryLinks);
                    result.Merge(loadCoveringTypesResult);
                    if (result.IsSuccess)
                    {
                        coveringTypesInBase = loadCoveringTypesResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    foreach (string coveringTypeCode in coveringTypeCodes)
                    {
                        // Codes are matched with POStringHelper.AreEqual here, while
                        // CheckCoveringType compares codes with plain ==, so matching here may
                        // differ from the duplicate check when a type is saved on its own. Only
                        // the first reference entry with a matching code is taken; later entries
                        // with the same code are ignored.
                        RepositoryCoveringType repositoryCoveringType = repositoryCoveringTypes.FirstOrDefault(item => POStringHelper.AreEqual(item.Code, coveringTypeCode));

                        // Je regarde le référentiel pour voir si le type saillie est présent
                        if (repositoryCoveringType != null)
                        {
                            // Je regarde si le référentiel a un lien fort avec les types de saillies en base.
                            List<CoveringType> strongCoveringTypes = coveringTypesInBase.Where(
                                coveringType => coveringType.RepositoryConceptLinks.Links.Exists(
                                    item => item.Key == repositoryCoveringType.Key)).ToList();

                            // Si aucuns types de saillies ne sont liés au référentiel.
                            if (strongCoveringTypes.IsNullOrEmpty())
                            {
                                CoveringType coveringTypeInBase = coveringTypesInBase.FirstOrDefault(item => POStringHelper.AreEqual(item.Code, coveringTypeCode));
                                // Si le type de saillie n'est pas en base.
                                if (coveringTypeInBase == null)
                                {
                                    // Si on doit créer les types de saillies.
                                    if (isToCreate)
                                    {
                                        // On calcul le nom à utiliser pour ne pas avoir de doublons.
                                        string searchName = repositoryCoveringType.Name;
                                        int index = 1;
                                        // Picks a free name by appending an increasing counter to
                                        // the reference name. For example, if "AI" and "AI1" are
                                        // taken, the loop tries "AI1" and then "AI2", and uses
                                        // "AI2". The list being searched also holds types created
                                        // earlier in this import, so two new codes sharing a
                                        // reference name get different names.
                                        while (coveringTypesInBase.Exists(item => POStringHelper.AreEqual(item.Name, searchName)))
                                        {
                                            searchName = string.Format(CultureInfo.CurrentCulture, "{0}{1}", repositoryCoveringType.Name, index++);
                                        }

                                        // On créer le type de saillie  
                                        coveringTypeInBase = new CoveringType
                                        {
                                            Id = Guid.NewGuid(),
                                            Code = repositoryCoveringType.Code,
                                            Name = searchName,
                                            BoarOrigin = repositoryCoveringType.BoarOrigin,
                                            Visible = true,
                                            IsUsed = false,
                                            RepositoryConceptLinks = new RepositoryConceptLinks()
                                        };

                                        // ajout du lien de référentiel.
                                        coveringTypeInBase.RepositoryConceptLinks.Links.Add(
                                            new RepositoryConceptLink
                                            {
                                                Key = repositoryCoveringType.Key,
                                                RepositoryId = repositoryId,
                                                IsLocked = POStringHelper.AreEqual(repositoryCoveringType.Name, coveringTypeInBase.Name)
                                            });

                                        // Ajout du to à la liste des types à enregistrer
                                        coveringTypesToSave.Add(coveringTypeInBase);
                                        // The new type is added to the in-memory list so that the
                                        // name and code searches for the following codes see it.
                                        // Removing this line would let two imported codes produce
                                        // the same name.
                                        coveringTypesInBase.Add(coveringTypeInBase);
                                        // Dictionary.Add throws if the same code appears twice in
                                        // coveringTypeCodes. Callers must pass distinct codes.
                                        result.Value.Add(coveringTypeCode, new List<Guid> { coveringTypeInBase.Id });
                                    }
                                }
                                // Créer un lien de référentiel soit fort soit faible.
                                else if (!coveringTypeInBase.RepositoryConceptLinks.Links.Any(item => GuidHelper.IsEqual(item.RepositoryId, repositoryId) && item.Key != null))
                                {
                                    // Si il y a un lien fort a d'aute référentiel au quel cet élément appartient.
                                    if (!coveringTypeInBase.RepositoryConceptLinks.Links.Exists(item => item.IsLocked)
                                            && CoveringTypeRule.AreEqualStrongLinkMinimalAttributes(coveringTypeInBase, repositoryCoveringType))
                                    {
                                        // On ajoute le lien fort sans changer le référentiel d'appartenance élément.
                                        coveringTypeInBase.RepositoryConceptLinks.Links.Add(
                                            new RepositoryConceptLink
                                            {
                                                Key = repositoryCoveringType.Key,
                                                RepositoryId = repositoryId,
                                                IsLocked = true
                                            });

                                        result.Value.Add(coveringTypeCode, new List<Guid> { coveringTypeInBase.Id });
                                        coveringTypesToSave.Add(coveringTypeInBase);
                                    }
                                    else if (CoveringTypeRule.AreEqualWeakLinkMinimalAttributes(coveringTypeInBase, repositoryCoveringType))
                                    {
                                        coveringTypeInBase.RepositoryConceptLinks.Links.Add(
                                            new RepositoryConceptLink
                                            {
                                                Key = repositoryCoveringType.Key,
                                                RepositoryId = repositoryId,
                                                IsLocked = false
                                            });
                                        result.Value.Add(coveringTypeCode, new List<Guid> { coveringTypeInBase.Id });
                                        coveringTypesToSave.Add(coveringTypeInBase);
                                    }
                                }
                            }
                            // Sinon on ajoute la/les type de saillies pour un a plusieurs imports.
                            else if (strongCoveringTypes.Count == 1)
                            {
                                result.Value.Add(coveringTypeCode, new List<Guid> { strongCoveringTypes[0].Id });
                            }
                            else
                            {
                                result.Value.Add(coveringTypeCode, strongCoveringTypes.Select(item => item.Id).ToList());
                            }
                        }
                        // Le référentiel ne possède pas le type de saillie.
                        else
                        {
                            // The code is not in the reference list, so a matching local type is
                            // used, or a plain type is created with BoarOrigin None and no
                            // reference link.
                            CoveringType coveringTypeInBase = coveringTypesInBase.FirstOrDefault(item => POStringHelper.AreEqual(item.Code, coveringTypeCode));
                            // Si le type de saillie n'est pas en base.
                            if (coveringTypeInBase == null)
                            {
                                // Si on doit créer les types de saillies.
                                if (isToCreate)
                                {
                                    // On calcul le nom à utiliser pour ne pas avoir de doublons.
                                    string searchName = coveringTypeCode;
                                    int index = 1;
                                    while (coveringTypesInBase.Exists(item => POStringHelper.AreEqual(item.Name, searchName)))
                                    {
                                        searchName = string.Format(CultureInfo.CurrentCulture, "{0}{1}", coveringTypeCode, index++);
                                    }

                                    // On créer le type de saillie  
                                    coveringTypeInBase = new CoveringType
                                    {
                                        Id = Guid.NewGuid(),
                                        Code = coveringTypeCode,
                                        Name = searchName,
                                        BoarOrigin = CoveringTypeBoarOrigin.None,
                                        Visible = true,
                                        RepositoryConceptLinks = new RepositoryConceptLinks()
                                    };

                                    // Ajout du to à la liste des types à enregistrer
                                    coveringTypesToSave.Add(coveringTypeInBase);
                                    coveringTypesInBase.Add(coveringTypeInBase);
                                    result.Value.Add(coveringTypeCode, new List<Guid> { coveringTypeInBase.Id });
                                }
                            }
                            else if (!coveringTypeInBase.RepositoryConceptLinks.Links.Any(item => GuidHelper.IsEqual(item.RepositoryId, repositoryId) && item.Key != null))
                            {
                                result.Value.Add(coveringTypeCode, new List<Guid> { coveringTypeInBase.Id });
                            }
                        }
                    }
                }

                // Only new types or types with added links are written. If there are none, no save
                // call is made.
                if (result.IsSuccess && !coveringTypesToSave.IsNullOrEmpty())
                {
                    // SaveCoveringTypes writes every row in one batch and does not run
                    // CheckCoveringType. Uniqueness of the created names relies only on the
                    // in-memory search above.
                    BusinessResult saveCoveringTypesResult = SaveCoveringTypes(domainId, farmId, coveringTypesToSave);
                    result.Merge(saveCoveringTypesResult);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Créer les types de saillies à partir du référentiel.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifant de la ferme.</param>
        /// <param name="coveringTypeCodes">La liste des codes des types de saillies a importer.</param>
        /// <param name="isToCreate">Créer les types de saillie non existant.</param>
        /// <exception cref="Exception" />
        /// <returns>Le dictionnaire du codes des types de saillies souhaité encapsulé dans un paquet d'erreurs : Key : code du type de saillie, value : les Id des types de saillie.</returns>
        internal static BusinessResult<Dictionary<string, Guid>> ImportCoveringTypesWithoutRepository(int domainId, Guid farmId, IEnumerable<string> coveringTypeCodes, bool isToCreate)
        {
            BusinessResult<Dictionary<string, Guid>> result = new BusinessResult<Dictionary<string, Guid>>();
            result.Value = new Dictionary<string, Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                List<CoveringType> coveringTypesToSave = new List<CoveringType>();
                List<CoveringType> coveringTypesInBase = null;

                // On charge les types de saillies en base.
                BusinessResult<List<CoveringType>> loadCoveringTypesResult = LoadCoveringTypes(domainId, farmId, CoveringTypePart.None);
                result.Merge(loadCoveringTypesResult);
                if (result.IsSuccess)
                {
                    coveringTypesInBase = loadCoveringTypesResult.Value;

                    foreach (string coveringTypeCode in coveringTypeCodes)
                    {
                        // Codes use POStringHelper.AreEqual. An existing type is returned whether
                        // or not it is linked to any reference list.
                        CoveringType coveringTypeInBase = coveringTypesInBase.FirstOrDefault(item => POStringHelper.AreEqual(item.Code, coveringTypeCode));

                        // Si le type de saillie n'est pas en base.
                        if (coveringTypeInBase == null)
                        {
                            // Si on doit créer les types de saillies.
                            if (isToCreate)
                            {
                                // On calcul le nom à utiliser pour ne pas avoir de doublons.
                                string searchName = coveringTypeCode;
                                int index = 1;
                                // The counter-suffix search gives a name that is unique among this
                                // farm's types and the ones added earlier in this loop. For
                                // example, code "N" with "N" taken gives "N1".
                                while (coveringTypesInBase.Exists(item => POStringHelper.AreEqual(item.Name, searchName)))
                                {
                                    searchName = string.Format(CultureInfo.CurrentCulture, "{0}{1}", coveringTypeCode, index++);
                                }

                                // On créer le type de saillie
                                coveringTypeInBase = new CoveringType
                                {
                                    Id = Guid.NewGuid(),
                                    Code = coveringTypeCode,
                                    Name = searchName,
                                    BoarOrigin = CoveringTypeBoarOrigin.None,
                                    Visible = true,
                                    RepositoryConceptLinks = new RepositoryConceptLinks()
                                };

                                // Ajout du to à la liste des types à enregistrer
                                coveringTypesToSave.Add(coveringTypeInBase);
                                coveringTypesInBase.Add(coveringTypeInBase);
                                // This Add throws on a repeated code in coveringTypeCodes, as in
                                // the repository import.
                                result.Value.Add(coveringTypeCode, coveringTypeInBase.Id);
                            }
                        }
                        else
                        {
                            result.Value.Add(coveringTypeCode, coveringTypeInBase.Id);
                        }
                    }
                }

                if (result.IsSuccess && !coveringTypesToSave.IsNullOrEmpty())
                {
                    BusinessResult saveCoveringTypesResult = SaveCoveringTypes(domainId, farmId, coveringTypesToSave);
                    result.Merge(saveCoveringTypesResult);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde les types de saillie passés en paramètres.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifant de la ferme.</param>
        /// <param name="coveringTypes">Les types de saillie à sauvegarder.</param>
        /// <returns>Un paquet d'erreurs.</returns>
        private static BusinessResult SaveCoveringTypes(int domainId, Guid farmId, List<CoveringType> coveringTypes)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                #region Sauvegarde Table

                // This is an upsert in one batch. Rows whose Id already exists are updated, and
                // only the remaining rows are inserted. Reversing the two statements would make
                // the UPDATE rewrite the rows that were just inserted.
                using (DataAccessCommand command = session.CreateSqlCommand(
                    @"
                            UPDATE c
                            SET	Code = t.code
                                , Name = t.Name
                                , Visible = t.Visible
                                , BoarOrigin = t.BoarOrigin
                            FROM @tableCoveringTypes t
                                INNER JOIN PO.CoveringType c ON c.DomainId = t.DomainId AND c.Id = t.Id

                            INSERT INTO PO.CoveringType (DomainId, Id, FarmId, Code, Name, BoarOrigin, Visible)
                            SELECT t.DomainId, t.Id, t.FarmId, t.Code, t.Name, t.BoarOrigin, t.Visible
                            FROM @tableCoveringTypes t
                                LEFT JOIN PO.CoveringType c ON c.DomainId = t.DomainId AND c.Id = t.Id
                            WHERE c.Id IS NULL"))
                {
                    command.Parameters.Add(CreateTableCoveringTypeSqlParameter(domainId, farmId, coveringTypes, "tableCoveringTypes"));
                    command.ExecuteNonQuery();
                }

                #endregion

                // Sauvegarde des liens de référentiels 
                if (result.IsSuccess)
                {
                    // Dictionary.Add throws if the same Id appears twice in coveringTypes.
                    var conceptCoveringTypeRepositoryLinks = new Dictionary<Guid, RepositoryConceptLinks>();
                    foreach (CoveringType coveringType in coveringTypes)
                    {
                        conceptCoveringTypeRepositoryLinks.Add(coveringType.Id, coveringType.RepositoryConceptLinks);
                    }

                    result.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, conceptCoveringTypeRepositoryLinks));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Crée le paramètre SQL de type table de types de saillie à partir de la liste des types de saillie.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifant de la ferme.  </param>
        /// <param name="coveringTypes">Les types de saillie à mettre dans la table.</param>
        /// <param name="parameterName">Le nom du paramètre à créer (avec ou sans arobase).</param>
        /// <returns>Le paramètre SQL correspondant.</returns>
        private static SqlParameter CreateTableCoveringTypeSqlParameter(int domainId, Guid farmId, List<CoveringType> coveringTypes, string parameterName)
        {
            // Adds the leading @ when the caller left it out. The test uses StartsWith with an
            // ordinal comparison.
            string tmpParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                tmpParameterName = "@" + parameterName;
            }

            // The column order and sizes must match the server table type
            // [PO].[TypeTableCoveringType]. Code is limited to 10 characters and Name to 100, and
            // SqlDataRecord rejects longer strings.
            SqlParameter parameter = new SqlParameter(tmpParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableCoveringType]";

            List<Microsoft.SqlServer.Server.SqlDataRecord> sqlDataRecordList = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
            Microsoft.SqlServer.Server.SqlMetaData[] sqlMetadataArray = new Microsoft.SqlServer.Server.SqlMetaData[]            {
                new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier), 
                new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier), 
                new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10),
                new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 100),
                new Microsoft.SqlServer.Server.SqlMetaData("BoarOrigin", SqlDbType.Int),
                new Microsoft.SqlServer.Server.SqlMetaData("Visible", SqlDbType.Bit)
            };

            foreach (CoveringType coveringType in coveringTypes)
            {
                Microsoft.SqlServer.Server.SqlDataRecord sqlDataRecord = new Microsoft.SqlServer.Server.SqlDataRecord(sqlMetadataArray);
                sqlDataRecord.SetInt32(0, domainId);
                sqlDataRecord.SetGuid(1, coveringType.Id);
                sqlDataRecord.SetGuid(2, farmId);
                // SetString takes no null value, so every type passed in must have a Code and a
                // Name.
                sqlDataRecord.SetString(3, coveringType.Code);
                sqlDataRecord.SetString(4, coveringType.Name);
                sqlDataRecord.SetInt32(5, EnumHelper.GetNumericValue(coveringType.BoarOrigin).Value);
                sqlDataRecord.SetBoolean(6, coveringType.Visible);
                sqlDataRecordList.Add(sqlDataRecord);
            }

            parameter.Value = sqlDataRecordList;
            return parameter;
        }
        #endregion

        #region Reporting.
        /// <summary>
        /// Charge les dictionnaires de type de saillie de référentiel en fonction de leur identifiant.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="repositoryId">L'identifiant du référentiel à qui créer les coquille vide (id celui du point de vente).</param>
        /// <param name="coveringTypeIds">Les idenfiants des dictionnaires de types de saillie.</param>
        /// <exception cref="Exception" />
        /// <returns>Les dictionnaire des types de saillie correspondantes à leur identifiant ou un dictionnaire vide si pas de liaison avec le référentiel.</returns>
        public static BusinessResult<Dictionary<Guid, string>> LoadCoveringTypeRepositoryLinks(int domainId, Guid repositoryId, IEnumerable<Guid> coveringTypeIds)
        {
            // An empty or null id list returns an empty dictionary without opening a session.
            BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
            result.Value = new Dictionary<Guid, string>();

            if (!coveringTypeIds.IsNullOrEmpty())
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                       @"
                        SELECT l.ConceptId, ct.Code
                        FROM @tableIds t
	                        INNER JOIN PO.RepositoryConceptLink l 
                                ON t.DomainId = l.DomainId 
                                AND t.ProductionUnitId = l.RepositoryId
                                AND t.Id = l.ConceptId
                            INNER JOIN PO.RepositoryCoveringType ct 
                                ON l.RepositoryId = ct.RepositoryId 
                                AND l.RepositoryConceptId = ct.Id
                        WHERE l.DomainId = @domainId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, repositoryId, coveringTypeIds, "tableIds"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Dictionary.Add throws if a type has more than one link into
                                    // the same reference list.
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
        #endregion
    } // class 
} // namespace
