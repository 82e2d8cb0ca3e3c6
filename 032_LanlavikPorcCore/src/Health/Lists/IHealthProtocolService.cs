using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Projections;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Interface du service des protocoles sanitaires
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IHealthProtocolService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les protocoles utilisables en saisie d'une UP, dont l'identifiant a la valeur spécifiée par le paramètre firstHealthProtocolId a partir du premier chargé
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP pour laquelle il faut charger les protocoles</param>
		/// <param name="nbMax">Nombre maximum de protocole à charger</param>
		/// <param name="firstHealthProtocolId">Identifiant du protocole à partir du premier protocole chargé, null pour charger tous les protocoles</param>
		/// <returns>Les protocoles chargés</returns>
		[OperationContract]
		PaginatedBusinessResult<Guid?, List<HealthProtocol>> LoadHealthProtocols(Guid productionUnitId, int nbMax, Guid? firstHealthProtocolId);

		/// <summary>
		/// Ajouter un protocole sanitaire à l'UP spécifiée
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dans laquelle il faut ajouter le protocole sanitaire</param>
		/// <param name="specificationId">Identifiant de la spécification de l'animal pour les coques de truies</param>
		/// <param name="healthProtocol">Protocole sanitaire à ajouter</param>
		/// <returns>Résultat de l'ajout</returns>
		[OperationContract]
		BusinessResult AddHealthProtocol(Guid productionUnitId, int specificationId, HealthProtocol healthProtocol);

		/// <summary>
		/// Modifier un protocole sanitaire de l'UP spécifiée
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'UP dans laquelle il faut modifier le protocole sanitaire</param>
		/// <param name="specificationId">Identifiant de la spécification de l'animal pour les coques de truies</param>
		/// <param name="healthProtocol">Protocole sanitaire à modifier</param>
		/// <returns>Résultat de la modification</returns>
		[OperationContract]
		BusinessResult UpdateHealthProtocol(Guid productionUnitId, int specificationId, HealthProtocol healthProtocol);

		/// <summary>
		/// Supprimer les protocoles avec les identifiants spécifiés de l'UP
		/// </summary>
		/// <param name="ids">Identifiants des protocoles sanitaires à supprimer</param>
		/// <returns>Résultat de la suppression</returns>
		[OperationContract]
		BusinessResult DeleteHealthProtocols(List<Guid> ids);

		/// <summary>
		/// Charger les données du service de projections des némédications pour une UP donnée
		/// </summary>
		/// <param name="farmGroupId">Identifiant du group d'SPF</param>
		/// <param name="filter">Filtre représentant les données à charger</param>
		/// <param name="today">Date du jour du poste de travail </param>
		/// <returns>Les données chargées</returns>
		[OperationContract]
		BusinessResult<ProjectionHealthLoaded> GetHealthProtocolProjection(Guid farmGroupId, HealthProjectionFilter filter, DateTime today);

		#endregion
	}
}
