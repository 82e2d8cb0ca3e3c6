namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Contient les valeurs par défaut de la page LoadingStrawWeaningPage
	/// </summary>
	[DataContract]
	public class DefaultValueArtificialWeaning
	{
		#region properties

		/// <summary>Getter/Setter de AdoptionDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? AdoptionDate { get; set; }

		/// <summary>Getter/Setter de WeaningDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? WeaningDate { get; set; }

		/// <summary>Getter/Setter de BatchId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BatchId { get; set; }

		/// <summary>Getter/Setter de WeanedAverageWeight<para>Propriété publique persistante de type <see cref="decimal?"/></para></summary>
		[DataMember]
		public decimal? WeanedAverageWeight { get; set; }
		#endregion
	}
}
