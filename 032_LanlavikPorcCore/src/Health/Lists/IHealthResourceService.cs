using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Interface du service des ressources de santé
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IHealthResourceService : IServiceBase
	{
		#region Public methodes

		/// <summary>
		/// Charger les classes thérapeutiques
		/// </summary>
		/// <returns>Les classes thérapeutiques chargées</returns>
		[OperationContract]
		BusinessResult<List<TherapeuticClass>> LoadTherapeuticClasses();

		/// <summary>
		/// Charger les unités sanitaires
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal des préférences à charger</param>
		/// <returns>Les unités sanitaires chargées</returns>
		[OperationContract]
		BusinessResult<List<HealthUnit>> LoadHealthUnits(int specificationId);

		/// <summary>
		/// Charger les facteurs de conversion des unités sanitaires
		/// </summary>
		/// <param name="specificationId">Identifiant de la spécification de l'animal des préférences à charger</param>
		/// <returns>Les facteurs de conversion des unités sanitaires chargés</returns>
		[OperationContract]
		BusinessResult<List<UnitFactor>> LoadUnitFactors(int specificationId);

		/// <summary>
		/// Charger les familles de motifs
		/// </summary>
		/// <returns>Les familles de motifs chargées</returns>
		[OperationContract]
		BusinessResult<List<HealthReasonFamily>> LoadHealthReasonFamilies();

		/// <summary>
		/// Charger les voies d'administrations
		/// </summary>
		/// <returns>Les voies d'administrations chargées</returns>
		[OperationContract]
		BusinessResult<List<AdministrationRoute>> LoadAdministrationRoutes();

		/// <summary>
		/// Sauvegarder le dernier référentiel
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation pour laquelle il faut sauvegarder le dernier référentiel</param>
		/// <param name="repositoryId">Identifiant du dernier référentiel la sauvegarder (le pointeur aura la valeur Guid.Empty si le référentiel est de type "Local")</param>
		/// <param name="kind">Type de référentiel santé à enregistrer</param>
		/// <returns>Résultat de la sauvegarde</returns>
		[OperationContract]
		BusinessResult SaveLastHealthRepository(Guid farmId, Guid repositoryId, RepositoryKind kind);

		/// <summary>
		/// Charger le dernier référentiel
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation pour laquelle il faut charger le dernier référentiel</param>
		/// <param name="kind">Type de référentiel santé à charger</param>
		/// <returns>Le dernier référentiel chargé ou Guid.Empty si aucun n'a été enregistré où le référentiel est de type "Local"</returns>
		[OperationContract]
		BusinessResult<Guid> LoadLastHealthRepository(Guid farmId, RepositoryKind kind);

		/// <summary>
		/// Charger les familles de motifs de santé d'un référentiel
		/// </summary>
		/// <returns>Les familles de motifs de santé du référentiel chargées</returns>
		[OperationContract]
		BusinessResult<List<RepositoryHealthReasonFamily>> LoadRepositoryHealthReasonFamilies();

		/// <summary>
		/// Charger les classes thérapeutiques d'un référentiel
		/// </summary>
		/// <returns>Les classes thérapeutiques du référentiel chargées</returns>
		[OperationContract]
		BusinessResult<List<RepositoryTherapeuticClass>> LoadRepositoryTherapeuticClasses();

		#endregion
	}
}
