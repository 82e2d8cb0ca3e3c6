using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
	/// <summary>
	/// Interface du service de saisie des némedications des porcs allaitants
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IPigletHealthTreatmentService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les némedications des porcs allaitants à partir des filtres pour une UP
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les némedications des porcs allaitants</param>
		/// <param name="filter">Filtre pour charger les némedications des porcs allaitants</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Les némedications des porcs allaitants chargées</returns>
		[OperationContract]
		BusinessResult<PigletHealthTreatmentLoaded> LoadPigletHealthTreatments(Guid productionUnitId, HealthTreatmentFilter filter, DateTime today);

		/// <summary>
		/// Charger les sélections d'animaux pour une némedication des porcs allaitants à partir des identifiants des animaux
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les equipements</param>
		/// <param name="treatmentDate">Date de la némédication des porcs allaitants associée au animaux à charger</param>
		/// <param name="text">text du care a rechercher</param>
		/// <param name="nb">Nombre total à retourner, si null ou < 0, pas de limite au nombre retourné</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Les sélections d'animaux pour les mises bas sélectionnées chargées</returns>
		[OperationContract]
		BusinessResult<List<HealthTreatmentBreeder>> LoadPigletHealthTreatmentBreeders(int specificationId, Guid productionUnitId, DateTime? treatmentDate, string text, int nb, DateTime today);

		/// <summary>
		/// Charger des animaux de némedications pour une UP
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal d'une némédication à charger</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les caractérisation animal</param>
		/// <param name="treatmentDate">Date de la némédication des porcs allaitants associée aux animaux à charger</param>
		/// <param name="filter">Filtre pour charger les animaux de némedications</param>
		/// <param name="firstAdditionalNo">Identifiant de l'animal à partir duquel il faut paginer ( null si c'est le 1ier chargement)</param>
		/// <param name="nbMax">Nombre maximum d'animaux à charger</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Les animaux de Némedications chargés</returns>
		[OperationContract]
		PaginatedBusinessResult<string, List<HealthTreatmentBreeder>> LoadPigletHealthTraitementBreeders(int specificationId, Guid productionUnitId, DateTime? treatmentDate, HealthTreatmentBreederParams filter, string firstAdditionalNo, int nbMax, DateTime today);

		/// <summary>
		/// Enregistrer des némedications des porcs allaitants
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal des némédications à enregistrer</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite enregistrer les némédications</param>
		/// <param name="addedPigletHealthTreatments">Les némedications des porcs allaitants à ajouter</param>
		/// <param name="updatedPigletHealthTreatments">Les némedications des porcs allaitants à modifier</param>
		/// <param name="deletedPigletHealthTreatmentIds">Les identifiants des némedications des porcs allaitants à supprimer</param>
		/// <param name="today">La date du jour du poste de travail</param>
		/// <returns>Résultat de l'enregistrement</returns>
		[OperationContract]
		BusinessResult<List<Guid>> SavePigletHealthTreatments(int specificationId, Guid productionUnitId, List<PigletHealthTreatment> addedPigletHealthTreatments, List<PigletHealthTreatment> updatedPigletHealthTreatments, List<Guid> deletedPigletHealthTreatmentIds, DateTime today);

		#endregion
	}
}
