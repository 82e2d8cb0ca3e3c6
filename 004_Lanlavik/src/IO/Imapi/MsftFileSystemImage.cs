using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 MsftFileSystemImage object, with its Update event.
    /// </summary>
    [ComImport]
    [Guid("2C941FE1-975B-59BE-A960-9A2A262853A5")]
    [CoClass(typeof(MsftFileSystemImageClass))]
    public interface MsftFileSystemImage : IFileSystemImage, DFileSystemImage_Event
    {
    }
}
