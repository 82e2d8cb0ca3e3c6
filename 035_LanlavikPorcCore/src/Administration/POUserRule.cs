/*
 * Keeps a POUser in step with its directory User and checks its input. CompletePOUser copies
 * identity fields from the directory user onto the POUser, CreateUserDirectory builds a directory
 * User from a POUser, and Check validates the POUser's entries into a BusinessResult.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Progiciel.Data.Domain;
using StartupRef = Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.StartupRef;

namespace Lanlavik.Porc.Core.Administration
{
	/// <summary>Classe outil pour la manipulation d'un utilisateur Porc (coté métier)</summary>
	public static class POUserRule
	{
		/// <summary>
		/// Overwrites only the directory id, names, email, login and root flag; every other POUser
		/// field is left unchanged.
		/// </summary>
		public static void CompletePOUser(POUser user, User userDirectory)
		{
			if (user == null)
			{
				throw new ArgumentNullException("user");
			}

			if (userDirectory == null)
			{
				throw new ArgumentNullException("userDirectory");
			}

			user.UserDirectoryId = userDirectory.Id;
			user.FirstName = userDirectory.FirstName;
			user.LastName = userDirectory.LastName;
			user.Email = userDirectory.Email;
			user.Login = userDirectory.Login;
			user.IsRoot = userDirectory.IsRoot;
		}

		/// <summary>
		/// The directory Id is taken from the POUser's UserDirectoryId, and the password comes from
		/// NewPassword.
		/// </summary>
		public static User CreateUserDirectory(Int32 domainId, String clientId, POUser user)
		{
			if (user == null)
			{
				throw new ArgumentNullException("user");
			}

			return new User
			{
				Id = user.UserDirectoryId,
				ClientId = clientId,
				Domain = new DomainDescription(domainId),
				Email = user.Email,
				FirstName = user.FirstName,
				LastName = user.LastName,
				Login = user.Login,
				Password = user.NewPassword,
				IsRoot = user.IsRoot
			};
		}

		#region Règles métiers

		/// <summary>Contrôle la validité des données de l'utilisateur</summary>
		public static BusinessResult Check(POUser user, HostingType hostingType)
		{
			// Errors pile up in this one result: no check returns early, so one call can report
			// several errors at once.
			BusinessResult result = new BusinessResult();

			if (String.IsNullOrWhiteSpace(user.LastName))
			{
				result.AddError(() => user.LastName, BusinessErrorKindsCore.UserLastNameEmpty, "//Core.Administration.InputPOUserForm.UserLastNameEmpty");
			}

			// Uses IsNullOrEmpty, so a first name of only spaces passes, while a last name of only
			// spaces fails.
			if (String.IsNullOrEmpty(user.FirstName))
			{
				result.AddError(() => user.FirstName, BusinessErrorKindsCore.UserFirstNameEmpty, "//Core.Administration.InputPOUserForm.UserFirstNameEmpty");
			}

			if (!user.IsAdmin)
			{
				// Only the first profile is examined, and admins skip this check entirely.
				if (user.UserProfiles.IsEmpty()
					|| user.UserProfiles[0].ProfileId.IsNullOrEmpty())
				{
					result.AddError(() => user.UserProfiles[0].ProfileId, BusinessErrorKindsCore.UserProfilEmpty, "//Core.Administration.InputPOUserForm.UserProfilEmpty");
				}
			}

			// Email is required only when hostingType is not the enum's default value.
			if (String.IsNullOrWhiteSpace(user.Email) && hostingType != default(HostingType))
			{
				result.AddError(() => user.Email, StartupRef.DomainAdminEntryInformationError, ResourceTypes.SoftwareLabel, "Startup.DomainInitialization.EmptyEmailError");
			}

			// Format is checked only when an email is given, so with default hosting an empty
			// email raises no error.
			if (!String.IsNullOrWhiteSpace(user.Email))
			{
				BusinessResult resultEmail;
				BusinessHelper.CheckEmail(user.Email, out resultEmail);
				if (!resultEmail.IsSuccess)
				{
					result.AddError(() => user.Email, StartupRef.DomainAdminEntryInformationError, ResourceTypes.SoftwareLabel, "Startup.DomainInitialization.MalformedEmailAddressError");
				}
			}

			if (String.IsNullOrWhiteSpace(user.Login))
			{
				result.AddError(() => user.Login, StartupRef.DomainAdminEntryInformationError, ResourceTypes.SoftwareLabel, "Startup.DomainInitialization.EmptyLoginError");
			}

			// A login that is only spaces is reported once, by the empty-login check; this check
			// targets logins with an inner space, such as "a b".
			if (!String.IsNullOrWhiteSpace(user.Login) && user.Login.Contains(" "))
			{
				result.AddError(() => user.Login, StartupRef.DomainAdminEntryInformationError, ResourceTypes.SoftwareLabel, "Startup.DomainInitialization.InvalidLoginError");
			}

			return result;
		}

		#endregion Règles métiers
	}
}
