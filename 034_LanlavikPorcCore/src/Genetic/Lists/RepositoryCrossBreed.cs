using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Repositories;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
	/// <summary>
	/// Classe listant les croisements de races présents dans un référentiel.
	/// </summary>
	[DataContract]
	public class RepositoryCrossBreed
	{
		/// <summary>
		/// Clef technique du croisement de race dans le référentiel choisi.
		/// Peut être nulle si non renseignée dans IWP.
		/// </summary>
		[DataMember]
		[Key]
		public RepositoryConceptEntityKey Key { get; set; }

		/// <summary>
		/// Clef technique de la race du l'enfant du croisement dans le référentiel choisi.
		/// Peut être nulle si non renseignée dans IWP.
		/// </summary>
		[DataMember]
		public RepositoryConceptEntityKey ChildRepositoryBreedId { get; set; }

		/// <summary>
		/// Code de la race de l'enfant du croisement dans le référentiel choisi.
		/// </summary>
		[DataMember]
		public string ChildBreedCode { get; set; }

		/// <summary>
		/// Identifiant de la race de l'enfant du croisement dans le lot choisi.
		/// </summary>
		[DataMember]
		public Nullable<Guid> ChildBreedId { get; set; }

		/// <summary>
		/// Clef technique de la race du père du croisement dans le référentiel choisi.
		/// Peut être nulle si non renseignée dans IWP.
		/// </summary>
		[DataMember]
		public RepositoryConceptEntityKey FatherRepositoryBreedId { get; set; }

		/// <summary>
		/// Code de la race de père du croisement dans le référentiel choisi.
		/// </summary>
		[DataMember]
		public string FatherBreedCode { get; set; }

		/// <summary>
		/// Identifiant de la race du père du croisement dans le lot choisi.
		/// </summary>
		[DataMember]
		public Nullable<Guid> FatherBreedId { get; set; }

		/// <summary>
		/// Clef technique de la race de la mère du croisement dans le référentiel choisi.
		/// Peut être nulle si non renseignée dans IWP.
		/// </summary>
		[DataMember]
		public RepositoryConceptEntityKey MotherRepositoryBreedId { get; set; }

		/// <summary>
		/// Code de la race de la mère du croisement dans le référentiel choisi.
		/// </summary>
		[DataMember]
		public string MotherBreedCode { get; set; }

		/// <summary>
		/// Identifiant de la race de la mère du croisement dans le lot choisi.
		/// </summary>
		[DataMember]
		public Nullable<Guid> MotherBreedId { get; set; }

		/// <summary>
		/// Indique si les femelles doivent être tatouées lors du croisement.
		/// </summary>
		[DataMember]
		public bool FemalesTattooing { get; set; }

		/// <summary>
		/// Indique si les mâles doivent être tatoués lors du croisement.
		/// </summary>
		[DataMember]
		public bool MalesTattooing { get; set; }

		/// <summary>
		/// Indique si les mort-nés doivent être tatoués lors du croisement.
		/// </summary>
		[DataMember]
		public bool StillbornsTattooing { get; set; }	
		
		/// <summary>
		/// Conditions de couverture pour les femelles attendues de ce croisement.
		/// </summary>
		[DataMember]
		public CoveringCondition CoveringCondition { get; set; }

		/// <summary>
		/// Première plage de tatouage utilisable pour ce croisement.
		/// </summary>
		[DataMember]
		public string FirstTattooing { get; set; }

		/// <summary>
		/// Dernière plage de tatouage utilisable pour ce croisement.
		/// </summary>
		[DataMember]
		public string LastTattooing { get; set; }

		/// <summary>
		/// Masque de tatouage utilisable pour ce croisement.
		/// </summary>
		[DataMember]
		public string TattooingMask { get; set; }

		/// <summary>
		/// Indique si l'incrément des tatouages doit être réinitialisé à chaque début d'année.
		/// </summary>
		[DataMember]
		public bool TattooingNewYearIncrement { get; set; }

		/// <summary>
		/// Première plage de numéros spécifiques utilisable pour ce croisement.
		/// </summary>
		[DataMember]
		public string FirstSpecificNumber { get; set; }

		/// <summary>
		/// Dernière plage de numéros spécifiques utilisable pour ce croisement.
		/// </summary>
		[DataMember]
		public string LastSpecificNumber { get; set; }

		/// <summary>
		/// Masque de numéros spécifiques utilisable pour ce croisement.
		/// </summary>
		[DataMember]
		public string SpecificNumberMask { get; set; }

		/// <summary>
		/// Indique si les testes des animaux corespondant à ce croisement doivent être testés.
		/// </summary>
		[DataMember]
		public bool TeatsTest { get; set; }

		/// <summary>
		/// Indique si les testes gauche/droite doivent être mesurés.
		/// </summary>
		[DataMember]
		public bool LeftRightTeatsTest { get; set; }

		/// <summary>
		/// Indique si les testes bon/mauvais doivent être mesurés.
		/// </summary>
		[DataMember]
		public bool BadGoodTeatsTest { get; set; }

		/// <summary>
		/// Liste des liens vers d'autres types de croisement internes à ce référentiel.
		/// </summary>
		[DataMember]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<RepositoryConceptEntityKey> InnerLinks { get; set; }

		/// <summary>
		/// Constructeur.
		/// </summary>
		public RepositoryCrossBreed()
		{
			// Starts empty so callers can add links without a null check. DataContractSerializer
			// skips constructors, so after a WCF round trip this list is null unless the sender
			// included it.
			InnerLinks = new List<RepositoryConceptEntityKey>();
		}
	}
}
