namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.Serialization;

	/// <summary>
	/// Filtre de recherche
	/// </summary>
	[DataContract]
	public class FilterPeriodArtificialWeaning
	{
		#region properties

		/// <summary>Getter/Setter de DateFrom<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? DateFrom { get; set; }

		/// <summary>Getter/Setter de DateTo<para>Propriété publique persistante de type <see cref="DateTime?"/></para></summary>
		[DataMember]
		public DateTime? DateTo { get; set; }

		/// <summary>Getter/Setter de BatchId<para>Propriété publique persistante de type <see cref="Guid?"/></para></summary>
		[DataMember]
		public Guid? BatchId { get; set; }

		/// <summary>Getter/Setter de NursingRobotIds<para>Propriété publique persistante de type <see cref="List{Guid}"/></para></summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> NursingRobotIds { get; set; }
		#endregion

		#region constructors

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="FilterPeriodArtificialWeaning"/>
		/// </summary>
		public FilterPeriodArtificialWeaning()
		{
			// The filter starts with an empty robot list so callers can add ids directly. Whether
			// an empty list means no robot restriction or no match depends on the code that
			// applies the filter. A filter received over WCF skips this constructor and may carry
			// a null list instead.
			this.NursingRobotIds = new List<Guid>();
		}

		#endregion
	}
}
