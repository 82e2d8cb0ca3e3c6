/*
 * Implements a user directory backed by a plain list that stands in for a real directory without
 * domain support. Users enter the list only through the protected RegisterUser. The private
 * GetUser(Guid, string, int?) is the single lookup that authentication and the single-user queries
 * go through. Every create, update, delete, password and domain operation returns a fresh
 * BusinessResult carrying an UnsupportedOperation violation and leaves the list unchanged. The
 * read methods first call IsAccessAllowed, but it always grants access as written, so they then
 * replace br with a new result and answer from the list.
 */
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Class to manage users directory without supporting domains
	/// </summary>
	[DataContract]
	public class UnsupportedDomainsUserDirectory : UserDirectoryBase
	{
		/// <summary>
		/// Login must start with the letter, underscore(_) or . ou -
		/// The accented letters and western alphabets are supported
		/// Between 1 and 90 letters
		/// </summary>
		[SuppressMessage( "Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores" )]
		[SuppressMessage( "Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login" )]
		protected const string _Login = "^[\\wàáâãäåçèéêëìíîïðòóôõöùúûüýÿ_.-]{1,90}$";

		/// <summary>
		/// Adds Users to List
		/// </summary>
		/// <param name="Id">User's Id</param>
		/// <param name="Login">User's Login</param>
		/// <param name="domainId">User's domain id</param>
		/// <returns>A user</returns>
		private User GetUser( Guid Id, string Login, int? domainId )
		{
			IEnumerable<User> users;
			// A user matches on an equal Id in either branch. With a domain id, a login match also
			// needs a non-null Domain whose Id equals domainId. Without one, a login match needs a
			// null Domain or a Domain with Id -1. For example, (Guid.Empty, "User3", 3) finds a
			// user with Login "User3" in domain 3. With a null domainId, only users without a
			// domain are found by login.
			if ( domainId.HasValue )
			{
				users = UsersList
				.Cast<User>()
				.Where( shearchUser => ( GuidHelper.IsEqual( shearchUser.Id, Id ) || ( string.Equals( shearchUser.Login, Login, StringComparison.Ordinal ) && shearchUser.Domain != null && shearchUser.Domain.Id == domainId ) ) );
			}
			else
			{
				users = UsersList
				.Cast<User>()
				.Where( shearchUser => ( GuidHelper.IsEqual( shearchUser.Id, Id ) || ( string.Equals( shearchUser.Login, Login, StringComparison.Ordinal ) && ( shearchUser.Domain == null || shearchUser.Domain.Id == -1 ) ) ) );
			}

			// Count() runs the whole filter and First() runs it again. On duplicates the earliest
			// registered user wins, and null is returned when nothing matches.
			return users.Count() != 0 ? users.First() : null;
		}

		#region Constructors
		/// <summary>
		/// Users's list
		/// </summary>
		[DataMember]
		[SuppressMessage( "Microsoft.Design", "CA1002:DoNotExposeGenericLists" )]
		protected List<User> UsersList { get; private set; }

		/// <summary>
		/// New instance of UnsupportedDomainsUserDirectory
		/// </summary>
		public UnsupportedDomainsUserDirectory()
		{
			// The list starts empty. Its setter is private, so derived classes can only fill it
			// through RegisterUser.
			UsersList = new List<User>();
		}

		/// <summary>
		/// Add an User to the UsersList
		/// </summary>
		/// <param name="userInfo">User's informations</param>
		protected void RegisterUser( User userInfo )
		{
			// There is no duplicate check on Id or Login. A duplicate stays in the list, and
			// lookups return whichever copy was added first.
			UsersList.Add( userInfo );
		}
		#endregion

		#region Authentication
		/// <summary>
		/// Authenticate user using memory comparison
		/// </summary>
		/// <param name="authenticationUserInfo">User's information to authenticate</param>
		/// <param name="br">Generating business result</param>
		/// <returns>Authenticate user credentials along with user's principal; null otherwise</returns>
		public override User AuthenticateUser( AuthenticationInfo authenticationUserInfo, out BusinessResult br )
		{
			br = new BusinessResult();

			User userInfo = new User();

			// The null domain id means only users with no domain, or a domain Id of -1, can log in
			// through this path. The out call overwrites both br and userInfo as set above, so the
			// result and violations come entirely from the private overload.
			return AuthenticateUser( null, authenticationUserInfo.UserLogin, authenticationUserInfo.UserPass, out userInfo, out br ) ? userInfo : null;
		}

		/// <summary>
		/// Verify user credentials
		/// </summary>
		/// <param name="userLogin">User login</param>
		/// <param name="userPassword">User password</param>
		/// <param name="authenticatedUserInfo">User to authenticate</param>
		/// <param name="br">Generating business result</param>
		/// <returns>True if authentication succeed; false otherwise</returns>
		private bool AuthenticateUser( int? domainId, string Login, string userPassword, out User authenticatedUserInfo, out BusinessResult br )
		{
			// Returns true only when the login matches and the password is ordinally equal, with
			// null treated as empty on both sides. Every failure leaves authenticatedUserInfo null
			// and adds exactly one violation to br.
			br = new BusinessResult();

			// Get user matching the given login
			User currentUser = GetUser( Guid.Empty, Login, domainId );

			if ( currentUser != null )
			{
				// This writes back into the registered User object, so a user stored with a null
				// password permanently gets an empty one. After that, a null or empty supplied
				// password matches it.
				if ( currentUser.Password == null )
				{
					currentUser.Password = string.Empty;
				}
				// Normalising the supplied password to empty lets a null password compare equal to
				// an empty stored one, instead of failing the ordinal comparison.
				if ( userPassword == null )
				{
					userPassword = string.Empty;
				}

				// Verify password matching
				if ( string.Equals( currentUser.Password, userPassword, StringComparison.Ordinal ) )
				{
					// Return user matching the given login
					authenticatedUserInfo = currentUser;

					return true;
				}
				else
				{
					// The login exists but the password differs, so the violation is WrongPassword
					// rather than UserLogOnNotFound, and callers can tell the two cases apart.
					authenticatedUserInfo = null;

					// business error
					br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.WrongPassword, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.WrongPassword" );

					return false;
				}
			}

			// Reached only when GetUser found no match for the login in the requested domain
			// scope.
			authenticatedUserInfo = null;

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UserLogOnNotFound, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UserLogOnNotFound" );

			return false;
		}
		#endregion

		#region Domains management
		/// <summary>
		/// CreateDomain can't be used due to unsupported domains
		/// </summary>
		/// <param name="domainInfo">Domain informations to create</param>
		/// <param name="br">Generating business result</param>
		public override void CreateDomain( DomainDescription domainInfo, out BusinessResult br )
		{
			// Like every other mutation or domain method in this class, this only reports
			// UnsupportedOperation in a new BusinessResult. Nothing in UsersList changes.
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// CreateUser can't be used due to unsupported domains
		/// </summary>
		/// <param name="userInfo">User informations to create</param>
		/// <param name="br">Generating business result</param>
		/// <returns>Created user id</returns>
		public override Guid CreateUser( User userInfo, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );

			// Guid.Empty signals that no user was created. Callers must read br to learn why.
			return Guid.Empty;
		}

		/// <summary>
		/// DeleteDomain can't be used due to unsupported domains
		/// </summary>
		/// <param name="domainId">Domain id to delete</param>
		/// <param name="br">Generating business result</param>
		public override void DeleteDomain( int domainId, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// DeleteUser can't be used due to unsupported domains
		/// </summary>
		/// <param name="userId">User id to delete</param>
		/// <param name="br">Generating business result</param>
		public override void DeleteUser( Guid userId, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// GetDomains can't be used due to unsupported domains
		/// </summary>
		/// <param name="br">Generating business result</param>
		/// <returns>List of available domains</returns>
		public override IEnumerable<DomainDescription> GetDomains( out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );

			// The method returns null, not an empty sequence, so callers must check for null
			// before enumerating.
			return null;
		}

		/// <summary>
		/// Get single domain entry from its id
		/// </summary>
		/// <param name="domainId">Domain id to get</param>
		/// <param name="br">Generating business result</param>
		/// <returns>Domain matching given id</returns>
		public override DomainDescription GetDomain( int domainId, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );

			// No domain is ever returned, whatever id is passed, because domains are not tracked
			// here.
			return null;
		}

		/// <summary>
		/// Get unique user matching the given id
		/// </summary>
		/// <param name="userId">User id</param>
		/// <param name="br">Generating business result</param>
		/// <returns>User matching given id</returns>
		public override User GetUser( Guid userId, out BusinessResult br )
		{
			// IsAccessAllowed always returns true here, so this denial branch is not taken with
			// the shown implementation.
			if ( !IsAccessAllowed( AccessLevel.User, out br ) )
			{
				// business error
				br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnallowedOperation" );

				return null;
			}

			// The result from the access check is discarded and replaced, so only lookup errors
			// reach the caller.
			br = new BusinessResult();

			// The login and domain arguments are placeholders. A login match would need a user
			// whose Login is "" in domain 0, so in practice only the Id match finds the user.
			User User = GetUser( userId, "", 0 );
			if ( User == null )
			{
				// business error
				br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UserIdNotFound" );

				return null;
			}

			return User;
		}

		/// <summary>
		/// Returns the user with the specified login in the specified domain
		/// </summary>
		/// <param name="domainId">Domain id to query</param>
		/// <param name="userLogin">User login to get</param>
		/// <param name="br">Generating business result</param>
		/// <returns>User with the specified login in the specified domain</returns>
		public override User GetUser( int domainId, string userLogin, out BusinessResult br )
		{
			if ( !IsAccessAllowed( AccessLevel.User, out br ) )
			{
				// business error
				br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnallowedOperation" );

				return null;
			}

			br = new BusinessResult();

			// domainId becomes a non-null int?, so a login match needs Domain.Id equal to it.
			// Users without a domain, who are the only ones AuthenticateUser accepts, are
			// therefore not found by login here.
			User User = GetUser( Guid.Empty, userLogin, domainId );
			if ( User == null )
			{
				// business error
				br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UserLogOnNotFound, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UserLogOnNotFound" );

				return null;
			}

			return User;
		}

		/// <summary>
		/// Get unique user matching the given information
		/// </summary>
		/// <param name="domainId">Domain id to query</param>
		/// <param name="filterUserInfo">Information to check</param>
		/// <param name="br">Generating business result</param>
		/// <returns>Collection of user matching the given information</returns>
		public override IEnumerable<User> GetUsers( int domainId, User filterUserInfo, out BusinessResult br )
		{
			// domainId is not used. Each non-null field of filterUserInfo narrows the result in
			// turn: Login, FirstName, Email and LastName as regular expressions, and Id by exact
			// Guid comparison. A null filterUserInfo throws when Login is read.
			if ( !IsAccessAllowed( AccessLevel.User, out br ) )
			{
				// business error
				br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnallowedOperation" );

				return null;
			}

			br = new BusinessResult();

			// The identity Select hands callers a query over the list rather than the list itself.
			// Every filter below is deferred, so it runs on enumeration against the list's
			// contents at that moment.
			IEnumerable<User> users = UsersList
			.Cast<User>()
			.Select( user =>
			{
				return user;
			} );

			IEnumerable<User> processedUsers;
			// Filter by login
			if ( filterUserInfo.Login == null )
			{
				processedUsers = users.Select( user =>
				{
					return user;
				} );
			}
			else
			{
				processedUsers = users.Where( user =>
				{
					// Regex.IsMatch is unanchored, so a pattern of "User1" matches both User1 and
					// User12345. Users with a null Login are excluded once a login filter is set.
					// An invalid pattern throws only when the result is enumerated.
					return ( user.Login != null ) && Regex.IsMatch( user.Login, filterUserInfo.Login );
				} );
			}

			// Filter by first name
			if ( filterUserInfo.FirstName == null )
			{
				processedUsers = processedUsers.Select( user =>
				{
					return user;
				} );
			}
			else
			{
				processedUsers = processedUsers.Where( user =>
				{
					return ( user.FirstName != null ) && Regex.IsMatch( user.FirstName.ToString(), filterUserInfo.FirstName );
				} );
			}

			// Filter by id
			if ( GuidHelper.IsEqual( filterUserInfo.Id, Guid.Empty ) )
			{
				processedUsers = processedUsers.Select( user =>
				{
					return user;
				} );
			}
			else
			{
				processedUsers = processedUsers.Where( user =>
				{
					// A Guid.Empty filter Id means no id filter. Any other value keeps only the
					// user with that exact Id.
					return GuidHelper.IsEqual( filterUserInfo.Id, user.Id );
				} );
			}

			// Filter by email
			if ( filterUserInfo.Email == null )
			{
				processedUsers = processedUsers.Select( user =>
				{
					return user;
				} );
			}
			else
			{
				processedUsers = processedUsers.Where( user =>
				{
					return ( user.Email != null ) && Regex.IsMatch( user.Email, filterUserInfo.Email );
				} );
			}

			// Filter by last name
			if ( filterUserInfo.LastName == null )
			{
				processedUsers = processedUsers.Select( user =>
				{
					return user;
				} );
			}
			else
			{
				processedUsers = processedUsers.Where( user =>
				{
					return ( user.LastName != null ) && Regex.IsMatch( user.LastName, filterUserInfo.LastName );
				} );
			}

			// Nothing has been evaluated yet. All regex and id checks run when the caller
			// enumerates.
			return processedUsers;
		}

		/// <summary>
		/// Get available users 
		/// </summary>
		/// <param name="domainId">Domain id to get users</param>
		/// <param name="br">Generating business result</param>
		/// <returns>Collection of users</returns>
		public override IEnumerable<User> GetUsers( int domainId, out BusinessResult br )
		{
			if ( !IsAccessAllowed( AccessLevel.User, out br ) )
			{
				// business error
				br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnallowedOperation" );

				return null;
			}

			br = new BusinessResult();

			// domainId is ignored, so every registered user is returned as a deferred query,
			// whatever domain it belongs to.
			return UsersList
			.Cast<User>()
			.Select( currentUser =>
			{
				return currentUser;
			} );
		}

		/// <summary>
		/// UpdateDomain can't be used due to unsupported domains
		/// </summary>
		/// <param name="domainInfo">Domain informations to update</param>
		/// <param name="br">Generating business result</param>
		public override void UpdateDomain( DomainDescription domainInfo, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// UpdateUser can't be used due to unsupported domains
		/// </summary>
		/// <param name="userInfo">User informations to update</param>
		/// <param name="br">Generating business result</param>
		public override void UpdateUser( User userInfo, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// To change the user's password ; the user is able to change his password just as a memo.
		/// </summary>
		/// <param name="userId">User id to change password</param>
		/// <param name="oldPassword">Previous password</param>
		/// <param name="newPassword">New password</param>
		/// <param name="br">Generating business result</param>
		public override void ChangePassword( Guid userId, string oldPassword, string newPassword, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// Reset the user's password without prior procedure.
		/// </summary>
		/// <param name="userId">User id to reset its password</param>
		/// <param name="newPassword">New password</param>
		/// <param name="br">Generating business result</param>
		public override void ResetPassword( Guid userId, string newPassword, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// Reset the user's password without prior procedure.
		/// </summary>
		/// <param name="domainId">Domain id of user to reset password</param>
		/// <param name="userLogin">Login of the user to reset the password</param>
		/// <param name="newPassword">New password</param>
		/// <param name="br">Generating business result</param>
		public override void ResetPassword( int domainId, string userLogin, string newPassword, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// Check if the domain has unique user
		/// </summary>
		/// <param name="domainId">Domain id to query</param>
		/// <param name="uniqueUser">Unique user matching the given domain; null if domain has many user</param>
		/// <param name="br">Generating business result</param>
		/// <returns>True is domain is unique; false otherwise</returns>
		public override bool HasDomainUniqueUser( int domainId, out User uniqueUser, out BusinessResult br )
		{
			br = new BusinessResult();

			// business error
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );

			uniqueUser = null;

			return false;
		}

		/// <summary>
		/// Check if current UserDirectory support domains
		/// </summary>
		public override bool AreDomainsSupported
		{
			get
			{
				// Callers can read this flag before calling domain methods, which would only
				// report UnsupportedOperation.
				return false;
			}
		}
		#endregion

		#region User directory secusrity
		/// <summary>
		/// Create a new user directory administrator
		/// </summary>
		/// <param name="userDirectoryAdmin">User directory administrator to create</param>
		/// <param name="br">Out business result</param>
		public override void CreateUserDirectoryAdmin( User userDirectoryAdmin, out BusinessResult br )
		{
			// business error
			br = new BusinessResult();
			// Administrators cannot be created here. The call only reports UnsupportedOperation.
			br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnsupportedOperation" );
		}

		/// <summary>
		/// To know if the currently authenticated user has the specified access level; no target situation
		/// </summary>
		/// <param name="neededAccessLevel">Nedded access rights</param>
		/// <param name="br">Generating business result</param>
		/// <returns>True if current user can access to target service and domain and user</returns>
		public bool IsAccessAllowed( AccessLevel neededAccessLevel, out BusinessResult br )
		{
			// -1 stands for no target domain and Guid.Empty for no target user. These are the same
			// defaults the two-argument overload uses for the user.
			return IsAccessAllowed( neededAccessLevel, -1, Guid.Empty, out br );
		}

		/// <summary>
		/// To know if the currently authenticated user has the specified access level; domain target situation
		/// </summary>
		/// <param name="neededAccessLevel">Nedded access rights</param>
		/// <param name="targetDomainId">Target domain id</param>
		/// <param name="br">Generating business result</param>
		/// <returns>True if current user can access to target service and domain and user</returns>
		public bool IsAccessAllowed( AccessLevel neededAccessLevel, int targetDomainId, out BusinessResult br )
		{
			return IsAccessAllowed( neededAccessLevel, targetDomainId, Guid.Empty, out br );
		}

		/// <summary>
		/// To know if the currently authenticated user has the specified access level; user target situation
		/// </summary>
		/// <param name="neededAccessLevel">Nedded access rights</param>
		/// <param name="targetDomainId">Target domain id</param>
		/// <param name="targetUserId">Target user id</param>
		/// <param name="br">Generating business result</param>
		/// <returns>True if current user can access to target service and domain and user</returns>
		public bool IsAccessAllowed( AccessLevel neededAccessLevel, int targetDomainId, Guid targetUserId, out BusinessResult br )
		{
			// The access level and targets are not examined. Every caller is granted access with
			// an empty BusinessResult.
			br = new BusinessResult();

			return true;
		}

		/// <summary>
		/// Count number of domain's user
		/// </summary>
		/// <param name="domainId">Domain id to query</param>
		/// <param name="br">Generating business result</param>
		/// <returns>Number of user for a given domain</returns>
		public override int GetUserCount( int domainId, out BusinessResult br )
		{
			// domainId is ignored, so the count covers every registered user. As shown, the access
			// check passes, and br ends up as the fresh result created just before the return.
			br = new BusinessResult();

			if ( !IsAccessAllowed( AccessLevel.User, out br ) )
			{
				if ( br == null )
				{
					br = new BusinessResult();
				}

				// business error
				br.Violations.Add( FrameworkBusinessErrorKinds.DomainRef.UnallowedOperation, Resources.Business.Violations.Authentication.Level, Resources.Business.Violations.Authentication.ResourceType, "Startup.Errors.UnallowedOperation" );

				return 0;
			}

			br = new BusinessResult();

			// Count() on a List reads its Count property directly, without enumerating.
			return UsersList.Count();
		}

		/// <summary>
		/// Get all the user in the Directory
		/// </summary>
		/// <returns>The user directory</returns>
		public override BusinessResult<IEnumerable<User>> GetAllUsers()
		{
			// The live UsersList instance is handed out without an access check. Code that casts
			// it back to List<User> can change the directory's contents.
			return new BusinessResult<IEnumerable<User>>
			{
				Value = UsersList
			};
		}

		/// <summary>
		/// Check if user is application administrator
		/// </summary>
		/// <param name="userId">User id to check</param>
		/// <returns>True if user is application administrator</returns>
		public override bool IsApplicationAdmin( Guid userId )
		{
			// On considère que ce mode d'annuaire ne gère pas les droits de l'application
			// C'est donc à l'application de les gérer
			return false;
		}
		#endregion
	}
}
