using Lanlavik.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Backup
{
	/// <summary>
	/// Ensemble des éléments de configuration pour la sauvegarde et restauration
	/// </summary>
	[DataContract]
	public class BackupSettings
	{
		/// <summary>
		/// Not read anywhere in this class.
		/// </summary>
		private const string LABELSERVER = "Sauvegarde Serveur";

		/// <summary>
		/// Retention given to every instance by the first constructor.
		/// </summary>
		private const int DefaultTurnOver = 5;

		/// <summary>
		/// Identifiant de la sauvegarde.
		/// </summary>
		[DataMember(Name = "Id")]
		private Guid _id;

		/// <summary>
		/// Identifiant de la sauvegarde.
		/// </summary>
		public Guid Id
		{
			// Instances restored by DataContract deserialization get the serialized "Id", because
			// constructors do not run then.
			get
			{
				return _id;
			}
			internal set
			{
				_id = value;
			}
		}

		/// <summary>
		/// Domaine/Dataset dont il y a la sauvegarde.
		/// </summary>
		[DataMember(Name = "DomainFilter")]
		private readonly DomainFilter _domain;

		/// <summary>
		/// Domaine/Dataset dont il y a la sauvegarde.
		/// </summary>
		public DomainFilter Domain
		{
			get
			{
				return _domain;
			}
		}

		/// <summary>
		/// Liste de positionnement par Local/Distant de la sauvegarde.
		/// </summary>
		[DataMember(Name = "Locations")]
		private readonly Dictionary<BackupSettingsLocationType, BackupLocation> _locations = new Dictionary<BackupSettingsLocationType, BackupLocation>();

		/// <summary>
		/// Liste de positionnement par Local/Distant de la sauvegarde.
		/// </summary>
		public Dictionary<BackupSettingsLocationType, BackupLocation> Locations
		{
			get
			{
				return _locations;
			}
		}

		/// <summary>
		/// Déclencheur de déclenchement des sauvegardes autorisée.
		/// </summary>
		[DataMember(Name = "AuthorizedActions")]
		private readonly BackupTriggerType _authorizedActions;

		/// <summary>
		/// Déclencheur de déclenchement des sauvegardes autorisée.
		/// </summary>
		public BackupTriggerType AuthorizedActions
		{
			get
			{
				return _authorizedActions;
			}
		}

		/// <summary>
		/// Indique si la sauvegarde de fin du domaine est activée.
		/// </summary>
		[DataMember(Name = "IsEndDomainBackupActive")]
		private bool _isEndDomainBackupActive;

		/// <summary>
		/// Indique si la sauvegarde de fin du domaine est activée.
		/// </summary>
		public bool IsEndDomainBackupActive
		{
			get
			{
				return _isEndDomainBackupActive;
			}
			set
			{
				_isEndDomainBackupActive = value;
			}
		}

		/// <summary>
		/// Rétention pour la sauvegarde de fin du domaine.
		/// </summary>
		[DataMember(Name = "EndDomainTurnOver")]
		private int _endDomainTurnOver;

		/// <summary>
		/// Rétention pour la sauvegarde de fin du domaine.
		/// </summary>
		public int EndDomainTurnOver
		{
			get
			{
				return _endDomainTurnOver;
			}
			set
			{
				// Only a field holding int.MinValue accepts a new value. Constructed instances
				// start at DefaultTurnOver (5), so on them this setter changes nothing. After the
				// value is stored, later assignments are ignored.
				if (_endDomainTurnOver == int.MinValue)
				{
					_endDomainTurnOver = value;
				}
			}
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="domain">Domaine / Dataset dont il y a la sauvegarde</param>
		public BackupSettings(DomainFilter domain)
		{
			// A new identity for each instance. The overload taking an id overwrites it
			// afterwards.
			_id = Guid.NewGuid();
			_endDomainTurnOver = DefaultTurnOver;
			_domain = domain;
			_locations = new Dictionary<BackupSettingsLocationType, BackupLocation>();
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="domain">Domaine / Dataset dont il y a les sauvegardes</param>
		/// <param name="authorizedActions">Liste des actions permettant de déclencher une sauvegarde</param>
		/// <param name="locations">Liste de positionnements Local / Distant</param>
		public BackupSettings(DomainFilter domain, BackupTriggerType authorizedActions, Dictionary<BackupSettingsLocationType, BackupLocation> locations) : this(domain)
		{
			_authorizedActions = authorizedActions;
			// Takes the caller's dictionary itself, so later changes made through either reference
			// are shared. A null argument is stored as null.
			_locations = locations;
		}

		/// <summary>
		/// Constructeur permettant de retourner une instance de Lanlavik.Progiciel.Data.Backup.BackupSettings
		/// </summary>
		/// <param name="id">Id de l'instance</param>
		/// <param name="domain">Domaine / Dataset dont il y a la sauvegarde</param>
		/// <param name="authorizedActions">Liste des actions permettant de déclencher la sauvegarde</param>
		/// <param name="locations">Liste de positionnements Local / Distant</param>
		public BackupSettings(Guid id, DomainFilter domain, BackupTriggerType authorizedActions, Dictionary<BackupSettingsLocationType, BackupLocation> locations) : this(domain, authorizedActions, locations)
		{
			// Runs last in the constructor chain, so the given id replaces the one generated by
			// the first constructor.
			_id = id;
		}
	}
}
