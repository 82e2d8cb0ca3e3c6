using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
	/// <summary>
	/// Interface du service des croisements
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface ICrossBreedService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les croisements utilisables en saisie d'une UP
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP pour laquelle il faut charger les croisements</param>
		/// <param name="withRepository">Est-ce qu’il faut inclure les données provenant des référentiels dans les données chargées</param>
		/// <returns>Les croisements chargés</returns>
		[OperationContract]
		BusinessResult<List<CrossBreed>> LoadCrossBreeds(Guid productionUnitId, bool withRepository);

		/// <summary>
		/// Charger un croisement
		/// </summary>
		/// <param name="crossBreedId">Identifiant du croisement pour lequel il faut charger les données</param>
		/// <param name="withRepository">Est-ce qu’il faut inclure les données provenant des référentiels dans les données chargées</param>
		/// <returns>Le croisement chargé</returns>
		[OperationContract]
		BusinessResult<CrossBreed> LoadCrossBreed(Guid crossBreedId, bool withRepository);

		/// <summary>
		/// Ajouter un croisement à l'UP spécifiée
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal du croisement à ajouter</param>
		/// <param name="farmId">Identifiant de l'élevage du croisement à ajouter</param>
		/// <param name="productionUnitId">Identifiant de l'Up du Croisement à ajouter</param>
		/// <param name="crossBreed">Croisement à ajouter</param>
		/// <returns>Résultat de l'ajout</returns>
		[OperationContract]
		BusinessResult AddCrossBreed(int specificationId, Guid farmId, Guid productionUnitId, CrossBreed crossBreed);

		/// <summary>
		/// Ajouter des croisements à l'UP spécifiée
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal du croisement à ajouter</param>
		/// <param name="farmId">Identifiant de l'élevage du croisement à ajouter</param>
		/// <param name="productionUnitId">Identifiant de l'Up du Croisement à ajouter</param>
		/// <param name="crossBreeds">Croisements à ajouter</param>
		/// <returns>Résultat de l'ajout</returns>
		[OperationContract]
		BusinessResult<List<CrossBreed>> AddCrossBreeds(int specificationId, Guid farmId, Guid productionUnitId, List<CrossBreed> crossBreeds);

		/// <summary>
		/// Modifier un croisement de l'UP spécifiée
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal du croisement à modifier</param>
		/// <param name="farmId">Identifiant de l'élevage du croisement à modifier</param>
		/// <param name="productionUnitId">Identifiant de l'Up du Croisement à modifier</param>
		/// <param name="crossBreed">Croisement à modifier</param>
		/// <returns>Résultat de la modification</returns>
		[OperationContract]
		BusinessResult UpdateCrossBreed(int specificationId, Guid farmId, Guid productionUnitId, CrossBreed crossBreed);

		/// <summary>
		/// Supprimer les croisements avec les identifiants spécifiés de l'UP
		/// </summary>
		/// <param name="ids">Identifiants des croisements à supprimer</param>
		/// <returns>Résultat de la suppression</returns>
		[OperationContract]
		BusinessResult DeleteCrossBreeds(List<Guid> ids);

		/// <summary>
		/// Charger les croisements avec génotype d'un référentiel
		/// </summary>
		/// <param name="repositoryId">Identifiant du référentiel dont on souhaite charger les croisements avec génotype</param>
		/// <param name="farmId">Identifiant de l'élevage pour généré une clé temporaire pour les génotypes</param>
		/// <returns>Les croisements avec génotype du référentiel chargés</returns>
		[OperationContract]
		BusinessResult<List<RepositoryCrossBreed>> LoadRepositoryCrossBreeds(Guid repositoryId, Guid? farmId);

		/// <summary>
		/// Charger les races d'un croisement de référentiel
		/// </summary>
		/// <param name="repositoryId">Identifiant du croisement du référentiel pour lequel il faut charger les races</param>
		/// <returns>Les races du croisements chargés</returns>
		[OperationContract]
		BusinessResult<List<RepositoryBreed>> LoadRepositoryBreedsInCrossBreed(Guid repositoryId);

		/// <summary>
		/// Sauvegarder le dernier référentiel (référentiel des croisements)
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation pour laquelle il faut sauvegarder le dernier référentiel</param>
		/// <param name="repositoryId">Identifiant du dernier référentiel la sauvegarder (le pointeur aura la valeur Guid.Empty si le référentiel est de type "Local")</param>
		/// <returns>Résultat de la sauvegarde</returns>
		[OperationContract]
		BusinessResult SaveLastRepository(Guid farmId, Guid repositoryId);

		/// <summary>
		/// Charger le dernier référentiel (référentiel des croisements)
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation pour laquelle il faut charger le dernier référentiel</param>
		/// <returns>Le dernier référentiel chargé ou Guid.Empty si aucun n'a été enregistré (référentiel des croisements) où le référentiel est de type "Local"</returns>
		[OperationContract]
		BusinessResult<Guid> LoadLastRepository(Guid farmId);
		#endregion
	}
}
