using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Object pour spécifier le type d'export
    /// </summary>
    public class ExportBreedingVsiIfipTarget : ExportDataTarget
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
        /// Email
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Indique si le fichier doit etre compressé
        /// </summary>
        public bool IsCompress { get; set; }
        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingVsiIfipTarget()
        {
            // VSI : On compresse par défaut
            this.IsCompress = true;
        }
    }
}
