using System.IO;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	/// <summary>Interface d'écriture des exports des génétiques animaux</summary>
	public interface IGeneticWriter : IDataExchangeWriter
	{
		/// <summary>Formate le flux à partir des données à exporter</summary>
		/// <param name="data">Données à exporter</param>
		/// <returns>Flux contenant les données à exporter</returns>
		Stream FormatData(ExportGeneticData data);
	}
}
