using System.ServiceModel;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Exports
{
	/// <summary>
	/// Interface du service de streaming d'export santé
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IExportHealthServiceStreaming : IServiceBase
	{
		#region publiques methodes

		/// <summary>
		/// Obtenir des exports santé
		/// </summary>
		/// <param name="parameter">paramètres de streaming</param>
		/// <returns>Stream de réponse</returns>
		[OperationContract]
		ExportDataLoadResponse LoadData(ExportHealthLoadStreamingParameter parameter);

		#endregion
	}
}
