using System;
using System.IO;

namespace Lanlavik.IO
{
    /// <summary>
    /// Write access to file set.
    /// </summary>
    public interface IFileSetWriter : IFileSetReader, IDisposable
    {
        /// <summary>
        /// Commets of the set file.
        /// </summary>
        new String Comment { get; set; }

        /// <summary>
        /// Compression leve.
        /// </summary>
        FileSetCompressionLevel CompressionLevel { get; set; }

        /// <summary>
        /// Adds a file to the collection and save the file set.
        /// </summary>
        /// <param name="id">File name.</param>
        /// <param name="path">File path.</param>
        void AddFile(String id, String path);

        /// <summary>
        /// Adds a file stream to the collection and save the file set.
        /// </summary>
        /// <param name="id">File name.</param>
        /// <param name="contentStream">Content file.</param>
        void AddFileStream(String id, Stream contentStream);

        /// <summary>
        /// Deletes a file and saves the file set.
        /// </summary>
        /// <param name="id">File name.</param>
        void DeleteFile(String id);

        /// <summary>
        /// Saves the file set.
        /// </summary>
        void Save();

        /// <summary>
        /// Saves the file set as a self extractable file.
        /// </summary>
        /// <param name="stubFileName">Name of the main executable.</param>
        void SaveSfx(String stubFileName);
    }
}
