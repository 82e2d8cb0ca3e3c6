/*
 * Keeps the in-memory user directory inherited from MemoryUserDirectory in step with two XML
 * files, Users.xml and Domains.xml, in the services parameters directory. Load reads domains, then
 * users, and registers each entry through RegisterDomain and RegisterUser. Save rewrites both
 * files in full from UsersList and DomainsList. Each mutating override calls the base method first
 * and Save second, whatever BusinessResult the base reports. Reads, and the ResetPassword overload
 * taking a domain and a login, are not overridden here and write nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Data.Authentication
{
	/// <summary>
	/// Classe permettant de gérer les droits accordés aux utilisateurs par le biais d'un annuaire d'utilisateurs.
	/// </summary>
	/// <remarks>Toutes les informations doivent être stockées en Cache</remarks>
	/// 
	[DataContract]
	public class XmlUserDirectory : MemoryUserDirectory
	{
		/// <summary>
		/// Field initializers run before the constructor body, so both paths exist when the
		/// constructor calls Load; the configured directory is read once per instance.
		/// </summary>
		private readonly string _XMLUsersFilePath = Lanlavik.Configuration.SetupParameters.Default.Service.ServicesParamsDirectoryPath + @"\Users.xml";
		private readonly string _XMLDomainsFilePath = Lanlavik.Configuration.SetupParameters.Default.Service.ServicesParamsDirectoryPath + @"\Domains.xml";

		public XmlUserDirectory(bool loadUserDirectory)
		{
			// With false the directory starts empty, and its first change makes Save overwrite
			// both files with that state, dropping what they held.
			if (loadUserDirectory)
			{
				Load();
			}
		}
		
		#region Load

		/// <summary>
		/// Chargement des domaines puis des utilisateurs
		/// </summary>
		protected void Load()
		{
			// A missing or zero-length file is skipped and leaves that part of the directory
			// empty; a file that is not a valid serialized list makes ReadObject throw out of the
			// constructor.
			if (File.Exists(_XMLDomainsFilePath))
			{
				using (FileStream fileStream = new FileStream(_XMLDomainsFilePath, FileMode.Open, FileAccess.Read))
				{
					if (fileStream.Length > 0)
					{
						DataContractSerializer ser = new DataContractSerializer(typeof(List<DomainDescription>));
						List<DomainDescription> loadedDomains = (List<DomainDescription>)ser.ReadObject(fileStream);

						foreach (DomainDescription domainDescription in loadedDomains)
						{
							RegisterDomain(domainDescription);
						}
					}
				}
			}

			if (File.Exists(_XMLUsersFilePath))
			{
				using (FileStream fileStream = new FileStream(_XMLUsersFilePath, FileMode.Open, FileAccess.Read))
				{
					if (fileStream.Length > 0)
					{
						DataContractSerializer ser = new DataContractSerializer(typeof(List<User>));
						List<User> loadedUsers = (List<User>)ser.ReadObject(fileStream);

						foreach (User user in loadedUsers)
						{
							RegisterUser(user);
						}
					}
				}
			}
		}

		#endregion

		#region Save
		
		/// <summary>
		/// Sauvegarde des utilisateurs puis des domaines
		/// </summary>
		private void Save()
		{
			// FileMode.Create truncates or creates each file, and users are written before
			// domains, so a failure on the second write leaves the two files out of step.
			using (FileStream fileStream = new FileStream(_XMLUsersFilePath, FileMode.Create, FileAccess.Write))
			{
				DataContractSerializer ser = new DataContractSerializer(typeof(List<User>));
				ser.WriteObject(fileStream, UsersList);
			}

			using (FileStream fileStream = new FileStream(_XMLDomainsFilePath, FileMode.Create, FileAccess.Write))
			{
				DataContractSerializer ser = new DataContractSerializer(typeof(List<DomainDescription>));
				ser.WriteObject(fileStream, DomainsList);
			}
		}

		#endregion

		#region Implements UserDirectoryBase

		//permet de définir le stockage en plus du Hostage (cf méthode RecordUserService.CreateDomainService)
		public override void CreateDomain(DomainDescription domainInfo, out BusinessResult br)
		{
			base.CreateDomain(domainInfo, out br);
			// Save runs even when br reports a failure, rewriting both files from the current
			// memory state.
			Save();
		}

		public override Guid CreateUser(User userInfo, out BusinessResult br)
		{
			Guid userId = base.CreateUser(userInfo, out br);
			Save();

			return userId;
		}

		public override void CreateUserDirectoryAdmin(User userDirectoryAdmin, out BusinessResult br)
		{
			base.CreateUserDirectoryAdmin(userDirectoryAdmin, out br);
			Save();
		}

		//permet de définir le stockage en plus du Hostage (cf méthode RecordUserService.DeleteDomainService)
		public override void DeleteDomain(int domainId, out BusinessResult br)
		{
			base.DeleteDomain(domainId, out br);
			Save();
		}

		public override void DeleteUser(Guid userId, out BusinessResult br)
		{
			base.DeleteUser(userId, out br);
			Save();
		}

		//permet de définir le stockage en plus du Hostage (cf méthode RecordUserService.UpdateDomainService)
		public override void UpdateDomain(DomainDescription domainInfo, out BusinessResult br)
		{
			base.UpdateDomain(domainInfo, out br);
			Save();
		}

		public override void UpdateUser(User userInfo, out BusinessResult br)
		{
			base.UpdateUser(userInfo, out br);
			Save();
		}

		public override void ChangePassword(Guid userId, string oldPassword, string newPassword, out BusinessResult br)
		{
			base.ChangePassword(userId, oldPassword, newPassword, out br);
			Save();
		}

		public override void ResetPassword(Guid userId, string newPassword, out BusinessResult br)
		{
			base.ResetPassword(userId, newPassword, out br);
			Save();
		}

		#endregion
	}
}
