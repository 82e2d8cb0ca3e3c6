using System.IO;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.IO;

namespace Lanlavik.Windows.IO
{
    /// <summary>
    /// File service used while a screen is open: moving a file onto an existing one asks the user first.
    /// </summary>
    internal class UIFileInfoService : FileInfoService
    {
        /// <summary>
        /// The existing file is replaced once the user agrees; otherwise the move fails with RenameCanceled.
        /// </summary>
        public override BusinessResult<FileInfo> Move(FileInfo source, FileInfo destination)
        {
            if (destination.Exists)
            {
                var result = new BusinessResult<FileInfo>();
                if (DialogBox.Confirm("IO.FileInfoService.ReplaceExistingFile", destination.FullName) != MessageBoxResult.Yes)
                {
                    result.AddError(BusinessErrorKinds.IORef.RenameCanceled, destination.FullName);
                    return result;
                }

                result.Merge(Delete(destination.FullName));
                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            return base.Move(source, destination);
        }
    }
}
