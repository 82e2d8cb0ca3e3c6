using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
	/// <summary>
	/// Interface du service de saisie des némedications programmées
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IScheduledHealthTreatmentService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger des némedications programmées pour une UP
		/// </summary>
		/// <param name="farmGroupId">Identifiant du groupe d'élevages</param>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les équipements</param>
		/// <param name="filter">Filtre pour charger les némedications programmées</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <param name="nbMax">Nombre maximum de némedications programmées à charger</param>
		/// <param name="firstScheduledHealthTreatmentKey">Clé de la dernière némedication programmée chargée</param>
		/// <returns>Les némedications chargés</returns>
		[OperationContract]
		PaginatedBusinessResult<ScheduledHealthTreatmentKey?, ScheduledHealthTreatmentLoaded> LoadScheduledHealthTreatments(Guid farmGroupId, Guid productionUnitId, ScheduledHealthTreatmentParams filter, DateTime today, int nbMax, ScheduledHealthTreatmentKey? firstScheduledHealthTreatmentKey);

		/// <summary>
		/// Sauvegarder les filtres de la dernières recherche des némedications programmées
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur connecté</param>
		/// <param name="filter">Filtre pour charger les caractérisations animal</param>
		/// <returns>Résultat de de sauvegarde du filtre</returns>
		[OperationContract]
		BusinessResult SaveLastFilter(Guid userId, ScheduledHealthTreatmentParams filter);

		/// <summary>
		/// Charger les filtres de la dernières recherche des némedications programmées
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur connecté</param>
		/// <param name="isBreeder">True si le filtre à charger est pour les animaux reproducteurs</param>
		/// <returns>Résultat de de chargement du filtre</returns>
		[OperationContract]
		BusinessResult<ScheduledHealthTreatmentParams> LoadLastFilter(Guid userId, bool isBreeder);
		#endregion
	}
}
