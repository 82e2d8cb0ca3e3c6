using System.IO;

namespace Lanlavik.Data.IO
{
    /// <summary>
    /// The file operations of <see cref="FileInfoHelper"/>: a default service does them as they are, a user
    /// interface one may ask the user first (e.g. before replacing a file).
    /// </summary>
    public interface IFileInfoService : IFileSystemInfoService<FileInfo>
    {
        /// <summary>Copies a file (an existing destination is not replaced) and gets the copy.</summary>
        BusinessResult<FileInfo> Copy(FileInfo source, FileInfo destination);

        /// <summary>Moves (renames) a file and gets it at its new place.</summary>
        BusinessResult<FileInfo> Move(FileInfo source, FileInfo destination);
    }
}
