/*
 * Declares the dispatch source interface whose Update callback reports progress while a file
 * system image is built.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 DFileSystemImageEvents: progress of the image build.
    /// </summary>
    [ComImport]
    [Guid("2C941FDF-975B-59BE-A960-9A2A262853A5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DFileSystemImageEvents
    {
        /// <summary>
        /// Dispatch ID 256 must equal UpdateDispId in DFileSystemImage_EventProvider. The current
        /// file name arrives as a BSTR, followed by the copied and total sector counts.
        /// </summary>
        [DispId(256)]
        void Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.BStr)] string currentFile, [In] int copiedSectors, [In] int totalSectors);
    }
}
