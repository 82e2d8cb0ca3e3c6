using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO
{
    /// <summary>
    /// IMAPI v2 IFsiDirectoryItem: a directory of a file system image.
    /// </summary>
    [ComImport]
    [Guid("2C941FDC-975B-59BE-A960-9A2A262853A5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFsiDirectoryItem : IFsiItem
    {

    }
}
