using System.ServiceModel;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	/// <summary>
	/// Interface du service de streaming d'export genétique
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IExportGeneticServiceStreaming : IServiceBase
	{
		#region publiques methodes

		/// <summary>
		/// Obtenir des exports génétiques
		/// </summary>
		/// <param name="parameter">paramètres de streaming</param>
		/// <returns>Stream de réponse</returns>
		[OperationContract]
		ExportDataLoadResponse LoadData(ExportGeneticLoadStreamingParameter parameter);

		#endregion
	}
}
