/*
 * Reads and writes access profiles in PO.Profile and their function-name rights in
 * PO.ProfileAccess, reporting outcomes through BusinessResult objects. Each method opens its own
 * PODataAccessSession around its result, re-tests result.IsSuccess between steps, and calls
 * Complete once the steps succeeded (LoadProfile and UpdateProfileLicence also complete on
 * ProfileUnknown). Loads build entities through CreateEntity, then attach function names with
 * LoadFunctionsNames. Writes check name uniqueness with ExistNameProfile before touching rows, and
 * rights are replaced by deleting rows and re-inserting them through AddProfileRights. The two
 * licence methods remove rights whose names are passed in as a table-valued parameter.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Administration
{
    internal static class POProfileDal
    {
        #region Methods 
        /// <summary>
        /// Returns one profile of the domain with its function names attached; the query fixes
        /// NbUsers at 0. Value is null whenever the result carries an error. Example: an unknown id
        /// reads no row and adds ProfileUnknown. The function-name load is skipped, the session is
        /// still completed, and Value is null.
        /// </summary>
        internal static BusinessResult<POProfile> LoadProfile(int domainId, Guid id)
        {
            BusinessResult<POProfile> result = new BusinessResult<POProfile>();
            POProfile po = null;

            // The session is built around result, and result is tested right after it, so nothing
            // is queried if the result is already unsuccessful here.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT Id, DomainId, FarmGroupId, Type, Name, Description, 0 as NbUsers
                        FROM PO.Profile
                        WHERE DomainId = @domainId 
                            AND Id = @id "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("id", id);
                       
                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            // Rows are read only if running the command left the result
                            // successful.
                            if (result.IsSuccess)
                            {
                                if (reader.Read())
                                {
                                    po = CreateEntity(reader);
                                }
                                else
                                {
                                    result.AddError(BusinessErrorKindsCore.ProfileUnknown, "Errors.UnknownElement");
                                }
                            }
                        }
                    }
                }
                // The po != null test covers the unknown-id case, where there is no profile to
                // attach function names to.
                if (result.IsSuccess && po != null)
                {
                    BusinessResult<List<string>> functionsNames = LoadFunctionsNames(po.Id);
                    result.Merge(functionsNames);
                    po.FunctionsNames = functionsNames.Value;
                }

                // A missing profile counts as an expected outcome, so the session is completed for
                // ProfileUnknown as well as for success. Any other error leaves it uncompleted.
                if (result.IsSuccess || result.HasViolations(BusinessErrorKindsCore.ProfileUnknown))
                {
                    session.Complete();
                }
            }
            // Clearing po means the caller never receives a half-loaded profile, for example one
            // whose function-name load failed.
            if (! result.IsSuccess)
            {
                po = null;
            }
            result.Value = po;
            return result;
        }

        /// <summary>
        /// Lists the profile links of one user in the domain, one POUserProfile per PO.UserProfile
        /// row. UserId is copied from the argument rather than read from the row. No rows gives an
        /// empty list; any failure gives null.
        /// </summary>
        internal static BusinessResult<List<POUserProfile>> LoadUserProfiles(int domainId, Guid userId)
        {
            BusinessResult<List<POUserProfile>> result = new BusinessResult<List<POUserProfile>>();
            List<POUserProfile> pos = new List<POUserProfile>();
            POUserProfile po = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT ProfileId, AccessAllProductionUnit
                        FROM PO.UserProfile
                        WHERE DomainId = @domainId 
                            AND UserProjectId = @userId "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("userId", userId);

                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    po = new POUserProfile()
                                    {
                                        UserId = userId,
                                        ProfileId = reader.GetValue<Guid>("ProfileId"),
                                        AccessAllProductionUnit = reader.GetValue<bool>("AccessAllProductionUnit")
                                    };
                                    pos.Add(po);
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (!result.IsSuccess)
            {
                pos = null;
            }
            result.Value = pos;
            return result;
        }

        /// <summary>
        /// Lists the profiles of one farm-group scope in the domain, each with a NbUsers count and
        /// its function names. The list is null when any step fails.
        /// </summary>
        internal static BusinessResult<List<POProfile>> LoadProfiles(int domainId, POContext poContext)
        {
            BusinessResult<List<POProfile>> result = new BusinessResult<List<POProfile>>();
            List<POProfile> profiles = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // NbUsers counts the farm groups using the profile when Type is 1, otherwise
                    // the linked users. Both joins run at once, so a profile with 2 users and 3
                    // farm groups yields 6 joined rows; COUNT DISTINCT still returns 2 or 3.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT P.Id, P.FarmGroupId, P.Type, P.Name, P.Description
                            , CASE WHEN p.Type = 1 THEN COUNT(DISTINCT f.Id) ELSE COUNT(DISTINCT UP.UserProjectId) END as NbUsers
                        FROM PO.Profile P
                            LEFT JOIN PO.UserProfile UP ON P.DomainId = UP.DomainId AND P.Id = UP.ProfileId
                            LEFT JOIN PO.FarmGroup f ON P.DomainId = f.DomainId AND P.Id = f.IntegratedProfileId
                        WHERE P.DomainId = @domainId
                            AND ((@farmGroupId IS NULL AND P.FarmGroupId IS NULL) OR P.FarmGroupId = @farmGroupId) 
                        GROUP BY P.Id, P.FarmGroupId, P.Type, P.Name, P.Description "))
                    {
                        cmd.SetParam("domainId", domainId);
                        // A null FarmGroupId matches only profiles without a farm group. Otherwise
                        // only profiles whose FarmGroupId equals it match.
                        cmd.SetParam("farmGroupId", poContext.FarmGroupId);

                        // The list is created only once the command exists. If the session failed,
                        // profiles stays null, and the IsSuccess test below keeps the loop from
                        // touching it.
                        profiles = new List<POProfile>();

                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    profiles.Add(CreateEntity(reader));
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    // Each profile runs its own function-name query. The loop stops at the first
                    // merged violation, and that failure then nulls the whole list.
                    foreach (POProfile po in profiles)
                    {
                        BusinessResult<List<string>> functionsNames = LoadFunctionsNames(po.Id);
                        result.Merge(functionsNames);
                        po.FunctionsNames = functionsNames.Value;
                        if (result.HasViolations())
                        {
                            break;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (! result.IsSuccess)
            {
                profiles = null;
            }
            result.Value = profiles;
            return result;
        }

        /// <summary>
        /// Inserts a profile and its rights in one session, in this order: name check, profile row,
        /// access rows. If another profile in the same domain and farm-group scope already uses the
        /// name, ProfileUniqueName is added and nothing is written.
        /// </summary>
        internal static BusinessResult AddProfile(int domainId, POProfile profile)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    BusinessResult<bool> existName = ExistNameProfile(domainId, profile.FarmGroupId, profile.Id, profile.Name);
                    result.Merge(existName);
                    if (result.IsSuccess && existName.Value)
                    {
                        result.AddError(BusinessErrorKindsCore.ProfileUniqueName, "Core.Administration.Errors.ProfileExist", profile.Name);
                    }
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.Profile(Id, DomainId, FarmGroupId, Type, Name, Description)
                        VALUES (@id, @domainId, @farmGroupId, @type, @name, @description) "))
                    {
                        cmd.SetParam("id", profile.Id);
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmGroupId", profile.FarmGroupId);
                        // Type is stored as the enum's numeric value; CreateEntity converts it
                        // back with GetValueOfEnum.
                        cmd.SetParam("type", profile.ProfileType.GetNumericValue());
                        cmd.SetParam("name", profile.Name);
                        cmd.SetParam("description", profile.Description);

                        cmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // FunctionsNames is passed as is; AddProfileRights skips its null or empty
                    // entries.
                    result.Merge(AddProfileRights(domainId, profile.Id, profile.FunctionsNames));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Rewrites a profile's fields and replaces its rights. Unlike AddProfile, the name check
        /// runs before the session is opened, so a duplicate name returns without opening one.
        /// </summary>
        internal static BusinessResult UpdateProfile(int domainId, POProfile profile)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult<bool> existName = ExistNameProfile(domainId, profile.FarmGroupId, profile.Id, profile.Name);
            result.Merge(existName);
            if (result.IsSuccess && existName.Value)
            {
                result.AddError(BusinessErrorKindsCore.ProfileUniqueName, "Core.Administration.Errors.ProfileExist", profile.Name);
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        // Rows whose DomainId is NULL match as well as rows of the given domain.
                        // This is the same domain scope ExistNameProfile checks names in.
                        using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            UPDATE PO.Profile
                            SET FarmGroupId = @farmGroupId, Type = @type, Name = @name, Description = @description
                            WHERE (DomainId IS NULL OR DomainId = @domainId) 
                                AND Id = @profileId "))
                        {
                            cmd.SetParam("farmGroupId", profile.FarmGroupId);
                            cmd.SetParam("name", profile.Name);
                            cmd.SetParam("type", profile.ProfileType.GetNumericValue());
                            cmd.SetParam("description", profile.Description);

                            cmd.SetParam("domainId", domainId);
                            cmd.SetParam("profileId", profile.Id);

                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // UpdateFunctionsNames deletes every existing access row of the profile
                        // and re-inserts the given list, so that list becomes the profile's full
                        // set of rights.
                        result.Merge(UpdateFunctionsNames(domainId, profile.Id, profile.FunctionsNames));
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
        /// Deletes a profile by its id alone. Its PO.ProfileAccess rows are removed first, so no
        /// access row is left referring to the removed profile id.
        /// </summary>
        internal static BusinessResult DeleteProfile(Guid id)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        DELETE FROM PO.ProfileAccess 
                        WHERE ProfileId = @profileId "))
                    {
                        cmd.SetParam("profileId", id);

                        cmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        DELETE FROM PO.Profile 
                        WHERE Id = @profileId "))
                    {
                        cmd.SetParam("profileId", id);
                        cmd.ExecuteNonQuery();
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
        /// Reports whether a user link, a farm group (as its integrated profile) or a hosted user
        /// in the domain refers to the profile. Each branch selects the constant 1 and UNION merges
        /// duplicates, so the scalar is 1 when any branch has a row and null when none does.
        /// Example: two users and one farm group still give a single 1, and Value is true.
        /// </summary>
        internal static BusinessResult<bool> IsUsedProfile(int domainId, Guid profileId)
        {
            BusinessResult<bool> result = new BusinessResult<bool> { Value = false };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT 1
                        FROM PO.UserProfile
                        WHERE DomainId = @domainId
                          AND ProfileId = @profileId
                        UNION
                        SELECT 1
                        FROM PO.FarmGroup
                        WHERE DomainId = @domainId
                          AND IntegratedProfileId = @profileId
                        UNION
                        SELECT 1
                        FROM PO.HostedUser
                        WHERE DomainId = @domainId
                          AND ProfileId = @profileId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("profileId", profileId);

                    result.Value = cmd.ExecuteScalar().CommandResult != null;
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        internal static BusinessResult<bool> ExistNameProfile(int domainId, Guid? farmGroupId, Guid profileId, string name)
        {
            BusinessResult<bool> result = new BusinessResult<bool> { Value = false };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1 
                        FROM PO.Profile
                        WHERE (DomainId IS NULL OR DomainId = @domainId)
                            AND ((FarmGroupId IS NULL AND @FarmGroupId IS NULL) OR FarmGroupId = @farmGroupId)
                            AND Id != @id 
                            AND Name = @name "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmGroupId", farmGroupId);
                        cmd.SetParam("id", profileId);
                        cmd.SetParam("name", name);

                        result.Value = cmd.ExecuteScalar().CommandResult != null;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #endregion


        #region Methods
        /// <summary>
        /// Reads the function names granted to a profile, filtering PO.ProfileAccess by profile id
        /// only. An empty list means no rights; null means the read failed.
        /// </summary>
        private static BusinessResult<List<string>> LoadFunctionsNames(Guid profileId)
        {
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            List<string> functionsNames = new List<string>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT ProfileId, DomainId, FunctionName
                        FROM PO.ProfileAccess
                        WHERE ProfileId = @profileId "))
                    {
                        cmd.SetParam("profileId", profileId);
                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    functionsNames.Add(reader.GetStringValue("FunctionName"));
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (! result.IsSuccess)
            {
                functionsNames = null;
            }
            result.Value = functionsNames;
            return result;
        }

        /// <summary>
        /// Inserts one PO.ProfileAccess row per non-empty name, each through its own command. After
        /// the first failure the remaining names are skipped and the session is not completed.
        /// Duplicate names are not removed here.
        /// </summary>
        private static BusinessResult AddProfileRights(int domainId, Guid profileId, List<string> functionsNames)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    foreach (string s in functionsNames)
                    {
                        if (result.IsSuccess && ! String.IsNullOrEmpty(s))
                        {
                            using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                                INSERT INTO PO.ProfileAccess(profileId, FunctionName, DomainId) 
                                VALUES (@profileId, @functionName, @domainId) "))
                            {
                                cmd.SetParam("profileId", profileId);
                                cmd.SetParam("FunctionName", s);
                                cmd.SetParam("domainId", domainId);
                                cmd.ExecuteNonQuery();
                                cmd.ClearParams();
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
        /// Replaces a profile's rights by deleting every access row of the profile in the domain,
        /// then inserting the new list. An empty list leaves the profile with no rights.
        /// </summary>
        private static BusinessResult UpdateFunctionsNames(int domainId, Guid profileId, List<string> functionsNames)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        DELETE FROM PO.ProfileAccess 
                        WHERE DomainId = @domainId
                            AND ProfileId = @profileId "))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("profileId", profileId);

                        cmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    result.Merge(AddProfileRights(domainId, profileId, functionsNames));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Removes rights whose function name is in notValidFunctionNames from profiles in the
        /// domain. If the context has no farm group, only profiles with no farm group, or whose
        /// farm group Type is 1 or 4, are touched. If it has one, only profiles of that farm group
        /// are touched.
        /// </summary>
        internal static BusinessResult UpdateProfileLicence(int domainId, POContext context, List<string> notValidFunctionNames)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        DELETE PA
                        FROM PO.ProfileAccess PA
                            INNER JOIN PO.Profile P ON PA.DomainId = P.DomainId AND PA.ProfileId = P.Id
                            LEFT JOIN PO.FarmGroup FG ON P.DomainId = FG.DomainId AND P.FarmGroupId = FG.Id
                            INNER JOIN @tableFunction func ON PA.DomainId = func.DomainId AND PA.FunctionName = func.Value
                        WHERE PA.DomainId = @domainId 
                            AND ((@farmGroupId IS NULL AND (FG.Type IS Null OR FG.Type = 1 OR FG.Type = 4))
                                OR P.FarmGroupId = @farmGroupId) "))
                    {
                        // The names are sent as one table-valued parameter built from domainId and
                        // the list. The join matches its DomainId and Value columns against each
                        // access row, so a single statement removes every listed name.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, notValidFunctionNames, "tableFunction"));
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("farmGroupId", context.FarmGroupId);

                        cmd.ExecuteNonQuery();
                    }
                }

                // As in LoadProfile, a ProfileUnknown violation also lets the session complete.
                if (result.IsSuccess || result.HasViolations(BusinessErrorKindsCore.ProfileUnknown))
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the listed function names from the rights of every profile that belongs to a
        /// farm group whose IntegratedProfileId is the given profile. Example: if an integrated
        /// profile drops function B, each profile of those farm groups loses its B row and keeps
        /// its other rights.
        /// </summary>
        internal static BusinessResult UpdateUserProfileFromIntegratedProfile(int domainId, Guid integratedProfileId, List<string> notValidFunctionNames)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        DELETE pa
                        FROM PO.ProfileAccess pa
                            INNER JOIN PO.Profile p ON pa.DomainId = p.DomainId AND pa.ProfileId = p.Id
                            INNER JOIN PO.FarmGroup fg ON p.DomainId = fg.DomainId AND p.FarmGroupId = fg.Id
                            INNER JOIN @tableFunction func ON pa.DomainId = func.DomainId AND pa.FunctionName = func.Value
                        WHERE fg.DomainId = @domainId 
                            AND fg.IntegratedProfileId = @integratedProfileId "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, notValidFunctionNames, "tableFunction"));
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("integratedProfileId", integratedProfileId);

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion


        #region Mehtodes privées
        /// <summary>
        /// Maps the current reader row to a POProfile. The row must carry Id, FarmGroupId, Type,
        /// Name, Description and NbUsers, which both loading queries select. FarmGroupId may be
        /// NULL, DefaultProfile is always false here, and FunctionsNames is left for the caller to
        /// fill.
        /// </summary>
        private static POProfile CreateEntity(DataAccessReaderResult dataReader)
        {
            POProfile po = new POProfile()
            {
                Id = dataReader.GetValue<Guid>("Id"),
                FarmGroupId = dataReader.GetNullableValue<Guid>("FarmGroupId"),
                ProfileType = dataReader.GetValue<int>("Type").GetValueOfEnum<POProfileType>(),
                DefaultProfile = false,
                Name = dataReader.GetStringValue("Name"),
                Description = dataReader.GetStringValue("Description"),
                NbUsers = dataReader.GetValue<int>("NbUsers"),
            };

            return po;
        }
        #endregion
    }
}
