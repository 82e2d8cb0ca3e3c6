using System;
using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
    /// <summary>
    /// Entité spécifique TopigsSesame décrivant la destination des données exportées.
    /// </summary>
    public class ExportTopigsSesameTarget : ExportDataTarget
    {
        /// <summary>
        /// Propriété FTPServerAddress (System.String)
        /// </summary>
        public String FTPServerAddress { get; set; }

        /// <summary>
        /// Propriété FTPServerLogOn (System.String)
        /// </summary>
        public String FTPServerLogOn { get; set; }

        /// <summary>
        /// Propriété FTPServerPassword (System.String)
        /// </summary>
        public String FTPServerPassword { get; set; }

        /// <summary>
        /// Propriété FTPServerUseSSL (System.Boolean)
        /// </summary>
        public Boolean FTPServerUseSSL { get; set; }

        /// <summary>
        /// Constructeur de l'entity ExportTopigsSesameTarget
        /// </summary>
        public ExportTopigsSesameTarget()
        {
        }
    }
}
