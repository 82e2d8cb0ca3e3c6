using System;
using System.Runtime.InteropServices;
namespace Lanlavik.IO
{
    /// <summary>
    /// Enumerator for the MsftFileSystemImage.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2C941FDA-975B-59BE-A960-9A2A262853A5")]
    public interface IEnumFsiItems
    {
        /// <summary>
        /// Retrieves the next requested object.
        /// </summary>
        /// <param name="celt">Number of objects requested.</param>
        /// <param name="rgelt">Requested object.</param>
        /// <param name="pceltFetched">The number of objects retreived.</param>
        void GetNext([In, MarshalAs(UnmanagedType.U4)] uint celt, out IFsiItem rgelt, out uint pceltFetched);
        /// <summary>
        /// Not implemented.
        /// </summary>
        void RemoteNext([In, MarshalAs(UnmanagedType.U4)] uint celt, out IFsiItem rgelt, out uint pceltFetched);
        /// <summary>
        /// Skips the passed number if objects in the enumerator.
        /// </summary>
        /// <param name="celt">Number of objects to skip.</param>
        void Skip([In, MarshalAs(UnmanagedType.U4)] uint celt);
        /// <summary>
        /// Resets the enumerator back to the start.
        /// </summary>
        void Reset();
        /// <summary>
        /// Clones the enumerator.
        /// </summary>
        /// <param name="ppEnum">Clone of enumerator.</param>
        void Clone(out IEnumFsiItems ppEnum);
    }
}
