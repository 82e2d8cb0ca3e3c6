using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Interface du service des motifs de santé
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IHealthReasonService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les motifs
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage pour lequel il faut charger les motifs</param>
		/// <returns>Les motifs chargés</returns>
		[OperationContract]
		BusinessResult<List<HealthReason>> LoadHealthReasons(Guid farmId);

		/// <summary>
		/// Charger un motif provenant d’un référentiel
		/// </summary>
		/// <param name="id">Identifiant du motif à charger</param>
		/// <returns>Les données d'un motif</returns>
		[OperationContract]
		BusinessResult<HealthReason> LoadHealthReason(Guid id);

		/// <summary>
		/// Ajouter un nouveau motif
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage du motif à ajouter</param>
		/// <param name="healthReason">Motif à ajouter</param>
		/// <returns>Résultat de l'ajout</returns>
		[OperationContract]
		BusinessResult AddHealthReason(Guid farmId, HealthReason healthReason);

		/// <summary>
		/// Ajouter des motifs provenant d’un référentiel
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage des motifs provenant d’un référentiel qu’on veut ajouter</param>
		/// <param name="healthReasons">Motif provenant d'un référentiel à ajouter</param>
		/// <returns>Résultat de l'ajout</returns>
		[OperationContract]
		BusinessResult AddHealthReasons(Guid farmId, List<HealthReason> healthReasons);

		/// <summary>
		/// Modifier un motif
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage du motif à modifier</param>
		/// <param name="healthReason">Motif à modifier</param>
		/// <returns>Résultat de la modification</returns>
		[OperationContract]
		BusinessResult UpdateHealthReason(Guid farmId, HealthReason healthReason);

		/// <summary>
		/// Supprimer des motifs
		/// </summary>
		/// <param name="ids">Identifiants des motifs à supprimer</param>
		/// <returns>ids des Motif non supprimer pour cause de n'est plus utiliser</returns>
		[OperationContract]
		BusinessResult<List<Guid>> DeleteHealthReasons(List<Guid> ids);

		/// <summary>
		/// Charger les motifs provenant d’un référentiel à partir de l’identifiant d’un référentiel
		/// </summary>
		/// <param name="repositoryId">Identifiant du référentiel des motifs à charger</param>
		/// <returns>Les motifs provenant d’un référentiel à partir de l’identifiant d’un référentiel chargés</returns>
		[OperationContract]
		BusinessResult<List<RepositoryHealthReason>> LoadRepositoryHealthReasons(Guid repositoryId);
		#endregion
	}
}
