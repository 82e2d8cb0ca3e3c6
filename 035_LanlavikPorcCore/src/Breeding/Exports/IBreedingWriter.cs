using System.IO;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
	/// <summary>Interface d'écriture des exports des paramètres complémentaires des moyens de production</summary>
	public interface IBreedingWriter : IDataExchangeWriter
	{
		/// <summary>Formate le flux à partir des données à exporter</summary>
		/// <param name="data">Données à exporter</param>
		/// <returns>Flux contenant les données à exporter</returns>
		Stream FormatData(ExportBreedingData data);
	}
}
