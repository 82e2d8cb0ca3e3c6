namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Détail d'une erreur à l'import dela base des Naissances
	/// </summary>
	[DataContract]
	public class ImportBreedingError
	{
		#region properties

		/// <summary>Getter/Setter de FarmId<para>Propriété publique persistante de type <see cref="Guid"/></para></summary>
		[DataMember]
		public Guid FarmId { get; set; }

		/// <summary>Getter/Setter de ProductionUnitId<para>Propriété publique persistante de type <see cref="Guid"/></para></summary>
		[DataMember]
		public Guid ProductionUnitId { get; set; }

		/// <summary>Getter/Setter de BreederId<para>Propriété publique persistante de type <see cref="Guid"/></para></summary>
		[DataMember]
		public Guid BreederId { get; set; }

		/// <summary>Getter/Setter de AdditionalNo<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string AdditionalNo { get; set; }

		/// <summary>Getter/Setter de Label<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string Label { get; set; }

		/// <summary>Getter/Setter de IsError<para>Propriété publique persistante de type <see cref="Boolean"/></para></summary>
		[DataMember]
		public bool IsError { get; set; }

		#endregion
	}
}
