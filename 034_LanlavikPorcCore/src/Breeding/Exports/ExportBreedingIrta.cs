using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Filtre d'export
    /// </summary>
    public class ExportBreedingIrtaFilter : ExportDataFilter
    {

    }

    /// <summary>
    /// Object pour spécifier le type d'export
    /// </summary>
    public class ExportBreedingIrtaTarget : ExportDataTarget
    {
        /// <summary>
        /// Type d'Export
        /// </summary>
        public ExportDataTargetKind TargetKind { get; set; }
        /// <summary>
        /// Chemin du fichier
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Nom du fichier
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Indique si le fichier doit etre compressé
        /// </summary>
        public bool IsCompress { get; set; }
        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingIrtaTarget()
        {
            // IRTA : On compresse par défaut
            this.IsCompress = true;
        }
    }
}
