/*
 * Wraps another UserDirectoryBase and passes every abstract member, plus UseEmbeddedSecurity and
 * GetUserCount, straight to it, returning its result and BusinessResult unchanged. The wrapped
 * directory is set by the constructor, which rejects null. IsAccessAllowed is inherited and calls
 * GetCurrentUser, which this class does not override. On the front itself it therefore sees a null
 * user, hence the Anonymous level, unless a subclass overrides GetCurrentUser. Members marked
 * EditorBrowsable(Never) are only hidden from the editor's completion list; they stay public and
 * callable.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Domain;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Directory des utilisateurs, prototype du patron de conception décorateur
	/// L'utilisation des méthodes de cette classe force le passage par le UserDirectory décoré
	/// </summary>
	public class UserDirectoryFront : UserDirectoryBase
	{
		/// <summary>
		/// The protected setter lets subclasses replace the wrapped directory later; such an
		/// assignment does not go through the constructor's null check.
		/// </summary>
		protected UserDirectoryBase DecoratedUserDirectory
		{
			get;
			set;
		}

		/// <summary>
		/// Constructeur du UserDirectory
		/// </summary>
		/// <param name="userDirectoryToDecorate">Représentation du service à préparer</param>
		public UserDirectoryFront(UserDirectoryBase userDirectoryToDecorate)
		{
			if (userDirectoryToDecorate == null)
			{
				// The error is traced before throwing, and a plain Exception is thrown, so a
				// handler for ArgumentNullException will not catch it.
				Trace.WriteLine("Le userDirectory à charger ne peut être enull!!", TraceLevel.Error);
				throw new Exception("Le userDirectory à charger ne peut être enull!!");
			}
			DecoratedUserDirectory = userDirectoryToDecorate;
		}

		#region Implements abstract members

		/// <summary>
		/// No value of its own: the answer is the wrapped directory's, read on each call.
		/// </summary>
		public override bool AreDomainsSupported
		{
			get
			{
				return DecoratedUserDirectory.AreDomainsSupported;
			}
		}

        //création hors service
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void CreateDomain(DomainDescription domainInfo, out BusinessResult br)
		{
			// When the wrapped directory is an XmlUserDirectory, its write to disk happens inside
			// this call.
			DecoratedUserDirectory.CreateDomain(domainInfo, out br);
		}

		public override Guid CreateUser(User userInfo, out BusinessResult br)
		{
			return DecoratedUserDirectory.CreateUser(userInfo, out br);
		}

        //création hors service
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void UpdateDomain(DomainDescription domainInfo, out BusinessResult br)
		{
			DecoratedUserDirectory.UpdateDomain(domainInfo, out br);
		}

		public override void UpdateUser(User userInfo, out BusinessResult br)
		{
			DecoratedUserDirectory.UpdateUser(userInfo, out br);
		}

		public override void ResetPassword(Guid userId, string newPassword, out BusinessResult br)
		{
			DecoratedUserDirectory.ResetPassword(userId, newPassword, out br);
		}

		//création hors service
        //pas de changement pour le moment
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ChangePassword(Guid userId, string oldPassword, string newPassword, out BusinessResult br)
		{
			DecoratedUserDirectory.ChangePassword(userId, oldPassword, newPassword, out br);
		}

        //création hors service
		[EditorBrowsable(EditorBrowsableState.Never)]
        public override void DeleteDomain(int domainId, out BusinessResult br)
		{
			DecoratedUserDirectory.DeleteDomain(domainId, out br);
		}

        //création hors service //pas utilisé, pas utile.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void DeleteUser(Guid userId, out BusinessResult br)
		{
			DecoratedUserDirectory.DeleteUser(userId, out br);
		}

        /// <summary>
        /// Authentication passes through unchanged; the front adds no check of its own before or
        /// after the wrapped call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override User AuthenticateUser(AuthenticationInfo authenticationUserInfo, out BusinessResult br)
		{
			return DecoratedUserDirectory.AuthenticateUser(authenticationUserInfo, out br);
		}

		/// <summary>
		/// Domain reads go straight to the wrapped directory, and no access check is made here.
		/// </summary>
		public override DomainDescription GetDomain(int domainId, out BusinessResult br)
		{
			return DecoratedUserDirectory.GetDomain(domainId, out br);
		}

		public override IEnumerable<DomainDescription> GetDomains(out BusinessResult br)
		{
			return DecoratedUserDirectory.GetDomains(out br);
		}

		public override IEnumerable<User> GetUsers(int domainId, out BusinessResult br)
		{
			return DecoratedUserDirectory.GetUsers(domainId, out br);
		}

		public override IEnumerable<User> GetUsers(int domainId, User filterUserInfo, out BusinessResult br)
		{
			return DecoratedUserDirectory.GetUsers(domainId, filterUserInfo, out br);
		}

		public override User GetUser(Guid userId, out BusinessResult br)
		{
			return DecoratedUserDirectory.GetUser(userId, out br);
		}

		public override User GetUser(int domainId, string userLogin, out BusinessResult br)
		{
			return DecoratedUserDirectory.GetUser(domainId, userLogin, out br);
		}

		/// <summary>
		/// Both uniqueUser and br come from the wrapped call.
		/// </summary>
		public override bool HasDomainUniqueUser(int domainId, out User uniqueUser, out BusinessResult br)
		{
			return DecoratedUserDirectory.HasDomainUniqueUser(domainId, out uniqueUser, out br);
		}

        public override void CreateUserDirectoryAdmin(User userDirectoryAdmin, out BusinessResult br)
        {
            DecoratedUserDirectory.CreateUserDirectoryAdmin(userDirectoryAdmin, out br);
        }

        //permet de connaître la valeur stockée 
        //quelque soit le directory utilisé (pour les annuaires : interrogation du directory référent)
        public override bool UseEmbeddedSecurity
        {
            // Reports the wrapped directory's setting, which is true unless that directory
            // overrides the base property.
            get
            {
                return DecoratedUserDirectory.UseEmbeddedSecurity;
            }
        }

        public override void ResetPassword(int domainId, string userLogin, string newPassword, out BusinessResult br)
        {
            DecoratedUserDirectory.ResetPassword(domainId, userLogin, newPassword, out br);
        }

        public override int GetUserCount(int domainId, out BusinessResult br)
        {
            // Forwarded rather than inherited: the base version would count this front's GetUsers
            // result, giving 0 when it is null, while here the wrapped directory's own
            // GetUserCount decides.
            return DecoratedUserDirectory.GetUserCount(domainId, out br);
        }

        public override BusinessResult<IEnumerable<User>> GetAllUsers()
        {
            return DecoratedUserDirectory.GetAllUsers();
        }

        public override bool IsApplicationAdmin(Guid userId)
        {
            return DecoratedUserDirectory.IsApplicationAdmin(userId);
        }
		#endregion
	}
}
