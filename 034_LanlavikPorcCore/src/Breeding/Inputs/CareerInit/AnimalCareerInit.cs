namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
	using Lanlavik.Data;
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// L'état d'un objet <see cref="AnimalCareerInit"/>
	/// </summary>
	[DataContract]
	public class AnimalCareerInit
	{
		#region properties

		/// <summary>Getter/Setter de BreederId<para>Propriété publique persistante de type <see cref="Guid"/></para></summary>
		[DataMember, Key]
		public Guid BreederId { get; set; }

		/// <summary>Getter/Setter de ProductionUnitId<para>Propriété publique persistante de type <see cref="Guid"/></para></summary>
		[DataMember]
		public Guid ProductionUnitId { get; set; }

		/// <summary>Getter/Setter de RegisterNo<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string RegisterNo { get; set; }

		/// <summary>Getter/Setter de BirthDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? BirthDate { get; set; }

		/// <summary>Getter/Setter de BirthThirdId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BirthThirdId { get; set; }

		/// <summary>Getter/Setter de AdditionalNo<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string AdditionalNo { get; set; }

		/// <summary>Getter/Setter de EntryDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? EntryDate { get; set; }

		/// <summary>Getter/Setter de Sex<para>Propriété publique persistante de type <see cref="Sex"/></para></summary>
		[DataMember]
		public Sex Sex { get; set; }

		/// <summary>Getter/Setter de BreedId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BreedId { get; set; }

		/// <summary>Getter/Setter de CoveringDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? CoveringDate { get; set; }

		/// <summary>Getter/Setter de CoveringTypeId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? CoveringTypeId { get; set; }

		/// <summary>Getter/Setter de BoarId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BoarId { get; set; }

		/// <summary>Getter/Setter de FarrowingDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? FarrowingDate { get; set; }

		/// <summary>Getter/Setter de LivebornNumber<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? LivebornNumber { get; set; }

		/// <summary>Getter/Setter de StillbornNumber<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? StillbornNumber { get; set; }

		/// <summary>Getter/Setter de AdoptedNumber<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? AdoptedNumber { get; set; }

		/// <summary>Getter/Setter de RemovedNumber<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? RemovedNumber { get; set; }

		/// <summary>Getter/Setter de WeaningDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? WeaningDate { get; set; }

		/// <summary>Getter/Setter de WeanedNumber<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? WeanedNumber { get; set; }

		/// <summary>Getter/Setter de DeadNumber<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? DeadNumber { get; set; }

		/// <summary>Getter/Setter de LastParity<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? LastParity { get; set; }

		/// <summary>Getter/Setter de EntryParity<para>Propriété publique persistante de type <see cref="Int32?"/></para></summary>
		[DataMember]
		public int? EntryParity { get; set; }

		#endregion
	}
}
