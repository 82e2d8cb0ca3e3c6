/*
 * Declares the dispatch interface for one disc recorder.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 IDiscRecorder2: one optical recorder.
    /// </summary>
    [ComImport]
    [Guid("27354133-7F64-5B0F-8F00-5D77AFBE261E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscRecorder2
    {
        [DispId(256)]
        void EjectMedia();

        /// <summary>
        /// Binds the object to the recorder whose unique ID, as listed by IDiscMaster2, is passed
        /// as a BSTR.
        /// </summary>
        [DispId(262)]
        void InitializeDiscRecorder([In, MarshalAs(UnmanagedType.BStr)] string recorderUniqueId);

        [DispId(0)]
        string ActiveDiscRecorder { get; }

        /// <summary>
        /// Array properties come back as object[], so each element must be cast before use.
        /// </summary>
        [DispId(517)]
        object[] VolumePathNames { get; }

        [DispId(522)]
        object[] SupportedProfiles { get; }
    }
}
