/*
 * Declares the creatable COM class for writing data to a disc. Every member is extern and marked
 * InternalCall with Runtime code, so no .NET body exists and the runtime forwards each call to the
 * COM object. The Guid is the class ID used when an instance is created, and
 * ClassInterfaceType.None means no class interface is generated. The members repeat
 * IDiscFormat2Data with the same dispatch IDs and add the Update event for progress.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Creatable IMAPI v2 MsftDiscFormat2Data object.
    /// </summary>
    [ComImport]
    [Guid("2735412A-7F64-5B0F-8F00-5D77AFBE261E")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MsftDiscFormat2DataClass : MsftDiscFormat2Data
    {
        /// <summary>
        /// Each DispId here is kept equal to the one on the matching IDiscFormat2Data member.
        /// </summary>
        [DispId(2048)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsRecorderSupported(IDiscRecorder2 recorder);

        [DispId(2049)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsCurrentMediaSupported(IDiscRecorder2 recorder);

        [DispId(1793)]
        public virtual extern bool MediaHeuristicallyBlank { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Property accessors carry their own MethodImpl attributes because each get and set is
        /// forwarded separately.
        /// </summary>
        [DispId(256)]
        public virtual extern IDiscRecorder2 Recorder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(269)]
        public virtual extern bool ForceMediaToBeClosed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(271)]
        public virtual extern IMAPI_MEDIA_PHYSICAL_TYPE CurrentPhysicalMediaType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(272)]
        public virtual extern string ClientName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(280)]
        public virtual extern object[] MultisessionInterfaces { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Write takes the data as a COM IStream, such as the ImageStream of a built file system
        /// image.
        /// </summary>
        [DispId(512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Write(IStream data);

        [DispId(513)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CancelWrite();

        /// <summary>
        /// The handler type is DiscFormat2Data_EventHandler, the same type that
        /// DiscFormat2Data_EventProvider attaches to DDiscFormat2DataEvents at dispatch ID 512.
        /// </summary>
        public virtual extern event DiscFormat2Data_EventHandler Update;
    }
}
