/*
 * Declares the creatable COM class that lists the computer's disc recorders. Its extern members
 * have runtime-supplied bodies that forward to the COM object and repeat IDiscMaster2 with the
 * same dispatch IDs.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// Creatable IMAPI v2 MsftDiscMaster2 object.
    /// </summary>
    [ComImport]
    [Guid("2735412E-7F64-5B0F-8F00-5D77AFBE261E")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MsftDiscMaster2Class : MsftDiscMaster2
    {
        /// <summary>
        /// The custom marshaler turns the returned COM enumerator into a .NET IEnumerator, so
        /// foreach over an instance yields recorder ID strings.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// The indexer and Count give the same ID strings by position.
        /// </summary>
        [DispId(0)]
        public virtual extern string this[int index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(2)]
        public virtual extern bool IsSupportedEnvironment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
