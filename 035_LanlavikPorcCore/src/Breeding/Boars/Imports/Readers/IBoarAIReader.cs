using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.DataExchange;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports.Readers
{
	/// <summary>Interface d'un lecteur d'IA verrat</summary>
	public interface IBoarAIReader : IDataExchangeReader, IDisposable
	{
		/// <summary>Lit les IA verrat</summary>
		/// <param name="setting">Paramètres de lecture</param>
		/// <returns>IA verrat</returns>
		BusinessResult<List<ImportBoarAIData>> ReadBoarAIs(ImportBoarAISetting setting);
	}
}
