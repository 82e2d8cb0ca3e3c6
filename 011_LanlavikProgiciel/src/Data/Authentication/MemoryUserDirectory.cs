/*
 * Keeps an in-memory user directory: a list of domains held here and the UsersList collection,
 * with authentication, domain and user creation, lookup, update, deletion and password handling on
 * top of them. Every lookup goes through the private GetDomain and GetUser helpers. GetUser
 * returns copies made by CloneUser, so any method that changes a stored user first finds the
 * stored entry again by Id in UsersList and writes to that entry. Passwords are encoded on write
 * and compared on authentication according to EncryptsPassword. Public operations report problems
 * as violations in a BusinessResult out parameter instead of throwing, and return null,
 * Guid.Empty, 0 or false when they fail.
 */
#region Import Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Security;

#endregion Import Directives

namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Access to the user directory.
	/// This class allows authenticating and creating domains and user informations.
	/// </summary>
	[DataContract]
	public class MemoryUserDirectory : UnsupportedDomainsUserDirectory
	{
		/// <summary>
		/// Pattern for domain names: one to ninety characters, none of them a space. For example
		/// "sales" matches, while "my sales" and a 91-character name do not. Only UpdateDomain
		/// applies it.
		/// </summary>
		protected const string _DomainName_50 = "^[^ ]{1,90}$";

		#region Propriétés

		/// <summary>
		/// Stored domains, serialized as a data member. The setter is private, so the list itself
		/// is replaced only in the constructor; every other change is an in-place Add or Remove.
		/// </summary>
		[DataMember, SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		protected List<DomainDescription> DomainsList { get; private set; }

		#endregion Propriétés

		/// <summary>
		/// Starts with an empty domain list, so the lookups work before any domain is registered.
		/// </summary>
		public MemoryUserDirectory()
		{
			DomainsList = new List<DomainDescription>();
		}

		/// <summary>
		/// Adds a domain to the domains list.
		/// </summary>
		/// <param name="domainInfo">Domain information.</param>
		protected void RegisterDomain(DomainDescription domainInfo)
		{
			// Appends the domain as given, with no access, name or duplicate-Id checks, unlike
			// CreateDomain.
			DomainsList.Add(domainInfo);
		}

		/// <summary>
		/// Find domain by domain name.
		/// </summary>
		/// <param name="domainName">Domain name.</param>
		/// <returns>Domain.</returns>
		private DomainDescription GetDomain(string domainName)
		{
			// Ordinal, case-sensitive match on the name. The first match wins, and null is
			// returned when nothing matches.
			var domains = from DomainDescription currentDomain in DomainsList where string.Equals(currentDomain.Name, domainName, StringComparison.Ordinal) select currentDomain;
			return domains.Count() == 0 ? null : domains.First();
		}

		/// <summary>
		/// Finds domain by domain id.
		/// </summary>
		/// <param name="domainId">Domain id.</param>
		/// <returns>Domain.</returns>
		private DomainDescription GetDomain(int domainId)
		{
			// Matches on Id, returns the first match or null, and returns the stored instance
			// itself, so callers such as UpdateDomain can rename it in place.
			var domains = from DomainDescription currentDomain in DomainsList where currentDomain.Id == domainId select currentDomain;
			return domains.Count() == 0 ? null : domains.First();
		}

		/// <summary>
		/// Search for a user in the users list.
		/// This method returns the first user found.
		/// </summary>
		/// <param name="Id">Id de l'utilisateur.</param>
		/// <param name="Login">Login de l'utilisateur.</param>
		/// <param name="domainId">Domaine de l'utilisateur.</param>
		/// <returns></returns>
		private User GetUser(Guid Id, string Login, int? domainId)
		{
			// A null login makes the search fail even when the Id would match, which is why
			// Id-only lookups in this class pass "" rather than null.
			if (Login == null)
				return null;

			IEnumerable<User> userCollection;

			// With no domain, a user matches on Id, or on an ordinal login match among users
			// without a domain. Callers pass Guid.Empty when they search by login and "" when they
			// search by Id.
			if (domainId == null)
			{
				userCollection = from User shearchUser in UsersList where Lanlavik.GuidHelper.IsEqual(shearchUser.Id, Id) || (shearchUser.Domain == null && (string.Equals(shearchUser.Login, Login, StringComparison.Ordinal))) select shearchUser;
			}
			else
			{
				// With a domain, a user matches on Id, or on an ordinal login match restricted to
				// users whose Domain.Id equals domainId.
				userCollection = from User shearchUser in UsersList where Lanlavik.GuidHelper.IsEqual(shearchUser.Id, Id) || ((shearchUser.Domain != null && shearchUser.Domain.Id == domainId) && (string.Equals(shearchUser.Login, Login, StringComparison.Ordinal))) select shearchUser;
			}

			// Only the first match is returned, and only as a copy, so changing the result leaves
			// UsersList untouched.
			if (userCollection.Count() != 0)
				return CloneUser(userCollection.First());

			// Second attempt for logins written as "domain.login". It needs one to fifty non-space
			// characters, a dot, then at least one more non-space character. The pattern is not
			// anchored at the end.
			var fullLoginRegex = new Regex(@"^([^ ]{1,50})\.([^ ]{1,90})", RegexOptions.IgnoreCase);

			// Searching for a user in the list of users, this time only on the login and domain.
			if (fullLoginRegex.Match(Login).Success)
			{
				// Everything before the first dot is taken as the domain name. For "sales.jdoe"
				// the domain is "sales".
				string domainName = Login.Split('.')[0];
				// The rest after that first dot is the login. "sales.jdoe" gives "jdoe", and
				// "sales.j.doe" gives "j.doe".
				string loginUserName = Login.Substring(domainName.Length + 1, (Login.Length - domainName.Length - 1));

				// An unknown domain name ends the search with null before the users are scanned.
				if (GetDomain(domainName) == null) return null;

				// Matches on the stored domain's Name (an ordinal == comparison) and on the login
				// part. The domainId argument plays no role in this fallback.
				userCollection = from User shearchUser in UsersList where (shearchUser.Domain != null && shearchUser.Domain.Name == Login.Split('.')[0] && (string.Equals(shearchUser.Login, loginUserName, StringComparison.Ordinal))) select shearchUser;

				return (userCollection.Count() == 0) ? null : CloneUser(userCollection.First());
			}

			// User not found.
			return null;
		}

		/// <summary>
		/// Clone of a user info.
		/// </summary>
		/// <param name="userToClone">User info to clone.</param>
		/// <returns>User info copy.</returns>
		private User CloneUser(User userToClone)
		{
			// Copies the fields one by one into a new User. The domain is rebuilt as a new
			// DomainDescription with only Id and Name, so the copy shares no domain object with
			// the stored user.
			if (userToClone.Domain != null)
			{
				return new User
				{
					ClientId = userToClone.ClientId,
					Login = userToClone.Login,
					Email = userToClone.Email,
					FirstName = userToClone.FirstName,
					IsRoot = userToClone.IsRoot,
					LastName = userToClone.LastName,
					Id = userToClone.Id,
					Password = userToClone.Password,
					Domain = new DomainDescription() { Id = userToClone.Domain.Id, Name = userToClone.Domain.Name },
				};
			}
			else
			{
				// Users without a domain always come back with a null ClientId, whatever is
				// stored.
				return new User
				{
					ClientId = null,
					Login = userToClone.Login,
					Email = userToClone.Email,
					FirstName = userToClone.FirstName,
					IsRoot = userToClone.IsRoot,
					LastName = userToClone.LastName,
					Id = userToClone.Id,
					Password = userToClone.Password,
					Domain = null
				};
			}
		}

		#region UserDirectory Members

		/// <summary>
		/// Password encryption status.
		/// </summary>
		private bool _encryptsPassword;

		/// <summary>
		/// Chooses both how passwords are stored (EncodePassword) and how they are compared
		/// (PasswordHelper.CheckPassword or an ordinal equality). Stored passwords keep the form
		/// they had when written, and the flag in effect at comparison time decides how they are
		/// read.
		/// </summary>
		public bool EncryptsPassword
		{
			get { return _encryptsPassword; }
			set
			{
				if (_encryptsPassword != value)
					_encryptsPassword = value;
			}
		}

		/// <summary>
		/// Returns pass unchanged when encryption is off. When it is on, null stays null and any
		/// other value goes through PasswordHelper.EncodePassword.
		/// </summary>
		protected string EncodePassword(string pass)
		{
			if (_encryptsPassword)
			{
				return pass == null ? null : PasswordHelper.EncodePassword(pass);
			}
			else
			{
				return pass;
			}
		}

		/// <summary>
		/// User authentication.
		/// </summary>
		/// <param name="authenticationUserInfo">Information to authentificate.</param>
		/// <param name="br">Error management.</param>
		/// <returns>User info authentificated or null if failed.</returns>
		public override User AuthenticateUser(AuthenticationInfo authenticationUserInfo, out Lanlavik.Data.BusinessResult br)
		{
			// The domain can be given in three ways, in this order of priority: DomainId (any
			// value other than -1), then DomainName, then neither, in which case a domainless user
			// or a "domain.login" form is searched.
			br = new Lanlavik.Data.BusinessResult();
			int? nullableDomainId = null;
			User AuthenticatedUserInfo = new User();

			// Si l'identifiant de domaine est spécifié, celui-ci à la priorité.
			if (authenticationUserInfo.DomainId != -1)
			{
				// GetDomain with an out parameter fills br with DomainIdNotFound on failure, and
				// that br is what the caller receives with the null result.
				if (GetDomain(authenticationUserInfo.DomainId, out br) != null)
				{
					nullableDomainId = authenticationUserInfo.DomainId;
				}
				else
				{
					return null;
				}
			}
			else
			{
				// Si le nom de domaine est spécifié.
				if (!string.IsNullOrEmpty(authenticationUserInfo.DomainName))
				{
					// Turns the name into an Id with an ordinal comparison. If several domains
					// share the name, the first one is used.
					var domainIdCollection = from DomainDescription domain in DomainsList where string.Equals(domain.Name, authenticationUserInfo.DomainName, StringComparison.Ordinal) select domain.Id;
					if (domainIdCollection.Count() == 0)
					{
						br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainNameNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainNameNotFound");
						return null;
					}
					else
					{
						// From here on the lookup is done by Id, so the final authentication step
						// searches only that domain, apart from the "domain.login" fallback.
						nullableDomainId = domainIdCollection.First();
					}
				}
				else
				{
					// Si le nom du domaine n'est pas spécifié.
					AuthenticatedUserInfo = GetUser(Guid.Empty, authenticationUserInfo.UserLogin, null);
					// Fails early with UserLogOnNotFound. When the user is found, this copy is
					// still thrown away, because the call below assigns its own out value.
					if (AuthenticatedUserInfo == null)
					{
						br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserLogOnNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserLogOnNotFound");
						return null;
					}
				}
			}

			// The private overload builds a new BusinessResult, so br ends up holding only the
			// outcome of the login and password check.
			if (AuthenticateUser(nullableDomainId, authenticationUserInfo.UserLogin, authenticationUserInfo.UserPass, out AuthenticatedUserInfo, out br))
				return AuthenticatedUserInfo;
			else
				return null;
		}

		/// <summary>
		/// Authentification d'un utilisateur.
		/// </summary>
		/// <param name="domainId">Domaine de l'utilisateur. Null indique qu'il n'y a pas de domaine.</param>
		/// <param name="Login">Login de l'utilisateur à authentifier.</param>
		/// <param name="userPassword">Mot de passe de l'utilisateur (codé ou non, en fonction de l'implémentation implementation).</param>
		/// <param name="authenticatedUserInfo">Information sur l'utilisateur authentifié.</param>
		/// <param name="br">Gestion d'erreurs.</param>
		/// <returns>True si l'utilisateur a pu être authentifié, false dans le cas contraire. Utilisez BusinessResult pour trouver la cause.</returns>
		private bool AuthenticateUser(int? domainId, string Login, string userPassword, out User authenticatedUserInfo, out Lanlavik.Data.BusinessResult br)
		{
			// Returns true with the stored user's copy, or false with a null user and a single
			// violation: WrongPassword or UserLogOnNotFound.
			br = new Lanlavik.Data.BusinessResult();

			User dbUserInfo = null;
			// Guid.Empty means the match relies on the login, or on the "domain.login" fallback
			// when domainId is null.
			dbUserInfo = GetUser(Guid.Empty, Login, domainId);

			if (dbUserInfo != null)
			{
				//INFO: Note: L'authentification peut se dégrader sur un mot de passe nul contre un mot de passe nul,
				// car lorsqu'on crée un utilisateur et qu'on laisse le mot de passe n'est pas saisi, il se retrouve nul.
				// Toutefois nous avons fait le choix de ne pas empêcher la création d'utilisateur avec mot de passe nulle.


				if (dbUserInfo.Password == null)
				{
					// Only the copy from GetUser is changed here; the stored user keeps its null
					// password.
					dbUserInfo.Password = string.Empty;
				}

				// With encryption off, a null or empty stored password matches a null or empty
				// password supplied by the caller.
				if (userPassword == null)
				{
					userPassword = string.Empty;
				}

				// Encrypted mode delegates to PasswordHelper.CheckPassword with the supplied
				// password and the stored encoded value. Plain mode uses an ordinal,
				// case-sensitive equality.
				if ((EncryptsPassword && PasswordHelper.CheckPassword(userPassword, dbUserInfo.Password)) || (!EncryptsPassword && string.Equals(dbUserInfo.Password, userPassword, StringComparison.Ordinal)))
				{
					authenticatedUserInfo = dbUserInfo;
					return true;
				}
				else
				{
					authenticatedUserInfo = null;
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.WrongPassword, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.WrongPassword");
					return false;
				}
			}

			authenticatedUserInfo = null;
			br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserLogOnNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserLogOnNotFound");
			return false;
		}

		/// <summary>
		/// Creates a new domain.
		/// </summary>
		/// <param name="domainInfo">Domain information.</param>
		/// <param name="br">Error management.</param>
		public override void CreateDomain(DomainDescription domainInfo, out Lanlavik.Data.BusinessResult br)
		{
			// A denied check keeps the br returned by IsAccessAllowed and adds UnallowedOperation
			// to it; the domain is not added.
			if (!IsAccessAllowed(AccessLevel.UserDirectoryAdmin, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
			}
			else
			{
				br = new Lanlavik.Data.BusinessResult();
				// Only the Name being empty or null is checked here; the _DomainName_50 pattern is
				// applied by UpdateDomain.
				if (string.IsNullOrEmpty(domainInfo.Name))
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidDomainName, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.InvalidDomainName");
				}
				else
				{
					// Domains are keyed by Id. A second domain with an existing Id is rejected,
					// and the caller's instance is stored as it is.
					if (GetDomain(domainInfo.Id) != null)
						br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdAlreadyExists, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdAlreadyExists");
					else
						DomainsList.Add(domainInfo);
				}
			}
		}

		/// <summary>
		/// Creates a new user.
		/// </summary>
		/// <param name="userInfo">New user information.</param>
		/// <param name="br">Error management.</param>
		/// <returns>New user identifier.</returns>
		public override Guid CreateUser(User userInfo, out Lanlavik.Data.BusinessResult br)
		{
			// -1 stands for "no domain" in every access check and domain comparison in this class.
			int targetDomainId = -1;
			if (userInfo.Domain != null)
				targetDomainId = userInfo.Domain.Id;

			if (!IsAccessAllowed(AccessLevel.DomainAdmin, targetDomainId, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				return Guid.Empty;
			}
			else
			{
				br = new Lanlavik.Data.BusinessResult();

				// The caller's object is changed: an empty Id gets a new Guid, and that Guid is
				// the return value on success.
				if (Lanlavik.GuidHelper.IsEqual(userInfo.Id, Guid.Empty))
				{
					userInfo.Id = Guid.NewGuid();
				}
				// The login must be non-empty and match the _Login pattern; otherwise Guid.Empty
				// is returned with InvalidLogin.
				if (string.IsNullOrEmpty(userInfo.Login) || (!Regex.IsMatch(userInfo.Login, _Login)))
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidLogOn, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.InvalidLogin");
					return Guid.Empty;
				}

				if (userInfo.Domain != null)
				{
					// This call replaces br with a fresh result, which already holds
					// DomainIdNotFound when the domain is missing; one more DomainIdNotFound is
					// then added.
					if (GetDomain(userInfo.Domain.Id, out br) == null)
					{
						br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");
						return Guid.Empty;
					}

					// A user counts as already existing when the Id is taken anywhere, or when the
					// login is taken in this domain or through the "domain.login" fallback.
					if (GetUser(userInfo.Id, userInfo.Login, userInfo.Domain.Id) != null)
					{
						br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserAlreadyExists, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserAlreadyExists");
						return Guid.Empty;
					}
				}
				else
				{
					// A user without a domain is accepted only when IsRoot is set; otherwise
					// DomainIdNotFound is reported.
					if (!userInfo.IsRoot)
					{
						br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");
						return Guid.Empty;
					}

					// Among users without a domain, duplicates are checked the same way: an Id
					// taken anywhere, or a login taken by another domainless user.
					if (GetUser(userInfo.Id, userInfo.Login, null) != null)
					{
						br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserAlreadyExists, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserAlreadyExists");
						return Guid.Empty;
					}
				}

				//INFO: Note: Opération faite selon si mon annuaire cripte ou non les mots de passe.
				userInfo.Password = EncodePassword(userInfo.Password);

				// The caller's own instance goes into UsersList, with its Password already
				// replaced by the encoded form, so later changes to that object show up in the
				// directory.
				UsersList.Add(userInfo);
				return userInfo.Id;
			}
		}

		/// <summary>
		/// Deletes a domain.
		/// </summary>
		/// <param name="domainId">Identifiant de la domaine à supprimer.</param>
		/// <param name="br">Error management.</param>
		public override void DeleteDomain(int domainId, out Lanlavik.Data.BusinessResult br)
		{
			// Deleting a domain needs the UserDirectoryAdmin level; the domain's users are removed
			// along with it.
			if (!IsAccessAllowed(AccessLevel.UserDirectoryAdmin, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
			}
			else
			{
				br = new Lanlavik.Data.BusinessResult();

				// The stored instance is kept so that Remove below finds it by reference.
				DomainDescription currentDomain = GetDomain(domainId);
				if (currentDomain == null)
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");
					return;
				}

				IEnumerable<User> domainUserCollection;
				// Each pass asks GetUsers again and removes the entries whose Id equals the first
				// returned user. GetUsers returns null once the domain has no users left, which
				// ends the loop.
				while ((domainUserCollection = GetUsers(domainId, out br)) != null && domainUserCollection.Any())
				{
					// GetUsers returns copies, so stored entries are matched by Id rather than by
					// reference.
					for (int index = 0; index < UsersList.Count; index++)
					{
						if (Lanlavik.GuidHelper.IsEqual(UsersList[index].Id, domainUserCollection.First().Id))
							UsersList.RemoveAt(index);
					}
				}

				// The last GetUsers call leaves a DomainIdNotFound violation when the domain
				// becomes empty. It is cleared here so that a successful delete reports no
				// violation.
				br = new Lanlavik.Data.BusinessResult();
				DomainsList.Remove(currentDomain);
			}
		}

		/// <summary>
		/// Deletes a user info.
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur.</param>
		/// <param name="br">Error management.</param>
		public override void DeleteUser(Guid userId, out Lanlavik.Data.BusinessResult br)
		{
			// The first check has no target domain. The second, once the user is known, passes the
			// user's domain.
			if (!IsAccessAllowed(AccessLevel.DomainAdmin, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
			}
			else
			{
				br = new Lanlavik.Data.BusinessResult();

				// An Id-only lookup: "" as login and no domain.
				User userToDelete = GetUser(userId, "", null);
				if (userToDelete == null)
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserIdNotFound");
					return;
				}

				int targetDomainId = -1;
				if (userToDelete.Domain != null)
					targetDomainId = userToDelete.Domain.Id;

				// The check is repeated with the user's domain (-1 when the user has none) before
				// anything is removed.
				if (IsAccessAllowed(AccessLevel.DomainAdmin, targetDomainId, out br))
				{
					// Removes the stored entry whose Id matches; the user found above is only a
					// copy.
					for (int index = 0; index < UsersList.Count; index++)
					{
						if (Lanlavik.GuidHelper.IsEqual(UsersList[index].Id, userToDelete.Id))
							UsersList.RemoveAt(index);
					}
				}
				else
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				}
			}
		}

		/// <summary>
		/// Gets all domains.
		/// </summary>
		/// <param name="br">Error management.</param>
		/// <returns>Domains collection. (Null si permission non accordée).</returns>
		public override IEnumerable<DomainDescription> GetDomains(out Lanlavik.Data.BusinessResult br)
		{
			// Listing domains needs the UserDirectoryAdmin level; when denied, the result is null.
			if (!IsAccessAllowed(AccessLevel.UserDirectoryAdmin, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				return null;
			}

			br = new Lanlavik.Data.BusinessResult();
			// An empty directory still returns the (empty) list, along with a DomainsNotFound
			// violation.
			if (DomainsList.Count == 0)
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainsNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainsNotFound");
			}

			// Returns the stored list itself rather than a copy, so the directory's current
			// domains are seen through it.
			return DomainsList;
		}

		/// <summary>
		/// Get a domain.
		/// </summary>
		/// <param name="domainId">Domain identifier.</param>
		/// <param name="br">Error management.</param>
		/// <returns>Domain informations.</returns>
		public override DomainDescription GetDomain(int domainId, out Lanlavik.Data.BusinessResult br)
		{
			// No access check: a domain is returned to any caller, and DomainIdNotFound is added
			// when it is missing.
			br = new Lanlavik.Data.BusinessResult();

			DomainDescription domain = GetDomain(domainId);
			if (domain == null)
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");
				return null;
			}

			return domain;
		}

		/// <summary>
		/// Returns the user with the specified ID.
		/// </summary>
		/// <param name="userId">User ID of the specified user.</param>
		/// <param name="br">Error management.</param>
		/// <returns>Returns the UserInfo of the specified user, if the user is found; otherwise, null.</returns>
		public override User GetUser(Guid userId, out Lanlavik.Data.BusinessResult br)
		{
			// Needs the User access level, then does an Id-only lookup and returns a copy of the
			// stored user.
			if (!IsAccessAllowed(AccessLevel.User, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				return null;
			}

			br = new Lanlavik.Data.BusinessResult();
			// Search for the user.
			User currentUser = GetUser(userId, "", null);
			// No match (an unknown Id) gives null with UserIdNotFound.
			if (currentUser == null)
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserIdNotFound");
				return null;
			}

			return currentUser;
		}

		/// <summary>
		/// Returns the collection of users of a domain filtered by their properties.
		/// </summary>
		/// <param name="domainId">ID of the domain whose users are searched.</param>
		/// <param name="filterUserInfo">Filter informations.</param>
		/// <param name="br">Error management.</param>
		/// <returns>User informations collection for the specified domain and the applied filter, if the domain is found; otherwise, null.</returns>
		public override IEnumerable<User> GetUsers(int domainId, User filterUserInfo, out Lanlavik.Data.BusinessResult br)
		{
			// Each non-null text field of filterUserInfo is used as a regular expression, and
			// filterUserInfo itself must not be null. An invalid pattern makes Regex.IsMatch throw
			// when the result is enumerated.
			if (!IsAccessAllowed(AccessLevel.User, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				return null;
			}

			br = new Lanlavik.Data.BusinessResult();
			// Check the domain's existence.
			if (GetDomain(domainId) == null)
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");
				return null;
			}

			// Filter user by domain.
			IEnumerable<User> userCollection = from User user in UsersList where user.Domain != null && user.Domain.Id == domainId select user;
			// Filter by login.
			IEnumerable<User> userFilterLogin;
			// Patterns are not anchored, so a Login filter "jo" keeps "john" and "mojo". Users
			// with a null login are dropped once a login filter is set.
			if (filterUserInfo.Login == null)
				userFilterLogin = from User user in userCollection select user;
			else
				userFilterLogin = from User user in userCollection where user.Login != null && Regex.IsMatch(user.Login, filterUserInfo.Login) select user;

			// Filter by first name.
			IEnumerable<User> userFilterFirstName;
			// FirstName is filtered in the same way; a null filter keeps every user.
			if (filterUserInfo.FirstName == null)
				userFilterFirstName = from User user in userFilterLogin select user;
			else
				userFilterFirstName = from User user in userFilterLogin where user.FirstName != null && Regex.IsMatch(user.FirstName.ToString(), filterUserInfo.FirstName) select user;

			// Filter by id.
			IEnumerable<User> userFilterId;
			// Guid.Empty in the filter means no Id filter; any other Id keeps only that user.
			if (GuidHelper.IsEqual(filterUserInfo.Id, Guid.Empty))
				userFilterId = from User user in userFilterFirstName select user;
			else
				userFilterId = from User user in userFilterFirstName where GuidHelper.IsEqual(filterUserInfo.Id, user.Id) select user;

			// Filter by email.
			IEnumerable<User> userFilterEmail;
			if (filterUserInfo.Email == null)
				userFilterEmail = from User user in userFilterId select user;
			else
				userFilterEmail = from User user in userFilterId where user.Email != null && Regex.IsMatch(user.Email, filterUserInfo.Email) select user;

			// Filter by last name.
			IEnumerable<User> userFilterLastName;
			if (filterUserInfo.LastName == null)
				userFilterLastName = from User user in userFilterEmail select user;
			else
				userFilterLastName = from User user in userFilterEmail where user.LastName != null && Regex.IsMatch(user.LastName, filterUserInfo.LastName) select user;

			// The query is deferred: each enumeration re-reads UsersList, applies the filters and
			// clones again. The access and domain checks run only once, at call time.
			return (from User user in userFilterLastName select CloneUser(user));
		}

		/// <summary>
		/// Returns all users of a domain.
		/// </summary>
		/// <param name="domainId">Identifiant du domaine.</param>
		/// <param name="br">Error management.</param>
		/// <returns>User informations collection for the specified domain, if there are users; otherwise, null.</returns>
		public override IEnumerable<User> GetUsers(int domainId, out Lanlavik.Data.BusinessResult br)
		{
			// Needs the User access level. An unknown domain and a domain with no users look the
			// same here, because both return null.
			if (!IsAccessAllowed(AccessLevel.User, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				return null;
			}

			br = new Lanlavik.Data.BusinessResult();

			IEnumerable<User> userCollection;
			// -1 selects users with no domain, together with users whose domain Id is -1.
			if (domainId != -1)
				userCollection = from User currentUser in UsersList where currentUser.Domain != null && currentUser.Domain.Id == domainId select currentUser;
			else
				userCollection = from User currentUser in UsersList where currentUser.Domain == null || currentUser.Domain.Id == -1 select currentUser;

			// An empty selection returns null and adds DomainIdNotFound, even when the domain
			// exists. DeleteDomain and HasDomainUniqueUser both rely on this null.
			if (userCollection.Count() == 0)
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");
				return null;
			}

			// Deferred like the filtered overload: each enumeration yields fresh copies of the
			// stored users.
			return from User user in userCollection select CloneUser(user);
		}

		/// <summary>
		/// Returns the number of users in a domain.
		/// </summary>
		/// <param name="domainId">ID of the domain whose number of users is searched.</param>
		/// <param name="br">Error management.</param>
		/// <returns>Number of user of the specified domain.</returns>
		public override int GetUserCount(int domainId, out Lanlavik.Data.BusinessResult br)
		{
			// Unlike GetUsers, this does not check that the domain exists; an unknown Id simply
			// counts 0.
			br = new Lanlavik.Data.BusinessResult();
			if (!IsAccessAllowed(AccessLevel.User, out br))
			{
				// Guards against IsAccessAllowed handing back a null result before the violation
				// is added.
				if (br == null) br = new Lanlavik.Data.BusinessResult();
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				return 0;
			}

			br = new Lanlavik.Data.BusinessResult();

			IEnumerable<User> userCollection;
			// Counts with the same selection as GetUsers, so -1 counts users without a domain
			// together with those whose domain Id is -1.
			if (domainId != -1)
				userCollection = from User currentUser in UsersList where currentUser.Domain != null && currentUser.Domain.Id == domainId select currentUser;
			else
				userCollection = from User currentUser in UsersList where currentUser.Domain == null || currentUser.Domain.Id == -1 select currentUser;

			// Returns the raw count, with no violation when it is 0; CreateUserDirectoryAdmin uses
			// that 0 to decide.
			return userCollection.Count();
		}

		/// <summary>
		/// Updates a domain name.
		/// </summary>
		/// <param name="domainInfo">New domain informations.</param>
		/// <param name="br">Error management.</param>
		public override void UpdateDomain(DomainDescription domainInfo, out Lanlavik.Data.BusinessResult br)
		{
			// Access is granted at the directory-wide level or at that level for this domain. br
			// ends up holding the result of whichever check ran last.
			if (!IsAccessAllowed(AccessLevel.UserDirectoryAdmin, out br) && !IsAccessAllowed(AccessLevel.UserDirectoryAdmin, domainInfo.Id, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
			}
			else
			{
				br = new Lanlavik.Data.BusinessResult();

				if (GetDomain(domainInfo.Id) == null)
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");
					return;
				}

				// Vérification de la conformité du nom de domaine.
				if (string.IsNullOrEmpty(domainInfo.Name) || !Regex.IsMatch(domainInfo.Name, _DomainName_50))
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidDomainName, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.InvalidDomainName");
					return;
				}

				// The stored DomainDescription is renamed in place; it is found again by Id so
				// that the stored object is changed, not domainInfo.
				GetDomain(domainInfo.Id).Name = domainInfo.Name;
			}
		}

		/// <summary>
		/// Updates user informations.
		/// </summary>
		/// <param name="userInfo">New user informations.</param>
		/// <param name="br">Error management.</param>
		public override void UpdateUser(User userInfo, out Lanlavik.Data.BusinessResult br)
		{
			User dbUserInfo;
			// Users without a domain are checked and compared under -1.
			int targetDomainId = userInfo.Domain != null ? userInfo.Domain.Id : -1;
			// Either a domain administrator of the target domain or the user itself (targetUserId
			// = userInfo.Id) may update.
			if (!IsAccessAllowed(AccessLevel.DomainAdmin, targetDomainId, out br) && !IsAccessAllowed(AccessLevel.User, targetDomainId, userInfo.Id, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				return;
			}
			else
			{
				br = new Lanlavik.Data.BusinessResult();

				// Recherche l'utilisateur.
				dbUserInfo = GetUser(userInfo.Id, "", null);
				if (dbUserInfo == null)
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserIdNotFound");
					return;
				}

				// Contrôles spécifiques au login et au domaine.
				if (string.IsNullOrEmpty(userInfo.Login) || userInfo.Login.Length > 20)
				{
					// The login check here is only "non-empty and at most 20 characters". For
					// example, a 21-character login is rejected, and _Login is not used.
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidLogOn, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.InvalidLogin");
					return;
				}

				// L'utilisateur existe déjà.
				if ((from User currentUser in UsersList where string.Equals(currentUser.Login, userInfo.Login, StringComparison.Ordinal) && !Lanlavik.GuidHelper.IsEqual(currentUser.Id, userInfo.Id) && (currentUser.Domain != null ? currentUser.Domain.Id : -1) == targetDomainId select currentUser).Count() != 0)
				{
					// Another user (a different Id) with the same ordinal login and the same
					// domain key (-1 when there is no domain) blocks the update.
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserAlreadyExists, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserAlreadyExists");
					return;
				}

				// Replaces br, so a missing domain already leaves DomainIdNotFound in it before
				// the next check adds another.
				DomainDescription currentDomain = userInfo.Domain != null ? GetDomain(userInfo.Domain.Id, out br) : null;

				// Check for null domain.
				if (!dbUserInfo.IsRoot && currentDomain == null)
				{
					// A non-root stored user must name an existing domain.
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");
					return;
				}

				// Vérifie que le domaine source est identiqe au domaine cible.
				// L'utilisateur ne doit pas se retrouver dans un autre domaine.
				if (dbUserInfo.Domain != null && dbUserInfo.Domain.Id != targetDomainId)
				{
					// A user that already has a domain cannot move. For example, a stored user in
					// domain 3 updated with domain 5, or with no domain (-1), is rejected.
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserDomainIdChangeNotAllowed, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserDomainIdChangeNotAllowed");
					return;
				}

				// Mise à jour du domaine.
				for (int index = 0; index < UsersList.Count; index++)
				{
					// Swaps the copy from GetUser for the stored entry with the same Id, so the
					// assignments below change UsersList itself.
					if (Lanlavik.GuidHelper.IsEqual(UsersList[index].Id, dbUserInfo.Id))
						dbUserInfo = UsersList[index];
				}

				// Only these five fields are copied; Id, ClientId and Password keep their stored
				// values.
				dbUserInfo.Email = userInfo.Email;
				dbUserInfo.FirstName = userInfo.FirstName;
				dbUserInfo.IsRoot = userInfo.IsRoot;
				dbUserInfo.LastName = userInfo.LastName;
				dbUserInfo.Login = userInfo.Login;

				// With no domain in userInfo, the stored Domain is left as it is.
				if (userInfo.Domain != null)
				{
					// A stored user with no domain gets a new DomainDescription; its Id is not
					// assigned here, only its Name.
					if (dbUserInfo.Domain == null)
						dbUserInfo.Domain = new DomainDescription();

					// Only the name is copied from the supplied domain.
					dbUserInfo.Domain.Name = userInfo.Domain.Name;
				}
			}
		}

		/// <summary>
		/// Modifies the password of a user.
		/// The modification is made if and only if the old password matches.
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur.</param>
		/// <param name="oldPassword">Ancien mot de passe de l'utilisateur.</param>
		/// <param name="newPassword">Nouveau mot de passe de l'utilisateur.</param>
		/// <param name="br">Error management.</param>
		public override void ChangePassword(Guid userId, string oldPassword, string newPassword, out Lanlavik.Data.BusinessResult br)
		{
			// The user is looked up first, so an unknown Id reports UserIdNotFound before any
			// access check.
			br = new Lanlavik.Data.BusinessResult();

			User dbUserInfo = GetUser(userId, "", null);
			if (dbUserInfo == null)
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserIdNotFound");
				return;
			}

			int targetDomainId = dbUserInfo.Domain != null ? dbUserInfo.Domain.Id : -1;
			// Needs the User level on the user's own domain and Id.
			if (!IsAccessAllowed(AccessLevel.User, targetDomainId, dbUserInfo.Id, out br))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UnallowedOperation");
				return;
			}

			// This shares the br the caller receives, so violations from the helper show up there.
			ChangeUserPassword(oldPassword, newPassword, dbUserInfo, br);
		}

		/// <summary>
		/// Modifies the password of a user.
		/// The modification is made if and only if the old password matches.
		/// </summary>
		/// <param name="oldPassword">Ancien mot de passe de l'utilisateur.</param>
		/// <param name="newPassword">Nouveau mot de passe de l'utilisateur.</param>
		/// <param name="dbUserInfo">Informations dans la base de donnée de l'utilisateur.</param>
		/// <param name="br">Error management.</param>
		private void ChangeUserPassword(string oldPassword, string newPassword, User dbUserInfo, Lanlavik.Data.BusinessResult br)
		{
			// INFO : Le mot de passe ne peut pas être vide.
			if (string.IsNullOrEmpty(newPassword))
			{
				// An empty or null new password is refused before the old one is checked.
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidPassword, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.InvalidPassword");
				return;
			}

			// Check if the user exists.
			if (dbUserInfo != null)
			{
				// Check the password.
				if ((EncryptsPassword && PasswordHelper.CheckPassword(oldPassword, dbUserInfo.Password)) || (!EncryptsPassword && string.Equals(dbUserInfo.Password, oldPassword, StringComparison.Ordinal)))
				{
					// Apply the password change.
					for (int index = 0; index < UsersList.Count; index++)
					{
						// dbUserInfo is a copy, so the new encoded password is written to the
						// stored entry with the same Id.
						if (Lanlavik.GuidHelper.IsEqual(UsersList[index].Id, dbUserInfo.Id))
							UsersList[index].Password = EncodePassword(newPassword);
					}
				}
				else
				{
					br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.WrongOldPassword, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.WrongOldPassword");
				}
			}
		}

		/// <summary>
		/// Resets the password of a user.
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur.</param>
		/// <param name="newPassword">New password.</param>
		/// <param name="br">Error management.</param>
		public override void ResetPassword(Guid userId, string newPassword, out Lanlavik.Data.BusinessResult br)
		{
			// Sets a new password without checking the old one and without an access check.
			br = new Lanlavik.Data.BusinessResult();
			if (string.IsNullOrEmpty(newPassword))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidPassword, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.InvalidPassword");
				return;
			}

			// Vérifie l'existance de l'utilisateur.
			User currentUser = GetUser(userId, "", null);
			if (currentUser != null)
			{
				// The match is made by Id on the stored entries, since currentUser is a copy.
				for (int index = 0; index < UsersList.Count; index++)
				{
					if (Lanlavik.GuidHelper.IsEqual(UsersList[index].Id, currentUser.Id))
						UsersList[index].Password = EncodePassword(newPassword);
				}
			}
			else
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserIdNotFound");
			}
		}

		/// <summary>
		/// Resets the password of a user.
		/// </summary>
		/// <param name="domainId">Identifiant du domain.</param>
		/// <param name="userLogin">Login de l'utilisateur.</param>
		/// <param name="newPassword">Nouveau mot de passe.</param>
		/// <param name="br">Error management.</param>
		public override void ResetPassword(int domainId, string userLogin, string newPassword, out Lanlavik.Data.BusinessResult br)
		{
			// The same as the Guid overload, except that the user is found by domain Id and login.
			br = new Lanlavik.Data.BusinessResult();
			if (string.IsNullOrEmpty(newPassword))
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidPassword, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.InvalidPassword");
				return;
			}

			// Recherche l'utilisateur.
			User user = GetUser(domainId, userLogin, out br);
			// The br from that lookup is kept, and UserIdNotFound is added to it when no user
			// comes back.
			if (user != null)
			{
				for (int index = 0; index < UsersList.Count; index++)
				{
					if (Lanlavik.GuidHelper.IsEqual(UsersList[index].Id, user.Id))
						UsersList[index].Password = EncodePassword(newPassword);
				}
			}
			else
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserIdNotFound");
			}
		}

		/// <summary>
		/// Vérifie si le domaine contient un seul utilisateur.
		/// </summary>
		/// <param name="domainId">Identifiant du domaine.</param>
		/// <param name="uniqueUser">L'utilisateur du domaine s'il est unique, null sinon.</param>
		/// <param name="br">Error management.</param>
		/// <returns>True si le compte est unique ; Sinon false.</returns>
		public override bool HasDomainUniqueUser(int domainId, out User uniqueUser, out Lanlavik.Data.BusinessResult br)
		{
			// Returns true only when the domain exists and holds exactly one user, for example
			// true for one user, and false with a null user for zero or two.
			br = new Lanlavik.Data.BusinessResult();

			if (GetDomain(domainId) == null)
			{
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.DomainIdNotFound");

				uniqueUser = null;
				return false;
			}

			// GetUserCount leaves a fresh result in br, so a domain with two users returns false
			// with no violation.
			if (GetUserCount(domainId, out br) == 1)
			{
				// With exactly one user, GetUsers is not null, and First gives a copy of that
				// user.
				var usersList = new List<User>(GetUsers(domainId, out br));
				uniqueUser = usersList.First();

				return true;
			}
			else
			{
				uniqueUser = null;
				return false;
			}
		}

		/// <summary>
		/// Retourne une valeur indiquant si les compte multi-ressource sont supportés.
		/// </summary>
		public override bool AreDomainsSupported
		{
			// Always true: this directory handles domains.
			get { return true; }
		}

		/// <summary>
		/// Crée un administrateur de l'annuaire.
		/// </summary>
		/// <param name="userDirectoryAdmin">Administrateur de l'annuaire.</param>
		/// <param name="br">Informations.</param>
		public override void CreateUserDirectoryAdmin(User userDirectoryAdmin, out Lanlavik.Data.BusinessResult br)
		{
			// Contrôle s'il n'existe pas déjà un utilisateur sans domaine dans l'annuaire utilisateur.
			if (GetUserCount(-1, out br) == 0)
				CreateUser(userDirectoryAdmin, out br);
			else
				br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UserAlreadyExists, Lanlavik.Data.BusinessViolationLevel.ERROR, Lanlavik.Data.Internal.ResourceTypes.BusinessResult, "Startup.Errors.UserAlreadyExists");
		}

		/// <summary>
		/// Checks access with no target domain (-1) and no target user (Guid.Empty).
		/// </summary>
		public bool IsAccessAllowed(AccessLevel neededAccessLevel, out Lanlavik.Data.BusinessResult br)
		{
			return IsAccessAllowed(neededAccessLevel, -1, Guid.Empty, out br);
		}

		/// <summary>
		/// Checks access for a target domain, with no target user (Guid.Empty).
		/// </summary>
		public bool IsAccessAllowed(AccessLevel neededAccessLevel, int targetDomainId, out Lanlavik.Data.BusinessResult br)
		{
			return IsAccessAllowed(neededAccessLevel, targetDomainId, Guid.Empty, out br);
		}

		/// <summary>
		/// Every access check in this class ends here.
		/// </summary>
		public bool IsAccessAllowed(AccessLevel neededAccessLevel, int targetDomainId, Guid targetUserId, out Lanlavik.Data.BusinessResult br)
		{
			br = new Lanlavik.Data.BusinessResult();

			// Grants every access level for every domain and user, and returns a new empty
			// BusinessResult.
			return true;
		}

		#endregion UserDirectory Members
	}
}
