using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Logs;
using Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
	/// <summary>
	/// Interface du service du journal des némedications des porcs allaitants
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface ILogPigletHealthTreatmentService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger la liste des némedications des porcs allaitants chargées paginés
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les némedications</param>
		/// <param name="nbMax">Nombre de némedications des porcs allaitants à charger</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Liste des némedications des porcs allaitants chargée</returns>
		[OperationContract]
		PaginatedBusinessResult<Guid?, LogPigletHealthTreatmentLoaded> LoadLogPigletHealthTreatmentLoadedPaginated(Guid productionUnitId, int nbMax, DateTime today);

		/// <summary>
		/// Charger la liste des némedications des porcs allaitants paginé
		/// </summary>
		/// <param name="filter">filtre sur les némedications des porcs allaitants à charger</param>
		/// <param name="nbMax">Nombre de némedications des porcs allaitants à charger</param>
		/// <param name="firstHealthTreatmentId">Identifiant de la dernière  némedications des porcs allaitants chargée</param>
		/// <returns>Liste des némedications pagé</returns>
		[OperationContract]
		PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>> LoadLogPigletHealthTreatmentPaginated(FilterLogPigletHealthTreatment filter, int nbMax, Guid? firstHealthTreatmentId);

		/// <summary>
		/// Charger la liste des groupes de némedications des porcs allaitants paginé
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage dont on souhaite charger les groupes des porcs allaitants</param>
		/// <param name="filter">filtre sur les groupes des némedications des porcs allaitants à charger</param>
		/// <param name="nbRecord">Nombre de groupes à charger</param>
		/// <param name="lastRecord">Numéro de tri du dernier groupe</param>
		/// <returns>Liste des group des Némedications pagé</returns>
		[OperationContract]
		PaginatedBusinessResult<int?, List<LogPigletHealthTreatmentGroup>> LoadLogPigletHealthTreatmentGroupPaginated(Guid farmId, FilterLogPigletHealthTreatment filter, int nbRecord, int? lastRecord);
		#endregion
	}
}
