using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Lanlavik.IO;

namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// Représente le package du document généré à l'aide des xdp.
    /// </summary>
    /// <remarks>
    /// Ne peux pas être instancier en dehors de la librairie avec un stream ou un nom de fichier.
    /// </remarks>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class DocumentPackage : DisposableBase
    {
        /// <summary>
        /// Représente le flux du package. 
        /// Si un nom de fichier est fourni un FileStream est utilisé.
        /// Si un flux est fourni, il est utilisé tel quel.
        /// </summary>
        internal Stream Stream { get; set; }

        /// <summary>
        /// Liberation des composants managés
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Disposes only what is still held; after ToStream the property is null and the caller
            // owns the stream.
            base.DisposeManagedResources();
            if (Stream != null)
            {
                Stream.Dispose();
            }
        }

        /// <summary>
        /// Retourne le flux du package pour utilisation contenant les données.
        /// </summary>
        /// <returns>Le flux du package existant.</returns>
        /// <remarks>
        /// L'invocation de cette méthode supprime l'instance du document package
        /// </remarks>
        public virtual Stream ToStream()
        {
            // Hands the stream over and forgets it, so disposing this package afterwards no longer
            // closes it.
            Stream result = Stream;
            this.Stream = null;
            return result;
        }

        /// <summary>
        /// Constructeur interne du Document Package
        /// </summary>
        internal DocumentPackage() { }


        /// <summary>
        /// Créé un Document Package à partir d'un flux de données en cours d'utilisation.
        /// </summary>
        /// <param name="streamedDocumentPackage">Flux en cours d'utilisation contenant les données du package. Peut être nul.</param>
        /// <returns>Un document Package pour le flux n'utilisant pas le flux (par défaut copy close).</returns>
        /// <remarks>
        /// Si le flux fournit n'est pas seekable, les données sont chargées dans un flux de données en mémoire.
        /// </remarks>
        /// <param name="length">Longueur du flux optionnel. Aucune longueur donne lecture jusqu'à la fin du flux.</param>
        /// <exception cref="ArgumentNullException">si streamedDocumentPackage nul ou vide.</exception>
        public static DocumentPackage FromStream(Stream streamedDocumentPackage, long length = 0)
        {
            // A null stream is rejected; a seekable stream is kept as is, with no copy and no
            // length check.
            if (streamedDocumentPackage == null)
            {
                throw new ArgumentNullException("streamedDocumentPackage", "The stream used as package .xdp must be exist and contain data.");
            }
            
            DocumentPackage newOne = new DocumentPackage();
            
            Stream actualStream = streamedDocumentPackage;
            // Non-seekable input is copied to memory and rewound so later readers can seek; a
            // length of 0 reads to the end of the source.
            if (!streamedDocumentPackage.CanSeek)
            {
                MemoryStream mStream = new MemoryStream();
                StreamHelper.CopyStream(streamedDocumentPackage, mStream, length);
                mStream.Seek(0, SeekOrigin.Begin);
                actualStream = mStream;
                // Only an empty copy is rejected here, since only the buffered path can cheaply
                // know its length.
                if (mStream == null || mStream.Length == 0)
                {
                    // Nécessaire car utilisation du seek sur le flux.
                    throw new ArgumentNullException("streamedDocumentPackage", "The stream used as package .xdp must be exist and contain data.");
                }
            }
            
            newOne.Stream = actualStream;

            return newOne;
        }

        /// <summary>
        /// Créé un Document Package à partir d'un fichier sur disque contenant le package.
        /// </summary>
        /// <remarks>
        /// Le package n'est pas supprimé du disque après utilisation.
        /// </remarks>
        /// <param name="pathDocumentPackage">Chemin vers le Document Package.</param>
        /// <returns>Un document Package pour le fichier donné.</returns>
        public static DocumentPackage FromFile(string pathDocumentPackage)
        {
            return FromFile(pathDocumentPackage, false);
        }

        /// <summary>
        /// Créé un Document Package à partir d'un fichier sur disque contenant le package.
        /// </summary>
        /// <param name="pathDocumentPackage">Chemin vers le Document Package.</param>
        /// <param name="deleteFileOnClose">Supprimer le document package s'il n'est plus utilisé.</param>
        /// <returns>Un document Package pour le fichier donné.</returns>
        public static DocumentPackage FromFile(string pathDocumentPackage, bool deleteFileOnClose)
        {
            // A missing file is reported as ArgumentNullException rather than
            // FileNotFoundException, so callers catching by type must expect it.
            if (!File.Exists(pathDocumentPackage))
            {
                throw new ArgumentNullException("pathDocumentPackage", "The file used as package .xdp must be exist.");
            }

            DocumentPackage newOne = new DocumentPackage();
            
            if (deleteFileOnClose)
            {
                // DeleteOnClose removes the file when the stream is disposed; FileShare.Delete
                // lets that deletion proceed while it is open.
                newOne.Stream = new FileStream(pathDocumentPackage, FileMode.Open, FileAccess.Read, FileShare.Delete, 8192, FileOptions.DeleteOnClose);
            }
            else
            {
                newOne.Stream = new FileStream(pathDocumentPackage, FileMode.Open, FileAccess.Read);
            }

            return newOne;
        }
    }
}
