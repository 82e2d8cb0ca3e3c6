namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Classe de définition d'un fichier à importer
    /// </summary>
    public class ImportGenealogyFile
    {
        /// <summary>
        /// Obtient ou définit le nom du fichier
        /// </summary>
        public string FileName { get; set; }
    }
}
