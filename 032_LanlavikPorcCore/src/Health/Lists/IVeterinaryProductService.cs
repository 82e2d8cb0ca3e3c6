using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Interface du service des produits vétérinaires
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IVeterinaryProductService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les produits vétérinaires
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage pour lequel il faut charger les produits vétérinaires</param>
		/// <returns>Les produits vétérinaires chargés</returns>
		[OperationContract]
		BusinessResult<List<VeterinaryProduct>> LoadVeterinaryProducts(Guid farmId);

		/// <summary>
		/// Charger les données d'un produit vétérinaire
		/// </summary>
		/// <param name="id">Identifiant du produit vétérinaires à charger</param>
		/// <returns>Les données d'un produit vétérinaire</returns>
		[OperationContract]
		BusinessResult<VeterinaryProduct> LoadVeterinaryProduct(Guid id);

		/// <summary>
		/// Ajouter des nouveaux produits vétérinaires
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage des produits vétérinaires à ajouter</param>
		/// <param name="specificationId">Identifiant de la spécification de l'animal pour les coques de truies</param>
		/// <param name="veterinaryProducts">Produits vétérinaires à ajouter</param>
		/// <returns>Résultat de l'ajout</returns>
		[OperationContract]
		BusinessResult AddVeterinaryProducts(Guid farmId, int specificationId, List<VeterinaryProduct> veterinaryProducts);

		/// <summary>
		/// Ajouter un nouveau produit vétérinaire
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage du produit vétérinaire à ajouter</param>
		/// <param name="specificationId">Identifiant de la spécification de l'animal pour les coques de truies</param>
		/// <param name="veterinaryProduct">Produit vétérinaire à ajouter</param>
		/// <returns>Résultat de l'ajout</returns>
		[OperationContract]
		BusinessResult AddVeterinaryProduct(Guid farmId, int specificationId, VeterinaryProduct veterinaryProduct);

		/// <summary>
		/// Modifier un produit vétérinaire
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage du produit vétérinaire à modifier</param>
		/// <param name="specificationId">Identifiant de la spécification de l'animal pour les coques de truies</param>
		/// <param name="veterinaryProduct">Produit vétérinaire à modifier</param>
		/// <returns>Résultat de la modification</returns>
		[OperationContract]
		BusinessResult UpdateVeterinaryProduct(Guid farmId, int specificationId, VeterinaryProduct veterinaryProduct);

		/// <summary>
		/// Supprimer des produits vétérinaires
		/// </summary>
		/// <param name="ids">Identifiants des produits vétérinaires à supprimer</param>
		/// <returns>ids des VeterinaryProduct non supprimer pour cause de n'est plus utiliser</returns>
		[OperationContract]
		BusinessResult<List<Guid>> DeleteVeterinaryProducts(List<Guid> ids);

		/// <summary>
		/// Charger les produits vétérinaires d'un référentiel
		/// </summary>
		/// <param name="repositoryId">Identifiant du référentiel des produits vétérinaires à charger</param>
		/// <returns>Les produits vétérinaires du référentiel chargé</returns>
		[OperationContract]
		BusinessResult<List<RepositoryVeterinaryProduct>> LoadRepositoryVeterinaryProducts(Guid repositoryId);

		/// <summary>
		/// Ajouter un nouveau produit vétérinaire local à partir d'un produit d'un référentiel
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage du produit vétérinaire à ajouter</param>
		/// <param name="specificationId">Identifiant de la spécification de l'animal pour les coques de truies</param>
		/// <param name="veterinaryProductId">Identifiant du produit vétérinaire</param>
		/// <param name="repositoryVeterinaryProductKey">Clé du produit vétérinaire du référentiel à utiliser pour ajouter le produit local</param>
		/// <param name="isLinkLocked">Est-ce que le lien est verrouillé (c'est à dire si les données provenant du référentiel peuvent être modifiées)</param>
		/// <returns>Le produit ajouté ou null si l'article n'est plus dans le référentiel</returns>
		[OperationContract]
		BusinessResult<VeterinaryProduct> AddVeterinaryProductFromRepository(Guid farmId, int specificationId, Guid veterinaryProductId, RepositoryConceptEntityKey repositoryVeterinaryProductKey, bool isLinkLocked);

		#endregion
	}
}
