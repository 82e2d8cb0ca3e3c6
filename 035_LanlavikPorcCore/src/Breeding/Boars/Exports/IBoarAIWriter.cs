using System.IO;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
	/// <summary>Interface d'écriture d'une interface d'exportation d'enregistrements d'IA verrat</summary>
	public interface IBoarAIWriter : IDataExchangeWriter
	{
		/// <summary>Formate le flux à partir des données à exporter</summary>
		/// <param name="data">Données à exporter</param>
		/// <returns>Flux contenant les données à exporter</returns>
		Stream FormatData(ExportBoarAIData data);
	}
}
