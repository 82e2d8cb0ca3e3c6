using System.IO;

namespace Lanlavik.Data.IO
{
    /// <summary>
    /// The checks and the deletion of files or folders of type <typeparamref name="TInfo"/> that
    /// <see cref="InternalFileSystemInfoHelper{TInfo, TService, TDefaultService}"/> hands to the service registered.
    /// </summary>
    public interface IFileSystemInfoService<TInfo> where TInfo : FileSystemInfo
    {
        /// <summary>Succeeds when the item exists.</summary>
        BusinessResult CheckExists(TInfo info);

        /// <summary>Succeeds when both name the same item.</summary>
        BusinessResult CheckEquals(TInfo info1, TInfo info2);

        /// <summary>Deletes the item of that path.</summary>
        BusinessResult Delete(string fullName);
    }
}
