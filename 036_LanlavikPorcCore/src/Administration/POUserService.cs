#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Company;

#endregion

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Implements the Porc user service.
    /// </summary>
    public class POUserService : ServiceBase, IPOUserService
    {
        #region Methods

        /// <summary>
        /// Loads a user.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <returns>
        /// A business result object with the user.
        /// </returns>
        public BusinessResult<POUser> LoadUser(Guid userId)
        {
            BusinessResult<POUser> result = POUserDal.LoadUser(ServiceContext.Current.DomainId, userId, POUserPart.IWUser);

            if (result.IsSuccess && result.Value != null)
            {
                BusinessResult<List<POUserProfile>> userProfilesResult = POProfileDal.LoadUserProfiles(ServiceContext.Current.DomainId, userId);
                result.Merge(userProfilesResult);

                result.Value.UserProfiles = userProfilesResult.Value;

                // The default profile is only added for an administrator with no stored profiles.
                // A non-admin may still be returned with an empty profile list.
                if (result.IsSuccess && result.Value.UserProfiles.Count == 0)
                {
                    BusinessResult<POUserProfile> defaultUserProfileResult = AddDefaultProfile(result.Value);
                    result.Merge(defaultUserProfileResult);

                    if (result.IsSuccess && defaultUserProfileResult.Value != null)
                    {
                        result.Value.UserProfiles.Add(defaultUserProfileResult.Value);
                    }
                }
            }

            // On any failure the partially loaded user is dropped, so callers never receive a user
            // with incomplete profiles.
            if (!result.IsSuccess)
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Loads a user with its directory user identifier.
        /// </summary>
        /// <param name="userDirectoryId">The user directory identifier.</param>
        /// <returns>
        /// A business result object with the user.
        /// </returns>
        public BusinessResult<POUser> LoadUserByUserDirectoryId(Guid userDirectoryId)
        {
            BusinessResult<POUser> result = POUserDal.LoadUserByUserDirectoryId(ServiceContext.Current.DomainId, userDirectoryId);

            if (result.IsSuccess && result.Value != null)
            {
                BusinessResult<List<POUserProfile>> userProfilesResult = POProfileDal.LoadUserProfiles(ServiceContext.Current.DomainId, result.Value.Id);
                result.Merge(userProfilesResult);

                result.Value.UserProfiles = userProfilesResult.Value;

                // Same defaulting rule as LoadUser: only an administrator with no stored profiles
                // gets a default one.
                if (result.IsSuccess && result.Value.UserProfiles.Count == 0)
                {
                    BusinessResult<POUserProfile> defaultUserProfileResult = AddDefaultProfile(result.Value);
                    result.Merge(defaultUserProfileResult);

                    if (result.IsSuccess && defaultUserProfileResult.Value != null)
                    {
                        result.Value.UserProfiles.Add(defaultUserProfileResult.Value);
                    }
                }
            }

            if (!result.IsSuccess)
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Loads all users.
        /// </summary>
        /// <param name="farmGroupId">The id of the farm group whose users will be extracted. If null, the service will extract all users (domain owner).</param>
        /// <returns>
        /// A business result object with the user collection.
        /// </returns>
        public BusinessResult<List<POUser>> LoadUsers(Guid? farmGroupId)
        {
            BusinessResult<List<POUser>> result = POUserDal.LoadUsers(ServiceContext.Current.DomainId, farmGroupId);

            // Profiles are loaded per user, one query each. A failure is merged but the loop keeps
            // going, and the whole list is discarded at the end.
            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                foreach (POUser user in result.Value)
                {
                    BusinessResult<List<POUserProfile>> profileResult = POProfileDal.LoadUserProfiles(ServiceContext.Current.DomainId, user.Id);
                    result.Merge(profileResult);

                    // This assumes LoadUserProfiles returns a non-null list even when it fails.
                    // Otherwise AddRange throws.
                    user.UserProfiles.AddRange(profileResult.Value);

                    if (result.IsSuccess && user.UserProfiles.Count == 0)
                    {
                        // Unlike the single-user loads, any user without profiles, admin or not,
                        // gets a placeholder with a null ProfileId and access to all production
                        // units. It is never stored.
                        user.UserProfiles.Add(new POUserProfile { ProfileId = null, AccessAllProductionUnit = true });
                    }
                }
            }

            if (!result.IsSuccess)
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Loads all users from the given domain.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <returns>
        /// A business result object with the user collection.
        /// </returns>
        public BusinessResult<IEnumerable<User>> LoadUsersDirectory(int domainId)
        {
            BusinessResult<IEnumerable<User>> result = new BusinessResult<IEnumerable<User>>();
            BusinessResult internalResult = new BusinessResult();

            // The directory service reports errors through the out result, which is merged so its
            // failures reach the caller alongside the value.
            result.Value = UserDirectoryManager.DirectoryService.GetUsers(domainId, out internalResult);

            result.Merge(internalResult);

            return result;
        }

        /// <summary>
        /// Loads the directory user which has the given directory user identifier.
        /// </summary>
        /// <param name="userId">The directory user identifier.</param>
        /// <returns>
        /// A business result object with the user collection.
        /// </returns>
        public BusinessResult<User> LoadUserDirectory(Guid userId)
        {
            BusinessResult<User> result = new BusinessResult<User>();
            BusinessResult internalResult = new BusinessResult();

            result.Value = UserDirectoryManager.DirectoryService.GetUser(userId, out internalResult);

            result.Merge(internalResult);

            return result;
        }

        /// <summary>
        /// Update the directory user with the property values from the supplied <see cref="User"/>.
        /// </summary>
        /// <param name="user">The directory user.</param>
        /// <remarks>
        /// If the given user doesn't exist an exception is thrown.
        /// </remarks>
        public BusinessResult UpdateUserDirectory(User user)
        {
            BusinessResult result = null;

            // The result is created by the directory service. This method adds no failure of its
            // own.
            UserDirectoryManager.DirectoryService.UpdateUser(user, out result);
            return result;
        }

        private static BusinessResult<POUserProfile> AddDefaultProfile(POUser user)
        {
            BusinessResult<POUserProfile> result = new BusinessResult<POUserProfile>();
            POUserProfile defaultUserProfile = null;

            // A profile is only produced for an administrator with no profiles. Any other user
            // gets a successful result with a null value, and callers add nothing.
            if (user.UserProfiles.Count == 0 && user.IsAdmin)
            {
                // A user without a farm group is a domain-level administrator and gets the
                // administrator profile with access to all production units.
                if (!user.FarmGroupId.HasValue)
                {
                    defaultUserProfile = new POUserProfile { ProfileId = POFunctionHelper.AdministratorProfileId, AccessAllProductionUnit = true };
                }
                else
                {
                    // A farm group user gets the group's integrated profile when one is set. If
                    // the group has none, or it could not be found, the user falls back to the
                    // administrator profile.
                    BusinessResult<FarmGroup> farmGroupResult = FarmGroupDal.LoadFarmGroup(ServiceContext.Current.DomainId, user.FarmGroupId.GetValueOrDefault());
                    result.Merge(farmGroupResult);

                    // A failed farm group load also lands in the fallback branch, but the merged
                    // failure then makes callers discard the whole result.
                    if (result.IsSuccess && farmGroupResult.Value != null)
                    {
                        if (farmGroupResult.Value.IntegratedProfileId.HasValue)
                        {
                            defaultUserProfile = new POUserProfile { ProfileId = farmGroupResult.Value.IntegratedProfileId.GetValueOrDefault(), AccessAllProductionUnit = true };
                        }
                        else
                        {
                            defaultUserProfile = new POUserProfile { ProfileId = POFunctionHelper.AdministratorProfileId, AccessAllProductionUnit = true };
                        }
                    }
                    else
                    {
                        defaultUserProfile = new POUserProfile { ProfileId = POFunctionHelper.AdministratorProfileId, AccessAllProductionUnit = true };
                    }
                }
            }

            result.Value = defaultUserProfile;
            return result;
        }

        /// <summary>
        /// Check if the POrc database in the current domain contains users.
        /// </summary>
        /// <returns>
        /// A business result object with a boolean value true if the current domain contains POrc users.
        /// </returns>
        public static BusinessResult<bool> HasDomainUsers()
        {
            int domainId = ServiceContext.Current.DomainId;
            return POUserDal.HasDomainUsers(domainId);
        }

        /// <summary>
        /// Adds a user.
        /// </summary>
        /// <param name="farmGroupId">The identifier of the farm group the user belongs to.</param>
        /// <param name="user">The user.</param>
        /// <returns>
        /// A business result object with the identifier of the created user.
        /// </returns>
        public BusinessResult<Guid> AddUser(Guid? farmGroupId, POUser user)
        {
            // The domain and client always come from the service context, never from the caller.
            int domainId = ServiceContext.Current.DomainId;
            string clientId = ServiceContext.Current.ClientId;
            return POUserDal.AddUser(domainId, clientId, farmGroupId, user);
        }

        /// <summary>
        /// Adds to the directory a user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        /// A business result object.
        /// </returns>
        public BusinessResult AddUserDirectory(POUser user)
        {
            int domainId = ServiceContext.Current.DomainId;
            return POUserDal.AddUserDirectory(domainId, user);
        }

        /// <summary>
        /// Updates a user.
        /// </summary>
        /// <param name="farmGroupId">The identifier of the farm group the user belongs to.</param>
        /// <param name="user">The user.</param>
        /// <returns>
        /// A business result object with the identifier of the updated user.
        /// </returns>
        public BusinessResult<Guid> UpdateUser(Guid? farmGroupId, POUser user)
        {
            int domainId = ServiceContext.Current.DomainId;
            string clientId = ServiceContext.Current.ClientId;
            return POUserDal.UpdateUser(domainId, clientId, farmGroupId, user);
        }

        /// <summary>
        /// Check if a user exists with the given id.
        /// </summary>
        /// <param name="userDirectoryId">The user directory identifier.</param>
        /// <returns>
        /// A business result object.
        /// </returns>
        public BusinessResult<bool> ExistUserByUserDirectoryId(Guid userDirectoryId)
        {
            int domainId = ServiceContext.Current.DomainId;
            return POUserDal.ExistUserByUserDirectoryId(domainId, userDirectoryId);
        }

        /// <summary>
        /// Check if users exist with the given ids.
        /// </summary>
        /// <param name="userDirectoryIds">The user directory identifier list.</param>
        /// <returns>
        /// A business result object with the list of user directory ids which don't exist.
        /// </returns>
        public BusinessResult<List<Guid>> ExistUsersByUserDirectoryIds(List<Guid> userDirectoryIds)
        {
            int domainId = ServiceContext.Current.DomainId;
            return POUserDal.ExistUsersByUserDirectoryIds(domainId, userDirectoryIds);
        }

        /// <summary>
        /// Deletes the users with the given identifiers.
        /// </summary>
        /// <param name="farmGroupId">The identifier of the farm group the user belongs to.</param>
        /// <param name="userIds">The user identifier list to delete (each item in the list is a POrc <see cref="User.Id"/> property).</param>
        /// <param name="currentUserId">The id of user currently connected.</param>
        /// <returns>
        /// A business result object with the identifiers of the users which were not deleted.
        /// </returns>
        public BusinessResult<List<Guid>> DeleteUsers(Guid? farmGroupId, List<Guid> userIds, Guid currentUserId)
        {
            if (userIds == null)
            {
                throw new ArgumentNullException("userIds");
            }

            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
            bool removeCurrentUser = true;
            BusinessResult<List<POUser>> adminResult = POUserDal.LoadAdminUsers(ServiceContext.Current.DomainId, farmGroupId);
            result.Merge(adminResult);

            if (result.IsSuccess)
            {
                foreach (POUser user in adminResult.Value)
                {
                    if (!userIds.Contains(user.Id))
                    {
                        removeCurrentUser = false;
                        break;
                    }
                }

                // The current user's id is added to the not-deleted list even when that id was not
                // among the requested ids.
                if (removeCurrentUser)
                {
                    result.Value.Add(currentUserId);
                    //we do not want a user to be able to remove his own account
                    userIds = userIds.Where(item => !GuidHelper.IsEqual(item, currentUserId)).ToList();
                }

                // All deletions run in one session, and it is only completed when every step
                // succeeded. A failure on any user rolls back the deletions already made in this
                // call.
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    foreach (Guid userId in userIds)
                    {
                        BusinessResult<bool> isUsedResult = POUserDal.IsUsedUser(ServiceContext.Current.DomainId, userId);
                        result.Merge(isUsedResult);

                        // Stops at the first failure so no further deletes are attempted. The
                        // session is then not completed.
                        if (!result.IsSuccess)
                        {
                            break;
                        }

                        // Users still referenced elsewhere are not deleted. They are returned to
                        // the caller in the not-deleted list instead.
                        if (isUsedResult.IsSuccess && isUsedResult.Value)
                        {
                            result.Value.Add(userId);
                        }
                        else
                        {
                            result.Merge(POUserDal.DeleteUser(ServiceContext.Current.DomainId, true, farmGroupId, userId));
                        }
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
        /// Load the settings of the user which has the given directory user identifier (data menu).
        /// </summary>
        /// <param name="userDirectoryId">The user directory identifier.</param>
        /// <returns>
        /// A business result object.
        /// </returns>
        public BusinessResult<POUserData> LoadUserDataByUserDirectoryId(Guid userDirectoryId)
        {
            BusinessResult<POUserData> result = new BusinessResult<POUserData>();
            POUserData data = new POUserData();

            BusinessResult<POUser> userResult = POUserDal.LoadUserByUserDirectoryId(ServiceContext.Current.DomainId, userDirectoryId);
            result.Merge(userResult);
            if (result.IsSuccess && userResult.Value != null)
            {
                data.User = userResult.Value;
                BusinessResult<List<POUserProfile>> userProfilesResult = POProfileDal.LoadUserProfiles(ServiceContext.Current.DomainId, userResult.Value.Id);
                result.Merge(userProfilesResult);

                userResult.Value.UserProfiles = userProfilesResult.Value;

                if (result.IsSuccess && userResult.Value.UserProfiles.Count == 0)
                {
                    BusinessResult<POUserProfile> defaultUserProfileResult = AddDefaultProfile(userResult.Value);
                    result.Merge(defaultUserProfileResult);

                    if (result.IsSuccess && defaultUserProfileResult.Value != null)
                    {
                        userResult.Value.UserProfiles.Add(defaultUserProfileResult.Value);
                    }
                }
            }

            // Only the first profile decides the settings profile. ProfileId.Value throws if that
            // profile has a null ProfileId.
            if (result.IsSuccess && data.User != null && data.User.UserProfiles.Count > 0)
            {
                POProfileService profileService = new POProfileService();

                BusinessResult<POProfile> profileResult = profileService.LoadProfile(data.User.UserProfiles[0].ProfileId.Value);
                result.Merge(profileResult);

                if (result.IsSuccess)
                {
                    data.Profile = profileResult.Value;
                }
            }

            // On failure the value stays unset, so callers get no partial user data.
            if (result.IsSuccess)
            {
                result.Value = data;
            }

            return result;
        }

        /// <summary>
        /// Load the number of users associated to the domain (and to the client of the installed licence unless the <see cref="ClientKind"/> is <see cref="ClientKind.Freelance"/>).
        /// </summary>
        /// <returns>A business result object with the users number.</returns>
        public BusinessResult<int> GetVolumeUsersNumber()
        {
            // A freelance licence counts every user in the domain. Any other kind only counts
            // users tied to the licence's client.
            if (ServiceContext.Current.InstalledLicence.ClientKind == ClientKind.Freelance)
            {
                return POUserDal.GetVolumeUsersNumber(ServiceContext.Current.DomainId, null);
            }
            else
            {
                return POUserDal.GetVolumeUsersNumber(ServiceContext.Current.DomainId, ServiceContext.Current.InstalledLicence.ClientId);
            }
        }

        #endregion
    }
}
