/*
 * Declares the dispatch interface that writes a data stream to the disc in a recorder and reports
 * on recorder and media support.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 IDiscFormat2Data (with the IDiscFormat2 members it inherits): writes a data stream to the media.
    /// </summary>
    [ComImport]
    [Guid("27354153-9F64-5B0F-8F00-5D77AFBE261E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscFormat2Data
    {
        /// <summary>
        /// Calls go through IDispatch by these IDs, so each DispId, not the declaration order, must
        /// match the COM interface.
        /// </summary>
        [DispId(2048)]
        bool IsRecorderSupported(IDiscRecorder2 recorder);

        [DispId(2049)]
        bool IsCurrentMediaSupported(IDiscRecorder2 recorder);

        [DispId(1793)]
        bool MediaHeuristicallyBlank { get; }

        [DispId(256)]
        IDiscRecorder2 Recorder { get; set; }

        [DispId(269)]
        bool ForceMediaToBeClosed { get; set; }

        [DispId(271)]
        IMAPI_MEDIA_PHYSICAL_TYPE CurrentPhysicalMediaType { get; }

        [DispId(272)]
        string ClientName { get; set; }

        [DispId(280)]
        object[] MultisessionInterfaces { get; }

        /// <summary>
        /// Write takes the data as a COM IStream, the type IFileSystemImageResult.ImageStream
        /// returns.
        /// </summary>
        [DispId(512)]
        void Write(IStream data);

        /// <summary>
        /// CancelWrite has its own dispatch ID, next to Write's.
        /// </summary>
        [DispId(513)]
        void CancelWrite();
    }
}
