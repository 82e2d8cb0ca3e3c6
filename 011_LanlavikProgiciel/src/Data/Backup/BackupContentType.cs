using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Resources;

namespace Lanlavik.Progiciel.Data.Backup
{
	[DataContract]
	[EnumDescription("Backup.Common")]
	public enum BackupContentType
	{
		/// <summary>
		/// Only one content type exists; the label key is looked up in the "Backup.Common" group.
		/// </summary>
		[EnumMember]
		[EnumValueDescription("Domain", ResourcesSource.Framework)]
		Domain = 0,
		/// <summary>Domaine, sauvegarde à ne pas partager.</summary>
		[EnumMember]
		DoNotShare = 1,
		/// <summary>Sauvegarde complète du domaine (nom des appelants de Domain).</summary>
		Full = Domain,
	}
}
