namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.Serialization;

	/// <summary>
	/// Fichier source à l'import dela base des Naissances
	/// </summary>
	[DataContract]
	public class ImportBreedingFile
	{
		#region properties

		/// <summary>Getter/Setter de FileName<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string FileName { get; set; }

		/// <summary>Getter/Setter de FileDate<para>Propriété publique persistante de type <see cref="DateTime"/></para></summary>
		[DataMember]
		public DateTime FileDate { get; set; }

		/// <summary>Getter/Setter de FileSize<para>Propriété publique persistante de type <see cref="Int64"/></para></summary>
		[DataMember]
		public long FileSize { get; set; }

		/// <summary>Getter/Setter de RepositoryEditorId<para>Propriété publique persistante de type <see cref="Int32"/></para></summary>
		[DataMember]
		public int RepositoryEditorId { get; set; }

		#endregion
	}
}
