using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace Lanlavik.IO
{
    /// <summary>Représente la description d'un fichier. Même depuis un flux.</summary>
    public class FileDescriptions
    {
        #region Encapsulation pour les héritiers
        /// <summary>
        /// PagesSize wraps this live list, so later changes also show through a wrapper already
        /// handed out.
        /// </summary>
        internal List<Rect> _pagesSize;
        #endregion

        #region Getters/Setters
        /// <summary>Le flux à l'origine du descripteur. Methode non setteable.</summary>
        /// <value><c>true</c> if this instance is stream; otherwise, <c>false</c>.</value>
        public bool IsStream { get; internal set; }

        /// <summary>Nom de fichier,chemin passé en paramètre. Methode non setteable.</summary>
        /// <value>The original path.</value>
        public string OriginalPath { get; internal set; }

        /// <summary>Nom de fichier (sans le chemin). Methode non setteable.</summary>
        /// <value>The name.</value>
        public string Name { get; internal set; }

        /// <summary>Nom du répertoire contenant le fichier (peut être void). Methode non setteable.</summary>
        /// <value>The name of the directory.</value>
        public string DirectoryName { get; internal set; }

        /// <summary>Chemin complet du fichier. Methode non setteable.</summary>
        /// <value>The full path.</value>
        public string FullPath { get; internal set; }

        /// <summary>Le fichier existe-il ? Methode non setteable.</summary>
        /// <value><c>true</c> if this instance is exists; otherwise, <c>false</c>.</value>
        public bool Exists { get; internal set; }

        /// <summary>Le fichier est en lecture seul. Methode non setteable.</summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly { get; internal set; }

        /// <summary>Type du fichier. Methode non setteable.</summary>
        /// <value>The type of the content.</value>
        public FileContentTypes ContentType { get; internal set; }

        /// <summary>Le fichier est-il signé numériquement. Methode non setteable.</summary>
        /// <value><c>true</c> if this instance is signed; otherwise, <c>false</c>.</value>
        public bool IsSigned { get; internal set; }

        /// <summary>Nombre de pages. Methode non setteable.</summary>
        /// <value>The page count.</value>
        public int PageCount { get; internal set; }

        /// <summary>Taille de chaque page du document. Methode non setteable.</summary>
        /// <value>The size of the pages.</value>
        public ReadOnlyCollection<Rect> PagesSize
        {
            get
            {
                // A new read-only view is made on each call, and it copies nothing.
                return new ReadOnlyCollection<Rect>(_pagesSize);
            }
        }
        #endregion

        #region Constructeurs
        /// <summary>Initializes a new instance of the <see cref="FileDescriptions"/> class.</summary>
        /// <param name="fileName">Nom (chemin complet) du fichier.</param>
        public FileDescriptions(string fileName)
        {
            IsStream = false;

            //On doit garder le nom du fichier pour la reconstitution de la description
            OriginalPath = fileName;

            //On reconstitue les informations
            Name = Path.GetFileName(OriginalPath);

            // FileInfo does not need the file to exist, and Exists then reports false. A null or
            // malformed fileName makes it throw.
            FileInfo fileInfo = new FileInfo(OriginalPath);

            DirectoryName = fileInfo.DirectoryName;
            FullPath = fileInfo.FullName;
            Exists = fileInfo.Exists;
            IsReadOnly = fileInfo.IsReadOnly;

            // These are left at defaults here: Unknow, unsigned, PageCount -1 and no pages, until
            // other code sets them.
            ContentType = FileContentTypes.Unknow;
            IsSigned = false;

            PageCount = -1;
            _pagesSize = new List<Rect>();
        }

        /// <summary>Initializes a new instance of the <see cref="FileDescriptions"/> class.</summary>
        /// <param name="stream">The stream.</param>
        public FileDescriptions(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream", "Stream cann't be void!");
            }

            IsStream = true;

            // Only a FileStream carries a path. For other streams, OriginalPath, Name,
            // DirectoryName and FullPath stay null, and Exists and IsReadOnly stay false.
            FileStream fStream = stream as FileStream;
            if (fStream != null)
            {
                OriginalPath = fStream.Name;

                //On reconstitue les informations
                Name = Path.GetFileName(OriginalPath);

                FileInfo fileInfo = new FileInfo(OriginalPath);

                DirectoryName = fileInfo.DirectoryName;
                FullPath = fileInfo.FullName;
                Exists = fileInfo.Exists;
                IsReadOnly = fileInfo.IsReadOnly;
            }

            ContentType = FileContentTypes.Unknow;
            IsSigned = false;

            PageCount = -1;
            _pagesSize = new List<Rect>();
        }
        #endregion
    }
}
