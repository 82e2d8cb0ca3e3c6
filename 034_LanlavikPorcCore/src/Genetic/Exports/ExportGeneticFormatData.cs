namespace Lanlavik.Porc.Core.Genetic.Exports
{
    /// <summary>
    /// Classe de définition d'une donnée formatée générique
    /// </summary>
    public class ExportGeneticFormatData
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe ExportGeneticFormatData.
        /// </summary>
        public ExportGeneticFormatData()
        {

        }
    }
}
