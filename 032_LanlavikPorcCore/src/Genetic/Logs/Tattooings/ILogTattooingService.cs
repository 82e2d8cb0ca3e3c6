using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Logs.Tattooings;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
	/// <summary>
	/// Interface du service du journal des tatouages
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface ILogTattooingService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les données liées au journal des mises bas tatoués pour un type de période et une UP
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation pour laquelle il faut charger les mises bas</param>
		/// <param name="productionUnitId">Identifiant de l'UP pour laquelle il faut charger les mises bas</param>
		/// <param name="kind">Type de période de mise bas à charger</param>
		/// <param name="today">Date du jour du poste de travail (Il faut utiliser la Date du jour du poste de travail à la place de DateTime.Now</param>
		/// <returns>Les données chargées.</returns>
		[OperationContract]
		BusinessResult<LogTattooingLoaded> LoadLogTattooingLoaded(Guid farmId, Guid productionUnitId, TattooingPeriodKind kind, DateTime today);

		/// <summary>
		/// Charger les données du journal des tatouages paginées
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation pour laquelle il faut charger les mises bas</param>
		/// <param name="filter">Filtre des tatouages</param>
		/// <returns>Les données chargées.</returns>
		[OperationContract]
		BusinessResult<LogTattooingLoaded> LoadLogTattooings(Guid farmId, FilterLogTattooing filter);
		#endregion
	}
}
