namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Classe de définition du déroulement d'un import
    /// </summary>
    public class ImportGenealogyProgress
    {
        /// <summary>
        /// Obtient ou définit la valeur du Progress 
        /// </summary>
        public int PercentValue { get; set; }

        /// <summary>
        /// Obtient ou définit le label du déroulement 
        /// </summary>
        public string Label { get; set; }
    }
}
