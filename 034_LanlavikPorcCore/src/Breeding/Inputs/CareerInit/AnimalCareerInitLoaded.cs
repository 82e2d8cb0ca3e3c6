namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.Serialization;

	/// <summary>
	/// Contient les données chargées dans la page LoadingAnimalCareerInitPage
	/// </summary>
	[DataContract]
	public class AnimalCareerInitLoaded
	{
		#region properties

		/// <summary>Getter/Setter de AnimalCareerInits<para>Propriété publique persistante de type <see cref="List{AnimalCareerInit}"/></para></summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
		public List<AnimalCareerInit> AnimalCareerInits { get; set; }

		/// <summary>Getter/Setter de DefaultValueAnimalCareerInit<para>Propriété publique persistante de type <see cref="DefaultValueAnimalCareerInit"/></para></summary>
		[DataMember]
		public DefaultValueAnimalCareerInit DefaultValueAnimalCareerInit { get; set; }

		#endregion

		#region constructors

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="AnimalCareerInitLoaded"/>
		/// </summary>
		public AnimalCareerInitLoaded()
		{
			// The list starts empty so a freshly built result can be filled with Add. Instances
			// received through WCF are deserialized without running this constructor, so the list
			// may still arrive as null and should be checked before use.
			AnimalCareerInits = new List<AnimalCareerInit>();
		}

		#endregion
	}
}
