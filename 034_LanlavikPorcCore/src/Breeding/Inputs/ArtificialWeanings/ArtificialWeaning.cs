namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
	using Lanlavik.Data;
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// L'état d'un objet <see cref="ArtificialWeaning"/>
	/// </summary>
	[DataContract]
	public class ArtificialWeaning
	{
		#region properties

		/// <summary>Getter/Setter de Id<para>Propriété publique persistante de type <see cref="Guid"/></para></summary>
		[DataMember, Key]
		public Guid Id { get; set; }

		/// <summary>Getter/Setter de NursingRobotId<para>Propriété publique persistante de type <see cref="Guid"/></para></summary>
		[DataMember]
		public Guid NursingRobotId { get; set; }

		/// <summary>Getter/Setter de BatchId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BatchId { get; set; }

		/// <summary>Getter/Setter de AdoptionDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? AdoptionDate { get; set; }

		/// <summary>Getter/Setter de WeaningDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? WeaningDate { get; set; }

		/// <summary>Getter/Setter de AdoptedNumber<para>Propriété publique persistante de type <see cref="Int32"/></para></summary>
		[DataMember]
		public int AdoptedNumber { get; set; }

		/// <summary>Getter/Setter de RemovedNumber<para>Propriété publique persistante de type <see cref="Int32"/></para></summary>
		[DataMember]
		public int RemovedNumber { get; set; }

		/// <summary>Getter/Setter de DeadNumber<para>Propriété publique persistante de type <see cref="Int32"/></para></summary>
		[DataMember]
		public int DeadNumber { get; set; }

		/// <summary>Getter/Setter de WeanedByNumber<para>Propriété publique persistante de type <see cref="Int32"/></para></summary>
		[DataMember]
		public int WeanedByNumber { get; set; }

		/// <summary>Getter/Setter de WeanedAverageAge<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? WeanedAverageAge { get; set; }

		/// <summary>Getter/Setter de WeanedTotalWeight<para>Propriété publique persistante de type <see cref="Decimal?"/></para></summary>
		[DataMember]
		public decimal? WeanedTotalWeight { get; set; }

		#endregion
	}
}
