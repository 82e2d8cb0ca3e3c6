/*
 * Declares the dispatch interface that erases the media in a recorder.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 IDiscFormat2Erase: erases a rewritable media.
    /// </summary>
    [ComImport]
    [Guid("27354156-8F64-5B0F-8F00-5D77AFBE261E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscFormat2Erase
    {
        [DispId(256)]
        IDiscRecorder2 Recorder { get; set; }

        /// <summary>
        /// FullErase and ClientName are plain settable properties, read and written by dispatch ID.
        /// </summary>
        [DispId(257)]
        bool FullErase { get; set; }

        [DispId(259)]
        string ClientName { get; set; }

        /// <summary>
        /// The erase class pairs this method with an Update event of type
        /// DiscFormat2Erase_EventHandler.
        /// </summary>
        [DispId(513)]
        void EraseMedia();
    }
}
