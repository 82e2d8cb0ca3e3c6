using System;
using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit une cible d'export IFIP
    /// </summary>
    public class ExportHealthIfipTarget : ExportDataTarget
    {
        /// <summary>
        /// Type de cible d'export
        /// </summary>
        public ExportDataTargetKind TargetKind { get; set; }

        /// <summary>
        /// Chemin
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Nom du fichier
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Destinataire du mail
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Exportation Compresse
        /// </summary>
        public bool IsCompress { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportHealthIfipTarget() : base()
        {
            // Compression is on by default, so a target built without setting IsCompress exports
            // compressed.
            IsCompress = true;
        }
    }
}
