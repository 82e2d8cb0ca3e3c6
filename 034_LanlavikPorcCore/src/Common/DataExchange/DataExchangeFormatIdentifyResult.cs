namespace Lanlavik.Porc.Core.Common.DataExchange
{
    /// <summary>
    /// Résultat de la recherche d'un format d'échange pour un fichier
    /// </summary>
    public class DataExchangeFormatIdentifyResult
    {
        /// <summary>
        /// Format d'échange à utiliser
        /// </summary>
        public DataExchangeFormat Format { get; set; }

        /// <summary>
        /// Reader à utiliser
        /// </summary>
        public IDataExchangeReader Reader { get; set; }
    }
}
