using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
	/// <summary>
	/// Classe représentant un croisement de race.
	/// </summary>
	[DataContract]
	public class CrossBreed
	{
		/// <summary>
		/// Identifiant technique du croisement de race dans le référentiel choisi.
		/// </summary>
		[DataMember]
		[Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Identifiant technique de la race du père du croisement dans le référentiel choisi.
		/// Peut être nulle si non renseignée dans IWP.
		/// </summary>
		[DataMember]
		public Nullable<Guid> FatherBreedId { get; set; }

		/// <summary>
		/// Identifiant technique de la race de la mère du croisement dans le référentiel choisi
		/// Peut être nulle si non renseignée dans IWP.
		/// </summary>
		[DataMember]
		public Nullable<Guid> MotherBreedId { get; set; }

		/// <summary>
		/// Identifiant technique de la race de l'enfant du croisement dans le référentiel choisi
		/// Peut être nulle si non renseignée dans IWP.
		/// </summary>
		[DataMember]
		public Nullable<Guid> ChildBreedId { get; set; }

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
		/// Indique si le croisement doit être visible.
		/// </summary>
		[DataMember]
		public bool Visible { get; set; }

		/// <summary>
		/// Conditions de couverture pour les femelles attendues de ce croisement.
		/// </summary>
		[DataMember]
		public Nullable<CoveringCondition> CoveringCondition { get; set; }

		/// <summary>
		/// Type de tatouage à utiliser pour les animaux de ce croisement.
		/// </summary>
		[DataMember]
		public Nullable<TattooingKind> TattooingKind { get; set; }

		/// <summary>
		/// Ordre d'utilisation des portées attendues pour ce croisement.
		/// </summary>
		[DataMember]
		public Nullable<TattooingOrder> TattooingOrder { get; set; }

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
		/// Type de numéro spécifique à utiliser pour les animaux de ce croisement.
		/// </summary>
		[DataMember]
		public Nullable<TattooingKind> SpecificTattooingKind { get; set; }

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
		/// Informations de lien du croisement dans le référentiel.
		/// </summary>
		[DataMember]
		public RepositoryConceptLinks RepositoryConceptLinks { get; set; }
	}
}
