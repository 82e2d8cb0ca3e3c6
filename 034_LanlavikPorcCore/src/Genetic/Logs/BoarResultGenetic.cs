using Lanlavik.Data;
using System;
using Lanlavik.Porc.Core.Breeding;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
	/// <summary>
	/// Classe représentant un verrat pour le tatouage des truies.
	/// </summary>
	[DataContract]
	public class BoarResultGenetic
	{
		/// <summary>
		/// Identifiant technique de l'animal pour cet enregistrement dans cet indicateur uniquement.
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Identifiant spécifique de l'animal.
		/// </summary>
		[DataMember]
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Numéro spécifique de l'animal.
		/// </summary>
		[DataMember]
		public string SpecificNo { get; set; }

		/// <summary>
		/// Nom de l'animal.
		/// </summary>
		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// Identifiant de la race de l'animal.
		/// </summary>
		[DataMember]
		public Nullable<Guid> BreedId { get; set; }

		/// <summary>
		/// Type d'animal (reproducteur, engraissé, etc).
		/// </summary>
		[DataMember]
		public BoarKind Kind { get; set; }

		/// <summary>
		/// Indique si le verrat est un verrat IA.
		/// </summary>
		[DataMember]
		public bool IsBoarAI { get; set; }

		/// <summary>
		/// Liste des numéros d'enregistrement cumulés de l'animal.
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<BoarRegisterNo> RegisterNos { get; set; }

		/// <summary>
		/// Constructeur.
		/// </summary>
		public BoarResultGenetic()
		{
			// Starts empty so an animal with no register numbers has an empty list rather than
			// null. DataContractSerializer does not call this constructor, so received instances
			// may still carry null.
			RegisterNos = new List<BoarRegisterNo>();
		}
	}
}
