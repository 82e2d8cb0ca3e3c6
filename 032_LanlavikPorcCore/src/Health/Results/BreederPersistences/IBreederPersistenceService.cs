using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Results.BreederPersistences;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
	/// <summary>
	/// Interface du service des résultats persistance reproducteur sanitaire
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IBreederPersistenceService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les résultats de persistances reproducteur sanitaire
		/// </summary>
		/// <param name="filter">Filtre pour charger les résultats de persistances reproducteur sanitaire</param>
		/// <param name="firstBreederId">Identifiant du premier reproducteur chargé</param>
		/// <param name="nbRecord">Nombre maximum de résultat à charger</param>
		/// <param name="today">Date du jour du poste de travail</param>
		/// <returns>Les résultats de persistances reproducteur sanitaire chargés</returns>
		[OperationContract]
		PaginatedBusinessResult<Guid?, List<BreederPersistence>> LoadBreederPersistencePaginated(FilterBreederPersistence filter, Guid? firstBreederId, int nbRecord, DateTime today);
		#endregion
	}
}
