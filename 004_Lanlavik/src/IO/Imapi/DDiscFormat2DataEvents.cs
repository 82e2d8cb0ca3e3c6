/*
 * Declares the dispatch source interface whose Update callback reports progress while data is
 * written to a disc.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 DDiscFormat2DataEvents: progress of a data write.
    /// </summary>
    [ComImport]
    [Guid("2735413C-7F64-5B0F-8F00-5D77AFBE261E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DDiscFormat2DataEvents
    {
        /// <summary>
        /// Dispatch ID 512 must equal UpdateDispId in DiscFormat2Data_EventProvider. Both arguments
        /// arrive as IDispatch objects.
        /// </summary>
        [DispId(512)]
        void Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In, MarshalAs(UnmanagedType.IDispatch)] object progress);
    }
}
