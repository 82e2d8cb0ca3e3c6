using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Mobility
{
	/// <summary>
	/// Interface du service paramètre de connextion de mobilité porc pro
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IMobileConnectionParameterService : IServiceBase
	{
		#region Public methodes
		/// <summary>
		/// Charger le nom d'ordinateur et le port de mobilité
		/// </summary>
		/// <returns>Le nom d'ordinateur et le port de mobilité</returns>
		[OperationContract]
		MobileConnectionParameter GetComputerNameAndMobilityPort();

		/// <summary>
		/// Supprimer les évènements en date de saisie postérieurs à la date spécifiée correspondant à une UP dont l’identifiant est spécifié et ayant tous leurs items recopiés par le mobile
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP des évènements à supprimer</param>
		/// <param name="deleteDate">Date de saisie à partir de laquelle tous les évènements sont supprimés</param>
		/// <returns>Résultat de la suppression</returns>
		[OperationContract]
		BusinessResult DeleteBreedingEventsAfterDate(Guid productionUnitId, DateTime deleteDate);
		
		/// <summary>
		/// Execute la tache de mobile
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal</param>
		/// <param name="taskId">Id de la tache de synchronisation</param>
		/// <param name="taskQueueId">Id de la queue de tache de synchronisation</param>
		[OperationContract(IsOneWay = true)]
		void ExecuteMobileSyncTaskAsync(int specificationId, Guid taskId, Guid taskQueueId);
		#endregion
	}
}
