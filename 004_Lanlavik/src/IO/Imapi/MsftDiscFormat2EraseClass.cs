/*
 * Declares the creatable COM class for erasing media. Its extern members have runtime-supplied
 * bodies that forward to the COM object and repeat IDiscFormat2Erase with the same dispatch IDs.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Creatable IMAPI v2 MsftDiscFormat2Erase object.
    /// </summary>
    [ComImport]
    [Guid("2735412B-7F64-5B0F-8F00-5D77AFBE261E")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MsftDiscFormat2EraseClass : MsftDiscFormat2Erase
    {
        /// <summary>
        /// Each DispId here is kept equal to the one on the matching IDiscFormat2Erase member.
        /// </summary>
        [DispId(256)]
        public virtual extern IDiscRecorder2 Recorder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(257)]
        public virtual extern bool FullErase { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(259)]
        public virtual extern string ClientName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(513)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void EraseMedia();

        /// <summary>
        /// The handler type is DiscFormat2Erase_EventHandler, the same type that
        /// DiscFormat2Erase_EventProvider attaches to DDiscFormat2EraseEvents.
        /// </summary>
        public virtual extern event DiscFormat2Erase_EventHandler Update;
    }
}
