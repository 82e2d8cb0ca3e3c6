/*
 * Builds or edits a zip archive through the inherited _zipFile and writes it back to a file path
 * or to a caller's stream. Entries added as streams are buffered in memory while the buffered
 * total stays under a limit, and are otherwise spilled to temporary files that the archive opens
 * only while saving. An archive opened from a non-empty seekable stream is first copied to a
 * temporary zip file, edited there, and copied back into the stream by Save. Save or SaveSfx has
 * to run before Close, because Close deletes the temporary directory and disposes the memory
 * buffers that pending entries still read from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Ionic.Zip;
using Zip = Ionic.Zip;
using Zlib = Ionic.Zlib;

namespace Lanlavik.IO.Ionic
{
    #region FileSetWriterIonic

    /// <summary>
    /// Relies on the base class for _zipFile and Close; this class adds entry writing, saving and
    /// temporary-file cleanup.
    /// </summary>
    internal class FileSetWriterIonic : FileSetReaderIonic, IFileSetWriter
    {
        #region Fields

        /// <summary>
        /// Created lazily by the first entry spilled to disk or by the stream constructor; empty
        /// means none exists yet, and Close deletes it with everything in it.
        /// </summary>
        private string _tempDirectory = string.Empty;

        /// <summary>
        /// Holds the last value set through CompressionLevel, while the archive holds the mapped
        /// library level.
        /// </summary>
        private FileSetCompressionLevel _compressionLevel = FileSetCompressionLevel.Normal;

        /// <summary>
        /// Set only by the stream constructors; null means Save writes to the archive's own file.
        /// </summary>
        private Stream _currentFileSetStream;

        /// <summary>
        /// Memory buffers handed to the archive as entry sources; they stay open until Close
        /// because the archive reads them only when it saves.
        /// </summary>
        private List<MemoryStream> _listOfMemoryContentStream;

        /// <summary>
        /// Running total of buffered bytes, checked against _sizeMaxMemoryContentStreams before
        /// each new buffer.
        /// </summary>
        private long _sizeMemoryContentStreams;

        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760 bytes of buffered entry content.
        /// </summary>
        private const long DefaultSizeMaxMemoryContentStreams = 10 * 1024 * 1024;

        /// <summary>
        /// Path of the temporary copy of a non-empty input stream; empty when the archive was built
        /// new or from a path.
        /// </summary>
        private readonly string _currentTempZipFile = string.Empty;

        /// <summary>
        /// Only the full stream constructor changes this; the path constructors keep the 10 MiB
        /// default.
        /// </summary>
        private readonly long _sizeMaxMemoryContentStreams = DefaultSizeMaxMemoryContentStreams;

        /// <summary>
        /// Byte count at the last throttling pause, so a pause happens once per DefaulDeltaBytes
        /// rather than on every progress event.
        /// </summary>
        private long _lastBytesSaved;
        /// <summary>
        /// Pause length in milliseconds passed to Thread.Sleep; ActiveSleepOnZip overwrites it when
        /// the archive is set up.
        /// </summary>
        private int _sleepOnDebugMode = FileSetHelper.DefaultSleepTime;
        #endregion Fields

        #region Properties

        #region CompressionLevel

        /// <summary>
        /// The setter writes to _zipFile, so it can only be used once the archive exists.
        /// </summary>
        public FileSetCompressionLevel CompressionLevel
        {
            get { return _compressionLevel; }
            set
            {
                _compressionLevel = value;

                switch (_compressionLevel)
                {
                    case FileSetCompressionLevel.NotCompressed:
                        _zipFile.CompressionLevel = Zlib.CompressionLevel.None;
                        break;

                    case FileSetCompressionLevel.Maximum:
                        _zipFile.CompressionLevel = Zlib.CompressionLevel.BestCompression;
                        break;

                    case FileSetCompressionLevel.Fast:
                        _zipFile.CompressionLevel = Zlib.CompressionLevel.BestSpeed;
                        break;

                    // Normal and any value not listed above map to the library's default level.
                    default:
                        _zipFile.CompressionLevel = Zlib.CompressionLevel.Default;
                        break;
                }
            }
        }
        #endregion CompressionLevel

        #endregion Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// The source is opened with FileShare.ReadWrite so a file still open for writing elsewhere
        /// can be read; closing it on return is fine because AddFileStream copies the content
        /// before returning.
        /// </summary>
        public void AddFile(string id, string path)
        {
            using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                AddFileStream(id, stream);
            }
        }

        public void AddFileStream(string id, Stream contentStream)
        {
            // Rewinds so the whole content is copied even if the caller already read part of it; a
            // non-seekable stream is copied from wherever it stands.
            if (contentStream.CanSeek)
            {
                contentStream.Seek(0, SeekOrigin.Begin);
            }

            // Stays 0 when Length is unsupported, which sends the content to a temporary file.
            long lSaveStream = 0;
            try
            {
                lSaveStream = contentStream.Length;
            }
            catch (NotSupportedException)
            {
                // la taille peut ne pas être supportée, les streams ne servent pas qu'a lire des fichiers.
                // c'est le cas du stream renvoyé par webRequest.GetResponseStream Method()
            }

            // Buffers in memory only when the size is known and the new total stays strictly under
            // the limit: with 3 MiB already buffered and the 10 MiB default, a 6 MiB stream is
            // buffered (9 < 10) but an 8 MiB one goes to disk (11 > 10). Empty or unknown-length
            // streams always go to disk.
            if (lSaveStream > 0 && lSaveStream + _sizeMemoryContentStreams < _sizeMaxMemoryContentStreams)
            {
                /* on créer un memory stream pour chacun des filestream de la liste */
                if (_listOfMemoryContentStream == null)
                {
                    _listOfMemoryContentStream = new List<MemoryStream>();
                }
                MemoryStream memoryStream = new MemoryStream();
                StreamHelper.CopyStream(contentStream, memoryStream);
                _listOfMemoryContentStream.Add(memoryStream);
                // The copy leaves the position at the end, so the buffer is rewound for the
                // archive to read the entry from its start.
                memoryStream.Seek(0, SeekOrigin.Begin);
                _zipFile.AddEntry(id, memoryStream);
                // Only buffered content counts, so spilled entries do not use up the memory limit.
                _sizeMemoryContentStreams += lSaveStream;
            }
            else
            {
                // clacul d'un id unique
                if (string.IsNullOrEmpty(_tempDirectory))
                {
                    _tempDirectory = DirectoryHelper.CreateUniqueTempDirectory();
                }

                // A GUID-based name gives each spilled entry its own file inside the shared
                // temporary directory.
                string tempFileName = FileUtils.GetUniqueFileName(_tempDirectory, Guid.NewGuid());

                using (var fileStream = new FileStream(tempFileName, FileMode.Create))
                {
                    StreamHelper.CopyStream(contentStream, fileStream);
                }

                // The archive opens the temporary file only while writing this entry during a save
                // and closes it right after, so no handle stays open between saves, but the file
                // must still exist at that moment.
                _zipFile.AddEntry(id, (name) => File.Open(tempFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)
                                    , (name, streamEntry) =>
                                    {
                                        streamEntry.Close();
                                    });
            }
        }

        #region Comment

        /// <summary>
        /// Reads and writes the archive-level comment stored in the zip.
        /// </summary>
        public string Comment
        {
            get { return _zipFile.Comment; }
            set
            {
                _zipFile.Comment = value;
            }
        }
        #endregion Comment

        #region Save
        /// <summary>
        /// Writes to one of three targets: the caller's stream through the temporary zip copy, the
        /// caller's stream directly, or the archive's own file for the path constructors.
        /// </summary>
        public void Save()
        {
            if (_currentFileSetStream != null)
            {
                // Rewinds the caller's stream so the archive overwrites it from the start.
                if (_currentFileSetStream.CanSeek && _currentFileSetStream.Position != 0)
                {
                    _currentFileSetStream.Seek(0, SeekOrigin.Begin);
                }

                if (!string.IsNullOrEmpty(_currentTempZipFile))
                {
                    // Saves into the temporary zip file the archive was opened from, then copies
                    // that file over the caller's stream.
                    _zipFile.Save();
                    using (var tempFileStream = new FileStream(_currentTempZipFile, FileMode.Open, FileAccess.Read))
                    {
                        StreamHelper.CopyStream(tempFileStream, _currentFileSetStream);
                        // Truncates the stream to the new archive size so bytes of a longer
                        // previous archive do not trail it; e.g. 5,000 old bytes replaced by a
                        // 4,000-byte archive leave a length of 4,000.
                        _currentFileSetStream.SetLength(tempFileStream.Length);
                    }
                }
                else
                {
                    // Reached when the stream was empty or non-seekable at construction; the new
                    // archive is written straight into it.
                    _zipFile.Save(_currentFileSetStream);
                }
            }
            else
            {
                // Path constructors: saves to the file the archive was created from.
                _zipFile.Save();
            }
        }

        /// <summary>
        /// Writes a self-extracting archive built with stubFileName, into the caller's stream
        /// (rewound first) when there is one.
        /// </summary>
        public void SaveSfx(string stubFileName)
        {
            if (_currentFileSetStream != null)
            {
                if (_currentFileSetStream.CanSeek && _currentFileSetStream.Position != 0)
                {
                    _currentFileSetStream.Seek(0, SeekOrigin.Begin);
                }
                _zipFile.SaveSelfExtractor(stubFileName, _zipFile.Name, _currentFileSetStream);
            }
            else
            {
                _zipFile.SaveSelfExtractor(stubFileName, _zipFile.Name);
            }
        }
        #endregion Save

        #region DeleteFile
        /// <summary>
        /// Removes the entry named id; the output changes only at the next save.
        /// </summary>
        public void DeleteFile(string id)
        {
            _zipFile.RemoveEntry(id);
        }
        #endregion DeleteFile

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Called by each full constructor right after _zipFile is created, because the
        /// CompressionLevel setter writes to it.
        /// </summary>
        private void InitFileZip(FileSetCompressionLevel compressionLevel)
        {
            CompressionLevel = compressionLevel;
            // A threshold of -1 turns off the library's parallel deflate, so each entry is
            // compressed on a single thread.
            _zipFile.ParallelDeflateThreshold = -1;
            _zipFile.Encryption = EncryptionAlgorithm.None;

            // ActiveSleepOnZip always assigns the pause length; the progress handler is attached
            // only when it returns true.
            if (FileSetHelper.ActiveSleepOnZip(out _sleepOnDebugMode))
            {
                _zipFile.SaveProgress += ZipFileSaveProgress;
            }
            // Uses Zip64 extensions only when an entry or the archive needs them.
            _zipFile.UseZip64WhenSaving = Zip64Option.AsNecessary;
        }

        private void ZipFileSaveProgress(object sender, SaveProgressEventArgs e)
        {
            // Pauses once at least DefaulDeltaBytes have been transferred since the last pause;
            // with a delta of 1,000, progress at 400, 900 and 1,200 bytes pauses only at 1,200.
            if (e.BytesTransferred - _lastBytesSaved >= FileSetHelper.DefaulDeltaBytes)
            {
                _lastBytesSaved = e.BytesTransferred;
                Thread.Sleep(_sleepOnDebugMode);
            }
        }
        #endregion Private Methods

        #endregion Methods

        #region Constructors

        public FileSetWriterIonic(string fileSetName, FileSetMode fileSetMode)
            : this(fileSetName, fileSetMode, FileSetCompressionLevel.Normal, null)
        {
        }

        public FileSetWriterIonic(string fileSetName, FileSetMode fileSetMode, System.Text.Encoding encoding)
            : this(fileSetName, fileSetMode, FileSetCompressionLevel.Normal, encoding)
        {

        }

        public FileSetWriterIonic(string fileSetName, FileSetMode fileSetMode, FileSetCompressionLevel compressionLevel)
            : this(fileSetName, fileSetMode, compressionLevel, null)
        {

        }

        public FileSetWriterIonic(string fileSetName, FileSetMode fileSetMode, FileSetCompressionLevel compressionLevel, System.Text.Encoding encoding)
        {
            // Open needs an existing file, Create deletes any existing file so the archive starts
            // empty, and any other mode leaves the path as it is.
            if (fileSetMode == FileSetMode.Open && !File.Exists(fileSetName))
            {
                throw new FileNotFoundException("Can't open the file " + fileSetName);
            }

            if (fileSetMode == FileSetMode.Create && (File.Exists(fileSetName)))
            {
                File.Delete(fileSetName);
            }
            try
            {
                // An encoding, when given, is passed to the library for entry names; null keeps
                // the library default.
                if (encoding != null)
                {
                    _zipFile = new ZipFile(fileSetName, encoding);
                }
                else
                {
                    _zipFile = new ZipFile(fileSetName);
                }
                // Runs inside the try so a ZipException raised during setup is wrapped as well.
                InitFileZip(compressionLevel);

            }
            catch (ZipException E)
            {
                // Library errors surface as FileSetException, with the original as inner
                // exception.
                throw new FileSetException(E.Message, E);
            }
        }

        public FileSetWriterIonic(Stream fileSetStream)
            : this(fileSetStream, FileSetCompressionLevel.Normal)
        {
        }

        public FileSetWriterIonic(Stream fileSetStream, System.Text.Encoding encoding)
            : this(fileSetStream, FileSetCompressionLevel.Normal, encoding)
        {

        }

        public FileSetWriterIonic(Stream fileSetStream, FileSetCompressionLevel compressionLevel)
            : this(fileSetStream, compressionLevel, null, DefaultSizeMaxMemoryContentStreams)
        {
        }

        public FileSetWriterIonic(Stream fileSetStream, FileSetCompressionLevel compressionLevel, System.Text.Encoding encoding)
            : this(fileSetStream, compressionLevel, encoding, DefaultSizeMaxMemoryContentStreams)
        {

        }

        /// <summary>
        /// Edits a copy of a non-empty seekable stream through a temporary zip file, or starts a
        /// new archive for any other stream; sizeMaxMemoryContentStreams sets the buffering limit
        /// used by AddFileStream.
        /// </summary>
        public FileSetWriterIonic(Stream fileSetStream, FileSetCompressionLevel compressionLevel, System.Text.Encoding encoding, long sizeMaxMemoryContentStreams)
        {
            _currentFileSetStream = fileSetStream;
            bool createNewZip = true;
            _currentTempZipFile = string.Empty;

            // A null or empty stream gives a new empty archive that Save writes straight into the
            // stream. A non-seekable stream is treated as empty, because its length cannot be
            // read.
            if (fileSetStream != null && fileSetStream.CanSeek && fileSetStream.Length > 0)
            {
                if (fileSetStream.CanSeek || fileSetStream.Position == 0)
                {
                    try
                    {
                        if (fileSetStream.Position != 0)
                        {
                            fileSetStream.Seek(0, SeekOrigin.Begin);
                        }

                        if (string.IsNullOrEmpty(_tempDirectory))
                        {
                            _tempDirectory = DirectoryHelper.CreateUniqueTempDirectory();
                        }

                        // The input is copied to a uniquely named file because the archive is then
                        // opened from a path; Save copies it back into the stream.
                        _currentTempZipFile = FileUtils.GetUniqueFileName(_tempDirectory, Guid.NewGuid());

                        if (File.Exists(_currentTempZipFile))
                        {
                            File.Delete(_currentTempZipFile);
                        }

                        using (var temporaryFileStream = new FileStream(_currentTempZipFile, FileMode.Create, FileAccess.ReadWrite))
                        {
                            StreamHelper.CopyStream(fileSetStream, temporaryFileStream);
                            // Set only after the copy completes; an IOException during the copy
                            // ends the constructor with FileSetException instead.
                            createNewZip = false;
                        }
                    }
                    catch (IOException E)
                    {
                        throw new FileSetException(E.Message, E);
                    }
                }
            }

            try
            {
                if (encoding != null)
                {
                    if (createNewZip)
                    {
                        _zipFile = new Zip.ZipFile(encoding);
                    }
                    else
                    {
                        _zipFile = new Zip.ZipFile(_currentTempZipFile, encoding);
                    }
                }
                else
                {
                    if (createNewZip)
                    {
                        _zipFile = new ZipFile();
                    }
                    else
                    {
                        _zipFile = new ZipFile(_currentTempZipFile);
                    }
                }

                // Assigned after the archive is created; AddFileStream compares against this
                // limit.
                _sizeMaxMemoryContentStreams = sizeMaxMemoryContentStreams;

                InitFileZip(compressionLevel);

            }
            catch (ZipException E)
            {
                throw new FileSetException(E.Message, E);
            }
        }
        #endregion Constructors

        #region Overriden Methods
        /// <summary>
        /// Base cleanup runs first and temporary files and buffers go afterwards, which is why
        /// saves have to happen before Close.
        /// </summary>
        public override void Close()
        {
            base.Close();
            if (!string.IsNullOrEmpty(_tempDirectory))
            {
                // Deletes recursively: the temporary zip copy and every spilled entry file.
                DirectoryHelper.Delete(_tempDirectory, true);
            }

            if (_listOfMemoryContentStream != null)
            {
                foreach (MemoryStream memoryStream in _listOfMemoryContentStream)
                {
                    memoryStream.Dispose();
                }
                // Setting the list to null lets a later AddFileStream start a new list.
                _listOfMemoryContentStream.Clear();
                _listOfMemoryContentStream = null;
            }
        }
        #endregion Overriden Methods
    }
    #endregion FileSetWriterIonic
}
