using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.DataExchange
{
    /// <summary>
    /// Classe de services de gestion des formats des données d&apos;échanges.
    /// </summary>
    public class DataExchangeService : ServiceBase, IDataExchangeService
    {
        /// <summary>
        /// Charge les entêtes des formats des données d&apos;échanges.
        /// </summary>
        /// <returns>Liste des formats des données d&apos;échanges paramétrés pour l&apos;utilisateur courant.</returns>
        public BusinessResult<List<DataExchangeFormat>> LoadDataExchangeFormats()
        {
            // Returns every format in the table, with no filtering by user or domain.
            return DataExchangeDal.LoadDataExchangeFormat();
        }
    }
}
