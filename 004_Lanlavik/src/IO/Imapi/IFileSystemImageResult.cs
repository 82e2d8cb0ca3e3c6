/*
 * Declares the dispatch interface for a built image, whose only member gives its content as a COM
 * IStream.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 IFileSystemImageResult: the built image.
    /// </summary>
    [ComImport]
    [Guid("2C941FD8-975B-59BE-A960-9A2A262853A5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFileSystemImageResult
    {
        /// <summary>
        /// This is the stream type that IDiscFormat2Data.Write takes.
        /// </summary>
        [DispId(1)]
        IStream ImageStream { get; }
    }
}
