using System;
using System.IO;

using Lanlavik.Data;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Permet de demander le flux du fichier descripteur.
    /// </summary>
    public class NeedFileDescriptorEventArgs : EventArgs
    {
        /// <summary>
        /// Chemin du fichier descripteur.
        /// </summary>
        public string FileDescriptorPath { get; set; }

        /// <summary>
        /// Flux du fichier descripteur.
        /// </summary>
        public Stream FileDescriptorStream { get; set; }

        /// <summary>
        /// Résultat métier de l'opération (erreur, etc.)
        /// </summary>
        public BusinessResult BusinessResult {get; set;}

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public NeedFileDescriptorEventArgs() {
            // Starts with an empty path and no stream; a handler is expected to fill one in and
            // report errors through BusinessResult.
            this.FileDescriptorPath = string.Empty;
            this.FileDescriptorStream = null;
            // A result object is always present, so handlers can record errors without a null
            // check.
            this.BusinessResult = new BusinessResult();
        }
     }
}
