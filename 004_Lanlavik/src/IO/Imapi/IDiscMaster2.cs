/*
 * Declares the dispatch interface that lists the computer's disc recorders as unique ID strings.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 IDiscMaster2: the optical recorders of the computer, by unique identifier.
    /// </summary>
    [ComImport]
    [Guid("27354130-7F64-5B0F-8F00-5D77AFBE261E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDiscMaster2
    {
        /// <summary>
        /// The custom marshaler turns the COM enumerator into a .NET IEnumerator, so foreach yields
        /// the recorder ID strings.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Each string can be passed to IDiscRecorder2.InitializeDiscRecorder.
        /// </summary>
        [DispId(0)]
        string this[int index] { get; }

        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        bool IsSupportedEnvironment { get; }
    }
}
