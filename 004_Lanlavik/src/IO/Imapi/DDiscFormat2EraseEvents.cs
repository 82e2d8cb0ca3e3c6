/*
 * Declares the dispatch source interface whose Update callback reports progress while a disc is
 * erased.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 DDiscFormat2EraseEvents: progress of an erase.
    /// </summary>
    [ComImport]
    [Guid("2735413A-7F64-5B0F-8F00-5D77AFBE261E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DDiscFormat2EraseEvents
    {
        /// <summary>
        /// Uses the same dispatch ID as the data-write event but a different interface GUID.
        /// Progress arrives as two integers, for example 30 elapsed of 120 estimated.
        /// </summary>
        [DispId(512)]
        void Update([In, MarshalAs(UnmanagedType.IDispatch)] object sender, [In] int elapsedSeconds, [In] int estimatedTotalSeconds);
    }
}
