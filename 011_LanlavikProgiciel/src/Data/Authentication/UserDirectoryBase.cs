using System;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.Progiciel.Data.Domain;
using System.Linq;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Interface définissant les capacités d'un UserDirectory
	/// </summary>
	[DataContract]
	public abstract class UserDirectoryBase
	{
		/// <summary>
		/// Renvoi si l'implémentation supporte les domaine
		/// La propriété doit renvoyer False si l'implémentation ne supporte pas les domaines
		/// </summary>
		public abstract bool AreDomainsSupported { get; }

		/// <summary>
		/// Crée un nouveau domaine
		/// </summary>
		/// <param name="domainInfo">Représentation du domaine à créer</param>
		public abstract void CreateDomain(DomainDescription domainInfo, out BusinessResult br);

		/// <summary>
		/// Ajoute un utilisateur à un domaine donné
		/// </summary>
		/// <param name="userInfo">Représentation de l'utilisateur à ajouter</param>
		public abstract Guid CreateUser(User userInfo, out BusinessResult br);

		/// <summary>
		/// Met à jour les caractéristiques d'un domaine existant
		/// Le domaine ciblé est identifié par DomainDescription.Id
		/// </summary>
		/// <param name="domainInfo">Représentation du domaine à mettre à jour</param>
		public abstract void UpdateDomain(DomainDescription domainInfo, out BusinessResult br);

		/// <summary>
		/// Mets à jour les caractéristiques d'un utilisateur existant
		/// L'utilisateur ciblé est identifié par User.Id
		/// </summary>
		/// <param name="userInfo">Représentation de l'utilisateur à modifier</param>
		public abstract void UpdateUser(User userInfo, out BusinessResult br);

		/// <summary>
		/// Réinitialise le mot de passe d'un utilisateur désigné par son login dans un domaine particulier
		/// </summary>
		/// <param name="domainId">Identifiant du domaine où se trouve l'utilisateur pour lequel réinitialiser le mot de passe</param>
		/// <param name="userLogin">Login de l'utilisateur pour lequel réinitialiser le mot de passe</param>
		/// <param name="newPassword">Nouveau mot de passe</param>
		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public abstract void ResetPassword(int domainId, string userLogin, string newPassword, out BusinessResult br);

		/// <summary>
		/// Réinitialise le mot de passe d'un utilisateur désigné par son Guid
		/// </summary>
		/// <param name="userId">Guid de l'utilisateur pour lequel réinitialiser le mot de passe</param>
		/// <param name="newPassword">Nouveau mot de passe</param>
		public abstract void ResetPassword(Guid userId, string newPassword, out BusinessResult br);

		/// <summary>
		/// Met à jour le mot de passe d'un utilisateur désigné par son Guid après avoir confirmé l'ancien mot de passe
		/// </summary>
		/// <param name="userId">Guid de l'utilisateur pour lequel mettre à jour le mot de passe</param>
		/// <param name="oldPassword">Ancien mot de passe</param>
		/// <param name="newPassword">Nouveau mot de passe</param>
		public abstract void ChangePassword(Guid userId, string oldPassword, string newPassword, out BusinessResult br);

		/// <summary>
		/// Supprime le domaine identifié par son identifiant domainId
		/// </summary>
		/// <param name="domainId">Identifiant du domaine à supprimer</param>
		public abstract void DeleteDomain(int domainId, out BusinessResult br);

		/// <summary>
		/// Supprime l'utilisateur identifié par son Guid
		/// </summary>
		/// <param name="userId">Guid de l'utilisateur à supprimer</param>
		public abstract void DeleteUser(Guid userId, out BusinessResult br);

		/// <summary>
		/// Authentifie un utilisateur dans le module. Le domaine et le login fournis identifient l'utilisateur 
		/// que l'on veut autentifier. Le mot de passe est comparé à celui memorisé.
		/// </summary>
		/// <param name="authenticationUserInfo">Login utilisateur</param>
		/// <returns>Entité User définie par AuthenticationInfo.DomainId et AuthenticationInfo.UserLogin si l'utilisateur est connu et le mot de passe en entrée
		/// correspond à celui en mémoire</returns>
		public abstract User AuthenticateUser(AuthenticationInfo authenticationUserInfo, out BusinessResult br);

		/// <summary>
		/// Lit les informations des domaines deployés
		/// </summary>
		public abstract DomainDescription GetDomain(int domainId, out BusinessResult br);

		/// <summary>
		/// Lire les informations de tous les domaines connus
		/// </summary>
		/// <returns>Liste de domaines connus par ce UserDirectory</returns>
		public abstract IEnumerable<DomainDescription> GetDomains(out BusinessResult br);

		/// <summary>
		/// Récupère les utilisateurs d'un domaine donné
		/// </summary>
		/// <param name="domainId">Domaine dans lequel récupérer l'utilisateur</param>
		/// <returns>Liste d'utilisateurs appartenant à un domaine</returns>
		public abstract IEnumerable<User> GetUsers(int domainId, out BusinessResult br);

		/// <summary>
		/// Récupère les utilisateurs d'un domaine donné
		/// </summary>
		/// <param name="domainId">Domaine dans lequel les utlisateurs doivent appartenir doit appartenir</param>
		/// <param name="filterUserInfo">Critères de filtrage des utilisateurs du domaine</param>
		/// <returns>Liste d'utilisateurs appartenant à un domaine</returns>
		public abstract IEnumerable<User> GetUsers(int domainId, User filterUserInfo, out BusinessResult br);

		/// <summary>
		/// Retourne l'utilisateur cible identifié par son login dans un domaine
		/// </summary>
		/// <param name="domainId">Identifiant du domaine de l'utilisateur</param>
		/// <param name="userLogin">Login de l'utilisateur</param>
		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public abstract User GetUser(int domainId, string userLogin, out BusinessResult br);

		/// <summary>
		/// Retourne l'utilisateur cible identifié par son Guid
		/// </summary>
		/// <param name="userId">Guid de l'utilisateur</param>
		public abstract User GetUser(Guid userId, out BusinessResult br);

		/// <summary>
		/// Returns through uniqueUser the single user when a domain has exactly one.
		/// </summary>
		public abstract bool HasDomainUniqueUser(int domainId, out User uniqueUser, out BusinessResult br);

		/// <summary>
		/// Surchargée en cas de support des domaines
		/// </summary>
		/// <param name="userDirectoryAdmin"></param>
		/// <param name="br"></param>
		public abstract void CreateUserDirectoryAdmin(User userDirectoryAdmin, out BusinessResult br);

		//indique si les users et passwords sont stockés dans le cache user repertory
		//ou bien si ils sont gérés avec un annuaire dnas ce cas renvoyer false
		//1ère méthode du user Directory a utiliser
		public virtual bool UseEmbeddedSecurity
		{
			// Defaults to the embedded user store; directories backed by an external directory
			// override this to return false.
			get { return true; }
		}

		/// <summary>
		/// Default counts by loading the whole user list; a null list counts as 0, and br comes
		/// from GetUsers.
		/// </summary>
		public virtual int GetUserCount(int domainId, out BusinessResult br)
		{
			IEnumerable<User> users = GetUsers(domainId, out br);
			if (users != null)
			{
				return users.Count();
			}
			return 0;
		}

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public abstract BusinessResult<IEnumerable<User>> GetAllUsers();

		public abstract bool IsApplicationAdmin(Guid userId);

		/// <summary>
		/// The default has no current user, so by default IsAccessAllowed sees an anonymous caller
		/// and refuses any level above Anonymous.
		/// </summary>
		protected virtual User GetCurrentUser(out BusinessResult br)
		{
			br = new BusinessResult();
			return null;
		}

		/// <summary>
		/// A root user is DomainAdmin when bound to a real domain and UserDirectoryAdmin when the
		/// domain is missing or its Id is -1.
		/// </summary>
		protected AccessLevel GetUserAccessLevel(User currentUser)
		{
			if (currentUser == null)
			{
				//currentUser is null => Anonymous user
				return AccessLevel.Anonymous;
			}

			if (currentUser.IsRoot)
			{
				//Super utilisateur
				if ((currentUser.Domain != null) && (currentUser.Domain.Id != -1))
				{
					return AccessLevel.DomainAdmin;
				}
				return AccessLevel.UserDirectoryAdmin;
			}
			return AccessLevel.User;
		}

		/// <summary>
		/// A domain of -1 and an empty user Guid mean that only the access level is checked.
		/// </summary>
		public bool IsAccessAllowed(AccessLevel neededAccessLevel, out BusinessResult br)
		{
			//Vérifie que le niveau d'accès accordé correspond à celui requis
			return IsAccessAllowed(neededAccessLevel, -1, Guid.Empty, out br);
		}

		public bool IsAccessAllowed(AccessLevel neededAccessLevel, int targetDomainId, out BusinessResult br)
		{
			//Vérifie que le niveau d'accès accordé correspond à celui requis
			return IsAccessAllowed(neededAccessLevel, targetDomainId, Guid.Empty, out br);
		}

		/// <summary>
		/// All three checks must pass: the access level is high enough, the domain is -1 or the
		/// user's own, and the target user is empty or the caller.
		/// </summary>
		public bool IsAccessAllowed(AccessLevel neededAccessLevel, int targetDomainId, Guid targetUserId, out BusinessResult br)
		{
			User currentUser = GetCurrentUser(out br);

			//Vérifie que le niveau d'accès accordé correspond à celui requis
			if (GetUserAccessLevel(currentUser) >= neededAccessLevel)
			{
				//Vérifie que le domaine cible correspond au domaine de l'utilisateur (sauf si besoin d'accès accordé sur Domain != -1)
				if (targetDomainId == -1 || (currentUser != null && currentUser.Domain != null && targetDomainId == currentUser.Domain.Id))
				{
					//Vérifie que l'utilisateur cible correspond à (avec "," si userTargetId <> Guid.Empty)
					// - aucun (-> opérations processées ne nécessitent pas d'accès à des infos sur utilisateur en particulier) -> SSi targetUserId == Guid.Empty
					// - identiques (-> opérations processées sur l'utilisateur courant (vs un utilisateur dont il a les droits)) -> targetUserId == User.Id
					if (GuidHelper.IsEqual(targetUserId, Guid.Empty) || (currentUser != null && GuidHelper.IsEqual(targetUserId, currentUser.Id)))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
