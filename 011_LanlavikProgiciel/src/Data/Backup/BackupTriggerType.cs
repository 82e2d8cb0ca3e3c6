using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Resources;

namespace Lanlavik.Progiciel.Data.Backup
{
	/// <summary>
	/// A flags enum, so triggers combine. Bit 0x0001 is unused and the values do not match
	/// BackupSettingsLocationType.
	/// </summary>
	[DataContract]
	[Flags]
	[EnumDescription("Backup.Common")]
	public enum BackupTriggerType
	{
		[EnumMember]
		[EnumValueDescription("User", ResourcesSource.Framework)]
		User = 0x0002,
		[EnumMember]
		[EnumValueDescription("EndDomain", ResourcesSource.Framework)]
		EndDomain = 0x0004,
		[EnumMember]
		[EnumValueDescription("Application", ResourcesSource.Framework)]
		Application = 0x0008,
		[EnumMember]
		[EnumValueDescription("CommandLine", ResourcesSource.Framework)]
		CommandLine = 0x0010,
		/// <summary>Sauvegarde de fin de domaine.</summary>
		End = EndDomain,
		/// <summary>Sauvegarde planifiée lancée en ligne de commande.</summary>
		ApplicationTimer = CommandLine,
		/// <summary>Sauvegarde complète automatique de l'application.</summary>
		AutomaticFullBackup = Application,
		Automatic = AutomaticFullBackup,
		/// <summary>Sauvegarde demandée par programme (API).</summary>
		[EnumMember]
		API = 0x0020,
		/// <summary>Réglages par défaut du serveur : utilisateur, application et ligne de commande.</summary>
		RestoreServeur = User | Application | CommandLine,
		/// <summary>Réglages par défaut complets du serveur : ceux de RestoreServeur plus la fin de domaine.</summary>
		FullServeurRestoreDomaine = RestoreServeur | EndDomain,
	}
}
