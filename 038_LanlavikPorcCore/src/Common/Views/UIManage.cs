using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Reports;
using System;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Classe d'interface utilisateur introduit pour la gestion d'une vue
    /// </summary>
    public class UIManage
    {
        /// <summary>
        /// Clef primaire : Id de la vue
        /// </summary>
        [Key]
        public System.Guid Id { get; set; }
        /// <summary>
        /// Nom de la vue
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Type de la vue
        /// </summary>
        public ViewKind Kind { get; set; }
        /// <summary>
        /// Orientation d'impression mémorisée par l'utilisateur
        /// </summary>
        public ReportSetting PrinterOrientation { get; set; }
    }
}
