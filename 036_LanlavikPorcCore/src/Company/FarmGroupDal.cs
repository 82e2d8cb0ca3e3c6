/*
 * Reads, checks, inserts, updates and deletes farm group rows in PO.FarmGroup, each scoped to one
 * domain id, and reports every outcome through a BusinessResult. Each public method opens its own
 * PODataAccessSession built on that result and re-tests IsSuccess before each step, so the first
 * error stops the steps that follow; most methods call Complete only while the result is still
 * successful. The loaders turn rows into FarmGroup objects through CreateEntity. AddFarmGroup and
 * UpdateFarmGroup rely on ValidateFarmGroup and DeleteEmptyGroups, and DeleteEmptyGroups feeds
 * DeleteFarmGroups, which asks UsedFarmGroups which groups still have farms and removes only the
 * others together with their dependent data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Accès aux données des groupes d'exploitations
    /// </summary>
    /// <remarks>
    /// <list type="table">
    /// <listheader>
    /// <term>Date</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term>31/08/2009</term>
    /// <description>Création</description>
    /// </item>
    /// </list> 
    /// </remarks>
    class FarmGroupDal
    {
        #region Méthodes Internes à la DLL

        /// <summary>
        /// Charge les informations d'un groupe d'exploitations
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitations</param>
        /// <returns>Résultat de chargement : résultat OK (Value null si non success)</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult<FarmGroup> LoadFarmGroup(int domainId, Guid farmGroupId)
        {
            // The session below is given this same result, and IsSuccess is tested again right
            // after opening it and after the reader is created, so an error already held by the
            // result skips every later step.
            BusinessResult<FarmGroup> result = new BusinessResult<FarmGroup>();
            FarmGroup farmGroup = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@" 
                        SELECT Id, Name, Type, IntegratedProfileId, LicenceClientId
                        FROM PO.FarmGroup
                        WHERE DomainId = @domainId 
                            AND Id = @id "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("id", farmGroupId);

                        using (DataAccessReaderResult accessResult = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                // Only the first row is read. Id is matched together with
                                // DomainId, so a group that belongs to another domain is reported
                                // as unknown in the same way as an Id that does not exist.
                                if (accessResult.Read())
                                    farmGroup = CreateEntity(accessResult);
                                else
                                    result.AddError(BusinessErrorKindsCore.FarmGroupUnknown, "Errors.UnknownElement");
                            }

                        }
                    }
                }
                // Complete is reached only on success, so a not-found error leaves the session
                // uncompleted.
                if (result.IsSuccess)
                    session.Complete();
            }

            // Keeps the documented contract that Value is null whenever the result is not
            // successful, even if an entity was created before an error was recorded.
            if (!result.IsSuccess)
                farmGroup = null;


            result.Value = farmGroup;

            return result;
        }

        /// <summary>
        /// Charge les informations d'un groupe d'exploitations depuis son identifiant PORC Client
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="clientId">Identifiant PORC Client du groupe d'exploitations</param>
        /// <returns>Résultat de chargement : résultat OK (Value null si non success)</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult<FarmGroup> LoadFarmGroup(int domainId, String clientId)
        {
            BusinessResult<FarmGroup> result = new BusinessResult<FarmGroup>();
            FarmGroup farmGroup = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Looks the group up by LicenceClientId within the domain. If several rows
                    // share the same client id, only the first row returned is used.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, Name, Type, IntegratedProfileId, LicenceClientId
                        FROM PO.FarmGroup
                        WHERE DomainId = @domainId 
                            AND LicenceClientId = @clientId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("clientId", clientId);

                        using (DataAccessReaderResult accessResult = command.ExecuteReader())
                        {
                            // Unlike the Guid overload, a client id with no matching row is not an
                            // error. The result stays successful and Value is null, so callers
                            // must test Value as well as IsSuccess.
                            if (result.IsSuccess && accessResult.Read())
                                farmGroup = CreateEntity(accessResult);
                        }
                    }
                }
                if (result.IsSuccess)
                    session.Complete();
            }

            if (!result.IsSuccess)
                farmGroup = null;


            result.Value = farmGroup;

            return result;
        }

        /// <summary>
        /// Charge les informations d'un groupe d'exploitations à partir d'une exploitation
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <returns>Résultat de chargement : résultat OK (Value null si non success)</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult<FarmGroup> LoadFarmGroupFromFarm(int domainId, Guid farmId)
        {
            BusinessResult<FarmGroup> result = new BusinessResult<FarmGroup>();
            FarmGroup farmGroup = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // The join requires the farm and its group to be in the same domain. A farm
                    // whose FarmGroupId is null or matches no group yields no row.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT fg.Id, fg.Name, fg.Type, fg.IntegratedProfileId, fg.LicenceClientId
                        FROM PO.FarmGroup fg
                            INNER JOIN PO.Farm f ON fg.Id = f.FarmGroupId AND fg.DomainId = f.DomainId
                        WHERE f.DomainId = @domainId 
                            AND f.Id = @farmId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmId", farmId);

                        using (DataAccessReaderResult accessResult = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                // No row, whether because the farm is missing or because it has no
                                // matching group, adds an UnknownElement error and leaves Value
                                // null.
                                if (accessResult.Read())
                                    farmGroup = CreateEntity(accessResult);
                                else
                                    result.AddError(BusinessErrorKindsCore.UserUnknown, "Errors.UnknownElement");
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                    session.Complete();
            }

            if (!result.IsSuccess)
                farmGroup = null;

            result.Value = farmGroup;

            return result;
        }

        /// <summary>
        /// Charge les informations des groupes d'exploitations
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <returns>Résultat de chargement : résultat OK contenant la liste des groupes d'exploitations, (liste vide si non success)</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult<List<FarmGroup>> LoadFarmGroups(int domainId)
        {
            BusinessResult<List<FarmGroup>> result = new BusinessResult<List<FarmGroup>>();
            // The list starts empty and is cleared rather than replaced on failure, so Value is
            // never null.
            List<FarmGroup> lstFarmGroup = new List<FarmGroup>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, Name, Type, IntegratedProfileId, LicenceClientId
                        FROM PO.FarmGroup
                        WHERE DomainId = @domainId "))
                    {
                        command.SetParam("domainId", domainId);

                        using (DataAccessReaderResult accessResult = command.ExecuteReader())
                        {
                            // The loop stops at the last row or as soon as the result fails. A
                            // domain with no groups gives a successful empty list.
                            while (accessResult.Read() && result.IsSuccess)
                            {
                                FarmGroup farmGroup = CreateEntity(accessResult);
                                if (result.IsSuccess)
                                {
                                    lstFarmGroup.Add(farmGroup);
                                }
                            }

                        }
                    }
                }
                session.Complete();
            }

            if (!result.IsSuccess)
                lstFarmGroup.Clear();

            result.Value = lstFarmGroup;

            return result;
        }

        /// <summary>
        /// Charge les informations des groupes d'exploitations
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="farmGroupIds">Liste des groupes d'exploitations</param>
        /// <returns>Résultat de chargement : résultat OK contenant la liste des groupes d'exploitations, (liste vide si non success)</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult<List<FarmGroup>> LoadFarmGroups(int domainId, List<Guid> farmGroupIds)
        {
            BusinessResult<List<FarmGroup>> result = new BusinessResult<List<FarmGroup>>();
            List<FarmGroup> lstFarmGroup = new List<FarmGroup>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // The query starts from the table parameter of ids and joins on both DomainId
                    // and Id. Ids that do not exist in the domain are simply absent from the
                    // result, and with no ORDER BY the list order does not follow farmGroupIds.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT fg.Id, fg.Name, fg.Type, fg.IntegratedProfileId, fg.LicenceClientId
                        FROM @tableIds t 
                            INNER JOIN PO.FarmGroup fg ON fg.DomainId = t.DomainId AND fg.Id = t.Id
                        WHERE fg.DomainId = @domainId "))
                    {
                        command.SetParam("domainId", domainId);
                        // The table parameter carries domainId alongside each id. Its name must
                        // match the @tableIds reference in the query text.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmGroupIds, "tableIds"));

                        using (DataAccessReaderResult accessResult = command.ExecuteReader())
                        {
                            while (accessResult.Read() && result.IsSuccess)
                            {
                                FarmGroup farmGroup = CreateEntity(accessResult);
                                if (result.IsSuccess)
                                {
                                    lstFarmGroup.Add(farmGroup);
                                }
                            }

                        }
                    }
                }
                session.Complete();
            }

            if (!result.IsSuccess)
                lstFarmGroup.Clear();

            result.Value = lstFarmGroup;

            return result;
        }

        /// <summary>
        /// Ajout d'un nouveau groupe d'exploitations
        /// </summary>
        /// <param name="domainId">Domaine courant</param>
        /// <param name="farmGroup">Groupe d'exploitations</param>
        /// <returns>Résultat de l'ajout</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult AddFarmGroup(int domainId, FarmGroup farmGroup)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Validation runs inside this session. A name already used by another group adds a
                // FarmGroupExist error, and nothing is written.
                if (result.IsSuccess)
                    result.Merge(ValidateFarmGroup(domainId, farmGroup));

                // Nameless groups without farms are swept before the INSERT, so the group being
                // added survives this call even when its own Name is empty. It becomes a candidate
                // for the next sweep if no farm is attached to it by then.
                if (result.IsSuccess)
                    result.Merge(DeleteEmptyGroups(domainId));

                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        INSERT INTO PO.FarmGroup(Id, DomainId, Name, Type, IntegratedProfileId, LicenceClientId)
                        VALUES(@id, @domainId, @name, @type, @integratedProfileId, @clientId) "))
                    {
                        command.SetParam("id", farmGroup.Id);
                        command.SetParam("domainId", domainId);
                        command.SetParam("name", farmGroup.Name);
                        // The enum is stored as its numeric value, which CreateEntity converts
                        // back with GetValueOfEnum when reading.
                        command.SetParam("type", EnumHelper.GetNumericValue(farmGroup.FarmGroupType));
                        command.SetParam("integratedProfileId", farmGroup.IntegratedProfileId);
                        // ClientId fills LicenceClientId only here; UpdateFarmGroup does not set
                        // it, so it keeps the value given at creation.
                        command.SetParam("clientId", farmGroup.ClientId);

                        command.ExecuteNonQuery();
                    }
                }

                //En solo, c'est une delegation qui est crée, en unitaire lors de la premiere exploitation entrée.
                if (result.IsSuccess && farmGroup.FarmGroupType == FarmGroupType.Solo)
                {
                    // The delegation is keyed by the new group's Id, so it must come after the
                    // INSERT. If it fails, Complete is not called.
                    result.Merge(DelegationDal.AddDelegation(domainId, farmGroup.Id));
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Mise à jour d'un groupe d'exploitations
        /// </summary>
        /// <param name="domainId">Domaine courant</param>
        /// <param name="farmGroup">Groupe d'exploitations</param>
        /// <returns>Résultat de la mise à jour</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult UpdateFarmGroup(int domainId, FarmGroup farmGroup)
        {
            // Validation runs before this method opens its session, so a duplicate name returns at
            // once with the validation errors and no UPDATE is attempted.
            BusinessResult result = ValidateFarmGroup(domainId, farmGroup);

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        // LicenceClientId is not in the SET list, so the client id chosen in
                        // AddFarmGroup is kept; DomainId and Id only locate the row.
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                            UPDATE PO.FarmGroup 
                            SET Name     = @name, 
                                Type     = @type,
                                IntegratedProfileId = @integratedProfileId
                            WHERE DomainId = @domainId AND Id = @id "))
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("id", farmGroup.Id);
                            command.SetParam("name", farmGroup.Name);
                            command.SetParam("type", EnumHelper.GetNumericValue(farmGroup.FarmGroupType));
                            command.SetParam("integratedProfileId", farmGroup.IntegratedProfileId);

                            command.ExecuteNonQuery();
                        }
                    }
                    // The sweep runs after the UPDATE. Clearing a group's name when no farm
                    // belongs to it therefore deletes that same group in this call, along with
                    // every other nameless group of the domain that has no farm.
                    if (result.IsSuccess)
                        result.Merge(DeleteEmptyGroups(domainId));

                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression des groupes d'exploitations
        /// </summary>
        /// <param name="domainId">Domaine courant</param>
        /// <param name="ids">Liste des groupes d'exploitations à supprimer</param>
        /// <returns>Résultat de la suppression : liste des groupes utilisés par des exploitations (ne peuvent pas être supprimées)</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult<List<Guid>> DeleteFarmGroups(int domainId, List<Guid> ids)
        {
            // UsedFarmGroups lists the requested groups that still have farms. Those groups are
            // kept, and this list becomes the Value returned to the caller.
            BusinessResult<List<Guid>> result = UsedFarmGroups(domainId, ids);
            if (result.IsSuccess)
            {
                // Except yields the distinct requested ids that are not in use. Example: ids {A,
                // B, C, A}, with B used by a farm, gives Value {B} and deletes {A, C}.
                List<Guid> farmGroups = ids.Except(result.Value).ToList();
                // When every requested group is in use, or ids is empty, no session is opened and
                // the result is successful, with the used list as Value.
                if (farmGroups.Count > 0)
                {
                    // Data tied to these groups is removed first, in the order below, and the
                    // group rows themselves come last. Each step runs only while the result is
                    // still successful, and Complete is skipped if any step fails.
                    using (PODataAccessSession session = new PODataAccessSession(result))
                    {
                        // This call and the steps below receive only the groups that will be
                        // deleted.
                        if (result.IsSuccess)
                            result.Merge(DefaultValueDal.DeleteFromFarmGroups(domainId, farmGroups));

                        // Views
                        if (result.IsSuccess)
                            result.Merge(ViewDal.DeleteViewsFromFarmGroups(domainId, farmGroups));

                        // Delegation (en solo)
                        if (result.IsSuccess)
                            result.Merge(DelegationDal.DeleteDelegation(domainId, farmGroups));

                        // ReportParameters
                        if (result.IsSuccess)
                            result.Merge(ReportDal.DeleteReportParameters(domainId, SaveLevel.FarmGroup, farmGroups));

                        // Préférences
                        if (result.IsSuccess)
                            result.Merge(PreferenceDal.DeletePreferenceValues(domainId, SaveLevel.FarmGroup, farmGroups));

                        // Partenariat
                        if (result.IsSuccess)
                            result.Merge(PartnershipDal.DeleteFarmGroupPartnershipActivation(domainId, farmGroups));

                        // Référentiels
                        if (result.IsSuccess)
                            result.Merge(RepositoryDal.DeleteFarmGroupsRepositoryAuthorization(domainId, farmGroups));

                        if (result.IsSuccess)
                        {
                            // The DELETE joins on the table parameter and matches both Id and
                            // DomainId, so only the unused groups of this domain are removed.
                            using (DataAccessCommand command = session.CreateSqlCommand(@"
                                --Suppression des groupes d'exploitations
                                DELETE f 
                                FROM PO.FarmGroup f
                                    INNER JOIN @tableIds t ON f.Id = t.Id AND f.DomainId = t.DomainId "))
                            {
                                command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmGroups, "tableIds"));

                                command.ExecuteNonQuery();
                            }
                        }

                        if (result.IsSuccess)
                            session.Complete();
                    }
                }
            }

            // On failure the used list is emptied in place. It is the same list object that
            // UsedFarmGroups put in the result.
            if (!result.IsSuccess)
                result.Value.Clear();

            return result;
        }

        /// <summary>
        /// Liste des groupes d'exploitations utilisés par des exploitations (ne peuvent pas être supprimées)
        /// </summary>
        /// <param name="domainId">Domaine courant</param>
        /// <param name="ids">Liste des groupes d'exploitations à vérifier</param>
        /// <returns>Résultat de l'action</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult<List<Guid>> UsedFarmGroups(int domainId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> lstFarmGroup = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Each group id is returned once, however many farms point to it, and ids with
                    // no farm do not appear. The only domain filter is the DomainId carried in the
                    // table parameter.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT distinct f.FarmGroupId 
                        FROM PO.Farm f
                            INNER JOIN @tableIds t ON f.FarmGroupId = t.Id AND f.DomainId = t.DomainId "))
                    {
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                        using (DataAccessReaderResult accessResult = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (accessResult.Read() && result.IsSuccess)
                                    lstFarmGroup.Add(accessResult.GetGuidValue("FarmGroupId"));
                              
                            }
                        }
                    }
                }
                session.Complete();
            }

            if (!result.IsSuccess)
                lstFarmGroup.Clear();

            // Value is never null. It is empty when no requested group is used or when the query
            // failed.
            result.Value = lstFarmGroup;

            return result;
        }

        /// <summary>
        /// Validation du groupe d'exploitations
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="farmGroup">Groupe d'exploitations</param>
        /// <returns>Résultat de la validation</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult ValidateFarmGroup(int domainId, FarmGroup farmGroup)
        {
            // A null or empty Name skips the check entirely, so any number of nameless groups pass
            // validation. farmGroup itself must not be null, since its Name is read first.
            BusinessResult result = new BusinessResult();

            // Vérification intégrité du nom
            if (!String.IsNullOrEmpty(farmGroup.Name))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        // The query excludes the group's own Id, so saving a group again under its
                        // current name is not treated as a duplicate. TOP(1) 1 only tests whether
                        // such a row exists.
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT TOP(1) 1
                            FROM PO.FarmGroup
                            WHERE DomainId  =   @domainId
                                AND Id          !=  @id
                                AND Name        =   @name "))
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("id", farmGroup.Id);
                            command.SetParam("name", farmGroup.Name);

                            DataAccessScalarResult commandResult = command.ExecuteScalar();
                            // A non-null scalar means another group of the domain already has this
                            // name. For example, renaming group X to a name that group Y already
                            // holds adds the error, attached to the Name property and carrying the
                            // name as a message argument.
                            if (commandResult.CommandResult != null)
                                result.AddError(() => farmGroup.Name, BusinessErrorKindsCore.FarmGroupExist, "//Core.Company.Errors.FarmGroupExist", farmGroup.Name);
                        }
                    }
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression de tous les groupes vides (sans nom et sans exploitation de rattaché)
        /// </summary>
        /// <param name="domainId">Domaine courant</param>
        /// <returns>Résultat de l'action</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        static public BusinessResult DeleteEmptyGroups(int domainId)
        {
            BusinessResult result = new BusinessResult();
            List<Guid> lstFarmGroup = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The LEFT JOIN with f.Id IS NULL keeps only groups that no farm references. A
                // group is selected when its Name is NULL or empty and no farm points to it.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT fg.Id 
                    FROM PO.FarmGroup fg
                        LEFT OUTER JOIN PO.Farm f 
                            ON fg.DomainId = f.DomainId 
                            AND fg.Id = f.FarmGroupId
                    WHERE fg.DomainId = @domainId 
                        AND (fg.Name IS NULL OR fg.Name = '') 
                        AND f.Id IS NULL "))
                {
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult accessResult = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // All matching ids are collected, and the reader is disposed, before
                            // any deletion starts.
                            while (accessResult.Read())
                            {
                                lstFarmGroup.Add(accessResult.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                //Suppression si des groupes ont été trouvés
                if (result.IsSuccess && !lstFarmGroup.IsNullOrEmpty())
                {
                    // DeleteFarmGroups checks usage again and clears the dependent data. It does
                    // not call back into this method, so there is no loop even though AddFarmGroup
                    // and UpdateFarmGroup reach it through here. Its list of used groups is not
                    // read here; only its success or errors are merged.
                    result.Merge(DeleteFarmGroups(domainId, lstFarmGroup));
                }
                if (result.IsSuccess)
                    session.Complete(); 
            }
            return result;
        }

        #endregion

        #region Méthodes Private

        /// <summary>
        /// Création d'une entité à partir d'un enregistrement
        /// </summary>
        /// <param name="dataReader">Enregistreur courant</param>
        /// <returns>L'entité peuplée</returns>
        /// <remarks>
        /// <list type="table">
        /// <listheader>
        /// <term>Date</term>
        /// <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term>31/08/2009</term>
        /// <description>Création</description>
        /// </item>
        /// </list> 
        /// </remarks>
        private static FarmGroup CreateEntity(DataAccessReaderResult dataReader)
        {
            FarmGroup farmGroupEntity = new FarmGroup();

            // Columns are read by name. Every SELECT that feeds this method must therefore expose
            // Id, Name, Type, IntegratedProfileId and LicenceClientId under exactly those names,
            // as the prefixed queries do.
            farmGroupEntity.Id = dataReader.GetGuidValue("Id");
            farmGroupEntity.Name = dataReader.GetStringValue("Name");
            // Type is stored as an int, the numeric value written by AddFarmGroup and
            // UpdateFarmGroup, and is mapped back to FarmGroupType.
            farmGroupEntity.FarmGroupType = EnumHelper.GetValueOfEnum<FarmGroupType>(dataReader.GetValue<int>("Type"));
            // IntegratedProfileId may be NULL in the row and then stays null in the entity.
            farmGroupEntity.IntegratedProfileId = dataReader.GetNullableValue<Guid>("IntegratedProfileId");
            // The LicenceClientId column is exposed as ClientId, and it is the column searched by
            // LoadFarmGroup(domainId, clientId).
            farmGroupEntity.ClientId = dataReader.GetStringValue("LicenceClientId");

            return farmGroupEntity;
        }

        #endregion

    }
}
