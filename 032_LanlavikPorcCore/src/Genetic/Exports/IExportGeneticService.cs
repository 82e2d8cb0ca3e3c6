using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	/// <summary>
	/// Interface du service d'export de la genetique
	/// </summary>
	[ServiceContract]
	[StandardFaultsAttribute]
	public interface IExportGeneticService : IServiceBase
	{
		#region publiques methodes

		/// <summary>
		/// Exporter les données
		/// </summary>
		/// <param name="taskId">Id de la tache d'export</param>
		[OperationContract]
		void ExportDataTask(Guid taskId, Guid taskQueueId);

		/// <summary>
		/// Charger des livraisons
		/// </summary>
		/// <param name="deliveryIds">Liste des identifiants des livraisons a chargée</param>
		/// <returns>Result contenant la liste des livraisons chargée à partir de leur identfiant</returns>
		[OperationContract]
		BusinessResult<List<Genetic.Exports.ExportGeneticDelivery>> LoadDeliveries(List<Guid> deliveryIds);

		#endregion
	}
}
