using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.WorkSheets.Breeders;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
	/// <summary>
	/// Interface du service des fiches de travail sanitaires reproducteur
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IWorkSheetBreederHealthTreatmentService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les fiches de travail sanitaires reproducteur pour un groupe d'élevages donné
		/// </summary>
		/// <param name="farmGroupId">Identifiant du groupe d'élevages pour lequel charger les fiches de travail santé des reproducteurs</param>
		/// <param name="filter">Filtre pour charger les fiches de travail santé les reproducteurs</param>
		/// <param name="firstTreatmentKey">Clé du premier groupe de Némedications chargé par clé du Groupe</param>
		/// <param name="nbRecord">Nombre maximum de fiches de travail santé les reproducteurs à charger</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Les fiches de travail santé les reproducteurs chargées</returns>
		[OperationContract]
		PaginatedBusinessResult<string, WorkSheetBreederHealthTreatmentLoaded> LoadWorkSheetBreederHealthTreatmentPaginated(Guid farmGroupId, FilterWorkSheetBreederHealthTreatment filter, string firstTreatmentKey, int nbRecord, DateTime today);

		#endregion
	}
}
