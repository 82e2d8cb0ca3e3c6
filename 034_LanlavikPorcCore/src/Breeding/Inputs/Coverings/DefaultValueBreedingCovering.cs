namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
	using Lanlavik.Porc.Core.Common;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.Serialization;

	/// <summary>
	/// L’état d’un objet « DefaultValueBreedingCovering »
	/// </summary>
	[DataContract]
	public class DefaultValueBreedingCovering
	{
		#region properties

		/// <summary>Getter/Setter de CoveringDate<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? CoveringDate { get; set; }

		/// <summary>Getter/Setter de DayMoment<para>Propriété publique persistante de type <see cref="Lanlavik.Porc.Core.Common.DayMoment?"/></para></summary>
		[DataMember]
		public DayMoment? DayMoment { get; set; }

		/// <summary>Getter/Setter de CoveringTypeId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? CoveringTypeId { get; set; }

		/// <summary>Getter/Setter de BatchId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BatchId { get; set; }

		/// <summary>Getter/Setter de BoarId1<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BoarId1 { get; set; }

		/// <summary>Getter/Setter de BoarId2<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BoarId2 { get; set; }

		/// <summary>Getter/Setter de BoarId3<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BoarId3 { get; set; }

		/// <summary>Getter/Setter de BoarId4<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BoarId4 { get; set; }

		/// <summary>Getter/Setter de BoarBreedId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BoarBreedId { get; set; }

		/// <summary>Getter/Setter de ThirdId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? ThirdId { get; set; }

		/// <summary>Getter/Setter de LocalizationId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? LocalizationId { get; set; }

		/// <summary>Getter/Setter de SowsGroupIds<para>Propriété publique persistante de type <see cref="List{Guid}"/></para></summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
		public List<Guid> SowsGroupIds { get; set; }

		#endregion

		#region constructors

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="DefaultValueBreedingCovering"/>
		/// </summary>
		public DefaultValueBreedingCovering()
		{
			// The constructor starts the list empty so code that builds a new instance can add
			// group ids straight away without a null check. This holds only for objects created
			// here with new. When WCF deserializes the class through DataContractSerializer, no
			// constructor runs, and the property takes whatever value came over the wire. A null
			// sent by the other side therefore arrives as null, not as an empty list. Code on the
			// receiving side should still guard against null before enumerating or adding to the
			// list. An empty list and a null list are both possible states and can mean different
			// things to the caller. Any other default you add to this constructor will likewise be
			// skipped on deserialized instances.
			SowsGroupIds = new List<Guid>();
		}

		#endregion
	}

	/// <summary>
	/// Contient les données chargées dans le page LoadingDefaultValueBreedingCoveringPage
	/// </summary>
	[DataContract]
	public class DefaultValueBreedingCoveringLoaded
	{
		/// <summary>Getter/Setter de Covering<para>Propriété publique persistante de type <see cref="DefaultValueBreedingCovering"/></para></summary>
		[DataMember]
		public DefaultValueBreedingCovering Covering { get; set; }

		/// <summary>Getter/Setter de SowsToCover<para>Propriété publique persistante de type <see cref="CoveringSowParams"/></para></summary>
		[DataMember]
		public CoveringSowParams SowsToCover { get; set; }
	}
}
