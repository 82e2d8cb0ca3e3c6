/*
 * Runs profile operations for the current domain, taking DomainId from ServiceContext.Current and
 * passing the storage work to POProfileDal. On top of the data layer it serves the administrator
 * profile from the installed licence and adds licence-granted functions to loaded integrated
 * profiles. It strips admin functions from integrated profiles before saving them. When an
 * integrated profile is updated, functions dropped from it are removed from the profiles of the
 * farm groups that use it, and DeleteProfiles keeps profiles still in use and returns their ids.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Administration
{
    public class POProfileService : ServiceBase, IPOProfileService
    {
        #region Methods
        /// <summary>
        /// The administrator profile id never reaches the database; that profile is built from the
        /// installed licence. Any other id is loaded from the data layer and, if Integrated, gets
        /// the licence's added functions appended. The method returns poResult itself, which
        /// carries any data-layer error.
        /// </summary>
        public BusinessResult<POProfile> LoadProfile(Guid profileId)
        {
            BusinessResult<POProfile> result = new BusinessResult<POProfile>();
            BusinessResult<POProfile> poResult = new BusinessResult<POProfile>();

            if (GuidHelper.IsEqual(profileId, POFunctionHelper.AdministratorProfileId))
            {
                poResult.Value = POFunctionHelper.GetAdministratorProfile(ServiceContext.Current.InstalledLicence);
            }
            else
            {
                poResult = POProfileDal.LoadProfile(ServiceContext.Current.DomainId, profileId);
                result.Merge(poResult);
                if (result.IsSuccess && poResult.Value != null && poResult.Value.ProfileType == POProfileType.Integrated)
                {
                    poResult.Value.FunctionsNames.AddRange(POFunctionHelper.GetAddedIntegratedFunction(ServiceContext.Current.InstalledLicence));
                }
            }

            return poResult;
        }

        public BusinessResult<List<POUserProfile>> LoadUserProfiles(Guid userId)
        {
            return POProfileDal.LoadUserProfiles(ServiceContext.Current.DomainId, userId);
        }

        public BusinessResult<List<POProfile>> LoadProfiles(POContext poContext)
        {
            return POProfileDal.LoadProfiles(ServiceContext.Current.DomainId, poContext);
        }

        public BusinessResult AddProfile(POProfile profile)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }
            // Admin functions are removed from an integrated profile's list on the caller's object
            // before insert. The loop runs over a copy because removing from the list being
            // enumerated would throw. Names GetFunction does not know are kept.
            if (profile.ProfileType == POProfileType.Integrated)
            {
                List<string> functionsNames = new List<string>(profile.FunctionsNames);
                foreach (string functionName in functionsNames)
                {
                    POFunction function = POFunctionHelper.GetFunction(functionName);
                    if (function != null && POFunctionHelper.HasAdminFunction(function))
                    {
                        profile.FunctionsNames.Remove(functionName);
                    }
                }
            }

            return POProfileDal.AddProfile(ServiceContext.Current.DomainId, profile);
        }

        public BusinessResult UpdateProfile(POProfile profile)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }
            BusinessResult result = new BusinessResult();

            // The outer session wraps the old-profile load, the farm-group cleanup and the update,
            // and is completed only if all of them succeeded.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (profile.ProfileType == POProfileType.Integrated)
                {
                    // The old list comes from LoadProfile, so it includes the licence-added
                    // functions, and any of them missing from the new list also counts as removed.
                    // Example: old A, B, C and new A, C give notFunctionNames B.
                    BusinessResult<POProfile> oldPOResult = LoadProfile(profile.Id);
                    result.Merge(oldPOResult);

                    if (result.IsSuccess)
                    {
                        List<string> notFunctionNames = new List<string>();
                        foreach (string notRec in oldPOResult.Value.FunctionsNames)
                        {
                            if (! profile.FunctionsNames.Contains(notRec))
                            {
                                notFunctionNames.Add(notRec);
                            }
                        }
                        if (! notFunctionNames.IsNullOrEmpty())
                        {
                            result.Merge(POProfileDal.UpdateUserProfileFromIntegratedProfile(ServiceContext.Current.DomainId, profile.Id, notFunctionNames));
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // This is the same admin-function removal as in AddProfile. It runs after
                        // the comparison above, so the removed-name check uses the names the
                        // caller sent.
                        List<string> functionsNames = new List<string>(profile.FunctionsNames);
                        foreach (string functionName in functionsNames)
                        {
                            POFunction function = POFunctionHelper.GetFunction(functionName);
                            if (function != null && POFunctionHelper.HasAdminFunction(function))
                            {
                                profile.FunctionsNames.Remove(functionName);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result.Merge(POProfileDal.UpdateProfile(ServiceContext.Current.DomainId, profile));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes each profile that is not in use and returns the ids of those kept because
        /// something still refers to them. Any failure other than an unknown id stops the loop and
        /// clears the returned list. Example: ids a, b, c, where b is used and c does not exist,
        /// delete a and return b.
        /// </summary>
        public BusinessResult<List<Guid>> DeleteProfiles(List<Guid> profileIds)
        {
            if (profileIds == null)
            {
                throw new ArgumentNullException("profileIds");
            }
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>> { Value = new List<Guid>() };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    foreach (Guid profileId in profileIds)
                    {
                        BusinessResult<POProfile> existing = POProfileDal.LoadProfile(ServiceContext.Current.DomainId, profileId);
                        // The unknown-profile result is not merged, so a missing id is skipped
                        // without failing the batch.
                        if (existing.HasViolations(BusinessErrorKindsCore.ProfileUnknown))
                        {
                            continue;
                        }
                        result.Merge(existing);
                        if (! result.IsSuccess)
                        {
                            break;
                        }

                        BusinessResult<bool> isUsed = POProfileDal.IsUsedProfile(ServiceContext.Current.DomainId, profileId);
                        // isUsed is merged so that a failure inside IsUsedProfile stops the loop.
                        result.Merge(isUsed);
                        if (! result.IsSuccess)
                        {
                            break;
                        }
                        if (isUsed.Value)
                        {
                            result.Value.Add(profileId);
                            continue;
                        }

                        result.Merge(POProfileDal.DeleteProfile(profileId));
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (! result.IsSuccess)
            {
                result.Value.Clear();
            }

            return result;
        }

        public BusinessResult UpdateProfileLicence(POContext context, List<string> notValidFunctionNames)
        {
            return POProfileDal.UpdateProfileLicence(ServiceContext.Current.DomainId, context, notValidFunctionNames);
        }

        #endregion
    }
}
