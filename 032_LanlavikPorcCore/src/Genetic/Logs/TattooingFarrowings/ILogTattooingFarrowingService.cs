using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
	/// <summary>
	/// Interface du service du journal des mises bas tatoués
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface ILogTattooingFarrowingService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les données liées au journal des mises bas tatoués pour un type de période et une UP
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation pour laquelle il faut charger les mises bas</param>
		/// <param name="productionUnitId">Identifiant de l'UP pour laquelle il faut charger les mises bas</param>
		/// <param name="period">Type de période de mise bas à charger</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <param name="specificationId">Identifiant de la spécification de l'animal des données à charger</param>
		/// <returns>Les données chargées.</returns>
		[OperationContract]
		BusinessResult<LogTattooingFarrowingLoaded> LoadLogTattooingFarrowingLoaded(Guid farmId, Guid productionUnitId, BreedingEventKind period, DateTime today, int specificationId);

		/// <summary>
		/// Charger les données du journal des mises bas tatoués paginées
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation pour laquelle il faut charger les mises bas</param>
		/// <param name="filter">Filtre des mises bas</param>
		/// <param name="specificationId">Identifiant de la spécification de l'animal des données à charger</param>
		/// <returns>Les données chargées.</returns>
		[OperationContract]
		BusinessResult<LogTattooingFarrowingLoaded> LoadLogTattooingFarrowings(Guid farmId, FilterLogTattooingFarrowing filter, int specificationId);
		#endregion
	}
}
