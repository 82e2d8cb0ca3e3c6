using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 MsftDiscRecorder2 object, through its IDiscRecorder2 interface.
    /// </summary>
    [ComImport]
    [Guid("27354133-7F64-5B0F-8F00-5D77AFBE261E")]
    [CoClass(typeof(MsftDiscRecorder2Class))]
    public interface MsftDiscRecorder2 : IDiscRecorder2
    {
    }
}
