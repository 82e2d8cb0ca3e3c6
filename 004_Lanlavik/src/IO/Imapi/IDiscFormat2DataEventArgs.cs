/*
 * Declares the dispatch interface for the progress of a data write: block addresses, system buffer
 * use, times and the current write action.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 IDiscFormat2DataEventArgs: progress handed to the Update event of a data write.
    /// </summary>
    [ComImport]
    [Guid("2735413D-7F64-5B0F-8F00-5D77AFBE261E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscFormat2DataEventArgs
    {
        /// <summary>
        /// All members are read-only dispatch properties called by ID, so each DispId must match
        /// the COM interface. The Update event of DDiscFormat2DataEvents passes its progress
        /// argument as an untyped IDispatch object.
        /// </summary>
        [DispId(256)]
        int StartLba { get; }

        [DispId(257)]
        int SectorCount { get; }

        [DispId(258)]
        int LastReadLba { get; }

        [DispId(259)]
        int LastWrittenLba { get; }

        [DispId(262)]
        int TotalSystemBuffer { get; }

        [DispId(263)]
        int UsedSystemBuffer { get; }

        [DispId(264)]
        int FreeSystemBuffer { get; }

        [DispId(768)]
        int ElapsedTime { get; }

        [DispId(769)]
        int RemainingTime { get; }

        [DispId(770)]
        int TotalTime { get; }

        [DispId(771)]
        IMAPI_FORMAT2_DATA_WRITE_ACTION CurrentAction { get; }
    }
}
