using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
	/// <summary>
	/// Interface du service de saisie des némedications des reproducteurs
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IBreederHealthTreatmentService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les sélections d'animaux pour une némédication des reproducteurs à partir des identifiants des animaux
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les equipements</param>
		/// <param name="filter">Filtre de la némédication</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Les sélections d'animaux pour les mises bas sélectionnées chargées</returns>
		[OperationContract]
		BusinessResult<List<HealthTreatmentBreeder>> LoadHealthTreatmentPreloadedSows(Guid productionUnitId, HealthTreatmentBreederParams filter, DateTime today);

		/// <summary>
		/// Charger les sélections d'animaux pour une némédication des reproducteurs à partir du texte de recherche pour une UP
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les animaux</param>
		/// <param name="text">Texte de recherche</param>
		/// <param name="nb">Nombre total d'animaux à retourner</param>
		/// <param name="treatmentDate">Date de la némédication des reproducteurs</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Les sélections d'animaux chargées</returns>
		[OperationContract]
		BusinessResult<List<HealthTreatmentBreeder>> LoadBreederHealthTreatmentBreeders(Guid productionUnitId, string text, int nb, DateTime? treatmentDate, DateTime today);

		/// <summary>
		/// Charger des némedications des reproducteurs pour une UP
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les némedications des reproducteurs</param>
		/// <param name="filter">Filtre pour charger les némedications des reproducteurs</param>
		/// <param name="part">Partie de la némédication des reproducteurs (En-tête/Animaux/articles) à charger</param>
		/// <returns>Les némedications des reproducteurs chargées</returns>
		[OperationContract]
		BusinessResult<BreederHealthTreatmentLoaded> LoadBreederHealthTreatments(Guid productionUnitId, HealthTreatmentFilter filter, BreederHealthTreatmentPart part);

		/// <summary>
		/// Charger l'identifiant du batch lié à une balance pour une date donnée
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="sowHealthTreatmentKeys">Liste des clés de balance(Clé de Bande et date de bascule)</param>
		/// <returns>Le batch calculé</returns>
		[OperationContract]
		BusinessResult<Dictionary<SowHealthTreatmentKey, Guid?>> LoadBreederHealthTreatmentBatchId(Guid productionUnitId, List<SowHealthTreatmentKey> sowHealthTreatmentKeys);


		/// <summary>
		/// Enregistrer des némedications des reproducteurs
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal des maitrises à enregistrer</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite enregistrer les maitrises</param>
		/// <param name="addedBreederHealthTreatments">Les némedications des reproducteurs à ajouter</param>
		/// <param name="updatedBreederHealthTreatments">Les némedications des reproducteurs à modifier</param>
		/// <param name="deletedBreederHealthTreatmentIds">Les identifiants des némedications des reproducteurs à supprimer</param>
		/// <returns>Résultat de l'enregistrement</returns>
		[OperationContract]
		BusinessResult SaveBreederHealthTreatments(int specificationId, Guid productionUnitId, List<BreederHealthTreatment> addedBreederHealthTreatments, List<BreederHealthTreatment> updatedBreederHealthTreatments, List<Guid> deletedBreederHealthTreatmentIds);

		#endregion
	}
}
