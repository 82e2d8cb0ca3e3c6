/*
 * Implements the file-dialog service with Windows Forms and Windows API Code Pack dialogs, and
 * records dialog exceptions as errors on a BusinessResult instead of letting them escape. The
 * interface members are explicit and only forward to the class's own methods. SelectAndCopyFile
 * runs SelectFile and then hands the chosen paths to FileInfoHelper.Copy. Because SelectFile and
 * SelectFolder are protected virtual, a subclass that overrides SelectFile also changes what
 * SelectAndCopyFile copies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.WindowsAPICodePack.Dialogs;
using Forms = System.Windows.Forms;
using Lanlavik.Data;
using Lanlavik.Data.IO;

namespace Lanlavik.Windows.IO
{
    internal class FileDialogService : IFileDialogService
    {
        #region Ctor

        public FileDialogService()
        {
        }
        #endregion

        #region Méthodes IFileDialog

        private BusinessResult<IDictionary<FileInfo, FileInfo>> SelectAndCopyFile(
            string destDirectory, string initialDirectory, bool multiselect,
              string titleResourceId, string filter)
        {
            if (destDirectory == null) throw new ArgumentNullException("destDirectory");

            var returnResult = new BusinessResult<IDictionary<FileInfo, FileInfo>>();
            var selectFileResult = SelectFile(initialDirectory, multiselect, titleResourceId, filter);
            // Merged before the check, so the selection outcome is carried into the returned
            // result even when no copy runs.
            returnResult.Merge(selectFileResult);

            // A cancelled dialog never assigns Value, so Value is null and the copy is skipped.
            if (selectFileResult.IsSuccess && selectFileResult.Value != null)
            {
                BusinessResult<IDictionary<FileInfo, FileInfo>> copyResult = 
                    FileInfoHelper.Copy(selectFileResult.Value, destDirectory);
                returnResult.Merge(copyResult);
                returnResult.Value = copyResult.Value;
            }

            return returnResult;
        }


        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "BusinessResult")]
        protected virtual BusinessResult<IEnumerable<String>> SelectFile(string initialDirectory, bool multiselect, string titleResourceId, string filter)
        {
            var returnResult = new BusinessResult<IEnumerable<string>>();
            try
            {
                // With ValidateNames off, the dialog does not reject names that fail its own
                // file-name validity check. The title is looked up as a resource key, not shown as
                // given.
                var dialog = new Forms.OpenFileDialog
                {
                    InitialDirectory = initialDirectory,
                    Multiselect = multiselect,
                    Filter = filter,
                    ValidateNames = false,
                    Title = FrameworkResources.Instance.GetString(titleResourceId)
                };

                Forms.DialogResult result = dialog.ShowDialog();
                // Only OK fills Value; Cancel or closing the dialog returns the result with no
                // value and no error added.
                if( Object.Equals(result, Forms.DialogResult.OK) )
                {
                    // FileNames lists every selected path, and holds a single entry when
                    // multiselect is false.
                    returnResult.Value = dialog.FileNames;
                }
            }
            catch(Exception ex )
            {
                // Any exception, such as one from the title lookup or from showing the dialog, is
                // recorded as an error with its message instead of reaching the caller.
                returnResult.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            return returnResult;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "BusinessResult")]
        protected virtual BusinessResult<DirectoryInfo> SelectFolder(string initialDirectory, string titleResourceId)
        {
            var returnResult = new BusinessResult<DirectoryInfo>();
            try
            {
                // Both branches leave Value unset unless the user confirms a folder.
                if (CommonFileDialog.IsPlatformSupported)
                {
                    // IsFolderPicker turns the open dialog into a folder chooser, and single
                    // selection matches the single DirectoryInfo returned. EnsurePathExists keeps
                    // a path that does not exist from being accepted. A null title key is looked
                    // up as an empty string.
                    var fileDialog = new CommonOpenFileDialog
                    {
                        InitialDirectory = initialDirectory,
                        IsFolderPicker = true,
                        Title = FrameworkResources.Instance.GetString(titleResourceId??String.Empty),
                        Multiselect = false,
                        EnsurePathExists = true,
                    };
                    if (fileDialog.ShowDialog() == CommonFileDialogResult.Ok)
                    {
                        returnResult.Value = new DirectoryInfo(fileDialog.FileName);
                    }
                }
                else
                {
                    // The fallback browser shows the looked-up title text as its Description.
                    var dialog = new Forms.FolderBrowserDialog
                    {
                        Description = FrameworkResources.Instance.GetString(titleResourceId??String.Empty)
                    };

                    if (dialog.ShowDialog() == Forms.DialogResult.OK)
                    {
                        returnResult.Value = new DirectoryInfo(dialog.SelectedPath);
                    }
                }
            }
            catch (Exception ex)
            {
                returnResult.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            return returnResult;
        }

        #endregion

        BusinessResult<IDictionary<FileInfo, FileInfo>> IFileDialogService.SelectAndCopyFile(string destDirectory, string initialDirectory, bool multiselect, string titleResourceId, string filter)
        {
            return SelectAndCopyFile(destDirectory, initialDirectory, multiselect, titleResourceId, filter);
        }

        BusinessResult<IEnumerable<string>> IFileDialogService.SelectFile(string initialDirectory, bool multiselect, string titleResourceId, string filter)
        {
            return SelectFile(initialDirectory, multiselect, titleResourceId, filter);
        }

        BusinessResult<DirectoryInfo> IFileDialogService.SelectFolder(string initialDirectory, string titleResourceId)
        {
            return SelectFolder(initialDirectory, titleResourceId);
        }
    }
}
