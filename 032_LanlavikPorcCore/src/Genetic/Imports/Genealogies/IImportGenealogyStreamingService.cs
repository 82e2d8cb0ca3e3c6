using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
	/// <summary>
	/// Interface du service de streaming d'import genealogie
	/// </summary>
	[ServiceContract]
	[StandardFaults]
	public interface IImportGenealogyStreamingService : IServiceBase
	{
		#region publiques methodes

		/// <summary>
		/// Importer des généalogies
		/// </summary>
		/// <param name="parameter">paramètres de streaming</param>
		/// <returns>Stream de réponse</returns>
		[OperationContract]
		StreamResponse ImportGenealogies(ImportGenealogyStreamParameter parameter);

		#endregion
	}
}
