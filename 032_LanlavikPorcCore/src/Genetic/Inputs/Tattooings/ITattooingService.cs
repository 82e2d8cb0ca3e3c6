using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
	/// <summary>
	/// Interface du service de saisie des tatouages
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface ITattooingService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les mises bas d'une période globale de tatouage d'une UP
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les mises bas</param>
		/// <param name="filter">Filtre de la mise bas</param>
		/// <param name="nbRecord">Nombre de mises bas à charger</param>
		/// <param name="lastFarrowingId">Identifiant de la dernière mises bas</param>
		/// <returns>Les mises bas du tatouge chargées</returns>
		[OperationContract]
		PaginatedBusinessResult<Guid?, TattooingFarrowingLoaded> LoadTattooingFarrowings(Guid productionUnitId, FilterPeriodTattooingFarrowing filter, int nbRecord, Guid? lastFarrowingId);

		/// <summary>
		/// Charger une mise bas d'un tatouage
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal du tatouage à ajouter</param>
		/// <param name="farmId">Identifiant de l'élevage dont on souhaite charger la mise bas</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les mises bas</param>
		/// <param name="farrowingId">Identifiant de la mise bas</param>
		/// <returns>La mise bas du tatouage chargé</returns>
		[OperationContract]
		BusinessResult<TattooingFarrowing> LoadTattooingFarrowing(int specificationId, Guid farmId, Guid productionUnitId, Guid farrowingId);

		/// <summary>
		/// Charger les sélections de tatouages pour une mise bas à partir des identifiants des mises bas
		/// </summary>
		/// <param name="farrowingIds">Identifiants des mises bas pour lesquelles il faut charger les sélections de tatouages</param>
		/// <returns>Les sélections de tatouages pour les mises bas sélectionnées chargées</returns>
		[OperationContract(Name = "A")]
		BusinessResult<List<TattooingSow>> LoadTattooingSows(List<Guid> farrowingIds);

		/// <summary>
		/// Charger les sélections de tatouages pour une mise bas à partir du texte de la recherche (numéro de truie ou coque de truie par exemple)
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les mises bas</param>
		/// <param name="text">Texte de recherche texte du numéro de truie et du numéro complémentaire de truie</param>
		/// <param name="nb">Nombre total de mise bas contenant le texte de recherche, si null ou < 0, pas de limite au nombre retourné</param>
		/// <returns>Les sélections de tatouages pour les mises bas chargées</returns>
		[OperationContract(Name = "B")]
		BusinessResult<List<TattooingSow>> LoadTattooingSows(Guid productionUnitId, string text, int nb);

		/// <summary>
		/// Modifier une mise bas à partir des données d'un tatouage
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal du tatouage à ajouter</param>
		/// <param name="farmId">Identifiant de l'élevage dont on souhaite modifier la mise bas</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les mises bas</param>
		/// <param name="tattooingFarrowing">Mise bas contenant les informations du tatouage à enregistrer</param>
		/// <returns>Résultat de la modification</returns>
		[OperationContract]
		BusinessResult UpdateTattooingFarrowing(int specificationId, Guid farmId, Guid productionUnitId, TattooingFarrowing tattooingFarrowing);

		/// <summary>
		/// Supprimer des mises bas à partir des identifiants des mises bas et les données des tatouages associés dans l'UP spécifiée
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal du tatouage à ajouter</param>
		/// <param name="farmId">Identifiant de l'élevage dont on souhaite modifier la mise bas</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les mises bas</param>
		/// <param name="breedingEventIds">Identifiant des évenements des mises bas à supprimer</param>
		/// <returns>Les mises bas que l'on a pu supprimer</returns>
		[OperationContract]
		BusinessResult<List<Guid>> DeleteTattooingFarrowings(int specificationId, Guid farmId, Guid productionUnitId, List<Guid> breedingEventIds);

		/// <summary>
		/// Charger les derniers tatouages à partir des mises bas dans l'UP spécifiée pour une année donnée
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal du tatouage à ajouter</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les mises bas</param>
		/// <param name="farrowingYear">Année de mise bas pour laquelle il faut charger les derniers tatouages</param>
		/// <param name="crossBreedId">Identifiant du croisement</param>
		/// <param name="farrowingId">Identifiant de la mise bas</param>
		/// <param name="identificationKind">Type d'identification de la truie</param>
		/// <returns>Les derniers tatouages chargés</returns>
		[OperationContract]
		BusinessResult<List<LastTattooing>> LoadLastTattooing(int specificationId, Guid productionUnitId, int farrowingYear, Guid crossBreedId, Guid? farrowingId, IdentificationKind identificationKind);

		#endregion
	}
}
