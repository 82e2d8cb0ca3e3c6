using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
	/// <summary>
	/// Interface du service de la saisie des livraisons d'animaux d'une SPF pour une UP
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IDeliveryService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les données du filtre des livraisons d'une UP
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les livraisons</param>
		/// <returns>Données du filtre sur les livraisons</returns>
		[OperationContract]
		BusinessResult<FilterDelivery> LoadFilterDeliveries(Guid productionUnitId);

		/// <summary>
		/// Charger les données du filtre des livraisons d'une UP avec le filtre des livraisons précédentes
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les livraisons</param>
		/// <param name="filter">Le filtre des livraisons</param>
		/// <returns>Données du filtre sur les livraisons</returns>
		[OperationContract]
		BusinessResult<FilterDelivery> LoadFilterDeliveriesWithFilter(Guid productionUnitId, FilterDelivery filter);

		/// <summary>
		/// Charger une livraison d'une UP à partir de l'identifiant
		/// </summary>
		/// <param name="deliveryId">Identifiant de la livraison</param>
		/// <returns>Données de la livraison</returns>
		[OperationContract]
		BusinessResult<Delivery> LoadDelivery(Guid deliveryId);

		/// <summary>
		/// Charger un tatouage d'une livraison
		/// </summary>
		/// <param name="id">Identifiant du tatouage</param>
		/// <returns>Le tatouage de la livraison chargé</returns>
		[OperationContract]
		BusinessResult<DeliveryTattooing> LoadDeliveryTattooing(Guid id);

		/// <summary>
		/// Charger les tatouages sélectionnables pour une livraison par groupe de tatouage
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal des tatouages à charger</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les livraisons</param>
		/// <param name="deliveryDate">Date de la livraison</param>
		/// <param name="lastTattooingId">Identifiant du dernier tatouage chargé de la liste des tatouages sélectionnables pour la livraison en cours de création/modification, null si aucun tatouage n'a été chargé</param>
		/// <param name="nbMax">Nombre maximum de tatouages à charger</param>
		/// <returns>Les tatouages sélectionnables pour la livraison chargés</returns>
		[OperationContract]
		PaginatedBusinessResult<Guid?, List<DeliveryTattooing>> LoadDeliveryTattooingSelectables(int specificationId, Guid productionUnitId, DateTime deliveryDate, Guid? lastTattooingId, int nbMax);

		/// <summary>
		/// Compléter les informations d'une livraison de tatouage qui ont été supprimers par web service
		/// </summary>
		/// <param name="deliveryTattooings">Les livraisons de tatouage a completer</param>
		/// <returns>Les livraisons de tatouage a completer</returns>
		[OperationContract]
		BusinessResult<List<DeliveryTattooing>> CompleteDeliveryTattooings(List<DeliveryTattooing> deliveryTattooings);

		/// <summary>
		/// Charger les sélections de tatouages pour une livraison
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal des tatouages sélectionnés</param>
		/// <param name="farmId">Identifiant de l'élevage dont on souhaite charger les tatouages</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les livraisons</param>
		/// <param name="text">Texte de recherche texte du N° Boucle/N° spécifique du tatouage</param>
		/// <param name="nb">Nombre total de tatouages à retourner, si null ou < 0, pas de limite au nombre retourné</param>
		/// <param name="deliveryDate">Date de la livraison</param>
		/// <param name="ignoredTatooedIds">Les ignorés des tatouages déjà ajoutés à la livraison</param>
		/// <returns>Les sélections de tatouages pour la livraison chargées</returns>
		[OperationContract]
		BusinessResult<List<TattooingSelection>> LoadTattooingSelections(int specificationId, Guid farmId, Guid productionUnitId, string text, int nb, DateTime deliveryDate, List<Guid> ignoredTatooedIds);

		/// <summary>
		/// Ajouter une livraison à l'Up spécifiée
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal de la livraison à ajouter</param>
		/// <param name="farmId">Identifiant de l'élevage source de la livraison</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les livraisons</param>
		/// <param name="delivery">Livraison à ajouter</param>
		/// <returns>Résultat de l'ajout</returns>
		[OperationContract]
		BusinessResult AddDelivery(int specificationId, Guid farmId, Guid productionUnitId, Delivery delivery);

		/// <summary>
		/// Modifier une livraison à l'Up spécifiée
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal de la livraison à modifier</param>
		/// <param name="farmId">Identifiant de l'élevage source de la livraison</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les livraisons</param>
		/// <param name="delivery">Livraison à modifier</param>
		/// <returns>Résultat de la modification</returns>
		[OperationContract]
		BusinessResult UpdateDelivery(int specificationId, Guid farmId, Guid productionUnitId, Delivery delivery);

		/// <summary>
		/// Supprimer la livraison avec l'identifiant spécifié de l'UP
		/// </summary>
		/// <param name="deliveryId">Identifiant de la livraison à supprimer</param>
		/// <returns>Résultat de la suppression</returns>
		[OperationContract]
		BusinessResult DeleteDelivery(Guid deliveryId);

		/// <summary>
		/// Mettre à jour le flag de livraison isEdited de l'UP spécifiée
		/// </summary>
		/// <param name="deliveryId">Identifiant de la livraison à mettre à jour</param>
		/// <returns>Résultat de la mise à jour</returns>
		[OperationContract]
		BusinessResult UpdateDeliveryIsEdited(Guid deliveryId);

		/// <summary>
		/// Mettre à jour le flag de livraison isExported de l'UP spécifiée
		/// </summary>
		/// <param name="deliveryId">Identifiant de la livraison à mettre a jour</param>
		/// <param name="isExported">Le flag isExported</param>
		/// <returns>Résultat de l'update des livraisons</returns>
		[OperationContract]
		BusinessResult UpdateDeliveryIsExported(Guid deliveryId, bool isExported = true);

		/// <summary>
		/// Vérifier l'unicité du N° boucle dans une UP
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP du N° boucle à vérifier et la livraison associée</param>
		/// <param name="tattooingId">Identifiant du fichier des tatouages utilisé</param>
		/// <param name="earTagNo">N° Boucle à tester</param>
		/// <param name="deliveryId">Identifiant de la livraison qui possède le tatouage que l'ont souhaite vérifier</param>
		/// <returns>Résultat de la vérification</returns>
		[OperationContract]
		BusinessResult CheckTattooingEarTagNo(Guid productionUnitId, Guid tattooingId, string earTagNo, Guid deliveryId);

		/// <summary>
		/// Vérifier l'unicité du N° spécifique dans le fichier des tatouages
		/// </summary>
		/// <param name="tattooingId">Identifiant du fichier des tatouages utilisé</param>
		/// <param name="specificNo">N° spécifique à tester</param>
		/// <param name="deliveryId">Identifiant de la livraison qui possède le tatouage que l'ont souhaite vérifier</param>
		/// <returns>Résultat de la vérification</returns>
		[OperationContract]
		BusinessResult CheckTattooingSpecificNo(Guid tattooingId, string specificNo, Guid deliveryId);

		/// <summary>
		/// Vider les numéros de boucle pour les tatouages ayant le numéro de boucle spécifié dans leur intervalle de tatouage.
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP liée au numéro de boucle à vérifier </param>
		/// <param name="earTagNo">Numéro de boucle de la livraison en cours d'ajout ou de modification</param>
		/// <returns>Le résultat de la requête</returns>
		[OperationContract]
		BusinessResult ClearEarTagNo(Guid productionUnitId, string earTagNo);

		/// <summary>
		/// Charger les preferences de la livraison pour un utilisateur
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur</param>
		/// <returns>Preferences de la livraison</returns>
		[OperationContract]
		BusinessResult<PreferenceDelivery> LoadPreferenceDelivery(Guid userId);

		/// <summary>
		/// Sauvegarder les preferences de la livraison pour un utilisateur
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur</param>
		/// <param name="preferenceDelivery">Préferences à sauvegarder pour la livraison</param>
		/// <returns>Le résultat de l'opération</returns>
		[OperationContract]
		BusinessResult SavePreferenceDelivery(Guid userId, PreferenceDelivery preferenceDelivery);

		/// <summary>
		/// Charger le prochain numéro de livraison
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP pour laquelle il faut charger le prochain numéro de livraison</param>
		/// <param name="year">Année pour laquelle il faut charger le prochain numéro de livraison</param>
		/// <returns>Le prochain numéro de livraison</returns>
		[OperationContract]
		BusinessResult<string> GetNextDeliveryNo(Guid productionUnitId, int year);

		#endregion
	}
}
