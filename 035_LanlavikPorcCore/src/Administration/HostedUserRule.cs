/*
 * Validates a hosted user before it is saved and gathers every failed rule into one BusinessResult
 * instead of stopping at the first. Each error is tied to the offending property through a lambda,
 * with an error kind and a resource key for its message. Names, type and login are required. The
 * profile is required only for Porc users. The email is optional, but its syntax is checked when
 * one is given.
 */
using System;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik;
using Lanlavik.Progiciel.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.Porc.Core.Administration
{
    // check des informations propres à la gestion des utilisateurs POC
    public static class HostedUserRule
    {
        public static BusinessResult Check(HostedUser user)
        {
            BusinessResult result = new BusinessResult();

            if (string.IsNullOrWhiteSpace(user.LastName))
            {
                result.AddError(() => user.LastName, BusinessErrorKindsCore.UserLastNameEmpty, "//Core.Administration.InputPOUserForm.UserLastNameEmpty");
            }

            if(string.IsNullOrWhiteSpace(user.FirstName))
            {
                result.AddError(() => user.FirstName, BusinessErrorKindsCore.UserFirstNameEmpty, "//Core.Administration.InputPOUserForm.UserFirstNameEmpty");
            }

            if(user.HostedUserType == HostedUserType.Undefined)
            {
                result.AddError(() => user.HostedUserType, BusinessErrorKindsCore.HostedUserTypeEmpty, "//Core.Administration.InputHostedUserForm.TypeEmpty");
            }
            // The profile check runs only while result.IsSuccess still holds after the name and
            // type checks, and only for the Porc type; other user types may leave
            // IntegratedProfileId empty.
            if (result.IsSuccess && user.HostedUserType == HostedUserType.Porc && user.IntegratedProfileId.IsNullOrEmpty())
            {
                result.AddError(() => user.IntegratedProfileId, BusinessErrorKindsCore.HostedUserProfileEmpty, "//Core.Administration.InputHostedUserForm.ProfileEmpty");
            }

            // Mail facultatif mais doit être syntaxiquement correct s'il est renseigné
            if (!string.IsNullOrWhiteSpace(user.Email))
            {   
                BusinessResult emailResult;
                // CheckEmail's own errors are not copied; a failed check adds the single
                // MalformedEmailAddressError against Email.
                BusinessHelper.CheckEmail(user.Email, out emailResult);
                if (!emailResult.IsSuccess)
                {
                    result.AddError(() => user.Email, FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError, ResourceTypes.ApplicationResources, "Startup.DomainInitialization.MalformedEmailAddressError");
                }
            }

            if(string.IsNullOrWhiteSpace(user.Login))
            {
                result.AddError(() => user.Login, FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError, ResourceTypes.ApplicationResources, "Startup.DomainInitialization.EmptyLoginError");
            }
            // This test and the one above exclude each other. A blank or whitespace-only login
            // gets EmptyLoginError only, while a login such as "j doe" gets InvalidLoginError.
            if(!string.IsNullOrWhiteSpace(user.Login) && user.Login.Contains(" "))
            {
                result.AddError(() => user.Login, FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError, ResourceTypes.ApplicationResources, "Startup.DomainInitialization.InvalidLoginError");
            }

            return result;
        }
    }
}
