using System;
using System.Collections.ObjectModel;
using System.IO;

namespace Lanlavik.IO
{
    /// <summary>
    /// Read-only access to file set.
    /// </summary>
    public interface IFileSetReader : IDisposable
    {
        /// <summary>
        /// Returns the list of files in the file set.
        /// </summary>
        Collection<String> Files { get; }

        /// <summary>
        /// Indicates if set file contains the argument file.
        /// </summary>
        /// <param name="id">Unique file name without extension.</param>
        /// <returns>True if the file set contains the file.</returns>
        Boolean ContainsFile(String id);

        /// <summary>
        /// Gets a file in the file set.
        /// </summary>
        /// <param name="id">Unique file name without extension.</param>
        /// <param name="path">File path where the file has to be saved.</param>
        void GetFile(String id, String path);

        /// <summary>
        /// Gets a file in the file set.
        /// </summary>
        /// <param name="id">Unique file name without extension.</param>
        /// <param name="stream">Stream where file has to be write.</param>
        void GetFileStream(String id, Stream stream);

        /// <summary>
        /// Uncompresses all files. The directory should be empty or file already exist will
        /// be overwritten.
        /// </summary>
        /// <param name="pathDestinationDirectory">Directory where all files are uncompressed.</param>
        void ExtractAll(String pathDestinationDirectory);

        /// <summary>
        /// Commets of the set file.
        /// </summary>
        String Comment { get; }

        /// <summary>
        /// Closes the file set.
        /// </summary>
        void Close();
    }
}
