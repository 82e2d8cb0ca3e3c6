using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.DataExchange;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
	/// <summary>Interface d'un lecteur de généalogies</summary>
	public interface IGenealogyReader : IDataExchangeReader, IDisposable
	{
		/// <summary>Lit les généalogies</summary>
		/// <param name="setting">Paramètres de lecture</param>
		/// <returns>Généalogies</returns>
		BusinessResult<List<ImportGenealogyData>> ReadGenealogies(ImportGenealogySetting setting);
	}
}
