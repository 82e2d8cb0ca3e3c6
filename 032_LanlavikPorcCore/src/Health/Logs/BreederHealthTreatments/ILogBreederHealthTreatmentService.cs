using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Logs;
using Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
	/// <summary>
	/// Interface du service du journal des némedications des reproducteurs
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface ILogBreederHealthTreatmentService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger la liste des Némedication des reproducteurs
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dont on souhaite charger les évenèments</param>
		/// <param name="nbRecord">Nombre de Némedications des reproducteurs à charger</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Liste des Némedications chargée</returns>
		[OperationContract]
		PaginatedBusinessResult<Guid?, LogBreederHealthTreatmentLoaded> LoadLogBreederHealthTreatmentLoadedPaginated(Guid productionUnitId, int nbRecord, DateTime today);

		/// <summary>
		/// Charger la liste des Némedications des reproducteurs paginé
		/// </summary>
		/// <param name="filter">filtre sur les Némedications à charger</param>
		/// <param name="nbRecord">Nombre de Némedications des reproducteurs à charger</param>
		/// <param name="firstHealthTreatmentId">Identifiant de la dernière Némedications chargée</param>
		/// <returns>Liste des Némedications pagé</returns>
		[OperationContract]
		PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>> LoadLogBreederHealthTreatmentPaginated(FilterLogBreederHealthTreatment filter, int nbRecord, Guid? firstHealthTreatmentId);

		/// <summary>
		/// Charger la liste des groupes de Némedications des reproducteurs paginé
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage dont on souhaite charger les groupes</param>
		/// <param name="filter">filtre sur les Némedications à charger</param>
		/// <param name="nbRecord">Nombre de groupes à charger</param>
		/// <param name="lastRecord">Numéro de tri du dernier groupe</param>
		/// <returns>Liste des group des Némedications pagé</returns>
		[OperationContract]
		PaginatedBusinessResult<int?, List<LogBreederHealthTreatmentGroup>> LoadLogBreederHealthTreatmentGroupPaginated(Guid farmId, FilterLogBreederHealthTreatment filter, int nbRecord, int? lastRecord);
		#endregion
	}
}
