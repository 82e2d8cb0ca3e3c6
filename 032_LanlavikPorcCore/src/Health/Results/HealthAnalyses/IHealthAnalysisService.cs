using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Results.HealthAnalyses;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
	/// <summary>
	/// Interface du service des analyses sanitaires
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IHealthAnalysisService : IServiceBase
	{
		#region Public methodes
		/// <summary>
		/// Charger les données nécessaires à l'analyse sanitaire des reproducteurs
		/// </summary>
		/// <param name="filter">Filtre pour charger les analyses de santé</param>
		/// <returns>Les analyses sanitaires des reproducteurs chargées</returns>
		[OperationContract]
		BusinessResult<HealthAnalysisLoaded> LoadBreederHealthAnalysis(FilterHealthAnalysis filter);

		/// <summary>
		/// Charger les données nécessaires à l'analyse sanitaire des porcs allaitants
		/// </summary>
		/// <param name="filter">Filtre pour charger les analyses de santé</param>
		/// <returns>Les analyses sanitaires des porcs allaitants chargées</returns>
		[OperationContract]
		BusinessResult<HealthAnalysisLoaded> LoadPigletHealthAnalysis(FilterHealthAnalysis filter);
		#endregion
	}
}
