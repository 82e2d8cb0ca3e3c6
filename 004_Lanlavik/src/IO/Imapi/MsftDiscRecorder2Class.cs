/*
 * Declares the creatable COM class for one disc recorder. Its extern members have runtime-supplied
 * bodies that forward to the COM object and repeat IDiscRecorder2 with the same dispatch IDs.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Creatable IMAPI v2 MsftDiscRecorder2 object.
    /// </summary>
    [ComImport]
    [Guid("2735412D-7F64-5B0F-8F00-5D77AFBE261E")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MsftDiscRecorder2Class : MsftDiscRecorder2
    {
        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void EjectMedia();

        /// <summary>
        /// The recorder unique ID is marshaled as a BSTR. The ID comes from the strings listed by
        /// MsftDiscMaster2Class.
        /// </summary>
        [DispId(262)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void InitializeDiscRecorder([In, MarshalAs(UnmanagedType.BStr)] string recorderUniqueId);

        [DispId(0)]
        public virtual extern string ActiveDiscRecorder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(517)]
        public virtual extern object[] VolumePathNames { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Array properties come back as object[], so callers cast each element.
        /// </summary>
        [DispId(522)]
        public virtual extern object[] SupportedProfiles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
