namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
	using Lanlavik.Data;
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// L'état d'un objet <see cref="SowToCover"/>
	/// </summary>
	[DataContract]
	public class SowToCover
	{
		#region properties

		/// <summary>Getter/Setter de Id<para>Propriété publique persistante de type <see cref="Guid"/></para></summary>
		[DataMember, Key]
		public Guid Id { get; set; }

		/// <summary>Getter/Setter de RegisterNo<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string RegisterNo { get; set; }

		/// <summary>Getter/Setter de AdditionalNo<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string AdditionalNo { get; set; }

		/// <summary>Getter/Setter de EarTagNo<para>Propriété publique persistante de type <see cref="string"/></para></summary>
		[DataMember]
		public string EarTagNo { get; set; }

		/// <summary>Getter/Setter de EntryDate<para>Propriété publique persistante de type <see cref="DateTime"/></para></summary>
		[DataMember]
		public System.DateTime EntryDate { get; set; }

		/// <summary>Getter/Setter de EntryParity<para>Propriété publique persistante de type <see cref="System.Int32"/></para></summary>
		[DataMember]
		public int EntryParity { get; set; }

		/// <summary>Getter/Setter de LastEventKind<para>Propriété publique persistante de type <see cref="BreedingEventKind?"/></para></summary>
		[DataMember]
		public BreedingEventKind? LastEventKind { get; set; }

		/// <summary>Getter/Setter de LastEventNature<para>Propriété publique persistante de type <see cref="BreedingEventNature?"/></para></summary>
		[DataMember]
		public BreedingEventNature? LastEventNature { get; set; }

		/// <summary>Getter/Setter de LastEventDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? LastEventDate { get; set; }

		/// <summary>Getter/Setter de LastEventParity<para>Propriété publique persistante de type <see cref="int?"/></para></summary>
		[DataMember]
		public int? LastEventParity { get; set; }

		/// <summary>Getter/Setter de LastEventBatchId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? LastEventBatchId { get; set; }

		/// <summary>Getter/Setter de HasCovering<para>Propriété publique persistante de type <see cref="Boolean"/></para></summary>
		[DataMember]
		public bool HasCovering { get; set; }

		/// <summary>Getter/Setter de LocalizationId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? LocalizationId { get; set; }

		#endregion
	}
}
