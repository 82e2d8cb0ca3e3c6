using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Exports
{
	/// <summary>
	/// Interface du service d'export de la santé
	/// </summary>
	[ServiceContract]
	[StandardFaultsAttribute]
	public interface IExportHealthService : IServiceBase
	{
		#region publiques methodes

		/// <summary>
		/// Charger les UPs disponibles et suceptibles d'être exportées en fonction des arguments spécifiés
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur</param>
		/// <param name="userProfileId">Identifiant du profil de l'utilisateur</param>
		/// <param name="farmGroupId">Identifiant du groupe d'SPF</param>
		/// <param name="farmId">Identifiant de l'SPF</param>
		/// <param name="repositoryExportKey">Clé du référentiel d'export</param>
		/// <returns>Result contenant les UPs chargées</returns>
		[OperationContract]
		BusinessResult<List<Exports.ExportHealthProductionUnit>> LoadProductionUnits(Guid userId, Guid userProfileId, Guid? farmGroupId, Guid? farmId, RepositoryConceptEntityKey repositoryExportKey);

		/// <summary>
		/// Exporter les données
		/// </summary>
		/// <param name="taskId">Id de la tache d'export</param>
		[OperationContract]
		void ExportDataTask(Guid taskId, Guid taskQueueId);

		/// <summary>
		/// Cette methode permet de savoir s'il y a des némedications sur reproducteurs et porcs allaitants qui concerne la période des dates spécifiées selon les UPs sélectionnées
		/// </summary>
		/// <param name="productionUnitIds">Liste des identifiants des productions Units</param>
		/// <param name="startPeriodDate">La date de debut de la période</param>
		/// <param name="endPeriodDate">La date de fin de la période</param>
		/// <returns>La liste des UPs qui ont des némédication sur reproducteurs et porcs allaitants</returns>
		[OperationContract]
		BusinessResult<List<Guid>> ExistHealthTreatmentInPeriod(List<Guid> productionUnitIds, DateTime startPeriodDate, DateTime endPeriodDate);

		#endregion
	}
}
