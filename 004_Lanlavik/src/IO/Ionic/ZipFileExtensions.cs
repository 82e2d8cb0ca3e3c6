using System;
using System.IO;
using Ionic.Zip;

namespace Lanlavik.IO.Ionic
{
    /// <summary>
    /// The self-extracting save the file set writer calls: the given stub executable followed by the archive.
    /// </summary>
    internal static class ZipFileExtensions
    {
        /// <summary>
        /// Writes the stub, then the archive, into the output stream.
        /// </summary>
        internal static void SaveSelfExtractor(this ZipFile zipFile, String stubFileName, String name, Stream outputStream)
        {
            using (var stubStream = new FileStream(stubFileName, FileMode.Open, FileAccess.Read))
            {
                StreamHelper.CopyStream(stubStream, outputStream);
            }
            zipFile.Save(outputStream);
        }

        /// <summary>
        /// Writes the stub and the archive to a temporary file, then puts it in place of the file named.
        /// </summary>
        internal static void SaveSelfExtractor(this ZipFile zipFile, String stubFileName, String name)
        {
            string tempFileName = name + ".tmp";
            using (var outputStream = new FileStream(tempFileName, FileMode.Create, FileAccess.Write))
            {
                zipFile.SaveSelfExtractor(stubFileName, name, outputStream);
            }
            File.Copy(tempFileName, name, true);
            File.Delete(tempFileName);
        }
    }
}
