using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.DataExchange;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
	/// <summary>Interface d'un lecteur de données d'importation des moyens de production</summary>
	public interface IImportBreedingReader : IDataExchangeReader, IDisposable
	{
		/// <summary>Lit les structures contenues dans un flux</summary>
		/// <param name="streams">Flux de données contenant les données à lire</param>
		/// <param name="countryCode">Code pays</param>
		/// <returns>Structures extraites du flux</returns>
		BusinessResult<List<ImportBreedingProductionUnitSelect>> ReadImportBreedingProductionUnits(Dictionary<String, Stream> streams, CountryCode countryCode);

		/// <summary>
		/// Reads the breeder data for the production units chosen from
		/// ReadImportBreedingProductionUnits. The preferences and the genetic module flag control
		/// what is read and checked. Today is passed in rather than read from the clock.
		/// </summary>
		BusinessResult<ImportBreedingReadData> ReadImportBreedingBreeder(Dictionary<String, Stream> streams,
			List<ImportBreedingProductionUnitSelect> productionUnits, CountryCode countryCode, DateTime today,
			PreferenceSpecification preferenceSpecification, PreferenceLimit preferenceLimit, Boolean haveGeneticModule);
	}
}
