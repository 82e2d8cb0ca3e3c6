/*
 * Describes an exportable repository: its key, repository code, supplier abbreviation, name, kind
 * and implementation class name. Fixed concept ids are exposed as static fields, which are not
 * DataMembers and so are never serialized.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
	[DataContract]
	public class RepositoryExportData
	{
		#region Propriétés
		[DataMember]
		[Key]
		public RepositoryConceptEntityKey Key { get; set; }

		/// <summary>Code du référentiel y étant associé</summary>
		[DataMember]
		public int RepositoryEditorId { get; set; }

		/// <summary>Abbreviation représentant le fournisseur du référentiel exportable éditant la donnée</summary>
		[DataMember]
		public string Code { get; set; }

		/// <summary>Nom du réxérentiel exportable</summary>
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public RepositoryExportDataKind Kind { get; set; }
		/// <summary>
		/// Held as a plain string; nothing in this class loads or checks it.
		/// </summary>
		[DataMember]
		public string ImplementationClassName { get; set; }
		#endregion

		#region Constructeur
		public RepositoryExportData()
		{
			// Sets Key to its type's default explicitly; deserialization skips constructors, so an
			// instance that has been read gets Key from the payload.
			Key = default(RepositoryConceptEntityKey);
		}
		#endregion

		#region Variables
		/// <summary>
		/// Fixed Guid values parsed once when the class is first used; static readonly prevents
		/// them from being reassigned.
		/// </summary>
		public static readonly Guid BreedingIrtaSpanishRepositoryConceptId = new Guid("C5052D66-B1B0-405F-9F13-A34F87309A7E");
		public static readonly Guid BreedingIrtaPortugueseRepositoryConceptId = new Guid("800C28FB-EF77-45EA-92EA-B5B3B14AA34E");
		public static readonly Guid HealthIfipFrenchRepositoryConceptId = new Guid("C90315B9-CFA8-4FC6-AF80-F02665B653E5");
		public static readonly Guid BreedingVsiTopigsInternationalRepositoryConceptId = new Guid("995FC25B-39D8-4C99-9E79-CD6FA7FF2797");
		#endregion
	}
}
